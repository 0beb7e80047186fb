/*
 * Fetches a player's saved account data from a web service while a loading screen shows a random
 * tip, copies the fields into the shared tables of the "Main Library" object, and then picks the
 * next scene. Start writes the tip and calls GameData, which posts the stored email and hands the
 * pending request to the getData coroutine. getData waits for the response, keeps its first ';'
 * segment, and pulls each value out of it with GetDataValue, which reads the text between a key
 * and the next '|'. Values land in TheLibrary.strings and TheLibrary.referralDict under key names
 * that sometimes differ from the response keys, and the user id is also copied to
 * SceneDataShare.userID. A fightid of zero leads to Main after a two-second pause, any other
 * number leads to BattleLoader at once, and a request error leads to Titlescreen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// A Unity component for the loading scene. Unity calls Start once before the component's first
/// frame, and that single call drives the request, the parsing and the scene change. Nearly all
/// results are written to other objects; the only field here that keeps response data is
/// playerDetails.
/// </summary>
public class LoggingIn : MonoBehaviour {

	//Declaration of things

	private GameObject loadingscreen;
	/// <summary>
	/// The Text found on or under the SceneLoader object. Start writes the chosen tip into it, and
	/// nothing else in this class reads or changes it afterwards.
	/// </summary>
	private Text loadingText;
	/// <summary>
	/// The response text split on ';'. Only element 0 is ever read, so that element must hold every
	/// key:value pair the coroutine looks up. It stays null until a response without an error
	/// arrives.
	/// </summary>
	private string[] playerDetails;

	//Loading screen description text items

	public string[] Descriptions = new string []

	{
		"There are 5 ranks of dinosaurs; <color=#81807FFF>common</color>, <color=#24942DFF>uncommon</color>, <color=#1D77FFFF>rare</color>, <color=#960FD0FF>epic</color> and <color=#F0831EFF>legendary</color>.",
		"There are 5 ranks of dinosaurs; <color=#81807FFF>common</color>, <color=#24942DFF>uncommon</color>, <color=#1D77FFFF>rare</color>, <color=#960FD0FF>epic</color> and <color=#F0831EFF>legendary</color>.",
		"There are 5 ranks of dinosaurs; <color=#81807FFF>common</color>, <color=#24942DFF>uncommon</color>, <color=#1D77FFFF>rare</color>, <color=#960FD0FF>epic</color> and <color=#F0831EFF>legendary</color>.",
		"There are 5 ranks of dinosaurs; <color=#81807FFF>common</color>, <color=#24942DFF>uncommon</color>, <color=#1D77FFFF>rare</color>, <color=#960FD0FF>epic</color> and <color=#F0831EFF>legendary</color>.",
		"If the selection round is a draw, a random player gets to go first in the next round.",

	};



	/// <summary>
	/// Runs once when the component starts. The order matters: the Text reference has to be found
	/// before a tip is written to it, and the tip is written before GameData starts the request, so
	/// the tip is already in place during the whole wait.
	/// </summary>
	void Start ()

	{

		//Set the view to the loading screen

		this.enabled = true;

		//Assign game objects

		loadingscreen = GameObject.Find("SceneLoader");
		// GameObject.Find returns null when no active object is named "SceneLoader", and
		// GetComponentInChildren searches that object and its children and returns the first Text
		// it finds. If either lookup comes back empty, the write two lines below throws, Start
		// stops there, and GameData is never called.
		loadingText = loadingscreen.GetComponentInChildren<Text>();

		//Assign a random description

		string s = Descriptions [Random.Range (0, Descriptions.Length)];
		// Random.Range with int arguments leaves out the upper bound, so the index runs from 0 to
		// Length - 1. With the five built-in entries, four hold the same rank tip, so that tip is
		// picked four times in five. Because Descriptions is public, values set in the Inspector
		// replace these entries, and the array needs at least one entry for this lookup to
		// succeed.
		loadingText.text = s;

		//Run the GameData function

		GameData ();


	}


	/// <summary>
	/// Public, so other code can call it again after Start. Each call posts a new request and
	/// starts its own getData coroutine, and each coroutine that finishes rewrites the library and
	/// then loads a scene.
	/// </summary>
	public void GameData ()

	{

        //Display the loading screen

        this.enabled = true;

		//Call the webservice to retrieve a string containing account data

		WWWForm form = new WWWForm();
		// The form carries one field, UserEmail. Its value is read from the static
		// SceneDataShare.userDataEmail at the moment GameData runs, so a later change to that
		// field does not affect a request already sent.
		form.AddField("UserEmail", SceneDataShare.userDataEmail);

		// Address of the account-data service. The key:value layout that getData and GetDataValue
		// parse is set by this service's response, not by anything in this class.
		string URL = "https://dinogame.example/unityttdinogamedata.php";

		// Passing a form makes WWW send a POST. The request starts as soon as the object is
		// constructed, so the coroutine only waits for it to finish.
		WWW www = new WWW(URL, form);

		// The coroutine runs on this MonoBehaviour. If the GameObject is deactivated or destroyed
		// before the response arrives, the coroutine stops, and neither the library update nor any
		// scene load takes place.
		StartCoroutine(getData(www));


	}



	/// <summary>
	/// Waits for the request, then either fills the library and loads the next scene or, when the
	/// request reports an error, loads the title scene. An exception thrown while parsing, such as
	/// a failed int.Parse or double.Parse below, ends the coroutine at that point, so the fields
	/// written before it remain and no scene load follows.
	/// </summary>
	IEnumerator getData(WWW w) 

	{
		//Pause the coroutine to wait for the webservice to finish
		yield return w;
		//If theres no apparent error then we dont have connectivity issues
		if (w.error == null) 

		{

			//We can optionally show a validating loading screen at this point... eg. playerDetails[0] + " " + playerDetails[1]
			//Parse the return from the webservice. Data is delimeted by a "|" (pipe amongst some minor unnecessary items).
			string[] newPlayerDetails = w.text.Split (';');
			// Within the first segment, pairs are written as key:value and each value ends at '|'.
			// For a response "id:7|displayname:Rex|;extra", playerDetails[0] is
			// "id:7|displayname:Rex|", and the text after the ';' is never read.
			playerDetails = newPlayerDetails;

			//Set the global user id so we can test it for success.

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["id"] = GetDataValue(playerDetails[0],"id:");
			// Must come after the id assignment just above, because it reads the id back out of
			// the library; afterwards the same string lives in both TheLibrary.strings["id"] and
			// SceneDataShare.userID. Every line in this block looks up "Main Library" by name
			// again, so that object must exist and be active when the response arrives, or the
			// lookup returns null and the line throws.
			SceneDataShare.userID = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["id"];

			//Set the flag to signal that we have just logged in. Gosh this bit is actually getting sloppy

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justfought"] = "0";

			//Get the rest of the saved in-game data

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["referrer"] = GetDataValue(playerDetails[0],"referrer:");
			// From here on, each line copies one response key into TheLibrary.strings. Unless
			// noted, the library key is the response key without its trailing colon. Unlike
			// "justfought" just above, which is always set to "0", these values come from the
			// response.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["hash"] = GetDataValue(playerDetails[0],"hash:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"] = GetDataValue(playerDetails[0],"displayname:");
			// Counters such as practicecounter, purchasedcoins, coinsowned and gems are kept as
			// raw text. Nothing here checks or parses them, so a malformed number is only noticed
			// by whatever code reads it later.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["practicecounter"] = GetDataValue(playerDetails[0],"practicecounter:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["purchasedcoins"] = GetDataValue(playerDetails[0],"purchasedcoins:");
			// playervip is a single account-wide entry; the numbered vip1 to vip10 entries further
			// down are separate keys and are not derived from it.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playervip"] = GetDataValue(playerDetails[0],"playervip:");
			// score and level are account-wide values. The search text "level:" does not occur
			// inside the numbered "level01:" to "level79:" keys, so this lookup does not pick up
			// one of those.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["score"] = GetDataValue(playerDetails[0],"score:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"] = GetDataValue(playerDetails[0],"level:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = GetDataValue(playerDetails[0],"coinsowned:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["gems"] = GetDataValue(playerDetails[0],"gems:");
			// firstlogin and justregistered are stored exactly as the response gives them; this
			// class does not act on either flag before the scene changes.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["firstlogin"] = GetDataValue(playerDetails[0],"firstlogin:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"] = GetDataValue(playerDetails[0],"justregistered:");
            // The daily play and win counters and their claimed flags are copied one to one under
            // matching names. Nothing here resets, compares or combines them.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"] = GetDataValue(playerDetails[0],"dailyplayedpvp:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayednumber"] = GetDataValue(playerDetails[0],"dailyplayednumber:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedplayedtoday"] = GetDataValue(playerDetails[0],"rankedplayedtoday:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedplayedtoday"] = GetDataValue(playerDetails[0],"unrankedplayedtoday:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedwontoday"] = GetDataValue(playerDetails[0],"rankedwontoday:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedwontoday"] = GetDataValue(playerDetails[0],"unrankedwontoday:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedplayedclaimed"] = GetDataValue(playerDetails[0],"rankedplayedclaimed:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedplayedclaimed"] = GetDataValue(playerDetails[0],"unrankedplayedclaimed:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedwonclaimed"] = GetDataValue(playerDetails[0],"rankedwonclaimed:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedwonclaimed"] = GetDataValue(playerDetails[0],"unrankedwonclaimed:");
			// showupdates and apkrelease are stored as text, like every other value, with no
			// comparison made in this class.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["showupdates"] = GetDataValue(playerDetails[0],"showupdates:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["apkrelease"] = GetDataValue(playerDetails[0],"apkrelease:");
			// fightid is read back from the library at the end of this method to choose between
			// the main menu and the battle loader, so it must be stored before that point.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["fightid"] = GetDataValue(playerDetails[0],"fightid:");
			// Here the library key "updates" differs from the response key "updatestext:", so code
			// that reads the library must use "updates".
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["updates"] = GetDataValue(playerDetails[0],"updatestext:");

			// Ten VIP entries, vip1 to vip10, each stored under the same name as its response key.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip1"] = GetDataValue(playerDetails[0],"vip1:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip2"] = GetDataValue(playerDetails[0],"vip2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip3"] = GetDataValue(playerDetails[0],"vip3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip4"] = GetDataValue(playerDetails[0],"vip4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip5"] = GetDataValue(playerDetails[0],"vip5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip6"] = GetDataValue(playerDetails[0],"vip6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip7"] = GetDataValue(playerDetails[0],"vip7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip8"] = GetDataValue(playerDetails[0],"vip8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip9"] = GetDataValue(playerDetails[0],"vip9:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip10"] = GetDataValue(playerDetails[0],"vip10:");


			// Tutorial pack entries are renamed on the way in: response keys tutcardidN and
			// tutcardamountN become tutorialpackcardN and tutorialpackamountN, for N from 1 to 12,
			// with each card and its amount stored as an adjacent pair.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard1"] = GetDataValue(playerDetails[0],"tutcardid1:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount1"] = GetDataValue(playerDetails[0],"tutcardamount1:");
		    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard2"] = GetDataValue(playerDetails[0],"tutcardid2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount2"] = GetDataValue(playerDetails[0],"tutcardamount2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard3"] = GetDataValue(playerDetails[0],"tutcardid3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount3"] = GetDataValue(playerDetails[0],"tutcardamount3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard4"] = GetDataValue(playerDetails[0],"tutcardid4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount4"] = GetDataValue(playerDetails[0],"tutcardamount4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard5"] = GetDataValue(playerDetails[0],"tutcardid5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount5"] = GetDataValue(playerDetails[0],"tutcardamount5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard6"] = GetDataValue(playerDetails[0],"tutcardid6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount6"] = GetDataValue(playerDetails[0],"tutcardamount6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard7"] = GetDataValue(playerDetails[0],"tutcardid7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount7"] = GetDataValue(playerDetails[0],"tutcardamount7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard8"] = GetDataValue(playerDetails[0],"tutcardid8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount8"] = GetDataValue(playerDetails[0],"tutcardamount8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard9"] = GetDataValue(playerDetails[0],"tutcardid9:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount9"] = GetDataValue(playerDetails[0],"tutcardamount9:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard10"] = GetDataValue(playerDetails[0],"tutcardid10:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount10"] = GetDataValue(playerDetails[0],"tutcardamount10:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard11"] = GetDataValue(playerDetails[0],"tutcardid11:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount11"] = GetDataValue(playerDetails[0],"tutcardamount11:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard12"] = GetDataValue(playerDetails[0],"tutcardid12:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount12"] = GetDataValue(playerDetails[0],"tutcardamount12:");

			// Thirty deck slots. The response keys are padded to two digits (deck01: to deck30:)
			// while the library keys are not (deck1 to deck30), so strings["deck5"] holds the
			// value that follows "deck05:".
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck1"] = GetDataValue(playerDetails[0],"deck01:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck2"] = GetDataValue(playerDetails[0],"deck02:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck3"] = GetDataValue(playerDetails[0],"deck03:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck4"] = GetDataValue(playerDetails[0],"deck04:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck5"] = GetDataValue(playerDetails[0],"deck05:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck6"] = GetDataValue(playerDetails[0],"deck06:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck7"] = GetDataValue(playerDetails[0],"deck07:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck8"] = GetDataValue(playerDetails[0],"deck08:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck9"] = GetDataValue(playerDetails[0],"deck09:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck10"] = GetDataValue(playerDetails[0],"deck10:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck11"] = GetDataValue(playerDetails[0],"deck11:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck12"] = GetDataValue(playerDetails[0],"deck12:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck13"] = GetDataValue(playerDetails[0],"deck13:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck14"] = GetDataValue(playerDetails[0],"deck14:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck15"] = GetDataValue(playerDetails[0],"deck15:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck16"] = GetDataValue(playerDetails[0],"deck16:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck17"] = GetDataValue(playerDetails[0],"deck17:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck18"] = GetDataValue(playerDetails[0],"deck18:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck19"] = GetDataValue(playerDetails[0],"deck19:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck20"] = GetDataValue(playerDetails[0],"deck20:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck21"] = GetDataValue(playerDetails[0],"deck21:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck22"] = GetDataValue(playerDetails[0],"deck22:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck23"] = GetDataValue(playerDetails[0],"deck23:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck24"] = GetDataValue(playerDetails[0],"deck24:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck25"] = GetDataValue(playerDetails[0],"deck25:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck26"] = GetDataValue(playerDetails[0],"deck26:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck27"] = GetDataValue(playerDetails[0],"deck27:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck28"] = GetDataValue(playerDetails[0],"deck28:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck29"] = GetDataValue(playerDetails[0],"deck29:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck30"] = GetDataValue(playerDetails[0],"deck30:");

			// Seventy-nine card slots that follow the same padding rule as the decks: the value
			// after "card07:" is stored as card7. These slot values are kept apart from the
			// per-card detail fields that the loop further down reads.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card1"] = GetDataValue(playerDetails[0],"card01:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card2"] = GetDataValue(playerDetails[0],"card02:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card3"] = GetDataValue(playerDetails[0],"card03:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card4"] = GetDataValue(playerDetails[0],"card04:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card5"] = GetDataValue(playerDetails[0],"card05:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card6"] = GetDataValue(playerDetails[0],"card06:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card7"] = GetDataValue(playerDetails[0],"card07:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card8"] = GetDataValue(playerDetails[0],"card08:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card9"] = GetDataValue(playerDetails[0],"card09:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card10"] = GetDataValue(playerDetails[0],"card10:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card11"] = GetDataValue(playerDetails[0],"card11:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card12"] = GetDataValue(playerDetails[0],"card12:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card13"] = GetDataValue(playerDetails[0],"card13:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card14"] = GetDataValue(playerDetails[0],"card14:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card15"] = GetDataValue(playerDetails[0],"card15:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card16"] = GetDataValue(playerDetails[0],"card16:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card17"] = GetDataValue(playerDetails[0],"card17:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card18"] = GetDataValue(playerDetails[0],"card18:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card19"] = GetDataValue(playerDetails[0],"card19:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card20"] = GetDataValue(playerDetails[0],"card20:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card21"] = GetDataValue(playerDetails[0],"card21:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card22"] = GetDataValue(playerDetails[0],"card22:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card23"] = GetDataValue(playerDetails[0],"card23:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card24"] = GetDataValue(playerDetails[0],"card24:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card25"] = GetDataValue(playerDetails[0],"card25:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card26"] = GetDataValue(playerDetails[0],"card26:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card27"] = GetDataValue(playerDetails[0],"card27:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card28"] = GetDataValue(playerDetails[0],"card28:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card29"] = GetDataValue(playerDetails[0],"card29:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card30"] = GetDataValue(playerDetails[0],"card30:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card31"] = GetDataValue(playerDetails[0],"card31:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card32"] = GetDataValue(playerDetails[0],"card32:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card33"] = GetDataValue(playerDetails[0],"card33:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card34"] = GetDataValue(playerDetails[0],"card34:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card35"] = GetDataValue(playerDetails[0],"card35:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card36"] = GetDataValue(playerDetails[0],"card36:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card37"] = GetDataValue(playerDetails[0],"card37:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card38"] = GetDataValue(playerDetails[0],"card38:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card39"] = GetDataValue(playerDetails[0],"card39:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card40"] = GetDataValue(playerDetails[0],"card40:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card41"] = GetDataValue(playerDetails[0],"card41:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card42"] = GetDataValue(playerDetails[0],"card42:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card43"] = GetDataValue(playerDetails[0],"card43:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card44"] = GetDataValue(playerDetails[0],"card44:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card45"] = GetDataValue(playerDetails[0],"card45:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card46"] = GetDataValue(playerDetails[0],"card46:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card47"] = GetDataValue(playerDetails[0],"card47:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card48"] = GetDataValue(playerDetails[0],"card48:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card49"] = GetDataValue(playerDetails[0],"card49:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card50"] = GetDataValue(playerDetails[0],"card50:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card51"] = GetDataValue(playerDetails[0],"card51:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card52"] = GetDataValue(playerDetails[0],"card52:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card53"] = GetDataValue(playerDetails[0],"card53:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card54"] = GetDataValue(playerDetails[0],"card54:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card55"] = GetDataValue(playerDetails[0],"card55:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card56"] = GetDataValue(playerDetails[0],"card56:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card57"] = GetDataValue(playerDetails[0],"card57:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card58"] = GetDataValue(playerDetails[0],"card58:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card59"] = GetDataValue(playerDetails[0],"card59:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card60"] = GetDataValue(playerDetails[0],"card60:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card61"] = GetDataValue(playerDetails[0],"card61:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card62"] = GetDataValue(playerDetails[0],"card62:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card63"] = GetDataValue(playerDetails[0],"card63:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card64"] = GetDataValue(playerDetails[0],"card64:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card65"] = GetDataValue(playerDetails[0],"card65:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card66"] = GetDataValue(playerDetails[0],"card66:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card67"] = GetDataValue(playerDetails[0],"card67:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card68"] = GetDataValue(playerDetails[0],"card68:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card69"] = GetDataValue(playerDetails[0],"card69:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card70"] = GetDataValue(playerDetails[0],"card70:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card71"] = GetDataValue(playerDetails[0],"card71:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card72"] = GetDataValue(playerDetails[0],"card72:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card73"] = GetDataValue(playerDetails[0],"card73:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card74"] = GetDataValue(playerDetails[0],"card74:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card75"] = GetDataValue(playerDetails[0],"card75:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card76"] = GetDataValue(playerDetails[0],"card76:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card77"] = GetDataValue(playerDetails[0],"card77:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card78"] = GetDataValue(playerDetails[0],"card78:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["card79"] = GetDataValue(playerDetails[0],"card79:");


            // Seventy-nine level entries, level01: to level79: in the response, stored as level1
            // to level79 in the library.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level1"] = GetDataValue(playerDetails[0],"level01:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level2"] = GetDataValue(playerDetails[0],"level02:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level3"] = GetDataValue(playerDetails[0],"level03:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level4"] = GetDataValue(playerDetails[0],"level04:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level5"] = GetDataValue(playerDetails[0],"level05:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level6"] = GetDataValue(playerDetails[0],"level06:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level7"] = GetDataValue(playerDetails[0],"level07:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level8"] = GetDataValue(playerDetails[0],"level08:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level9"] = GetDataValue(playerDetails[0],"level09:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level10"] = GetDataValue(playerDetails[0],"level10:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level11"] = GetDataValue(playerDetails[0],"level11:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level12"] = GetDataValue(playerDetails[0],"level12:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level13"] = GetDataValue(playerDetails[0],"level13:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level14"] = GetDataValue(playerDetails[0],"level14:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level15"] = GetDataValue(playerDetails[0],"level15:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level16"] = GetDataValue(playerDetails[0],"level16:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level17"] = GetDataValue(playerDetails[0],"level17:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level18"] = GetDataValue(playerDetails[0],"level18:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level19"] = GetDataValue(playerDetails[0],"level19:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level20"] = GetDataValue(playerDetails[0],"level20:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level21"] = GetDataValue(playerDetails[0],"level21:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level22"] = GetDataValue(playerDetails[0],"level22:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level23"] = GetDataValue(playerDetails[0],"level23:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level24"] = GetDataValue(playerDetails[0],"level24:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level25"] = GetDataValue(playerDetails[0],"level25:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level26"] = GetDataValue(playerDetails[0],"level26:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level27"] = GetDataValue(playerDetails[0],"level27:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level28"] = GetDataValue(playerDetails[0],"level28:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level29"] = GetDataValue(playerDetails[0],"level29:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level30"] = GetDataValue(playerDetails[0],"level30:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level31"] = GetDataValue(playerDetails[0],"level31:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level32"] = GetDataValue(playerDetails[0],"level32:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level33"] = GetDataValue(playerDetails[0],"level33:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level34"] = GetDataValue(playerDetails[0],"level34:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level35"] = GetDataValue(playerDetails[0],"level35:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level36"] = GetDataValue(playerDetails[0],"level36:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level37"] = GetDataValue(playerDetails[0],"level37:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level38"] = GetDataValue(playerDetails[0],"level38:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level39"] = GetDataValue(playerDetails[0],"level39:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level40"] = GetDataValue(playerDetails[0],"level40:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level41"] = GetDataValue(playerDetails[0],"level41:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level42"] = GetDataValue(playerDetails[0],"level42:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level43"] = GetDataValue(playerDetails[0],"level43:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level44"] = GetDataValue(playerDetails[0],"level44:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level45"] = GetDataValue(playerDetails[0],"level45:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level46"] = GetDataValue(playerDetails[0],"level46:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level47"] = GetDataValue(playerDetails[0],"level47:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level48"] = GetDataValue(playerDetails[0],"level48:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level49"] = GetDataValue(playerDetails[0],"level49:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level50"] = GetDataValue(playerDetails[0],"level50:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level51"] = GetDataValue(playerDetails[0],"level51:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level52"] = GetDataValue(playerDetails[0],"level52:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level53"] = GetDataValue(playerDetails[0],"level53:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level54"] = GetDataValue(playerDetails[0],"level54:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level55"] = GetDataValue(playerDetails[0],"level55:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level56"] = GetDataValue(playerDetails[0],"level56:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level57"] = GetDataValue(playerDetails[0],"level57:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level58"] = GetDataValue(playerDetails[0],"level58:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level59"] = GetDataValue(playerDetails[0],"level59:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level60"] = GetDataValue(playerDetails[0],"level60:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level61"] = GetDataValue(playerDetails[0],"level61:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level62"] = GetDataValue(playerDetails[0],"level62:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level63"] = GetDataValue(playerDetails[0],"level63:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level64"] = GetDataValue(playerDetails[0],"level64:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level65"] = GetDataValue(playerDetails[0],"level65:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level66"] = GetDataValue(playerDetails[0],"level66:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level67"] = GetDataValue(playerDetails[0],"level67:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level68"] = GetDataValue(playerDetails[0],"level68:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level69"] = GetDataValue(playerDetails[0],"level69:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level70"] = GetDataValue(playerDetails[0],"level70:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level71"] = GetDataValue(playerDetails[0],"level71:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level72"] = GetDataValue(playerDetails[0],"level72:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level73"] = GetDataValue(playerDetails[0],"level73:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level74"] = GetDataValue(playerDetails[0],"level74:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level75"] = GetDataValue(playerDetails[0],"level75:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level76"] = GetDataValue(playerDetails[0],"level76:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level77"] = GetDataValue(playerDetails[0],"level77:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level78"] = GetDataValue(playerDetails[0],"level78:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level79"] = GetDataValue(playerDetails[0],"level79:");

            // referralDict is emptied first, so entries from an earlier login or an earlier
            // GameData call do not remain next to the new ones.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().referralDict.Clear();

			// int.Parse throws if the value is empty or is not a whole number. That would end the
			// coroutine here, with referralDict already cleared and no scene loaded, so the
			// response has to carry referralcount:, even when the count is 0.
			int referralcount = int.Parse(GetDataValue(playerDetails[0],"referralcount:"));
			// The count goes back in as text under "referralcount", without the colon, so readers
			// of referralDict can find there how many referral triples follow.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().referralDict.Add("referralcount",referralcount.ToString());

			// A count of zero or less skips the loop and leaves referralDict with only the
			// "referralcount" entry.
			if(referralcount > 0)
				
			{
				
			// Runs once per referral, from 1 up to and including the count. With referralcount 2
			// it adds referralid1:, referraldisplay1: and refercollected1:, then the same three
			// for 2, leaving 1 + 2 × 3 = 7 entries in referralDict.
			for(int i = 1; i <= referralcount; i++)
				
				{
					
					// Unlike most entries in the strings table, referral keys keep their trailing
					// colon, so lookups into referralDict must use "referralid1:" rather than
					// "referralid1".
					string referralName = "referralid" + i + ":";
					GameObject.Find("Main Library").GetComponent<TheLibrary>().referralDict.Add(referralName,GetDataValue(playerDetails[0],referralName));

					// The display value for the same referral index, stored next to its id with
					// the response key as the dictionary key.
					string referralDisplay = "referraldisplay" + i + ":";
					GameObject.Find("Main Library").GetComponent<TheLibrary>().referralDict.Add(referralDisplay,GetDataValue(playerDetails[0],referralDisplay));

					// The collected status, the third entry of each triple, which also uses the
					// response key as the dictionary key.
					string referralCollect = "refercollected" + i + ":";
					GameObject.Find("Main Library").GetComponent<TheLibrary>().referralDict.Add(referralCollect,GetDataValue(playerDetails[0],referralCollect));

				}



			}


			// Covers cards 1 to 79, the same range as the card slots above. Each pass reads
			// thirteen detail fields, so the loop writes 79 × 13 = 1027 entries to the strings
			// table.
			for(int i = 1; i < 80; i++)
				
			{
				
				// Here the search text and the library key are the same string, with no colon and
				// no zero padding. For card 3 both are "card3cardname", and the stored value is
				// everything after that text up to the next '|'.
				string cardCount = "card" + i + "cardname";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardCount] = GetDataValue(playerDetails[0],cardCount);


				// The title follows the same pattern as the name, keyed as "card" + number +
				// "cardtitle".
				string cardCountTwo = "card" + i + "cardtitle";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardCountTwo] = GetDataValue(playerDetails[0],cardCountTwo);

				// Rarity is stored as the raw response text. This class does not map it to the
				// five ranks named in the loading tips.
				string cardCountThree = "card" + i + "cardrarity";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardCountThree] = GetDataValue(playerDetails[0],cardCountThree);


				// The active flag is also text, stored as sent, and it is not used to skip the
				// remaining fields of an inactive card.
				string cardCountFour = "card" + i + "cardactive";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardCountFour] = GetDataValue(playerDetails[0],cardCountFour);


				// Four text fields, cardtext1 to cardtext4, are read one after another; each gets
				// its own library key.
				string cardCountFive = "card" + i + "cardtext1";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardCountFive] = GetDataValue(playerDetails[0],cardCountFive);

				string cardCountSix = "card" + i + "cardtext2";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardCountSix] = GetDataValue(playerDetails[0],cardCountSix);


				string cardCountSeven = "card" + i + "cardtext3";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardCountSeven] = GetDataValue(playerDetails[0],cardCountSeven);



				string cardCountEight = "card" + i + "cardtext4";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardCountEight] = GetDataValue(playerDetails[0],cardCountEight);


				// Five stat fields, cardstat1 to cardstat5, end the set of thirteen. Like every
				// other value, they stay text and are not converted to numbers.
				string cardCountNine = "card" + i + "cardstat1";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardCountNine] = GetDataValue(playerDetails[0],cardCountNine);

				string cardCountTen = "card" + i + "cardstat2";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardCountTen] = GetDataValue(playerDetails[0],cardCountTen);

				string cardCountEleven = "card" + i + "cardstat3";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardCountEleven] = GetDataValue(playerDetails[0],cardCountEleven);

				string cardCountTwelve = "card" + i + "cardstat4";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardCountTwelve] = GetDataValue(playerDetails[0],cardCountTwelve);

				string cardCountThirteen = "card" + i + "cardstat5";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardCountThirteen] = GetDataValue(playerDetails[0],cardCountThirteen);

			}



			// The first of five colour groups (white, green, blue, purple, orange). Each group has
			// nine entries stored under the same names as the response keys, 5 × 9 = 45 entries in
			// all.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite1"] = GetDataValue(playerDetails[0],"needwhite1:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite2"] = GetDataValue(playerDetails[0],"needwhite2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite3"] = GetDataValue(playerDetails[0],"needwhite3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite4"] = GetDataValue(playerDetails[0],"needwhite4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite5"] = GetDataValue(playerDetails[0],"needwhite5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite6"] = GetDataValue(playerDetails[0],"needwhite6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite7"] = GetDataValue(playerDetails[0],"needwhite7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite8"] = GetDataValue(playerDetails[0],"needwhite8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite9"] = GetDataValue(playerDetails[0],"needwhite9:");

			// The green group uses the same nine-entry naming, needgreen1 to needgreen9.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen1"] = GetDataValue(playerDetails[0],"needgreen1:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen2"] = GetDataValue(playerDetails[0],"needgreen2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen3"] = GetDataValue(playerDetails[0],"needgreen3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen4"] = GetDataValue(playerDetails[0],"needgreen4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen5"] = GetDataValue(playerDetails[0],"needgreen5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen6"] = GetDataValue(playerDetails[0],"needgreen6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen7"] = GetDataValue(playerDetails[0],"needgreen7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen8"] = GetDataValue(playerDetails[0],"needgreen8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen9"] = GetDataValue(playerDetails[0],"needgreen9:");

			// The blue group, needblue1 to needblue9, stored the same way.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue1"] = GetDataValue(playerDetails[0],"needblue1:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue2"] = GetDataValue(playerDetails[0],"needblue2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue3"] = GetDataValue(playerDetails[0],"needblue3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue4"] = GetDataValue(playerDetails[0],"needblue4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue5"] = GetDataValue(playerDetails[0],"needblue5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue6"] = GetDataValue(playerDetails[0],"needblue6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue7"] = GetDataValue(playerDetails[0],"needblue7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue8"] = GetDataValue(playerDetails[0],"needblue8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue9"] = GetDataValue(playerDetails[0],"needblue9:");

			// The purple group, needpurple1 to needpurple9, stored the same way.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple1"] = GetDataValue(playerDetails[0],"needpurple1:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple2"] = GetDataValue(playerDetails[0],"needpurple2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple3"] = GetDataValue(playerDetails[0],"needpurple3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple4"] = GetDataValue(playerDetails[0],"needpurple4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple5"] = GetDataValue(playerDetails[0],"needpurple5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple6"] = GetDataValue(playerDetails[0],"needpurple6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple7"] = GetDataValue(playerDetails[0],"needpurple7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple8"] = GetDataValue(playerDetails[0],"needpurple8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple9"] = GetDataValue(playerDetails[0],"needpurple9:");

			// The orange group, needorange1 to needorange9, closes the colour entries.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange1"] = GetDataValue(playerDetails[0],"needorange1:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange2"] = GetDataValue(playerDetails[0],"needorange2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange3"] = GetDataValue(playerDetails[0],"needorange3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange4"] = GetDataValue(playerDetails[0],"needorange4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange5"] = GetDataValue(playerDetails[0],"needorange5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange6"] = GetDataValue(playerDetails[0],"needorange6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange7"] = GetDataValue(playerDetails[0],"needorange7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange8"] = GetDataValue(playerDetails[0],"needorange8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange9"] = GetDataValue(playerDetails[0],"needorange9:");
			
			// Fifteen shop offers, 1 to 15 inclusive, each with eleven fields, so 165 entries. As
			// with referrals, these keys keep the trailing colon even in the strings table: the id
			// of offer 4 is at strings["shopid4:"].
			for(int i = 1; i <= 15; i++)
				
			{
				// The offer id and the title and image name that follow are stored under the
				// response keys unchanged.
				string shopIDString = "shopid" + i + ":";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[shopIDString] = GetDataValue(playerDetails[0],shopIDString);

				string shopTitleString = "shoptitle" + i + ":";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[shopTitleString] = GetDataValue(playerDetails[0],shopTitleString);

				string shopImageString = "shopimagename" + i + ":";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[shopImageString] = GetDataValue(playerDetails[0],shopImageString);

				// Each offer has three item type and quantity pairs, named one, two and three,
				// stored as six separate keys rather than as a list.
				string shopItemOneString = "shoptypeone" + i + ":";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[shopItemOneString] = GetDataValue(playerDetails[0],shopItemOneString);

				string shopQuantOneString = "shopquantityone" + i + ":";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[shopQuantOneString] = GetDataValue(playerDetails[0],shopQuantOneString);

				string shopItemTwoString = "shoptypetwo" + i + ":";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[shopItemTwoString] = GetDataValue(playerDetails[0],shopItemTwoString);

				string shopQuantTwoString = "shopquantitytwo" + i + ":";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[shopQuantTwoString] = GetDataValue(playerDetails[0],shopQuantTwoString);

				string shopItemThreeString = "shoptypethree" + i + ":";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[shopItemThreeString] = GetDataValue(playerDetails[0],shopItemThreeString);

				string shopQuantThreeString = "shopquantitythree" + i + ":";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[shopQuantThreeString] = GetDataValue(playerDetails[0],shopQuantThreeString);

				// Currency and cost close each offer. Both stay text, so any code that compares or
				// charges the cost has to parse it itself.
				string shopCurrencyString = "shopcurrency" + i + ":";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[shopCurrencyString] = GetDataValue(playerDetails[0],shopCurrencyString);

				string shopCostString = "shopcost" + i + ":";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[shopCostString] = GetDataValue(playerDetails[0],shopCostString);
			}
		
		
		// double.Parse throws on empty or non-numeric text. That ends the coroutine with the
		// library filled but no scene loaded. The parse follows the current culture's number
		// format.
		double fight = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["fightid"]);


		// An exact comparison with zero: "0" or "0.0" goes to the main menu, while any other
		// number, such as "15" or "-1", goes to BattleLoader.
		if(fight == 0)

		{
				//And finally call the main menu

				//Short delay so the loading screen text can be read.
                yield return new WaitForSeconds(2);

				// Reached only after the two-second wait. If this GameObject is deactivated or
				// destroyed during the wait, the coroutine stops and Main is never loaded.
				UnityEngine.SceneManagement.SceneManager.LoadScene ("Main");

		}

		else
				
		{
				
				// Loaded at once with no wait, so on this path the tip may show only briefly.
				UnityEngine.SceneManagement.SceneManager.LoadScene ("BattleLoader");
				
		}

        //Close the if-else chain for dealing with connectivity issues
        }

		else
		{
            //On connectivity issues - like without wifi, send the user back to the title screen

            UnityEngine.SceneManagement.SceneManager.LoadScene("Titlescreen");
		}
		

	}

	//Clever little function to parse player details. Its nice and concise than other methods I've used. 
	//I'll repeatedly use this function when initializing custom lists. I cant pull it from other scripts.

	private string GetDataValue(string data, string index)
	{
		// Finds the first place the key text occurs anywhere in data and takes everything after
		// it. Because the search is on raw characters, a short key can also be found inside a
		// longer one, such as "id:" at the end of "fightid:", and the pair that comes first in the
		// response wins. When the key is absent, IndexOf returns -1, so the copy starts at
		// index.Length - 1; for "id:" that is position 2.
		string value = data.Substring(data.IndexOf(index)+index.Length);
		// The value ends just before the next '|'. When no '|' follows, as for the last pair, the
		// rest of the string is kept. Example: with data "score:120|level:4" and key "score:",
		// Substring gives "120|level:4", which is cut to "120".
		if(value.Contains("|")) value = value.Remove(value.IndexOf("|"));
		// When '|' directly follows a key that is found, the result is an empty string, not null,
		// so callers that parse numbers, such as the referralcount and fightid lookups, throw on
		// it.
		return value;



	}

	// Update is called once per frame

	void Update ()

	{
		
	}
}
