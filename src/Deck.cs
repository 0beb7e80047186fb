/*
 * Builds the deck-editing screen: 30 deck slots and a scrollable card list, both drawn from string
 * values held by the TheLibrary component on the "Main Library" object. Start resets the camera's
 * ToggleFilters flags and then calls ShowDeck. ShowDeck fills the slots, marks each slotted card
 * as in use and calls FilterCards. FilterCards rebuilds the card list under the rarity, upgrade
 * and sort settings read from ToggleFilters, and greys out the cards marked in use. clearDeck
 * empties every slot, clears those marks and rebuilds the list the same way, while a separate
 * tutorial path steps through seven canvases and, after the last, posts to a server and unlocks
 * the sliding menu buttons on success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// All card data sits in TheLibrary.strings under composed keys such as "card5cardrarity",
/// "level5", "deck12" and "card5inuse". A card number n is the key suffix throughout: 1 to 79 for
/// the card list, and whatever the 30 deck slots hold for the deck.
/// </summary>
public class Deck : MonoBehaviour {

	public Button SaveDeck;
	private string[] playerDetails;
	private Text[] cardtexts;
	private Image[] cardimages;
	/// <summary>
	/// Counts calls to tutorialFirstTime or tutorialRepeat on this instance. Both sequences share
	/// it, and it starts at 0, so the first call reaches stage 1.
	/// </summary>
	private int tutorial_stage;
	/// <summary>
	/// Parent of the card list entries; FilterCards destroys and refills its children. Start
	/// overwrites any inspector value with the "HorLayoutHand" object.
	/// </summary>
	public GameObject Cards; 
	/// <summary>
	/// Holds the ToggleFilters component whose fields FilterCards reads; Start finds it by name
	/// before any list is built.
	/// </summary>
	public GameObject MainCamera;

	public class CardList
	{
		public string CardID {get; set;}
		public string CardStat {get; set;}

	}

	private int cardlevel = 1;
	public string cardselected;
	public int cardselectedlevel;
	/// <summary>
	/// Output of cardlevelcalc, read by FilterCards right after each call. It only holds the value
	/// for the last card computed, so the call and the read must stay paired per card.
	/// </summary>
	private int cardsneeded;


	void Awake() {
	}

	/// <summary>
	/// Advances whichever sequence the "justregistered" string selects: "6" for tutorialFirstTime
	/// and "13" for tutorialRepeat. Any other value, including the "0" written by tutorialEnds,
	/// does nothing. Start makes the first call, so each later call moves one canvas on.
	/// </summary>
	public void tutorial()
	{
		string justregistered = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
		if (justregistered == "6") tutorialFirstTime ();
		if (justregistered == "13") tutorialRepeat ();
	}

	/// <summary>
	/// Each call raises tutorial_stage by one and acts on the new stage. Stage 1 enables
	/// Canvas_Tutorial1, stages 2 to 7 disable the previous canvas and enable the one with the
	/// stage's number, and stage 8 posts the end request. From stage 9 on nothing matches, so extra
	/// calls have no effect. Example: the third call disables Canvas_Tutorial2 and enables
	/// Canvas_Tutorial3.
	/// </summary>
	public void tutorialFirstTime()
	{
		tutorial_stage = tutorial_stage + 1;
		GameObject theObject;
		Canvas theCanvas;
		if (tutorial_stage == 1)
		{
			theObject = GameObject.Find("Canvas_Tutorial1");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		if (tutorial_stage == 2)
		{
			theObject = GameObject.Find("Canvas_Tutorial1");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = false;
			theObject = GameObject.Find("Canvas_Tutorial2");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		if (tutorial_stage == 3)
		{
			theObject = GameObject.Find("Canvas_Tutorial2");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = false;
			theObject = GameObject.Find("Canvas_Tutorial3");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		if (tutorial_stage == 4)
		{
			theObject = GameObject.Find("Canvas_Tutorial3");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = false;
			theObject = GameObject.Find("Canvas_Tutorial4");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		if (tutorial_stage == 5)
		{
			theObject = GameObject.Find("Canvas_Tutorial4");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = false;
			theObject = GameObject.Find("Canvas_Tutorial5");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		if (tutorial_stage == 6)
		{
			theObject = GameObject.Find("Canvas_Tutorial5");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = false;
			theObject = GameObject.Find("Canvas_Tutorial6");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		if (tutorial_stage == 7)
		{
			theObject = GameObject.Find("Canvas_Tutorial6");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = false;
			theObject = GameObject.Find("Canvas_Tutorial7");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		if (tutorial_stage == 8)
		{
			// Sends the player ID from SceneDataShare with the value "tutorialEnds". The coroutine
			// waits for the reply, and Canvas_Tutorial7 stays visible until that reply is handled.
			WWWForm form = new WWWForm();
			form.AddField ("ID", SceneDataShare.userID);
			form.AddField ("justregistered", "tutorialEnds");
			string post_url = "https://game-server.example/unityttdinojustregistered.php";
			WWW w = new WWW (post_url, form);
			StartCoroutine(tutorialEnds(w));
		}
	
	}

	/// <summary>
	/// Same stepping as tutorialFirstTime, over the same canvases and the same stage counter; only
	/// the value posted at stage 8 differs.
	/// </summary>
	public void tutorialRepeat()
	{
		tutorial_stage = tutorial_stage + 1;
		GameObject theObject;
		Canvas theCanvas;
		if (tutorial_stage == 1)
		{
			theObject = GameObject.Find("Canvas_Tutorial1");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		if (tutorial_stage == 2)
		{
			theObject = GameObject.Find("Canvas_Tutorial1");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = false;
			theObject = GameObject.Find("Canvas_Tutorial2");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		if (tutorial_stage == 3)
		{
			theObject = GameObject.Find("Canvas_Tutorial2");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = false;
			theObject = GameObject.Find("Canvas_Tutorial3");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		if (tutorial_stage == 4)
		{
			theObject = GameObject.Find("Canvas_Tutorial3");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = false;
			theObject = GameObject.Find("Canvas_Tutorial4");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		if (tutorial_stage == 5)
		{
			theObject = GameObject.Find("Canvas_Tutorial4");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = false;
			theObject = GameObject.Find("Canvas_Tutorial5");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		if (tutorial_stage == 6)
		{
			theObject = GameObject.Find("Canvas_Tutorial5");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = false;
			theObject = GameObject.Find("Canvas_Tutorial6");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		if (tutorial_stage == 7)
		{
			theObject = GameObject.Find("Canvas_Tutorial6");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = false;
			theObject = GameObject.Find("Canvas_Tutorial7");
			theCanvas = theObject.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		if (tutorial_stage == 8)
		{
			WWWForm form = new WWWForm();
			form.AddField ("ID", SceneDataShare.userID);
			// This posted value is the only difference from the first-time path, and the reply
			// goes through the same coroutine.
			form.AddField ("justregistered", "repeatTutorialEnds");
			string post_url = "https://game-server.example/unityttdinojustregistered.php";
			WWW w = new WWW (post_url, form);
			StartCoroutine(tutorialEnds(w));
		}

	}



	/// <summary>
	/// Waits until the WWW request completes and acts only when no error is set. A body of exactly
	/// "success" hides the last tutorial canvas, sets "justregistered" to "0" so later tutorial or
	/// Start calls skip both sequences, and makes the menu buttons interactable. Any other body
	/// loads the Titlescreen scene. With an error set, nothing changes and the last canvas stays
	/// shown.
	/// </summary>
	private IEnumerator tutorialEnds(WWW w)
	{
		yield return w;
		if (w.error == null)
		{
			if (w.text == "success")
			{
				GameObject theObject;
				Canvas theCanvas;
				theObject = GameObject.Find("Canvas_Tutorial7");
				theCanvas = theObject.GetComponent<Canvas>();
				theCanvas.enabled = false;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"] = "0";

				GameObject panel = GameObject.Find ("SlidingMenuPanel");
				Button[] mybuttons;

				// GetComponentsInChildren also finds buttons on nested children, so the whole menu
				// is unlocked in one pass. By default it skips buttons on inactive objects.
				mybuttons = panel.GetComponentsInChildren<Button> ();
				int count = mybuttons.Count();

				for (int q = 0; q < count; q++) {
					mybuttons [q].interactable = true;
				}
			}
			else
			{
				SceneManager.LoadScene("Titlescreen");
			}
		}
	}

	/// <summary>
	/// The tutorial check runs first. Cards and MainCamera are then looked up, and this must happen
	/// before ShowDeck, because ShowDeck calls FilterCards and FilterCards reads both. The three
	/// ToggleFilters flags are set false here, so the screen opens with those toggles off each time
	/// it starts.
	/// </summary>
	void Start () {
        
		string justregistered = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
		if (justregistered == "6") tutorialFirstTime ();
		if (justregistered == "13") tutorialRepeat ();

		Cards = GameObject.Find ("HorLayoutHand");

		MainCamera = GameObject.Find ("Main Camera");
		MainCamera.GetComponent<ToggleFilters> ().filterUpgrades = false;
		MainCamera.GetComponent<ToggleFilters> ().filterQuality = false;
		MainCamera.GetComponent<ToggleFilters> ().filterStats = false;

		GameObject filterupgrades = GameObject.Find ("Toggle-Upgrades");
		// Shrinks the upgrades toggle to 0.75 of its size on x and y, with z set to 0.
		filterupgrades.transform.localScale = new Vector3 (0.75f, 0.75f, 0f);



		// Load Deck
		ShowDeck ();


    } 
	void Update () {
	}

	/// <summary>
	/// Returns the text after the first occurrence of index, up to but not including the next "|".
	/// Example: with data "a=12|b=7", index "b=" gives "7" and index "a=" gives "12". If index is
	/// absent, IndexOf gives -1, so the cut starts at index.Length - 1.
	/// </summary>
	private string GetDataValue(string data, string index){
        string value = data.Substring(data.IndexOf(index)+index.Length);
        if (value.Contains("|")) value = value.Remove(value.IndexOf("|"));
        return value;
    }

	/// <summary>
	/// Fills the slot objects named "deck1" to "deck30" from the matching "deckN" strings. A value
	/// of 0 shows an empty slot; any other value is a card number whose name, rarity and level are
	/// read and shown. Each filled slot writes "inuse" to "card{n}inuse". FilterCards is called
	/// only after all slots are done, so the rebuilt list greys out exactly the cards the deck
	/// holds at that moment.
	/// </summary>
	void ShowDeck()
	{
		for (int i = 1; i <= 30; i++) {
			string question = "deck" + i.ToString ();
			// int.Parse throws on empty or non-numeric text, which ends ShowDeck there without
			// reaching FilterCards.
			int cardnumber = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [question].ToString());
			if (cardnumber == 0) {
				GameObject thisCard = GameObject.Find (question);
				string cardstring = "bitmap";
				Image[] myimages;
				Text[] mytexts;
				myimages = thisCard.GetComponentsInChildren<Image> ();
				// An empty slot shows the "bitmap" sprite from Resources/Images and 0 as its
				// number. Its InspectCardsDeck and DeckSwapImageMove components are turned off, so
				// neither acts on it.
				myimages [2].sprite = Resources.Load<Sprite> ("Images/" + cardstring);
				mytexts = thisCard.GetComponentsInChildren<Text> ();
				mytexts [0].text = string.Empty;
				mytexts [1].text = "0";
				thisCard.GetComponent<InspectCardsDeck> ().enabled = false;
				thisCard.GetComponent<DeckSwapImageMove>().enabled = false;
			}
			else
			{

				string questioncard = "card" + cardnumber + "inuse";
				// Marks this card as used by the deck; FilterCards greys out any card whose mark
				// is not "blank".
				GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[questioncard] = "inuse";

				string questionone = "card" + cardnumber + "cardname";
				string cardstring = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[questionone];
				string question2 = "card" + cardnumber + "cardtitle";
				string cardtitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question2];
				string question3 = "card" + cardnumber + "cardrarity";
				string cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question3];
				string question4 = "level" + cardnumber;
				string cardlevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question4];

				GameObject thisCard = GameObject.Find (question);

				Image[] myimages;
				Text[] mytexts;
				// Positions in these arrays follow the slot's hierarchy order: image 0 takes the
				// rarity colour, image 2 the picture, text 0 the level and text 1 the card number.
				// colors maps the rarity string read above to a Color.
				myimages = thisCard.GetComponentsInChildren<Image> ();
				myimages [0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];
				myimages [2].sprite = Resources.Load<Sprite> ("Images/" + cardstring);
				mytexts = thisCard.GetComponentsInChildren<Text> ();
				mytexts [0].text = "Level " + cardlevel;
				mytexts [1].text = cardnumber.ToString();

				// Turns the components back on, reversing what an empty slot or clearDeck turned
				// off.
				thisCard.GetComponent<InspectCardsDeck> ().enabled = true;
				thisCard.GetComponent<DeckSwapImageMove>().enabled = true;


			}
		}
		FilterCards ();
	}

	/// <summary>
	/// Resets all 30 slots to "0" in TheLibrary and in the UI, with a black background, the
	/// "bitmap" picture and both components off. It then sets "card{n}inuse" to "blank" for cards 1
	/// to 79, the same range FilterCards walks, so the rebuilt list shows no card greyed out.
	/// </summary>
	public void clearDeck()
	{
		for (int i = 1; i <= 30; i++) {
			string question = "deck" + i.ToString ();
			GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [question] = "0";

			GameObject thisCard = GameObject.Find (question);
			// Color with three arguments gets alpha 1, so this is opaque black.
			Color col = new Color (0.0f, 0.0f, 0.0f);
			string cardstring = "bitmap";
			Image[] myimages;
			Text[] mytexts;
			myimages = thisCard.GetComponentsInChildren<Image> ();
			myimages [0].color = col;
			myimages [2].sprite = Resources.Load<Sprite> ("Images/" + cardstring);
			mytexts = thisCard.GetComponentsInChildren<Text> ();
			mytexts [0].text = string.Empty;
			mytexts [1].text = "0";
			thisCard.GetComponent<InspectCardsDeck> ().enabled = false;
			thisCard.GetComponent<DeckSwapImageMove>().enabled = false;
		}

		for (int i = 1; i < 80; i++) {

			string questioncard = "card" + i + "inuse";
			GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[questioncard] = "blank";

		}


		FilterCards ();
	}
	/// <summary>
	/// Hides the card details view by disabling its Canvas component; the object itself stays
	/// active.
	/// </summary>
	public void CloseInspect()
	{
		GameObject myObj = GameObject.Find("Canvas_Card_Details");
		Canvas myCanvas = myObj.GetComponent<Canvas>();
		myCanvas.enabled = false;
	}

	/// <summary>
	/// Sets cardsneeded from the card's rarity and level, using keys "need{rarity}{level}" in
	/// TheLibrary.strings. Each nested test for levels 1 to 9 overwrites the value with the next
	/// key, so the deepest test reached wins. A green card at level 3 ends with needgreen3, and any
	/// of the five rarities at level 10 or more ends with 0. Every key up to the level is parsed on
	/// the way, so each must hold an int.
	/// </summary>
	private void cardlevelcalc(int cardNumber, int cardLevel)
	{
		string questioncard = "card" + cardNumber;
		double gettingCard = double.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [questioncard]);

		string question = "card" + cardNumber + "cardrarity";
		string cardstring = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [question];
		// Kept when no branch runs: a level below 1, or a rarity other than white, green, blue,
		// purple or orange.
		cardsneeded = 1;
		if (cardstring == "white" && cardLevel >= 1)
		{
			cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needwhite1"]);
			if (cardLevel >= 2)
			{
				cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needwhite2"]);
				if (cardLevel >= 3)
				{
					cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needwhite3"]);
					if (cardLevel >= 4)
					{
						cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needwhite4"]);
						if (cardLevel >= 5)
						{
							cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needwhite5"]);
							if (cardLevel >= 6)
							{
								cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needwhite6"]);
								if (cardLevel >= 7)
								{
									cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needwhite7"]);
									if (cardLevel >= 8)
									{
										cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needwhite8"]);
										if (cardLevel >= 9)
										{
											cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needwhite9"]);
											if (cardLevel >= 10) cardsneeded = 0;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		if (cardstring == "green" && cardLevel >= 1)
		{
			cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needgreen1"]);
			if (cardLevel >= 2)
			{
				cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needgreen2"]);
				if (cardLevel >= 3)
				{
					cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needgreen3"]);
					if (cardLevel >= 4)
					{
						cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needgreen4"]);
						if (cardLevel >= 5)
						{
							cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needgreen5"]);
							if (cardLevel >= 6)
							{
								cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needgreen6"]);
								if (cardLevel >= 7)
								{
									cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needgreen7"]);
									if (cardLevel >= 8)
									{
										cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needgreen8"]);
										if (cardLevel >= 9)
										{
											cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needgreen9"]);
											if (cardLevel >= 10) cardsneeded = 0;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		if (cardstring == "blue" && cardLevel >= 1)
		{
			cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needblue1"]);
			if (cardLevel >= 2)
			{
				cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needblue2"]);
				if (cardLevel >= 3)
				{
					cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needblue3"]);
					if (cardLevel >= 4)
					{
						cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needblue4"]);
						if (cardLevel >= 5)
						{
							cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needblue5"]);
							if (cardLevel >= 6)
							{
								cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needblue6"]);
								if (cardLevel >= 7)
								{
									cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needblue7"]);
									if (cardLevel >= 8)
									{
										cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needblue8"]);
										if (cardLevel >= 9)
										{
											cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needblue9"]);
											if (cardLevel >= 10) cardsneeded = 0;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		if (cardstring == "purple" && cardLevel >= 1)
		{
			cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needpurple1"]);
			if (cardLevel >= 2)
			{
				cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needpurple2"]);
				if (cardLevel >= 3)
				{
					cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needpurple3"]);
					if (cardLevel >= 4)
					{
						cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needpurple4"]);
						if (cardLevel >= 5)
						{
							cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needpurple5"]);
							if (cardLevel >= 6)
							{
								cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needpurple6"]);
								if (cardLevel >= 7)
								{
									cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needpurple7"]);
									if (cardLevel >= 8)
									{
										cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needpurple8"]);
										if (cardLevel >= 9)
										{
											cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needpurple9"]);
											if (cardLevel >= 10) cardsneeded = 0;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		if (cardstring == "orange" && cardLevel >= 1)
		{
			cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needorange1"]);
			if (cardLevel >= 2)
			{
				cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needorange2"]);
				if (cardLevel >= 3)
				{
					cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needorange3"]);
					if (cardLevel >= 4)
					{
						cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needorange4"]);
						if (cardLevel >= 5)
						{
							cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needorange5"]);
							if (cardLevel >= 6)
							{
								cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needorange6"]);
								if (cardLevel >= 7)
								{
									cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needorange7"]);
									if (cardLevel >= 8)
									{
										cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needorange8"]);
										if (cardLevel >= 9)
										{
											cardsneeded = int.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["needorange9"]);
											if (cardLevel >= 10) cardsneeded = 0;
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
	/// Rebuilds the card list in two passes. The first pass walks cards 1 to 79 and computes each
	/// card's five stats scaled by level. Cards with a count of at least 1 that pass the upgrade
	/// and rarity filters go into sortableDict1 to sortableDict5, keyed by card number. The keys
	/// are then ordered, and the second pass re-reads each chosen card and instantiates a list
	/// entry for it in that order.
	/// </summary>
	public void FilterCards()
	{
		// Destroy takes effect at the end of the frame, so the old entries stay until then while
		// the new ones are already added below.
		foreach (Transform child in Cards.transform) {
			Destroy (child.gameObject);
		}

		// Clearing first keeps the Add calls below from meeting keys left from an earlier call.
		// Each card number is added at most once per call, so keys stay unique.
		GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict1.Clear ();
		GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict2.Clear ();
		GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict3.Clear ();
		GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict4.Clear ();
		GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict5.Clear ();

		for (int i = 1; i < 80; i++) 
		{

			string question = "card" + i + "cardname";
			string cardstring = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question];
			string question2 = "card" + i + "cardtitle";
			string cardtitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question2];
			string question3 = "card" + i + "cardrarity";
			string cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question3];
			string question4 = "level" + i;
			string cardlevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question4];

			string question5 = "card" + i + "cardactive";
			string cardactive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question5];

			string question6 = "card" + i + "cardtext1";
			string cardtext1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question6];
			string question7 = "card" + i + "cardtext2";
			string cardtext2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question7];
			string question8 = "card" + i + "cardtext3";
			string cardtext3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question8];
			string question9 = "card" + i + "cardtext4";
			string cardtext4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question9];

			string question10 = "card" + i + "cardstat1";
			string cardstat1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question10];
			string question11 = "card" + i + "cardstat2";
			string cardstat2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question11];
			string question12 = "card" + i + "cardstat3";
			string cardstat3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question12];
			string question13 = "card" + i + "cardstat4";
			string cardstat4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question13];
			string question14 = "card" + i + "cardstat5";
			string cardstat5 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question14];

			string questioncard = "card" + i;
			// The card's stored count, parsed as double; a card below 1 is left out of the list
			// whatever the filters say.
			double gettingCard = double.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [questioncard]);

			int cardlevelint = int.Parse (cardlevel);

			// Must run here, before the filter test below reads cardsneeded for this card.
			cardlevelcalc (i, cardlevelint);

			double cardstat1int = double.Parse(cardstat1);
			double cardstat2int = double.Parse(cardstat2);
			double cardstat3int = double.Parse(cardstat3);
			double cardstat4int = double.Parse(cardstat4);
			double cardstat5int = double.Parse (cardstat5);

			// Each stat is divided by 10 and multiplied by the level. Example: a stored stat of 25
			// at level 4 gives 2.5 × 4 = 10, and at level 0 every stat is 0. The float 10.0f is
			// widened to double.
			cardstat1int = (cardstat1int / 10.0f) * cardlevelint;
			cardstat2int = (cardstat2int / 10.0f) * cardlevelint;
			cardstat3int = (cardstat3int / 10.0f) * cardlevelint;
			cardstat4int = (cardstat4int / 10.0f) * cardlevelint;
			cardstat5int = (cardstat5int / 10.0f) * cardlevelint;



			if (gettingCard >= 1.0f) 
			{
				// The rarity filter applies in both branches: an empty filterquality admits every
				// rarity, and otherwise the card's rarity string must equal it exactly.
				if (MainCamera.GetComponent<ToggleFilters> ().filterUpgrades == true) 
				{
					// With the upgrade filter on, only cards with enough copies for their next
					// level are kept. At level 10 or above the need is 0, and no card passes.
					if (cardsneeded > 0 && gettingCard >= cardsneeded) 
					{
						if (MainCamera.GetComponent<ToggleFilters> ().filterquality == string.Empty) 
						{
							GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict1.Add (i, cardstat1int);
							GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict2.Add (i, cardstat2int);
							GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict3.Add (i, cardstat3int);
							GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict4.Add (i, cardstat4int);
							GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict5.Add (i, cardstat5int);
						} 
						else if (cardrarity == MainCamera.GetComponent<ToggleFilters> ().filterquality) 
						{
							GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict1.Add (i, cardstat1int);
							GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict2.Add (i, cardstat2int);
							GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict3.Add (i, cardstat3int);
							GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict4.Add (i, cardstat4int);
							GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict5.Add (i, cardstat5int);
						}
						else
						{
						}
					}
					else
					{
					}
				}

				else if (MainCamera.GetComponent<ToggleFilters> ().filterquality == string.Empty) 
				{
					GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict1.Add (i, cardstat1int);
					GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict2.Add (i, cardstat2int);
					GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict3.Add (i, cardstat3int);
					GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict4.Add (i, cardstat4int);
					GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict5.Add (i, cardstat5int);
				} 
				else if (cardrarity == MainCamera.GetComponent<ToggleFilters> ().filterquality) 
				{
					GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict1.Add (i, cardstat1int);
					GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict2.Add (i, cardstat2int);
					GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict3.Add (i, cardstat3int);
					GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict4.Add (i, cardstat4int);
					GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict5.Add (i, cardstat5int);
				}
				else
				{
				}
			}
		}

		// All five dictionaries receive the same keys, so the first one's count sizes both arrays.
		int count = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict1.Count;

		int[] filteredMax3IntegerValues = new int[count];
		double[] filteredMax3DoubleValues = new double[count];

		// An empty filterstat keeps the keys in the dictionary's own enumeration order. Otherwise
		// the named stat picks which dictionary to sort, highest value first: height uses stat 1,
		// length stat 2, wingspan stat 3, weight stat 4 and speed stat 5.
		if (MainCamera.GetComponent<ToggleFilters> ().filterstat == string.Empty) 
		{
			var unsortedDict = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict1;
			int i = 0;
			foreach (var pair in unsortedDict) 
			{
				filteredMax3IntegerValues [i] = pair.Key;
				filteredMax3DoubleValues [i] = pair.Value;
				i += 1;
			}
		}
		else
		{
			// A filterstat that matches none of the five names leaves both arrays at their default
			// zeros.
			if (MainCamera.GetComponent<ToggleFilters> ().filterstat == "height") 
			{
				// LINQ orderby is a stable sort, so cards with equal values keep their enumeration
				// order.
				var sortedDict = from entry in GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict1 orderby entry.Value descending select entry;
				int i = 0;
				foreach (var pair in sortedDict) 
				{
					filteredMax3IntegerValues [i] = pair.Key;
					filteredMax3DoubleValues [i] = pair.Value;
					i += 1;
				}
			}
			if (MainCamera.GetComponent<ToggleFilters> ().filterstat == "length") 
			{
				var sortedDict = from entry in GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict2 orderby entry.Value descending select entry;
				int i = 0;
				foreach (var pair in sortedDict) 
				{
					filteredMax3IntegerValues [i] = pair.Key;
					filteredMax3DoubleValues [i] = pair.Value;
					i += 1;
				}
			}
			if (MainCamera.GetComponent<ToggleFilters> ().filterstat == "wingspan") 
			{
				var sortedDict = from entry in GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict3 orderby entry.Value descending select entry;
				int i = 0;
				foreach (var pair in sortedDict) 
				{
					filteredMax3IntegerValues [i] = pair.Key;
					filteredMax3DoubleValues [i] = pair.Value;
					i += 1;
				}
			}
			if (MainCamera.GetComponent<ToggleFilters> ().filterstat == "weight") 
			{
				var sortedDict = from entry in GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict4 orderby entry.Value descending select entry;
				int i = 0;
				foreach (var pair in sortedDict) 
				{
					filteredMax3IntegerValues [i] = pair.Key;
					filteredMax3DoubleValues [i] = pair.Value;
					i += 1;
				}
			}
			if (MainCamera.GetComponent<ToggleFilters> ().filterstat == "speed") 
			{
				var sortedDict = from entry in GameObject.Find ("Main Library").GetComponent<TheLibrary> ().sortableDict5 orderby entry.Value descending select entry;
				int i = 0;
				foreach (var pair in sortedDict) 
				{
					filteredMax3IntegerValues [i] = pair.Key;
					filteredMax3DoubleValues [i] = pair.Value;
					i += 1;
				}
			}
		}



		// Second pass: for each chosen card number q, in sorted order, the card's strings are read
		// again and a list entry is built from them.
		for (int i = 0; i < count; i++) 
		{
			int q = filteredMax3IntegerValues [i];

			string question = "card" + q + "cardname";
			string cardstring = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question];
			string question2 = "card" + q + "cardtitle";
			string cardtitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question2];
			string question3 = "card" + q + "cardrarity";
			string cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question3];
			string question4 = "level" + q;
			string cardlevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question4];

			string question5 = "card" + q + "cardactive";
			string cardactive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question5];

			string question6 = "card" + q + "cardtext1";
			string cardtext1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question6];
			string question7 = "card" + q + "cardtext2";
			string cardtext2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question7];
			string question8 = "card" + q + "cardtext3";
			string cardtext3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question8];
			string question9 = "card" + q + "cardtext4";
			string cardtext4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question9];

			string question10 = "card" + q + "cardstat1";
			string cardstat1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question10];
			string question11 = "card" + q + "cardstat2";
			string cardstat2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question11];
			string question12 = "card" + q + "cardstat3";
			string cardstat3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question12];
			string question13 = "card" + q + "cardstat4";
			string cardstat4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question13];
			string question14 = "card" + q + "cardstat5";
			string cardstat5 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[question14];

			string questioncard = "card" + q;
			double gettingCard = double.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [questioncard]);

			// Stats are recomputed with the same divide-by-10-times-level rule as the first pass,
			// so the shown values match the sort keys.
			int cardlevelint = int.Parse (cardlevel);

			double cardstat1int = double.Parse(cardstat1);
			double cardstat2int = double.Parse(cardstat2);
			double cardstat3int = double.Parse(cardstat3);
			double cardstat4int = double.Parse(cardstat4);
			double cardstat5int = double.Parse (cardstat5);

			cardstat1int = (cardstat1int / 10.0f) * cardlevelint;
			cardstat2int = (cardstat2int / 10.0f) * cardlevelint;
			cardstat3int = (cardstat3int / 10.0f) * cardlevelint;
			cardstat4int = (cardstat4int / 10.0f) * cardlevelint;
			cardstat5int = (cardstat5int / 10.0f) * cardlevelint;

			// Each entry is a new instance of the "scrollrectcard" prefab from Resources, named
			// after the card's name and parented under Cards so the layout places it. Scale and
			// local position are reset after parenting.
			GameObject go = Instantiate(Resources.Load("scrollrectcard")) as GameObject;
			go.name = cardstring;
			go.transform.SetParent(Cards.transform);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = new Vector3(0, 0, 0);
			GameObject anim = go.transform.GetChild(0).gameObject;

			Text[] mytexts;
			// Text indices follow the prefab's hierarchy order: 0 is the level, 1 the title, 3, 5
			// and 7 the first three stats with two decimals, 9 and 11 the last two as whole
			// numbers, and 12 the card number. In a culture with comma grouping, 1234.56 shows as
			// "1,234.56" with "n" and "1,235" with "n0".
			mytexts = go.GetComponentsInChildren<Text>();
			mytexts[0].text = "Level " + cardlevel;
			mytexts[1].text = cardtitle;
			mytexts[3].text = String.Format ("{0:n}", cardstat1int);
			mytexts[5].text = String.Format ("{0:n}", cardstat2int);
			mytexts[7].text = String.Format ("{0:n}", cardstat3int);
			mytexts[9].text = String.Format ("{0:n0}", cardstat4int);
			mytexts[11].text = String.Format ("{0:n0}", cardstat5int);
			mytexts [12].text = q.ToString ();

			Image[] myimages;
			myimages = go.GetComponentsInChildren<Image> ();
			// Image 1 takes the rarity colour, and image 4 shows the sprite loaded from Images/
			// plus the card's name.
			Color mycolor = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().colors [cardrarity];
			myimages [0].color = myimages [0].color;
			myimages [1].color = mycolor;
			myimages [2].color = myimages [2].color;
			myimages [3].color = myimages [3].color;
			string cardpic = "Images/" + cardstring;
			myimages [4].sprite = Resources.Load<Sprite>(cardpic);

			string cardinuse = "card" + q + "inuse";
			string cardstringinuse = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [cardinuse];
			// Any mark other than "blank" counts as in use. In that case images 3 and 4 are
			// darkened and the entry's ScrollRect stops vertical scrolling; ShowDeck writes
			// "inuse" and clearDeck writes "blank".
			if (cardstringinuse == "blank")
			{
			}
			else
			{
				myimages [3].color = new Color (0.40f, 0.40f, 0.40f);
				myimages [4].color = new Color (0.20f, 0.20f, 0.20f);
				go.GetComponent<ScrollRect> ().vertical = false;
			}

		}
	}

}
