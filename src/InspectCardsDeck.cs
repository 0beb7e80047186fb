/*
 * Opens a detail popup for a clicked card and fills it from shared lookup tables. A click reads
 * the card number from the second Text under the pressed object. It records that number and the
 * card's level on the Deck component of "Main Camera", enables the "Canvas_Card_Details" canvas,
 * and reads the card's name, title, rarity, level and stats from TheLibrary on "Main Library"
 * using keys built from the number. The stats are scaled by level and written into fixed Text
 * slots of "CardInspect", and cardlevelcalc works out cardsneeded from per-rarity tables. Every
 * scene object is looked up by name with GameObject.Find on each click, so all of them must exist
 * and be active when a card is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class InspectCardsDeck : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
	/// <summary>
	/// Text components under "CardInspect", reloaded in hierarchy order on each click. The stat
	/// writes below depend on that order, so adding or moving a Text under the popup changes which
	/// slot gets which value.
	/// </summary>
	private Text[] cardtexts;
	/// <summary>
	/// Image components under "CardInspect", in hierarchy order. Index 1 is tinted by rarity and
	/// index 4 gets the card's sprite.
	/// </summary>
	private Image[] cardimages;
	/// <summary>
	/// Set by cardlevelcalc: 1 by default, a table value for levels 1 to 9, and 0 from level 10 up.
	/// </summary>
	private int cardsneeded;
	private GameObject gameObjectClicked;

	/// <summary>
	/// Empty press handler. All the work happens in OnPointerClick.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
	{

	}
	/// <summary>
	/// The whole lookup and fill runs here in one pass. If a scene object is missing or a value
	/// fails to parse, the method stops partway, and the steps already done (such as the selection
	/// stored on Deck and the enabled canvas) stay in effect.
	/// </summary>
	public void OnPointerClick (PointerEventData eventData)
	{
		Debug.Log("Card clicked was: " + eventData.pointerPress.name);
		// The clicked card itself is used, so cards that share a name resolve to the one clicked.
		GameObject cardname = eventData.pointerPress;
		// GetComponentsInChildren returns Text components in hierarchy order, including any on the
		// pressed object itself, so index 1 is the second Text found and the card needs at least
		// two.
		Text[] cardthings = cardname.GetComponentsInChildren<Text>();
		string cardnumber = cardthings [1].text;
		Debug.Log("Card cardnumber was: " + cardnumber);
		string cardnumber2 = cardnumber;
		// The number is stored on Deck as text before any parsing, so the selection is recorded
		// even if a later step fails.
		GameObject.Find("Main Camera").GetComponent<Deck>().cardselected=cardnumber2;
		GameObject inspectbox = GameObject.Find("Canvas_Card_Details");
		Canvas inspectboxcanvas = inspectbox.GetComponent <Canvas> ();
		inspectboxcanvas.enabled = true;
		// Int32.Parse throws on anything but an integer, so the second Text must hold only the
		// card number. For example, "012" parses to 12 and builds keys such as "card12cardname".
		int cardnumber3 = Int32.Parse(cardnumber);
		string cardnamestring = "card" + cardnumber3 + "cardname";
		string cardname3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardnamestring];
		string cardtitlestring = "card" + cardnumber3 + "cardtitle";
		string cardtitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtitlestring];
		string cardrarity2string = "card" + cardnumber3 + "cardrarity";
		string cardrarity2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardrarity2string];
		// The level uses its own key pattern, "level" plus the number (e.g. "level12"), rather
		// than the "card" prefix.
		string cardlevelstring = "level" + cardnumber3;
		string cardlevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardlevelstring];
		string cardactivestring = "card" + cardnumber3 + "cardactive";
		string cardactive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardactivestring];
		string cardtext1string = "card" + cardnumber3 + "cardtext1";
		string cardtext1 = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [cardtext1string];
		string cardtext2string = "card" + cardnumber3 + "cardtext2";
		string cardtext2 = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [cardtext2string];
		string cardtext3string = "card" + cardnumber3 + "cardtext3";
		string cardtext3 = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [cardtext3string];
		string cardtext4string = "card" + cardnumber3 + "cardtext4";
		string cardtext4 = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [cardtext4string];
		string cardstat1string = "card" + cardnumber3 + "cardstat1";
		string cardstat1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat1string];
		string cardstat2string = "card" + cardnumber3 + "cardstat2";
		string cardstat2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat2string];
		string cardstat3string = "card" + cardnumber3 + "cardstat3";
		string cardstat3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat3string];
		string cardstat4string = "card" + cardnumber3 + "cardstat4";
		string cardstat4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat4string];
		string cardstat5string = "card" + cardnumber3 + "cardstat5";
		string cardstat5 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat5string];
		// The bare key "card" plus the number must hold a numeric string, since double.Parse
		// throws otherwise. cardlevelcalc parses the same key again.
		string cardspriterefstring = "card" + cardnumber3;
		double cardspriterefconvert = double.Parse(
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardspriterefstring]
		); 

		// The level must be an integer string. It drives the level stored on Deck, the stat
		// scaling and the cardsneeded lookup.
		int cardlevelint = Int32.Parse (cardlevel);
		int cardselectedlevel = cardlevelint;
		GameObject.Find ("Main Camera").GetComponent<Deck> ().cardselectedlevel = cardselectedlevel;
		cardlevelcalc (cardnumber3, cardlevelint);
		GameObject Cardpopup = GameObject.Find("CardInspect");
		// Both arrays are refilled on every click from the object named "CardInspect".
		cardtexts = Cardpopup.GetComponentsInChildren<Text>();
		cardimages = Cardpopup.GetComponentsInChildren<Image>();
		//Update the background color
		cardimages[0].color=cardimages[0].color;
		// The rarity string is also the key into the library's color table, so every rarity a card
		// uses needs a color entry.
		cardimages[1].color=GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity2];
		//Update the Card text title
		cardimages [2].color = cardimages [2].color;
		//Traditional Text Title
		cardimages [3].color = cardimages [3].color;
		//Icon/Picture Card Name path
		cardimages[4].sprite = Resources.Load<Sprite>("Images/" + cardname3);
		//Calc for Stats

		double cardstat0calc = double.Parse (cardstat1);
		// double.Parse uses the current culture, so a stored value such as "2.5" depends on the
		// decimal separator in effect.
		double cardstat1calc = double.Parse (cardstat2);
		double cardstat2calc = double.Parse (cardstat3);
		double cardstat3calc = double.Parse (cardstat4);
		double cardstat4calc = double.Parse (cardstat5);
			// Lower bounds applied before scaling. The first two stats are raised to at least 0.1,
			// while the third is raised only when it lies between 0 and 0.1, so zero or negative
			// values pass through unchanged.
			if (cardstat0calc <0.1) {
				cardstat0calc = 0.1;
			}
			if (cardstat1calc <0.1) {
				cardstat1calc = 0.1;
			}
			if (cardstat2calc >0 && cardstat2calc <0.1) {
				cardstat2calc = 0.1;
			}
		// Evaluates left to right as (stat / 10) * level. For example, a stat of 5 at level 3
		// gives 1.5, and a floored 0.1 at level 4 gives 0.04. Level 0 makes every stat 0 at this
		// point.
		cardstat0calc = cardstat0calc / 10*cardlevelint;
		cardstat1calc = cardstat1calc / 10*cardlevelint;
		cardstat2calc = cardstat2calc / 10*cardlevelint;
		cardstat3calc = cardstat3calc / 10*cardlevelint;
		cardstat4calc = cardstat4calc / 10*cardlevelint;

		// The last two stats are clamped to at least 1 after scaling. For example, 3 at level 2
		// gives 0.6, which becomes 1.
		if (cardstat3calc < 1) {
			cardstat3calc = 1;
		}
		if (cardstat4calc < 1) {
			cardstat4calc = 1;
		}

		// Only indices 0, 1, 3, 5, 7, 9, 11 and 12 are written and the rest are left as they are,
		// so the popup needs at least 13 Text components in this order.
		cardtexts [0].text = "Level " + cardlevel;
		cardtexts [1].text = cardtitle;
		// The "n" format gives two decimals with the current culture's group separators, e.g.
		// 1234.5 becomes "1,234.50" in an English culture. "n0" below rounds to whole numbers.
		cardtexts [3].text = string.Format("{0:n}", cardstat0calc);
		cardtexts [5].text = string.Format("{0:n}", cardstat1calc);
		cardtexts [7].text = string.Format("{0:n}", cardstat2calc);
		cardtexts [9].text = string.Format("{0:n0}", cardstat3calc);
		cardtexts [11].text = string.Format("{0:n0}", cardstat4calc);
		cardtexts [12].text = cardnumber3.ToString();
		eventData.Reset ();
	}
	/// <summary>
	/// Sets cardsneeded from the card's rarity and level. Each rarity block reads its need keys one
	/// by one, from 1 up to the level but no further than 9, and keeps the last. For example, a
	/// white card at level 3 parses needwhite1, needwhite2 and needwhite3 and ends with
	/// needwhite3's value. Every key on the way must parse as an integer.
	/// </summary>
	private void cardlevelcalc(int cardNumber, int cardLevel)
	{
		string cardreqsinceliteral = "card" + cardNumber;
		// This value must parse as a number, or the call throws before any rarity is checked.
		double cardsinceconvert = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardreqsinceliteral]);
		string cardrarity3string = "card" + cardNumber + "cardrarity";
		string cardrarity3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardrarity3string];
		// Kept for level 0 or below and for any rarity other than the five checked. Matching is
		// exact and case-sensitive, so "White" also keeps 1.
		cardsneeded = 1;
		// At most one rarity block can match, since each compares the same string to a different
		// literal.
		if (cardrarity3 == "white" && cardLevel >= 1) {
			cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite1"]);
			if (cardLevel >= 2) {
				cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite2"]);
				if (cardLevel >= 3) {
					cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite3"]);
					if (cardLevel >= 4) {
						cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite4"]);
						if (cardLevel >= 5) {
							cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite5"]);
							if (cardLevel >= 6) {
								cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite6"]);
								if (cardLevel >= 7) {
									cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite7"]);
									if (cardLevel >= 8) {
										cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite8"]);
										if (cardLevel >= 9) {
											cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite9"]);
											if (cardLevel >= 10) {
												// From level 10 upward the result is 0, replacing
												// the level-9 value. For example, level 12 gives 0.
												cardsneeded = 0;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}if (cardrarity3 == "green" && cardLevel >= 1) {
			// Green repeats the white pattern with its own needgreen keys, as do the blue, purple
			// and orange blocks below.
			cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen1"]);
			if (cardLevel >= 2) {
				cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen2"]);
				if (cardLevel >= 3) {
					cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen3"]);
					if (cardLevel >= 4) {
						cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen4"]);
						if (cardLevel >= 5) {
							cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen5"]);
							if (cardLevel >= 6) {
								cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen6"]);
								if (cardLevel >= 7) {
									cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen7"]);
									if (cardLevel >= 8) {
										cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen8"]);
										if (cardLevel >= 9) {
											cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen9"]);
											if (cardLevel >= 10) {
												cardsneeded = 0;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Blue follows the same nesting, so a blue card at level 9 parses all nine needblue keys
		// and keeps needblue9.
		if (cardrarity3 == "blue" && cardLevel >= 1) {
			cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue1"]);
			if (cardLevel >= 2) {
				cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue2"]);
				if (cardLevel >= 3) {
					cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue3"]);
					if (cardLevel >= 4) {
						cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue4"]);
						if (cardLevel >= 5) {
							cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue5"]);
							if (cardLevel >= 6) {
								cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue6"]);
								if (cardLevel >= 7) {
									cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue7"]);
									if (cardLevel >= 8) {
										cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue8"]);
										if (cardLevel >= 9) {
											cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue9"]);
											if (cardLevel >= 10) {
												cardsneeded = 0;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Purple at level 10 or higher still parses all nine needpurple keys before cardsneeded is
		// set to 0.
		if (cardrarity3 == "purple" && cardLevel >= 1) {
			cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple1"]);
			if (cardLevel >= 2) {
				cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple2"]);
				if (cardLevel >= 3) {
					cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple3"]);
					if (cardLevel >= 4) {
						cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple4"]);
						if (cardLevel >= 5) {
							cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple5"]);
							if (cardLevel >= 6) {
								cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple6"]);
								if (cardLevel >= 7) {
									cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple7"]);
									if (cardLevel >= 8) {
										cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple8"]);
										if (cardLevel >= 9) {
											cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple9"]);
											if (cardLevel >= 10) {
												cardsneeded = 0;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Orange is the last rarity checked. A rarity that matched none of the five leaves the
		// default of 1.
		if (cardrarity3 == "orange" && cardLevel >= 1) {
			cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange1"]);
			if (cardLevel >= 2) {
				cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange2"]);
				if (cardLevel >= 3) {
					cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange3"]);
					if (cardLevel >= 4) {
						cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange4"]);
						if (cardLevel >= 5) {
							cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange5"]);
							if (cardLevel >= 6) {
								cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange6"]);
								if (cardLevel >= 7) {
									cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange7"]);
									if (cardLevel >= 8) {
										cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange8"]);
										if (cardLevel >= 9) {
											cardsneeded = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange9"]);
											if (cardLevel >= 10) {
												cardsneeded = 0;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Empty release handler, like OnPointerDown.
	/// </summary>
	public void OnPointerUp(PointerEventData eventData)	{
	}
}
