/*
 * Drives the main menu scene. On Start it initialises Unity Ads, counts the filled deck slots and
 * reads "justregistered" from the TheLibrary strings store on "Main Library" to decide which
 * tutorial popup or button lock to show. The public methods are UI callbacks: a tutorial step
 * opens a Canvas, and the matching Take or Continue method closes it, updates the store and leaves
 * one menu button usable. The username and skip-tutorial choices are posted to a server in
 * coroutines, and the reply decides whether to advance, retry or return to the title screen. Menu
 * choices either load a scene or open the battle canvas.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour {
	/// <summary>
	/// The InputField object whose text SubmitUsername sends.
	/// </summary>
	public GameObject username; // input
	/// <summary>
	/// Keeps the submitted name so the coroutine can still store it after the server replies.
	/// </summary>
	private string Username; // from input
	private GameObject Coins;
	/// <summary>
	/// Renderer of the "Givecoinscoins" sprite. Start hides it, and it is shown only while a coin
	/// or card reward popup is open, so Start must run before any method that toggles it.
	/// </summary>
	private SpriteRenderer coinrenderer;

	/// <summary>
	/// Label of the clicked menu button, written by MainMenuButtons just before it calls
	/// menuSelected.
	/// </summary>
	public string menuOption;

	/// <summary>
	/// True when at least six of the thirty deck slots are filled. It is set once in Start and read
	/// by practice.
	/// </summary>
	private bool SufficientDeck=true; 

	void Start () {
	// Ads are initialised only if they are not already, since Start runs again each time this
	// scene loads. The second argument turns test mode off.
	if (Advertisement.isInitialized) {
	Debug.LogWarning("Unity Ads is already initialized.");
	}
	else {
	Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
	}
	// Runs first so SufficientDeck is ready before any button can call practice.
	cardsInDeckCount();
	Coins=GameObject.Find("Givecoinscoins");
	coinrenderer=Coins.GetComponent<SpriteRenderer>();
	coinrenderer.enabled=false;
		GameObject txtgems=GameObject.Find("GemsText");
		Text gemstxt=txtgems.GetComponent<Text>();
	gemstxt.text=string.Format("{0:n0}", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["gems"]);
		GameObject txtcoins=GameObject.Find("CoinsText");
		Text coinstxt=txtcoins.GetComponent<Text>();
	coinstxt.text=string.Format("{0:n0}", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);

	// Each value selects one tutorial step. The checks are independent, but only one can match,
	// and any value not listed, such as "0", leaves the menu untouched. For example, "1" opens the
	// name popup, "2" the first coin reward, "3" and "11" the practice prompt, and "13" the
	// deck-button step.
	string registered = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
	if (registered == "1") {
		GameObject RegName = GameObject.Find("Canvas_SetName");
		Canvas rName = RegName.GetComponent<Canvas>();
		rName.enabled=true;
	}
	if (registered == "2") {
	GiveCoinsOne();
	}
	if (registered == "3") {
		FirstGame();
	}
	if (registered == "4") {
	CardsGiven();
	}
	if (registered == "5") {
	GiveCoinsTwo();
	}
	if (registered=="6") {
		GameObject DeckSelection2=GameObject.Find("Canvas_Deck");
			Canvas DeckSelection=DeckSelection2.GetComponent<Canvas>();
			DeckSelection.enabled=true;
	}
	if (registered == "11") {
		FirstGame();
		}
	if (registered == "12") {
	// Locks every button under HorLayoutHand, then re-enables the Collection button, so that
	// button stays usable even if it lies under HorLayoutHand. TakeGold, TakeCards and
	// DeckSelection follow the same lock-then-unlock order.
	GameObject HorLayoutHand = GameObject.Find("HorLayoutHand");
			Button[] HorLayoutHandButtons;
			HorLayoutHandButtons=HorLayoutHand.GetComponentsInChildren<Button>();
			// The LINQ count equals the array length.
			int HorLayoutHandCount=(from item in HorLayoutHandButtons select item).Count();
			for (int i=0; i<HorLayoutHandCount;i++) {
				HorLayoutHandButtons[i].interactable=false;
			}
	GameObject Buttons_Collection = GameObject.Find("Buttons_Collection");
		Button CollectionButton = Buttons_Collection.GetComponentInChildren<Button>();
		CollectionButton.interactable=true;
	}
	if (registered == "13") {
	DeckSelection();
	}
	
	}
	
	
	
		private void cardsInDeckCount() {
	// Slots are the keys "deck1" to "deck30", and any value other than "0" counts as filled. For
	// example, with five filled slots written ends at 5 and SufficientDeck becomes false.
	int written=0;
		for (int i = 1; i <= 30; i++)
		{
			string cardSlot = "deck" + i;
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardSlot]=="0") {}
			else {written++;}
		}
		if (written >= 6) {SufficientDeck=true;}
		else {SufficientDeck=false;}
	}
	
	/// <summary>
	/// Posts the typed name together with SceneDataShare.userID as form fields; the reply is
	/// handled by the submitUsername coroutine.
	/// </summary>
	public void SubmitUsername()
	{
	Username = username.GetComponent<InputField>().text;
	WWWForm form = new WWWForm();
		form.AddField("ID",SceneDataShare.userID);
		form.AddField("justregistered","submitusername");
		form.AddField("value",Username);
	string url = "https://game-server.example/unityttdinojustregistered.php";
	var w = new WWW(url, form);
	StartCoroutine(submitUsername(w));
	}
	IEnumerator submitUsername(WWW w) {
	// Yielding the WWW suspends the coroutine until the request finishes. If w.error is set,
	// nothing further happens and the name popup stays open.
	yield return w;
		if (w.error == null) {
		Debug.Log(w.text);
		// On "success" the name is stored locally, the popup closes, the stored step moves to "2"
		// and the first coin reward opens in the same frame.
		if (w.text == "success") {
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"]=Username;
			GameObject namepopup = GameObject.Find("Canvas_SetName");
			Canvas namepopupenable = namepopup.GetComponent<Canvas>();
			namepopupenable.enabled=false;
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"]="2";
			GiveCoinsOne();
				
		}
		else if (w.text == "nametaken") {
			// On "nametaken" the first Text found under Canvas_SetName shows the message and the
			// field is emptied so another name can be tried. Any other reply returns to
			// Titlescreen.
			GameObject EnterName = GameObject.Find("Canvas_SetName");
			Text[] texts2 = EnterName.GetComponentsInChildren<Text>();
			texts2[0].text=Username +" is already in use";
			InputField InputFieldWipe = EnterName.GetComponentInChildren<InputField>();
			InputFieldWipe.text = string.Empty;
			}
		else
		{
		SceneManager.LoadScene("Titlescreen");
		}
		}
	}
	
	
	
	public void ContinueTutorial() {
		// Local only, with no request sent: it moves the step to "2" and opens the first coin
		// reward.
		GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"]="2";
		GameObject skiptut = GameObject.Find("Canvas_SkipTut");
		Canvas skiptutenable = skiptut.GetComponent<Canvas>();
		skiptutenable.enabled=false;
		GiveCoinsOne();
	}
	public void SkipTutorial() {
		// Tells the server the tutorial is over. Only a "success" reply sets the step to "0",
		// after which battle no longer locks its extra buttons; any other reply returns to
		// Titlescreen.
		WWWForm form = new WWWForm();
		form.AddField("ID",SceneDataShare.userID);
		form.AddField("justregistered","tutorialEnds");
		string url = "https://game-server.example/unityttdinojustregistered.php";
		var w = new WWW(url, form);
		StartCoroutine(tutorialEnds(w));
	}
	IEnumerator tutorialEnds(WWW w) {
	yield return w;
		if (w.error == null) {
		if (w.text == "success") {
			GameObject skiptut = GameObject.Find("Canvas_SkipTut");
		Canvas skiptutenable = skiptut.GetComponent<Canvas>();
		skiptutenable.enabled=false;
		GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"]="0";
					
		}
	else
		{
		SceneManager.LoadScene("Titlescreen");
		}
		}
	}
	
	
	
	
	
	
	//TUTORIAL
	private void GiveCoinsOne() {
	// Text[0] greets the player by displayname, and Text[2] shows the price stored under the key
	// "shopcost1:", which is built as "shopcost" + 1 + ":". Texts are addressed in hierarchy
	// order, so reordering the children of Canvas_GiveGold changes which label gets which value.
	// The price is parsed as a double and shown with n0; for example, "2500" shows as "2,500" in
	// an English culture.
	coinrenderer.enabled=true;
		GameObject CanvasGive=GameObject.Find("Canvas_GiveGold");
			Canvas CanvasGivenGold=CanvasGive.GetComponent<Canvas>();
		CanvasGivenGold.enabled=true;
		Text[] CoinsExplanationTexts=CanvasGive.GetComponentsInChildren<Text>();
		CoinsExplanationTexts[0].text = "Welcome "+ GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"];
		string costvisual = "shopcost" + 1 + ":";
		double CoinsForExplanenation = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[costvisual]);
		CoinsExplanationTexts[2].text=string.Format("{0:n0}",CoinsForExplanenation);
		
	}
	public void TakeGold() {
	
	// Hides both gold popups, so it closes whichever of GiveCoinsOne or GiveCoinsTwo opened. It
	// adds the "shopcost1:" amount to coinsowned, for example 1200 + 500 = 1700, and writes the
	// sum back as text before showing it.
	coinrenderer.enabled=false;
	double CoinsOwned = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
		string costvisual = "shopcost" + 1 + ":";
		double CoinsForExplanenation = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[costvisual]);
	double NewCoins = CoinsOwned + CoinsForExplanenation;
	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]=NewCoins.ToString();
	GameObject CoinsText=GameObject.Find("CoinsText");
		Text CoinsDisplay=CoinsText.GetComponent<Text>();
		CoinsDisplay.text=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"];
		GameObject CanvasGive=GameObject.Find("Canvas_GiveGold");
			Canvas CoinsCanvasDis=CanvasGive.GetComponent<Canvas>();
		CoinsCanvasDis.enabled=false;
		
		GameObject CanvasGive2=GameObject.Find("Canvas_GiveGold2");
			Canvas CoinsCanvasDis2=CanvasGive2.GetComponent<Canvas>();
		CoinsCanvasDis2.enabled=false;
		// After this step only the Shop button stays clickable.
		GameObject HorLayoutHand = GameObject.Find("HorLayoutHand");
			Button[] HorLayoutHandButtons;
			HorLayoutHandButtons=HorLayoutHand.GetComponentsInChildren<Button>();
			int HorLayoutHandCount=(from item in HorLayoutHandButtons select item).Count();
			for (int i=0; i<HorLayoutHandCount;i++) {
				HorLayoutHandButtons[i].interactable=false;
			}
		GameObject Buttons_Shop = GameObject.Find("Buttons_Shop");
		Button ShopButton = Buttons_Shop.GetComponentInChildren<Button>();
		ShopButton.interactable=true;

	}
	private void FirstGame() {
	// Opened for steps "3" and "11"; PlayFirstGame closes it.
	GameObject firstgame=GameObject.Find("Canvas_Practice");
		Canvas FirstGameCanvas=firstgame.GetComponent<Canvas>();
		FirstGameCanvas.enabled=true;
	}
	public void PlayFirstGame() {
		// Opens the battle canvas; while the step is not "0", battle locks its second and third
		// buttons.
		battle();
		GameObject firstgame=GameObject.Find("Canvas_Practice");
		Canvas FirstGameCanvas=firstgame.GetComponent<Canvas>();
		FirstGameCanvas.enabled=false;
	}
	private void CardsGiven() {
	// The card shown is the id stored under "tutorialpackcard3". Every other value is looked up
	// under keys built as "card<id>..." or "level<id>".
	string picked="tutorialpackcard3";
		string NamePicked = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[picked];
		
			string fullname = "card" + NamePicked + "cardname";
			string cardname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[fullname];
		
			string title = "card" + NamePicked + "cardtitle";
			string displayname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[title];
			string rarity = "card" + NamePicked + "cardrarity";
			string cardrating = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[rarity];
		
			string levelfor = "level" + NamePicked;
			string thislevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[levelfor];
			string ableornot = "card" + NamePicked + "cardactive";
		    string ableornot2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ableornot];
			
			string ears = "card" + NamePicked + "cardtext1";
		string scratch = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ears];
			string ears3 = "card" + NamePicked + "cardtext2";
		string scratch3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ears3];
			string ears5 = "card" + NamePicked + "cardtext3";
		string scratch5 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ears5];
			string ears6 = "card" + NamePicked + "cardtext4";
		string scratch6 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ears6];
			string cardconnect="card" + NamePicked + "cardstat1";
			string cardconnect2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardconnect];
			string cardconnect3="card" + NamePicked + "cardstat2";
			string cardconnect4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardconnect3];
			string cardconnect5="card" + NamePicked + "cardstat3";
			string cardconnect6 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardconnect5];
			string cardconnect7 ="card" + NamePicked + "cardstat4";
			string cardconnect8 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardconnect7];
			string cardconnect9="card" + NamePicked + "cardstat5";
			string cardconnect10 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardconnect9];
			string updating="card" + NamePicked;
		double mydamage = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[updating]); 
				// int.Parse throws a FormatException if the stored level is not a whole number.
				int caridded=int.Parse(thislevel);
					double cardconnect2a = double.Parse(cardconnect2);
					double cardconnect4a = double.Parse(cardconnect4);
					double cardconnect6a = double.Parse(cardconnect6);
					double cardconnect8a = double.Parse(cardconnect8);
					double cardconnect10a = double.Parse(cardconnect10);
					// Each stat is scaled by level as stat / 10 * level; for example, stat 40 at
					// level 3 gives 12.
					cardconnect2a = cardconnect2a / 10 *caridded;
					cardconnect4a = cardconnect4a / 10 *caridded;
					cardconnect6a = cardconnect6a / 10 *caridded;
					cardconnect8a = cardconnect8a / 10 *caridded;
					cardconnect10a = cardconnect10a / 10 *caridded;
					Color32 ratingcolor = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrating];
		
			string AdCardName = "CardGiven";
		GameObject AdCard = GameObject.Find(AdCardName);
		Image[] ImagesAdd = AdCard.GetComponentsInChildren<Image>();
			Text[] WordsAdd = AdCard.GetComponentsInChildren<Text>();
			// Text slots under "CardGiven" are addressed by hierarchy index. The first three stats
			// use n (two decimals) and the last two use n0; for example, 12 shows as "12.00" and
			// "12".
			WordsAdd[0].text = "Level " + thislevel;
			WordsAdd[1].text = displayname;
			WordsAdd[3].text = string.Format("{0:n}",cardconnect2a);
			WordsAdd[5].text = string.Format("{0:n}",cardconnect4a);
			WordsAdd[7].text = string.Format("{0:n}",cardconnect6a);
			WordsAdd[9].text = string.Format("{0:n0}",cardconnect8a);
			WordsAdd[11].text = string.Format("{0:n0}",cardconnect10a);
			WordsAdd[12].text = NamePicked.ToString();
			// The "x" count shown here is the same needwhite1 amount that TakeCards adds.
			WordsAdd[13].text = "x" +GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite1"];
			ImagesAdd[0].color=ImagesAdd[0].color;
			// Only image 1 changes colour, taken from the rarity entry in colors.
			ImagesAdd[1].color=ratingcolor;
			ImagesAdd[2].color=ImagesAdd[2].color;
			ImagesAdd[3].color=ImagesAdd[3].color;
			string AdCardPropertyName="Images/"+ cardname;
			// Resources.Load looks for Images/<cardname> under a Resources folder and returns null
			// when no sprite exists at that path.
			ImagesAdd[4].sprite=Resources.Load<Sprite> (AdCardPropertyName);
			string AdCardPropertyNameBack="cardbackwhite";
			ImagesAdd[5].sprite=Resources.Load<Sprite> ("Images/"+ AdCardPropertyNameBack);
			GameObject CustomCardCanvas=GameObject.Find("Canvas_Upgrade");
			Canvas CardDisplay=CustomCardCanvas.GetComponent<Canvas>();
			CardDisplay.enabled=true;
		
	}
	public void TakeCards() {
	
	
	coinrenderer.enabled=false;
		string picked="tutorialpackcard3";
		string NamePicked = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[picked];
	string NametoGet="card"+NamePicked;
	// Adds needwhite1 to the count stored under "card<id>", for example 3 + 5 = 8, and saves it
	// back as a string. It then closes Canvas_Upgrade and leaves only the Collection button
	// clickable.
	double mywhitecards = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[NametoGet]);
	mywhitecards=mywhitecards + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite1"]);
	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[NametoGet]=mywhitecards.ToString();
	GameObject CustomCardCanvas=GameObject.Find("Canvas_Upgrade");
		Canvas CardDisplay=CustomCardCanvas.GetComponent<Canvas>();
		CardDisplay.enabled=false;

	GameObject HorLayoutHand = GameObject.Find("HorLayoutHand");
			Button[] HorLayoutHandButtons;
			HorLayoutHandButtons=HorLayoutHand.GetComponentsInChildren<Button>();
			int HorLayoutHandCount=(from item in HorLayoutHandButtons select item).Count();
			for (int i=0; i<HorLayoutHandCount;i++) {
				HorLayoutHandButtons[i].interactable=false;
			}

	GameObject Buttons_Collection = GameObject.Find("Buttons_Collection");
		Button CollectionButton = Buttons_Collection.GetComponentInChildren<Button>();
		CollectionButton.interactable=true;
  
	}
	private void GiveCoinsTwo() {
		// Mirrors GiveCoinsOne on Canvas_GiveGold2 with a different greeting; TakeGold closes this
		// popup as well.
		coinrenderer.enabled=true;
		GameObject Canvas_GiveGold2=GameObject.Find("Canvas_GiveGold2");
		Canvas Canvas_GiveGold2En=Canvas_GiveGold2.GetComponent<Canvas>();
		Canvas_GiveGold2En.enabled=true;
		Text[] CoinsExplanationTexts=Canvas_GiveGold2.GetComponentsInChildren<Text>();
		CoinsExplanationTexts[0].text = "Well Done "+ GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"] ;
		string costvisual = "shopcost" + 1 + ":";
		double CoinsForExplanenation = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[costvisual]);
		CoinsExplanationTexts[2].text=string.Format("{0:n0}",CoinsForExplanenation);
		
	}
	
	public void DeckSelection() {
		// Leaves only the Deck button clickable and closes the Canvas_Deck popup that step "6"
		// opens.
		GameObject HorLayoutHand = GameObject.Find("HorLayoutHand");
			Button[] HorLayoutHandButtons;
			HorLayoutHandButtons=HorLayoutHand.GetComponentsInChildren<Button>();
			int HorLayoutHandCount=(from item in HorLayoutHandButtons select item).Count();
			for (int i=0; i<HorLayoutHandCount;i++) {
				HorLayoutHandButtons[i].interactable=false;
			}
			GameObject Buttons_Deck = GameObject.Find("Buttons_Deck");
		Button CollectionButton = Buttons_Deck.GetComponentInChildren<Button>();
		CollectionButton.interactable=true;

		GameObject DeckSelection2=GameObject.Find("Canvas_Deck");
			Canvas DeckSelection=DeckSelection2.GetComponent<Canvas>();
			DeckSelection.enabled=false;
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void menuSelected() {
		// Matches the button label exactly and case-sensitively, and a label not listed does
		// nothing. "Battle" opens a canvas; every other listed label loads a scene.
		if (menuOption=="Card Collection") {
		collection();
		}
		if (menuOption=="Deck") {
		deck();
		}
		if (menuOption=="Battle") {
		battle();
		}
		if (menuOption=="Unranked") {
		unranked();
		}
		if (menuOption=="Ranked") {
			ranked();
		}
		if (menuOption=="Shop") {
		shop();
		}
		if (menuOption=="Account") {
		account();
		}
	}
	
	public void test() {
		SceneManager.LoadScene ("Test");
	}
	public void collection() {
		SceneManager.LoadScene ("Collection");
	}
	public void deck() {
		SceneManager.LoadScene ("Deck");
	}
	public void practice() {
	// Steps "3" and "11" start the tutorial AI match. Otherwise a match starts only when
	// SufficientDeck is true, so with fewer than six filled slots nothing happens. In both cases
	// matchtype is written to the store before the scene loads.
	string firsttime=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
			if (firsttime=="3" || firsttime=="11") {
		GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["matchtype"]="practiceai";
		SceneManager.LoadScene("BattleLoaderAI");
			}
			else if (SufficientDeck) {
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["matchtype"]="practiceainotutorial";
		SceneManager.LoadScene("BattleLoaderAI");
			}
	}
	void HandleShowResult(ShowResult result) {
    // Only a finished ad starts the match; skipped or failed results do nothing.
    if (result == ShowResult.Finished) {
	
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["matchtype"]="practiceainotutorial";
		SceneManager.LoadScene("BattleLoaderAI");
    }
	}
	public void unranked() {
		SceneManager.LoadScene("Unranked");
	}
	public void ranked() {
		SceneManager.LoadScene("Ranked");
	}
	public void shop() {
		SceneManager.LoadScene("Shop");
	}
	public void account() {
		SceneManager.LoadScene("Account");
	}
	public void battle() {
		// Canvas_Battle buttons are addressed by hierarchy index. Any step other than "0" locks
		// the second and third; at "0" they keep whatever state they already have.
		GameObject CanvasBattle = GameObject.Find("Canvas_Battle");
				Canvas CanvasBattleDis=CanvasBattle.GetComponent<Canvas>();
				Button[] BattleButtons=CanvasBattle.GetComponentsInChildren<Button>();
				string trainingrequired=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
				if (trainingrequired =="0") {
				}
				else {
					BattleButtons[1].interactable=false;
					BattleButtons[2].interactable=false;
				}
		CanvasBattleDis.enabled=true;
	}
}
