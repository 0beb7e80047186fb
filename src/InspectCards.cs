/*
 * Shows a card's details when its tile is clicked. The card number is read from the clicked
 * object's child text, looked up in the Main Library's string table, and written out to the
 * CardInspect panel. The click handler hides the upgrade canvas, shows the details canvas, stores
 * the chosen card and its level on the Main Camera's Collection, and sets the level buttons. It
 * then calls cardlevelcalc, which fills the cardsneeded field from per-rarity, per-level table
 * entries, before the panel's images and texts are filled. Every scene object is found by name on
 * each click, so those objects must exist and be active.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class InspectCards : MonoBehaviour
{
	/// <summary>
	/// Text children of CardInspect in hierarchy order, refilled on every click; the handler writes
	/// only indices 0, 1, 3, 5, 7, 9, 11 and 12.
	/// </summary>
	Text[] cardtexts;
	/// <summary>
	/// Image children of CardInspect in hierarchy order; index 1 takes the rarity colour and index
	/// 4 the card picture.
	/// </summary>
	Image[] cardimages;
	/// <summary>
	/// Set by cardlevelcalc from the need entries for the card's rarity and level; 1 when the
	/// rarity is unknown or the level is below 1, 0 at level 10 or above.
	/// </summary>
	int cardsneeded;
	GameObject gameObjectClicked;
	

	/// <summary>
	/// Runs the whole inspect flow in one pass. A missing named scene object or a non-numeric table
	/// value stops it partway with an exception, possibly after the canvases have already been
	/// switched.
	/// </summary>
	public void OnPointerClick()
	{
		// Hiding through Canvas.enabled rather than deactivating the GameObject keeps the object
		// findable by GameObject.Find later.
		GameObject choices = GameObject.Find("Canvas_Card_Upgrade");
		Canvas choicescanvas = choices.GetComponent<Canvas> ();
		choicescanvas.enabled = false;

		GameObject NewPopup = this.gameObject;
		// GetComponentsInChildren skips inactive children and includes the object's own Text, in
		// hierarchy order. The sixth Text found must hold the card number as digits, so reordering
		// the tile's texts breaks int.Parse below.
		Text[] childTexts = NewPopup.GetComponentsInChildren<Text>();
		string cardnumber =  childTexts[5].text;
		Debug.Log ("Card cardnumber was: " + cardnumber);
		string cardselect = cardnumber;
		// The raw string is stored here, while the level is stored separately as an int further
		// down.
		GameObject.Find("Main Camera").GetComponent<Collection>().cardselected = cardselect;

		GameObject cardinspect = GameObject.Find("Canvas_Card_Details");
		Canvas inspectcanvas = cardinspect.GetComponent<Canvas> ();
        inspectcanvas.enabled = true;

		// For card 7 the keys built below are card7cardname, card7cardrarity, level7,
		// card7cardtext1 and so on; the level key has no card prefix.
		int cardnum = int.Parse (cardnumber);
		string searchText5 = "card" + cardnum + "cardname";
		string cardname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[searchText5];
		string searchText4 = "card" + cardnum + "cardtitle";
		string cardtitlename = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[searchText4];
		string searchText = "card" + cardnum + "cardrarity";
		string cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[searchText];
		string searchText7 = "level" + cardnum;
		string thelevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[searchText7];
		string searchText1 = "card" + cardnum + "cardactive";
		string cardactive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[searchText1];
		string searchText2 = "card" + cardnum + "cardtext1";
		string cardtext1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[searchText2];
		string searchText3 = "card" + cardnum + "cardtext2";
		string cardtext2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[searchText3];
		string searchText7_1 = "card" + cardnum + "cardtext3";
		string cardtext3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[searchText7_1];
		string searchText7_2 = "card" + cardnum + "cardtext4";
		string cardtext4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[searchText7_2];
		string searchText7_3 = "card" + cardnum + "cardstat1";
		string cardstat1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[searchText7_3];
		string searchText7_4 = "card" + cardnum + "cardstat2";
		string cardstat2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[searchText7_4];
		string searchText7_5 = "card" + cardnum + "cardstat3";
		string cardstat3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[searchText7_5];
		string searchText7_6 = "card" + cardnum + "cardstat4";
		string cardstat4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[searchText7_6];
		string searchText7_7 = "card" + cardnum + "cardstat5";
		string cardstat5 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[searchText7_7];
		string cardnumberx = "card" + cardnum;
		double cardcount = 0;
		// The bare key, such as card7, must also hold a value that double.Parse accepts.
		cardcount = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardnumberx]);
		int level = int.Parse (thelevel);
		int cardlevel = level;

		GameObject.Find("Main Camera").GetComponent<Collection>().cardselectedlevel= level;

		// The level is compared through its string form, so only exactly 1 and 10 are special. A
		// level of 0, a negative level or one above 10 falls to the last branch and leaves both
		// buttons enabled.
		if (cardlevel.ToString () == "1") {
			GameObject leveldown = GameObject.Find("leveldown");
			Button leveldownbutton = leveldown.GetComponent<Button> ();
			leveldownbutton.interactable = false;

			GameObject levelup = GameObject.Find("levelup");
			Button levelupbutton = levelup.GetComponent<Button> ();
			levelupbutton.interactable = true;
		} else if (cardlevel.ToString () == "10") {
			GameObject leveldown = GameObject.Find("leveldown");
			Button leveldownbutton = leveldown.GetComponent<Button> ();
			leveldownbutton.interactable = true;

			GameObject levelup = GameObject.Find("levelup");
			Button levelupbutton = levelup.GetComponent<Button> ();
			levelupbutton.interactable = false;
		} else {
			GameObject leveldown = GameObject.Find("leveldown");
			Button leveldownbutton = leveldown.GetComponent<Button> ();
			leveldownbutton.interactable = true;

			GameObject levelup = GameObject.Find("levelup");
			Button levelupbutton = levelup.GetComponent<Button> ();
			levelupbutton.interactable = true;
		}

		// Must run after level is parsed; it reads rarity from the table itself rather than taking
		// it from here.
		cardlevelcalc (cardnum, level);

		// The fixed indices below assume CardInspect has at least five active Images and thirteen
		// active Texts in the expected hierarchy order.
		GameObject NewCard = GameObject.Find ("CardInspect");
		cardtexts = NewCard.GetComponentsInChildren<Text>();
		cardimages = NewCard.GetComponentsInChildren<Image>();
		cardimages [0].color = cardimages [0].color;
		// The rarity string doubles as a key into the library's colors table, so each rarity in
		// use needs a colour entry.
		cardimages [1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];
		cardimages [2].color = cardimages [2].color;
		cardimages [3].color = cardimages [3].color;

		// Resources.Load returns null when no sprite exists at Images/ plus the card name, which
		// leaves the Image without a sprite rather than throwing.
		cardimages [4].sprite = Resources.Load<Sprite> ("Images/" + cardname);


		// double.Parse follows the current culture, so decimal separators in the table strings
		// must match it.
		double s1 = double.Parse (cardstat1);
		double s2 = double.Parse (cardstat2);
		double s3 = double.Parse (cardstat3);
		double s4 = double.Parse (cardstat4);
		double s5 = double.Parse (cardstat5);
		// The first two stats get a floor of 0.1 before scaling, so zero or negative values still
		// show as a small positive number. The third stat is raised only when strictly between 0
		// and 0.1, so a zero or negative third stat keeps its value.
		if (s1 < 0.1) {s1 = 0.1;}
		if (s2 < 0.1) {s2 = 0.1;}
		if (s3 > 0 && s3 < 0.1) {s3 = 0.1;}
		// Each stat scales linearly as stat / 10 * level: a base of 5 at level 3 gives 5 / 10 * 3
		// = 1.5, and at level 10 the base value itself.
		s1 = s1 / 10 * level;
		s2 = s2 / 10 * level;
		s3 = s3 / 10 * level;
		s4 = s4 / 10 * level;
		s5 = s5 / 10 * level;

		// The last two stats are floored at 1 after scaling: a base of 4 at level 2 gives 0.8,
		// shown as 1.
		if (s4 < 1) {s4 = 1;}
		if (s5 < 1) {s5 = 1;}

		// The raw level string is shown, not the parsed int.
		cardtexts [0].text = "Level " + thelevel;
		cardtexts [1].text = cardtitlename;
		// The n format adds group separators and two decimals, so 1.5 shows as 1.50; n0 on the
		// last two stats rounds to a whole number.
		cardtexts [3].text = string.Format ("{0:n}", s1);
		cardtexts [5].text = string.Format ("{0:n}", s2);
		cardtexts [7].text = string.Format ("{0:n}", s3);
		cardtexts [9].text = string.Format ("{0:n0}", s4);
		cardtexts [11].text = string.Format ("{0:n0}", s5);
		// The parsed number is written back, so tile text 07 shows here as 7.
		cardtexts [12].text = cardnum.ToString();
	
	}
		

	/// <summary>
	/// Each rarity block walks down nested level checks, overwriting cardsneeded at every step. The
	/// last value kept is from the key whose number is the level capped at 9, and level 10 or above
	/// ends at 0. For a blue card at level 4 it parses needblue1, needblue2, needblue3 and then
	/// needblue4, keeping needblue4. Every key up to the level must therefore exist and hold an
	/// integer.
	/// </summary>
	void cardlevelcalc(int cardNumber, int cardLevel)
	{
		string searchText5 = "card" + cardNumber;
		double cardcount = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[searchText5]);
		string searchText = "card" + cardNumber + "cardrarity";
		string cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[searchText];

		// This default stays when the rarity matches none of the five names exactly or the level
		// is below 1. The comparisons are case-sensitive, so "White" also gives 1.
		cardsneeded = 1;

		//White cards
		if (cardrarity == "white" && cardLevel >= 1) {
			cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite1"]);
			if (cardLevel >= 2) {
				cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite2"]);
				if (cardLevel >= 3) {
					cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite3"]);
					if (cardLevel >= 4) {
						cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite4"]);
						if (cardLevel >= 5) {
							cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite5"]);
							if (cardLevel >= 6) {
								cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite6"]);
								if (cardLevel >= 7) {
									cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite7"]);
									if (cardLevel >= 8) {
										cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite8"]);
										if (cardLevel >= 9) {
											cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite9"]);
											if (cardLevel >= 10) {
												// At level 10 this 0 replaces the needwhite9 value
												// just read; every rarity block ends the same way.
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

		//Green cards
		if (cardrarity == "green" && cardLevel >= 1) {
			// Same ladder as the white block, using the needgreen keys.
			cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen1"]);
			if (cardLevel >= 2) {
				cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen2"]);
				if (cardLevel >= 3) {
					cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen3"]);
					if (cardLevel >= 4) {
						cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen4"]);
						if (cardLevel >= 5) {
							cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen5"]);
							if (cardLevel >= 6) {
								cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen6"]);
								if (cardLevel >= 7) {
									cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen7"]);
									if (cardLevel >= 8) {
										cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen8"]);
										if (cardLevel >= 9) {
											cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen9"]);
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

		//Blue cards
		if (cardrarity == "blue" && cardLevel >= 1) {
			// Same ladder using the needblue keys.
			cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue1"]);
			if (cardLevel >= 2) {
				cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue2"]);
				if (cardLevel >= 3) {
					cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue3"]);
					if (cardLevel >= 4) {
						cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue4"]);
						if (cardLevel >= 5) {
							cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue5"]);
							if (cardLevel >= 6) {
								cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue6"]);
								if (cardLevel >= 7) {
									cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue7"]);
									if (cardLevel >= 8) {
										cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue8"]);
										if (cardLevel >= 9) {
											cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue9"]);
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

		//purple cards
		if (cardrarity == "purple" && cardLevel >= 1) {
			// Same ladder using the needpurple keys.
			cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple1"]);
			if (cardLevel >= 2) {
				cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple2"]);
				if (cardLevel >= 3) {
					cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple3"]);
					if (cardLevel >= 4) {
						cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple4"]);
						if (cardLevel >= 5) {
							cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple5"]);
							if (cardLevel >= 6) {
								cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple6"]);
								if (cardLevel >= 7) {
									cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple7"]);
									if (cardLevel >= 8) {
										cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple8"]);
										if (cardLevel >= 9) {
											cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple9"]);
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

		//orange cards
		if (cardrarity == "orange" && cardLevel >= 1) {
			// Last block. The five rarity names are distinct, so at most one block runs per call.
			cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange1"]);
			if (cardLevel >= 2) {
				cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange2"]);
				if (cardLevel >= 3) {
					cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange3"]);
					if (cardLevel >= 4) {
						cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange4"]);
						if (cardLevel >= 5) {
							cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange5"]);
							if (cardLevel >= 6) {
								cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange6"]);
								if (cardLevel >= 7) {
									cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange7"]);
									if (cardLevel >= 8) {
										cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange8"]);
										if (cardLevel >= 9) {
											cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange9"]);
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
		
}
