/*
 * Runs a practice card battle between the local player and an AI, reading all card, deck, level
 * and colour data from the TheLibrary component on the "Main Library" object. ShowDeck gives the
 * player 25 seconds to pick an opening card, and fiveStatComparison compares that pick with the
 * AI's on all five stats to decide who starts. setGameTurns then alternates turns through
 * gameTurns and oneStatComparisson, one stat per turn, until a side reaches 14 points or a deck
 * runs out. Update drives the countdowns and button highlighting from flags those methods set, and
 * GameOver posts the result before coins are credited.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Advertisements;


/// <summary>
/// Keeps all match state in fields shared by Update and the coroutines. Each coroutine that resets
/// startTime for a flip animation starts only after the countdown flags are false, so Update's
/// timers never read a clock base that the animation is moving.
/// </summary>
public class BattlePracticeAInoTutorial : MonoBehaviour
{
	
	/// <summary>
	/// Set only when a rewarded video finishes. recordGameWinner then triples both the winner and
	/// the loser coin reward.
	/// </summary>
	bool videowatched = false;
	
	DateTime serverTime;
	
	string[] playerDetails;

	public string[] messagesDetails;
	
	/// <summary>
	/// Turns on the opening-card countdown in Update. It is cleared as soon as a choice is found or
	/// the time runs out, so the selection step hands off only once.
	/// </summary>
	bool cardSelect = false;
	bool cardOpponentSelect = false;
	/// <summary>
	/// Turns on the per-turn countdown in Update. When the countdown passes zero, Update clears it
	/// and calls endPlayerTurn, which picks a stat automatically.
	/// </summary>
	bool gameTurn = false;
	bool battleLog = false;
	/// <summary>
	/// Public flag that, while true and while it is player 1's turn, makes Update light the five
	/// stat buttons one after another every buttoninterval seconds.
	/// </summary>
	public bool playerCardButtons = false;
	/// <summary>
	/// Marks a turn started for the AI, so oneStatComparisson waits one extra second before
	/// flipping the card and the AI's turn message stays readable.
	/// </summary>
	bool AIturn = false;
	/// <summary>
	/// Set once the result has been stored by the server request; after that any left click in
	/// Update loads the Main scene.
	/// </summary>
	bool gameOver = false;

	
	
	/// <summary>
	/// Elapsed-time mark of the next countdown tick. Each tick adds interval, so after n ticks the
	/// countdown shows 25 minus n.
	/// </summary>
	float nextTime = 0;
	float nextTimeCheckOpponent = 0;
	/// <summary>
	/// Elapsed-time mark of the next highlight step, advanced by buttoninterval on each step and
	/// zeroed at the start of every turn.
	/// </summary>
	float nextButtonTime = 0;
	/// <summary>
	/// One second per countdown tick.
	/// </summary>
	int interval = 1;
	int checkOpponentTurnInterval = 1;
	/// <summary>
	/// Seconds between highlight steps, so a full pass over the five stat buttons takes 1.25
	/// seconds.
	/// </summary>
	float buttoninterval = 0.25f;
	/// <summary>
	/// Index 1 to 5 of the stat button to light next; it wraps from 6 back to 1.
	/// </summary>
	int nextButtonInt = 1;
	/// <summary>
	/// Countdown length, set to 25 seconds by ShowDeck and gameTurns as a start time plus 25
	/// seconds minus that same start time.
	/// </summary>
	TimeSpan timeDifference;
	/// <summary>
	/// Shared clock base. Update measures countdowns and highlight steps from it, and the flip
	/// loops in both comparison coroutines reset it, so it is reset again right before each new
	/// countdown starts.
	/// </summary>
	float startTime = 0;
	float elapsedTime = 0;
	
	/// <summary>
	/// Last countdown value in whole seconds. Below 10 Update pulses the timer text, and -1 marks
	/// that the time has run out.
	/// </summary>
	int TimeLeft = 0;
	Text CardCompareTimeLeftText;
	Text CardSelectTimeLeftText;
	Text CardCompareWinnerTimeLeftText;
	/// <summary>
	/// Fixed to 1 and 2 in Start. They build object names such as CardComparePlayer1Card and keys
	/// such as p1cselected and p2cselected.
	/// </summary>
	int playerNumber = 0;
	int opponentNumber = 0;
	/// <summary>
	/// Written by cardlevelcalc each time a card is displayed: the count looked up for that card's
	/// rarity and level.
	/// </summary>
	int cardsneeded = 0;
	public int cardselectedlevel = 0;
	/// <summary>
	/// Name of the stat compared in oneStatComparisson: Height, Length, Wingspan, Weight or Speed.
	/// It is public so it can be set from outside this class, and endPlayerTurn sets it for
	/// automatic picks.
	/// </summary>
	public string statSelected = string.Empty;
	int playercardSelected = 0;
	int opponentcardSelected = 0;
	/// <summary>
	/// Zero during the opening comparison. fiveStatComparison sets it to 1 and each finished turn
	/// adds one. It indexes playerorder and shifts how far gameTurns reads into each deck.
	/// </summary>
	int turn = 0;
	/// <summary>
	/// Points drawn as pips by updateScore. A tie on a stat gives both sides a point, and reaching
	/// 14 ends the match.
	/// </summary>
	int Player1Score = 0;
	int Player2Score = 0;
	/// <summary>
	/// Opening comparison result as "1", "2" or "draw". A draw is replaced by a random "1" or "2"
	/// before setGameTurns reads it.
	/// </summary>
	string winner = string.Empty;
	/// <summary>
	/// Whose turn each turn number is, with index 0 unused because the first game turn is 1.
	/// </summary>
	int[] playerorder;
	/// <summary>
	/// Seat number (1 or 2) whose turn it is; gameTurns compares it with playerNumber to choose the
	/// player or AI branch.
	/// </summary>
	int playerturn = 0;
	/// <summary>
	/// Cards not yet played when a deck runs out, computed in aPlayerRanOutOfCards and then paid
	/// out as bonus points one by one.
	/// </summary>
	int player1cardsleft = 0;
	int player2cardsleft = 0;
	/// <summary>
	/// Match outcome posted to the server: 1 when player 1 is ahead, 2 when player 2 is ahead, 3
	/// for a draw.
	/// </summary>
	int GameWinner = 0;
	int tutorial = 0;
	int tutorialPlayer = 0;
	int tutorialAI = 0;
	/// <summary>
	/// AI card number and deck slot for the current turn, saved by gameTurns so endPlayerTurn can
	/// check which stats that card has and at which level.
	/// </summary>
	int opponentscurrentcardnumber = 0;
	int opponentscurrentcardindeck = 0;
	// Use this for initialization
	void Start ()
	{
		// Unity Ads is initialized only when it is not already, so reloading this scene does not
		// call Initialize a second time. The second argument turns test mode off.
		if (Advertisement.isInitialized) {
			Debug.LogWarning ("Unity Ads is already initialized.");
		} else {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		}
		// The reward chest stays hidden until recordGameWinner shows it after the result is
		// stored.
		GameObject chest = GameObject.Find ("chest");
		Image currencyIcon = chest.GetComponent<Image> ();
		currencyIcon.enabled = false;

		// Both coin particle systems are stopped here so that only the one recordGameWinner
		// chooses plays when coins are paid.
		GameObject Coins3secs = GameObject.Find ("Coins3secs");
		GameObject Coins6secs = GameObject.Find ("Coins6secs");
		Coins6secs.GetComponent<ParticleSystem> ().Stop ();
		Coins3secs.GetComponent<ParticleSystem> ().Stop ();
		// Hides the stat-button canvas; it is shown only during the player's own turn.
		hideButtonsOnCards ();
		
		// Timer texts are looked up once and kept in fields because Update writes them on every
		// tick.
		GameObject CardCompareTimeLeft = GameObject.Find ("CardCompareTimeLeft");
		CardCompareTimeLeftText = CardCompareTimeLeft.GetComponent<Text> ();
		CardCompareTimeLeftText.text = string.Empty;
		
		GameObject CardSelectTimeLeft = GameObject.Find ("CardSelectTimeLeft");
		CardSelectTimeLeftText = CardSelectTimeLeft.GetComponent<Text> ();
		
		GameObject CardCompareWinnerTimeLeft = GameObject.Find ("CardCompareWinnerTimeLeft");
		CardCompareWinnerTimeLeftText = CardCompareWinnerTimeLeft.GetComponent<Text> ();
		
		// The player and the AI take seats 1 and 2. The seat numbers are also written to
		// TheLibrary under playernumber and opponentnumber, which Update reads back to build the
		// p1cselected key.
		playerNumber = 1;
		opponentNumber = 2;
		GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["playernumber"] = "1";
		GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["opponentnumber"] = "2";

		// Starts the opening step: either deals three cards with a 25-second countdown or, when a
		// card is already chosen, goes straight to the opening comparison.
		ShowDeck ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Elapsed time since the last reset of startTime; both countdowns and the button highlight
		// compare it with their own next-tick marks.
		elapsedTime = Time.time - startTime;
		
		//select a card
		if (cardSelect == true) {
			// In the last ten seconds the text alpha follows Mathf.PingPong(Time.time * 7.5, 1),
			// going 0 to 1 and back about every 0.27 seconds. The colour set on each tick below
			// keeps the red hue.
			if (TimeLeft < 10) {
				CardSelectTimeLeftText.color = new Color (CardSelectTimeLeftText.color.r, CardSelectTimeLeftText.color.g, CardSelectTimeLeftText.color.b, Mathf.PingPong (Time.time * 7.5f, 1));
			}
			// Ticks at most once per frame; if a frame arrives more than a second late, the missed
			// ticks happen on the following frames, one per frame.
			if (elapsedTime >= nextTime) {
				// Remaining time is 25 seconds minus the new nextTime. Example: the first tick
				// sets nextTime to 1 and shows 24; the 25th shows 00, and the 26th gives -1, which
				// ends the step.
				nextTime += interval;
				TimeSpan nextTimeTS = timeDifference;
				TimeSpan nextTimetst = TimeSpan.FromSeconds (nextTime);
				TimeSpan nexttimeleftts = nextTimeTS.Subtract (nextTimetst);
				// TimeSpan.Seconds formatted with "00" gives "-01" for minus one second, which
				// int.Parse reads as -1, so expiry is detected by the sign of TimeLeft.
				string nexttimeleft = nexttimeleftts.Seconds.ToString ("00");
				
				TimeLeft = int.Parse (nexttimeleft);
				if (TimeLeft >= 0) {
					CardSelectTimeLeftText.text = nexttimeleft;
					// More than 14 seconds is black, 10 to 14 is orange, and 9 or less is red.
					if (TimeLeft > 14) {
						CardSelectTimeLeftText.color = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().colors ["black"];
					} else if (TimeLeft > 9) {
						CardSelectTimeLeftText.color = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().colors ["orange"];
					} else {
						CardSelectTimeLeftText.color = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().colors ["red"];
					}
					// Polls the selection key built from the stored player number on every tick.
					// Any value other than "0" means a card was picked, so the countdown stops and
					// the flow continues.
					string player1cselected = "p" + GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["playernumber"] + "cselected";
					string player1cardchoice = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cselected];
					if (player1cardchoice != "0") {
						cardSelect = false;
						playerSelectedCard ();
					}
				} else {
					string player1cselected = "p" + GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["playernumber"] + "cselected";
					string player1cardchoice = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cselected];
					if (player1cardchoice != "0") {
						cardSelect = false;
						playerSelectedCard ();
					} else {
						cardSelect = false;
						// AutoSelectPlayerCard writes a choice into the selection key and then
						// carries on to the AI's pick and the comparison.
						AutoSelectPlayerCard ();
					}
					
				}
			}
		}

		// Per-turn countdown, using the same 25-second arithmetic, colour bands and pulsing as the
		// selection countdown but on the compare view's timer text.
		if (gameTurn == true) {
			if (TimeLeft < 10) {
				CardCompareWinnerTimeLeftText.color = new Color (CardCompareWinnerTimeLeftText.color.r, CardCompareWinnerTimeLeftText.color.g, CardCompareWinnerTimeLeftText.color.b, Mathf.PingPong (Time.time * 7.5f, 1));
			}
			if (elapsedTime >= nextTime) {
				nextTime += interval;
				TimeSpan nextTimeTS = timeDifference;
				TimeSpan nextTimetst = TimeSpan.FromSeconds (nextTime);
				TimeSpan nexttimeleftts = nextTimeTS.Subtract (nextTimetst);
				string nexttimeleft = nexttimeleftts.Seconds.ToString ("00");
				
				TimeLeft = int.Parse (nexttimeleft);
				if (TimeLeft >= 0) {
					CardCompareWinnerTimeLeftText.text = nexttimeleft;
					if (TimeLeft > 14) {
						CardCompareWinnerTimeLeftText.color = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().colors ["black"];
					} else if (TimeLeft > 9) {
						CardCompareWinnerTimeLeftText.color = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().colors ["orange"];
					} else {
						CardCompareWinnerTimeLeftText.color = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().colors ["red"];
					}
				} else {
					// Clearing the flag first stops further ticks. endPlayerTurn then picks a
					// random stat even when it is the player's turn.
					gameTurn = false;

					endPlayerTurn();
				}
			}
		}
		// Highlight walk across the five stat buttons, only drawn when the turn belongs to seat 1.
		if(playerCardButtons == true){
			if (elapsedTime >= nextButtonTime) {
				nextButtonTime += buttoninterval;
				// Index 0 is empty so button numbers 1 to 5 line up with Height to Speed in the
				// button object names.
				string[] statNamesButton = { string.Empty, "Height", "Length", "Wingspan", "Weight", "Speed" };
				if(playerturn == 1){
					int n = nextButtonInt;
					string p1buttonEnable = "Button" + statNamesButton[n] + "p1";
					GameObject p1buttonEnableObject = GameObject.Find(p1buttonEnable);
					// Image index 1 of each button is the highlight overlay; image 0 is the button
					// face that gameTurns enables.
					Image [] p1buttonEnableObjectImages = p1buttonEnableObject.GetComponentsInChildren<Image>();
					
					p1buttonEnableObjectImages[1].enabled = true;

					// Turns off the previously lit button, wrapping 0 to 5. Example: nextButtonInt
					// 1 lights Height and clears Speed; 4 lights Weight and clears Wingspan.
					int f = nextButtonInt-1;
					if(f == 0){
						f = 5;
					}
					string p1buttonDisable = "Button" + statNamesButton[f] + "p1";
					GameObject p1buttonDisableObject = GameObject.Find(p1buttonDisable);
					Image [] p1buttonDisableObjectImages = p1buttonDisableObject.GetComponentsInChildren<Image>();
					p1buttonDisableObjectImages[1].enabled = false;
					nextButtonInt +=1;
					if(nextButtonInt == 6){
						nextButtonInt = 1;
					}
				}
			}
		}
		// After the result is recorded, any click leaves the battle without waiting for the
		// 12-second delay in recordGameWinner.
		if (gameOver == true) {
			if (Input.GetMouseButtonDown (0)) {
				SceneManager.LoadScene ("Main");
			}
		}
	}

	//Show Deck
	void ShowDeck()
	{
		// Shows only the card-select canvas; the compare and result canvases stay hidden until a
		// card is chosen.
		GameObject Canvas_CardSelect = GameObject.Find("Canvas_CardSelect");
		Canvas canvas_CardSelect = Canvas_CardSelect.GetComponent<Canvas>();
		canvas_CardSelect.enabled = true;
		
		GameObject Canvas_CardCompare = GameObject.Find("Canvas_CardCompare");
		Canvas canvas_Compare = Canvas_CardCompare.GetComponent<Canvas>();
		canvas_Compare.enabled = false;
		
		GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
		Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();
		canvas_Result.enabled = false;
		// Resets the clock base so Update's countdown starts from zero elapsed time.
		startTime = Time.time;
		DateTime dt = DateTime.Now;
		// The countdown is matchstart plus 25 seconds minus matchstart, so its length is 25
		// seconds whatever matchstart holds, and "25" is shown before the first tick.
		DateTime t = GameObject.Find("Main Library").GetComponent<TheLibrary>().matchstart;
		DateTime EndTime = t.AddSeconds(25);
		timeDifference = EndTime - t;
		string startTimeLeft = timeDifference.Seconds.ToString("00");
		GameObject CardSelectTimeLeft = GameObject.Find("CardSelectTimeLeft");
		Text CardSelectTimeLeftText = CardSelectTimeLeft.GetComponent<Text>();
		CardSelectTimeLeftText.text = startTimeLeft;
		// A card already chosen in p1cselected skips dealing and the countdown entirely.
		if(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings ["p1cselected"] != "0"){
			firstCardSelected();
		}else{
			// Deals the first three non-empty deck slots, read in order from p1c1 to p1c30, into
			// CardSelect1 to CardSelect3. A slot value of 0 counts as empty.
			int cardsdealt = 0;
			for(int i=1;i<31;i++){
				// Once three cards are dealt, later slots are skipped without being read.
				if(cardsdealt <= 2){
					string p1card = "p1c" + i;
					string p1cardnumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1card];
					int p1cardselected = int.Parse(p1cardnumber);
					// The slot holds a card number; every further key for the card is built from
					// that number.
					if(p1cardselected > 0){
						cardsdealt = cardsdealt + 1;
						string p1cardname = "card" + p1cardselected + "cardname";
						string p1cardassetname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardname];
						
						string p1cardtitle = "card" + p1cardselected + "cardtitle";
						string p1carddisplayname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardtitle];
						
						string p1cardrarity = "card" + p1cardselected + "cardrarity";
						string p1cardraritycolour = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardrarity];
						
						string p1cardlevel = "level" + p1cardselected;
						string p1cardleveldisplay = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardlevel];
						
						string p1cardactive = "card" + p1cardselected + "cardactive";
						string p1cardactivedisplay = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardactive];
						
						string p1cardtext1 = "card" + p1cardselected + "cardtext1";
						string p1cardtext1display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardtext1];
						
						string p1cardtext2 = "card" + p1cardselected + "cardtext2";
						string p1cardtext2display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardtext2];
						
						string p1cardtext3 = "card" + p1cardselected + "cardtext3";
						string p1cardtext3display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardtext3];
						
						string p1cardtext4 = "card" + p1cardselected + "cardtext4";
						string p1cardtext4display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardtext4];
						
						string p1cardstat1 = "card" + p1cardselected + "cardstat1";
						string p1cardstat1display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardstat1];
						
						string p1cardstat2 = "card" + p1cardselected + "cardstat2";
						string p1cardstat2display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardstat2];
						
						string p1cardstat3 = "card" + p1cardselected + "cardstat3";
						string p1cardstat3display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardstat3];
						
						string p1cardstat4 = "card" + p1cardselected + "cardstat4";
						string p1cardstat4display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardstat4];
						
						string p1cardstat5 = "card" + p1cardselected + "cardstat5";
						string p1cardstat5display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardstat5];
						
						// The player's level is keyed by card number ("level" plus the number),
						// unlike the AI, whose level is keyed by deck slot.
						int cardlevelactual = int.Parse(p1cardleveldisplay);
						// Updates cardsneeded for this card; the values drawn on the card do not
						// use it.
						cardlevelcalc(p1cardselected, cardlevelactual);
						// cardsdealt is 1, 2 or 3 here, choosing which of the three select cards
						// to fill.
						string playerCard = "CardSelect"+cardsdealt;
						GameObject p1Card = GameObject.Find(playerCard);
						Text[] p1cardtexts = p1Card.GetComponentsInChildren<Text>();
						Image[] p1cardimages = p1Card.GetComponentsInChildren<Image>();
						p1cardimages [0].color = p1cardimages [0].color;
						// Image 1 is tinted with the rarity colour and image 4 shows the card art
						// loaded from Resources/Images by the card's asset name.
						p1cardimages [1].color = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().colors [p1cardraritycolour];
						p1cardimages [2].color = p1cardimages [2].color;
						p1cardimages [3].color = p1cardimages [3].color;
						p1cardimages [4].sprite = Resources.Load<Sprite> ("Images/" + p1cardassetname);

						// Stats 1 to 5 fill text slots 3, 5, 7, 9 and 11, which the comparisons
						// treat as height, length, wingspan, weight and speed.
						double cardstat1double = double.Parse (p1cardstat1display);
						double cardstat2double = double.Parse (p1cardstat2display);
						double cardstat3double = double.Parse (p1cardstat3display);
						double cardstat4double = double.Parse (p1cardstat4display);
						double cardstat5double = double.Parse (p1cardstat5display);
						// Height and length are raised to at least 0.1 before scaling, while
						// wingspan is raised only when it is above zero, so a zero wingspan stays
						// zero.
						if (cardstat1double < 0.1) {
							cardstat1double = 0.1;
						}
						if (cardstat2double < 0.1) {
							cardstat2double = 0.1;
						}
						if (cardstat3double > 0 && cardstat3double < 0.1) {
							cardstat3double = 0.1;
						}
						
						// Each stat scales with level as stat / 10 × level. Example: a height of
						// 2.5 at level 4 gives 1.0, shown as "1.00".
						cardstat1double = (cardstat1double / 10) * cardlevelactual;
						cardstat2double = (cardstat2double / 10) * cardlevelactual;
						cardstat3double = (cardstat3double / 10) * cardlevelactual;
						cardstat4double = (cardstat4double / 10) * cardlevelactual;
						cardstat5double = (cardstat5double / 10) * cardlevelactual;
						// Weight and speed are floored at 1 after scaling. Example: weight 1.5 at
						// level 3 scales to 0.45 and is shown as 1.
						if (cardstat4double < 1) {
							cardstat4double = 1;
						}
						if (cardstat5double < 1) {
							cardstat5double = 1;
						}

						p1cardtexts [0].text = ("Level " + cardlevelactual);
						p1cardtexts [1].text = p1carddisplayname;
						// Format n gives two decimals with group separators and n0 gives none. The
						// comparisons later parse these strings back, so they compare the rounded
						// values shown on the cards.
						p1cardtexts [3].text = string.Format("{0:n}", cardstat1double);
						p1cardtexts [5].text = string.Format("{0:n}", cardstat2double);
						p1cardtexts [7].text = string.Format("{0:n}", cardstat3double);
						p1cardtexts [9].text = string.Format("{0:n0}", cardstat4double);
						p1cardtexts [11].text = string.Format("{0:n0}", cardstat5double);
						// Text 12 gets the deck slot index i here, not the card number.
						p1cardtexts [12].text = (i.ToString());
					}
				}
			}
			// Starts the countdown. Update watches the selection key and, on timeout, calls
			// AutoSelectPlayerCard.
			startTime = Time.time;
			cardSelect = true;
		}
	}

	//Player Card Selection
	public void playerSelectedCard()
	{
		// Runs once a pick is seen in Update; the AI then picks and the opening comparison follows
		// through AutoSelectOpponentCard.
		string playercardselect = "p" + playerNumber + "cselected";
		string playercardselectstring = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [playercardselect];
		AutoSelectOpponentCard ();
	}
	
	void AutoSelectPlayerCard()
	{
		// Picks the player's card when time runs out. Each of the first three non-empty slots
		// overwrites the choice, so the third one stays. Example: slots 2, 5, 7 and 9 filled gives
		// "7"; with only slots 2 and 5 filled it gives "5".
		int playercardsdealt = 0;
		for(int i=1;i<31;i++){
			if(playercardsdealt <3){
				string p1card = "p1c" + i;
				string p1cardnumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1card];
				int p1cardselected = int.Parse(p1cardnumber);
				if(p1cardselected > 0){
					playercardsdealt = playercardsdealt + 1;
					string player1card = "p" + playerNumber + "cselected" ;
					// The stored value is the slot number, which firstCardSelected turns into a
					// card number through p1c plus that slot.
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[player1card] = i.ToString();
					playercardSelected = i;
				}
			}
		}
		// Continues with the AI's pick so both cards exist before the comparison view is drawn.
		AutoSelectOpponentCard ();
	}
	
	void AutoSelectOpponentCard()
	{
		// Same rule for the AI deck under AIcard keys: the third non-empty slot is stored in
		// p2cselected. An empty AI deck leaves p2cselected unchanged, and firstCardSelected starts
		// the comparison only when that key is not "0".
		int opponentcardsdealt = 0;
		for(int i=1;i<31;i++){
			if(opponentcardsdealt < 3){
				string p2card = "AIcard" + i;
				string p2cardnumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p2card];
				int p2cardselected = int.Parse(p2cardnumber);
				if(p2cardselected > 0){
					opponentcardsdealt = opponentcardsdealt + 1;
					string player2card = "p" + opponentNumber + "cselected" ;
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[player2card] = i.ToString();
					opponentcardSelected = i;
				}
			}
		}	
		// Runs after both picks are stored, so firstCardSelected can draw both cards.
		firstCardSelected ();
		
	}

	void firstCardSelected(){
		
		// Covers the AI card with its back image until fiveStatComparison flips it over.
		string opponentcardback = "CardComparePlayer" + opponentNumber + "CB";
		GameObject CardCompareOpponentCardBack = GameObject.Find (opponentcardback);
		Image CardCompareOpponentCardBackImage = CardCompareOpponentCardBack.GetComponent<Image> ();
		CardCompareOpponentCardBackImage.enabled = true;
		
		// Swaps the select canvas for the compare canvas.
		GameObject Canvas_CardSelect = GameObject.Find("Canvas_CardSelect");
		Canvas canvas_CardSelect = Canvas_CardSelect.GetComponent<Canvas>();
		canvas_CardSelect.enabled = false;
		GameObject Canvas_CardCompare = GameObject.Find("Canvas_CardCompare");
		Canvas canvas_Compare = Canvas_CardCompare.GetComponent<Canvas>();
		canvas_Compare.enabled = true;
		GameObject p1Card = GameObject.Find("CardComparePlayer1");
		Text p1Table_CardType = p1Card.GetComponent<Text>();
		// Name labels: the player's displayname and a fixed "AI".
		p1Table_CardType.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"];
		GameObject p2Card = GameObject.Find("CardComparePlayer2");
		Text p2Table_CardType = p2Card.GetComponent<Text>();
		p2Table_CardType.text = "AI";
		// Two lookups: the selection key holds a deck slot, and p1c plus that slot holds the card
		// number used for every card key.
		string p1chosencardnumber2 = "p" + playerNumber + "cselected";
		string p1chosencard2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1chosencardnumber2];
		string p1chosencardname2 = "p1c"+p1chosencard2;
		string p1chosencard22 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1chosencardname2];
		int cardselected1final = int.Parse(p1chosencard22);
		string p1cardname = "card"+cardselected1final+"cardname";
		string p1cardassetname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardname];
		
		string p1cardtitle = "card"+cardselected1final+"cardtitle";
		string p1carddisplayname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardtitle];
		
		string p1cardrarity = "card"+cardselected1final+"cardrarity";
		string p1cardraritycolour = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardrarity];
		
		string p1cardlevel = "level"+cardselected1final;
		string p1cardleveldisplay = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardlevel];
		
		string p1cardactive = "card"+cardselected1final+"cardactive";
		string p1cardactivedisplay = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardactive];
		
		string p1cardtext1 = "card"+cardselected1final+"cardtext1";
		string p1cardtext1display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardtext1];
		
		string p1cardtext2 = "card"+cardselected1final+"cardtext2";
		string p1cardtext2display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardtext2];
		
		string p1cardtext3 = "card"+cardselected1final+"cardtext3";
		string p1cardtext3display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardtext3];
		
		string p1cardtext4 = "card"+cardselected1final+"cardtext4";
		string p1cardtext4display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardtext4];

		string p1cardstat1 = "card"+cardselected1final+"cardstat1";
		string p1cardstat1display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardstat1];
		
		string p1cardstat2 = "card"+cardselected1final+"cardstat2";
		string p1cardstat2display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardstat2];
		
		string p1cardstat3 = "card"+cardselected1final+"cardstat3";
		string p1cardstat3display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardstat3];
		
		string p1cardstat4 = "card"+cardselected1final+"cardstat4";
		string p1cardstat4display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardstat4];
		
		string p1cardstat5 = "card"+cardselected1final+"cardstat5";
		string p1cardstat5display = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardstat5];
		
		string p1cardnumber = "card"+cardselected1final;
		double cardnumberdouble = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardnumber]);
		
		int cardlevelactual = int.Parse(p1cardleveldisplay);
		cardlevelcalc(cardselected1final, cardlevelactual);
		// Fills CardComparePlayer1Card with the same clamps and level scaling as the select cards,
		// but here text 12 holds the card number.
		string playerCard = "CardComparePlayer"+playerNumber+"Card";
		GameObject p2Card2 = GameObject.Find(playerCard);
		Text[] p1cardtexts = p2Card2.GetComponentsInChildren<Text>();
		Image[] p2cardimages = p2Card2.GetComponentsInChildren<Image>();
		p2cardimages [0].color = p2cardimages [0].color;
		p2cardimages [1].color = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().colors [p1cardraritycolour];
		p2cardimages [2].color = p2cardimages [2].color;
		p2cardimages [3].color = p2cardimages [3].color;
		p2cardimages [4].sprite = Resources.Load<Sprite> ("Images/" + p1cardassetname);

		double cardstat1double = double.Parse (p1cardstat1display);
		double cardstat2double = double.Parse (p1cardstat2display);
		double cardstat3double = double.Parse (p1cardstat3display);
		double cardstat4double = double.Parse (p1cardstat4display);
		double cardstat5double = double.Parse (p1cardstat5display);
		if (cardstat1double < 0.1) {
			cardstat1double = 0.1;
		}
		if (cardstat2double < 0.1) {
			cardstat2double = 0.1;
		}
		if (cardstat3double > 0 && cardstat3double < 0.1) {
			cardstat3double = 0.1;
		}
		
		cardstat1double = (cardstat1double / 10) * cardlevelactual;
		cardstat2double = (cardstat2double / 10) * cardlevelactual;
		cardstat3double = (cardstat3double / 10) * cardlevelactual;
		cardstat4double = (cardstat4double / 10) * cardlevelactual;
		cardstat5double = (cardstat5double / 10) * cardlevelactual;
		if (cardstat4double < 1) {
			cardstat4double = 1;
		}
		if (cardstat5double < 1) {
			cardstat5double = 1;
		}

		p1cardtexts [0].text = ("Level " + cardlevelactual);
		p1cardtexts [1].text = p1carddisplayname;
		p1cardtexts [3].text = string.Format("{0:n}", cardstat1double);
		p1cardtexts [5].text = string.Format("{0:n}", cardstat2double);
		p1cardtexts [7].text = string.Format("{0:n}", cardstat3double);
		p1cardtexts [9].text = string.Format("{0:n0}", cardstat4double);
		p1cardtexts [11].text = string.Format("{0:n0}", cardstat5double);
		p1cardtexts [12].text = (cardselected1final.ToString());
		
		// Key p2cselected, built from the opponent seat number.
		string p1cardTableText = "p" + opponentNumber + "cselected";
		string p1cardTable = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardTableText];
		
		// The AI card is shown and the comparison starts only when p2cselected holds a slot.
		if(p1cardTable != "0"){
		

			// AI cards map slot to card number through AIcard keys, while their level is keyed by
			// the slot itself.
			string p1cardTableNumber = "AIcard" + p1cardTable;
			string  p1cardTableThisCardNumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardTableNumber];
			int p1cardnumberTableAI = int.Parse(p1cardTableThisCardNumber);
			
			string p1cardname2 = "card"+p1cardnumberTableAI+"cardname";
			string p1cardassetname2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardname2];
			
			string p1cardtitle2 = "card"+p1cardnumberTableAI+"cardtitle";
			string p1carddisplayname2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardtitle2];
			
			string p1cardrarity2 = "card"+p1cardnumberTableAI+"cardrarity";
			string p1cardraritycolour2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardrarity2];
			
			//the level is attached to the card's slot in the AI deck
			
			string p1cardlevel2 = "AIlevel" + p1cardTable;
			string p1cardleveldisplay2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardlevel2];
			
			
			
			string p1cardactive2 = "card"+p1cardnumberTableAI+"cardactive";
			string p1cardactivedisplay2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardactive2];
			
			string p1cardtext12 = "card"+p1cardnumberTableAI+"cardtext1";
			string p1cardtext1display2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardtext12];
			
			string p1cardtext22 = "card"+p1cardnumberTableAI+"cardtext2";
			string p1cardtext2display2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardtext22];
			
			string p1cardtext32 = "card"+p1cardnumberTableAI+"cardtext3";
			string p1cardtext3display2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardtext32];
			
			string p1cardtext42 = "card"+p1cardnumberTableAI+"cardtext4";
			string p1cardtext4display2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardtext42];
			
			string p1cardstat12 = "card"+p1cardnumberTableAI+"cardstat1";
			string p1cardstat1display2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardstat12];
			
			string p1cardstat22 = "card"+p1cardnumberTableAI+"cardstat2";
			string p1cardstat2display2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardstat22];
			
			string p1cardstat32 = "card"+p1cardnumberTableAI+"cardstat3";
			string p1cardstat3display2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardstat32];
			
			string p1cardstat42 = "card"+p1cardnumberTableAI+"cardstat4";
			string p1cardstat4display2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardstat42];

			string p1cardstat52 = "card"+p1cardnumberTableAI+"cardstat5";
			string p1cardstat5display2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1cardstat52];
			
			
			// AI stats are scaled by the slot's level with the same clamps and formats as the
			// player's card.
			int cardlevelactual2 = int.Parse(p1cardleveldisplay2);
			cardlevelcalc(p1cardnumberTableAI, cardlevelactual2);
			string p1card2 = "CardComparePlayer"+opponentNumber+"Card";
			GameObject p1Card3 = GameObject.Find(p1card2);
			Text[] p2TableAI = p1Card3.GetComponentsInChildren<Text>();
			Image[] p1cardimages2 = p1Card3.GetComponentsInChildren<Image>();
			p1cardimages2[0].color = p1cardimages2[0].color;
			p1cardimages2[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[p1cardraritycolour2];
			p1cardimages2[2].color = p1cardimages2[2].color;
			p1cardimages2[3].color = p1cardimages2[3].color;
			p1cardimages2[4].sprite = Resources.Load<Sprite>("Images/"+p1cardassetname2);
			
			double cardstat1double2 = double.Parse(p1cardstat1display2);
			double cardstat2double2 = double.Parse(p1cardstat2display2);
			double cardstat3double2 = double.Parse(p1cardstat3display2);
			double cardstat4double2 = double.Parse(p1cardstat4display2);
			double cardstat5double2 = double.Parse(p1cardstat5display2);
			if(cardstat1double2 < 0.1){
				cardstat1double2 = 0.1;
			}
			if(cardstat2double2 < 0.1){
				cardstat2double2 = 0.1;
			}
			if(cardstat3double2 > 0 && cardstat3double2 < 0.1){
				cardstat3double2 = 0.1;
			}
			
			cardstat1double2 = (cardstat1double2 / 10) * cardlevelactual2;
			cardstat2double2 = (cardstat2double2 / 10) * cardlevelactual2;
			cardstat3double2 = (cardstat3double2 / 10) * cardlevelactual2;
			cardstat4double2 = (cardstat4double2 / 10) * cardlevelactual2;
			cardstat5double2 = (cardstat5double2 / 10) * cardlevelactual2;
			if(cardstat4double2 < 1){
				cardstat4double2 = 1;
			}
			if(cardstat5double2 < 1){
				cardstat5double2 = 1;
			}
			
			p2TableAI[0].text = ("Level "+cardlevelactual2);
			p2TableAI[1].text = p1carddisplayname2;
			p2TableAI[3].text = string.Format("{0:n}", cardstat1double2);
			p2TableAI[5].text = string.Format("{0:n}", cardstat2double2);
			p2TableAI[7].text = string.Format("{0:n}", cardstat3double2);
			p2TableAI[9].text = string.Format("{0:n0}", cardstat4double2);
			p2TableAI[11].text = string.Format("{0:n0}", cardstat5double2);
			p2TableAI[12].text = (p1cardnumberTableAI.ToString());
			
			// Clears the compare timer text, since the opening comparison runs without a
			// countdown.
			GameObject CardCompareTimeLeft = GameObject.Find("CardCompareTimeLeft");
			Text CardCompareTimeLeftText = CardCompareTimeLeft.GetComponent<Text>();
			CardCompareTimeLeftText.text = string.Empty;
			// Starts the automatic five-stat comparison that decides who opens the game.
			StartCoroutine(fiveStatComparison());
		}
	}

	IEnumerator fiveStatComparison()
	{
		// Gives a second to see the player's card beside the AI card back before the flip.
		yield return new WaitForSeconds(1f);
		
		// The card back is hidden once the AI card has shrunk to almost nothing, so the face shows
		// as it grows back.
		string CardCompareCardBackString = "CardComparePlayer"+opponentNumber+"CB";
		GameObject CardCompareCardBack = GameObject.Find(CardCompareCardBackString);
		Image CardCompareCardBackImage = CardCompareCardBack.GetComponent<Image>();
		
		
		string CardCompareOpponentCardString = "CardComparePlayer"+opponentNumber+"Card";
		GameObject CardCompareOpponentCard = GameObject.Find(CardCompareOpponentCardString);
		// The flip shrinks the AI card's x scale, then grows it back to 0.85. Each 0.05-second
		// step changes the scale by 0.85 × elapsed × 0.25, so it speeds up; at 0.5 seconds elapsed
		// a step is about 0.106.
		startTime = Time.time;
		while (CardCompareOpponentCard.transform.localScale.x > 0.005f)
		{
			elapsedTime = Time.time - startTime;
			CardCompareOpponentCard.transform.localScale -= new Vector3(0.85f, 0, 0)*(elapsedTime)*0.25f;
			if(CardCompareOpponentCard.transform.localScale.x < 0.005f){
				CardCompareCardBackImage.enabled = false;
			}
			yield return new WaitForSeconds(0.05f);
		}
		
		// Growth continues from the same startTime, so it runs faster than the shrink; any
		// overshoot is set back to 0.85 on x and y.
		while (CardCompareOpponentCard.transform.localScale.x < 0.85f)
		{
			elapsedTime = Time.time - startTime;
			CardCompareOpponentCard.transform.localScale += new Vector3(0.85f, 0, 0)*(elapsedTime)*0.25f;
			if(CardCompareOpponentCard.transform.localScale.x > 0.85f){
				CardCompareOpponentCard.transform.localScale = new Vector3 (0.85f, 0.85f, 1f);
			}
			yield return new WaitForSeconds(0.05f);
		}
		
		// Text order on each card: 0 level, 1 title, then label and value pairs 2-3 height, 4-5
		// length, 6-7 wingspan, 8-9 weight, 10-11 speed, and 12 the card number.
		GameObject player1card = GameObject.Find("CardComparePlayer1Card");
		Text[] player1cardtexts = player1card.GetComponentsInChildren<Text>();
		Image[] player1cardimages = player1card.GetComponentsInChildren<Image>();
		Transform[] player1cardtransforms = player1card.GetComponentsInChildren<Transform>();
		GameObject player2card = GameObject.Find("CardComparePlayer2Card");
		Text[] player2cardtexts = player2card.GetComponentsInChildren<Text>();
		Image[] player2cardimages = player2card.GetComponentsInChildren<Image>();
		Transform[] player2cardtransforms = player2card.GetComponentsInChildren<Transform>();

		
		// The table holds 15 texts, three per stat: header, player value and AI value, from 0-2
		// for height to 12-14 for speed.
		GameObject CardCompareTable = GameObject.Find("CardCompareTable");
		Text[] CardCompareTabletexts = CardCompareTable.GetComponentsInChildren<Text>();
		
		yield return new WaitForSeconds(0.5f);
		
		// Each stat follows the same sequence: highlight the header and both card rows, copy both
		// values into the table after 0.25 seconds, restore the card rows after another 0.25, then
		// mark the winner's cell green.
		CardCompareTabletexts [0].text = "Height(m)";
		CardCompareTabletexts [0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		CardCompareTabletexts [0].fontStyle = FontStyle.Bold;
		
		player1cardtexts [2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		player1cardtexts [3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		player1cardtexts [2].fontStyle = FontStyle.Bold;
		player1cardtexts [3].fontStyle = FontStyle.Bold;
		
		player2cardtexts [2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		player2cardtexts [3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		player2cardtexts [2].fontStyle = FontStyle.Bold;
		player2cardtexts [3].fontStyle = FontStyle.Bold;
		yield return new WaitForSeconds(0.25f);
		
		// The table values are copied from the card texts, not recomputed, so they match what the
		// cards show.
		CardCompareTabletexts [1].text = player1cardtexts [3].text;
		CardCompareTabletexts [1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		CardCompareTabletexts [1].fontStyle = FontStyle.Bold;
		CardCompareTabletexts [2].text = player2cardtexts [3].text;
		CardCompareTabletexts [2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		CardCompareTabletexts [2].fontStyle = FontStyle.Bold;
		yield return new WaitForSeconds(0.25f);
		
		// Card rows go back to black and normal weight before scoring, so only the table cells
		// stay highlighted.
		player1cardtexts [2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player1cardtexts [3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player1cardtexts [2].fontStyle = FontStyle.Normal;
		player1cardtexts [3].fontStyle = FontStyle.Normal;
		
		player2cardtexts [2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player2cardtexts [3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player2cardtexts [2].fontStyle = FontStyle.Normal;
		player2cardtexts [3].fontStyle = FontStyle.Normal;



		// Values are parsed from the displayed text, so stats whose rounded strings match count as
		// a tie. A tie gives both sides a point, so the five stats can add up to 10 points in
		// total.
		double p1height = double.Parse(player1cardtexts [3].text);
		double p2height = double.Parse(player2cardtexts [3].text);
		if(p1height == p2height){
			Player1Score = Player1Score +1;
			Player2Score = Player2Score +1;
			CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts [0].fontStyle = FontStyle.Normal;
		}else if(p1height > p2height){
			Player1Score = Player1Score +1;
				CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
				CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts[2].fontStyle = FontStyle.Normal;
			CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts [0].fontStyle = FontStyle.Normal;
		}else{
			Player2Score = Player2Score +1;
				CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts[1].fontStyle = FontStyle.Normal;
				CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts [0].fontStyle = FontStyle.Normal;
		}
		
		yield return new WaitForSeconds(0.25f);
		// Redraws the pips after each stat so the score builds up as the stats are revealed.
		updateScore();
		yield return new WaitForSeconds(.15f);
		
		//next round
		
		CardCompareTabletexts [3].text = "Length(m)";
		// Length repeats the height steps using card rows 4-5 and table cells 3-5.
		CardCompareTabletexts [3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		CardCompareTabletexts [3].fontStyle = FontStyle.Bold;
		
		player1cardtexts [4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		player1cardtexts [5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		player1cardtexts [4].fontStyle = FontStyle.Bold;
		player1cardtexts [5].fontStyle = FontStyle.Bold;
		
		player2cardtexts [4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		player2cardtexts [5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		player2cardtexts [4].fontStyle = FontStyle.Bold;
		player2cardtexts [5].fontStyle = FontStyle.Bold;
		yield return new WaitForSeconds(0.25f);
		
		CardCompareTabletexts [4].text = player1cardtexts [5].text;
		CardCompareTabletexts [4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		CardCompareTabletexts [4].fontStyle = FontStyle.Bold;
		CardCompareTabletexts [5].text = player2cardtexts [5].text;
		CardCompareTabletexts [5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		CardCompareTabletexts [5].fontStyle = FontStyle.Bold;
		yield return new WaitForSeconds(0.25f);
		
		player1cardtexts [4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player1cardtexts [5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player1cardtexts [4].fontStyle = FontStyle.Normal;
		player1cardtexts [5].fontStyle = FontStyle.Normal;
		
		player2cardtexts [4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player2cardtexts [5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player2cardtexts [4].fontStyle = FontStyle.Normal;
		player2cardtexts [5].fontStyle = FontStyle.Normal;
		
		
		
		// Length values as shown on the cards, two decimals.
		double p1length = double.Parse(player1cardtexts [5].text);
		double p2length = double.Parse(player2cardtexts [5].text);
		if(p1length == p2length){
			Player1Score = Player1Score +1;
			Player2Score = Player2Score +1;
			CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts [3].fontStyle = FontStyle.Normal;
		}else if(p1length > p2length){
			Player1Score = Player1Score +1;
			CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts[5].fontStyle = FontStyle.Normal;
			CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts [3].fontStyle = FontStyle.Normal;
		}else{
			Player2Score = Player2Score +1;
				CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts[4].fontStyle = FontStyle.Normal;
				CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts [3].fontStyle = FontStyle.Normal;
		}
		
		yield return new WaitForSeconds(0.25f);
		updateScore();
		yield return new WaitForSeconds(.15f);
		
		
		//next round
		
		CardCompareTabletexts [6].text = "Wingspan(m)";
		CardCompareTabletexts [6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		CardCompareTabletexts [6].fontStyle = FontStyle.Bold;
				player1cardtexts [6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
				player1cardtexts [7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		player1cardtexts [6].fontStyle = FontStyle.Bold;
		player1cardtexts [7].fontStyle = FontStyle.Bold;
				player2cardtexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
				player2cardtexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		
		player2cardtexts[6].fontStyle = FontStyle.Bold;
		player2cardtexts[7].fontStyle = FontStyle.Bold;
		yield return new WaitForSeconds(0.25f);
		
		CardCompareTabletexts [7].text = player1cardtexts [7].text;
		CardCompareTabletexts [7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		CardCompareTabletexts [7].fontStyle = FontStyle.Bold;
		CardCompareTabletexts [8].text = player2cardtexts [7].text;
		CardCompareTabletexts [8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		CardCompareTabletexts [8].fontStyle = FontStyle.Bold;
		yield return new WaitForSeconds(0.25f);
		
		player1cardtexts [6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player1cardtexts [7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player1cardtexts [6].fontStyle = FontStyle.Normal;
		player1cardtexts [7].fontStyle = FontStyle.Normal;
		
		player2cardtexts [6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player2cardtexts [7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player2cardtexts [6].fontStyle = FontStyle.Normal;
		player2cardtexts [7].fontStyle = FontStyle.Normal;
		
		
		// Wingspan repeats the same scoring on card rows 6-7 and table cells 6-8.
		double p1wingspan = double.Parse(player1cardtexts [7].text);
		double p2wingspan = double.Parse(player2cardtexts [7].text);
		if(p1wingspan == p2wingspan){
			Player1Score = Player1Score +1;
			Player2Score = Player2Score +1;
			CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts [6].fontStyle = FontStyle.Normal;
		}else if(p1wingspan > p2wingspan){
			Player1Score = Player1Score +1;
			CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts[8].fontStyle = FontStyle.Normal;
			CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts [6].fontStyle = FontStyle.Normal;
		}else{
			Player2Score = Player2Score +1;
				CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts[7].fontStyle = FontStyle.Normal;
				CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts [6].fontStyle = FontStyle.Normal;
		}
		yield return new WaitForSeconds(0.25f);
		updateScore();
		yield return new WaitForSeconds(.15f);
		
		//next round
		
		CardCompareTabletexts [9].text = "Weight(kg)";
		CardCompareTabletexts [9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		CardCompareTabletexts [9].fontStyle = FontStyle.Bold;
				player1cardtexts [8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
				player1cardtexts [9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		player1cardtexts [8].fontStyle = FontStyle.Bold;
		player1cardtexts [9].fontStyle = FontStyle.Bold;
				player2cardtexts [8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
				player2cardtexts [9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		player2cardtexts [8].fontStyle = FontStyle.Bold;
		player2cardtexts [9].fontStyle = FontStyle.Bold;
		yield return new WaitForSeconds(0.25f);
		
		CardCompareTabletexts [10].text = player1cardtexts [9].text;
		CardCompareTabletexts [10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		CardCompareTabletexts [10].fontStyle = FontStyle.Bold;
		CardCompareTabletexts [11].text = player2cardtexts [9].text;
		CardCompareTabletexts [11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		CardCompareTabletexts [11].fontStyle = FontStyle.Bold;
		yield return new WaitForSeconds(0.25f);
		
		player1cardtexts [8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player1cardtexts [9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player1cardtexts [8].fontStyle = FontStyle.Normal;
		player1cardtexts [9].fontStyle = FontStyle.Normal;
		
		player2cardtexts [8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player2cardtexts [9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player2cardtexts [8].fontStyle = FontStyle.Normal;
		player2cardtexts [9].fontStyle = FontStyle.Normal;
		
		
		// Weight is shown with no decimals, so weights rounding to the same whole number tie.
		double p1weight = double.Parse(player1cardtexts [9].text);
		double p2weight = double.Parse(player2cardtexts [9].text);
		if(p1weight == p2weight){
			Player1Score = Player1Score +1;
			Player2Score = Player2Score +1;
			CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts [9].fontStyle = FontStyle.Normal;
		}else if(p1weight > p2weight){
			Player1Score = Player1Score +1;
			CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts[11].fontStyle = FontStyle.Normal;
			CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts [9].fontStyle = FontStyle.Normal;
		}else{
			Player2Score = Player2Score +1;
				CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts[10].fontStyle = FontStyle.Normal;
				CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts [9].fontStyle = FontStyle.Normal;
		}
		yield return new WaitForSeconds(0.25f);
		updateScore();
		yield return new WaitForSeconds(.15f);
		
		//next round
		
		CardCompareTabletexts [12].text = "Speed(km/h)";
		CardCompareTabletexts [12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		CardCompareTabletexts [12].fontStyle = FontStyle.Bold;
				player1cardtexts [10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
				player1cardtexts [11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		player1cardtexts [10].fontStyle = FontStyle.Bold;
		player1cardtexts [11].fontStyle = FontStyle.Bold;
				player2cardtexts [10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
				player2cardtexts [11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		player2cardtexts [10].fontStyle = FontStyle.Bold;
		player2cardtexts [11].fontStyle = FontStyle.Bold;
		yield return new WaitForSeconds(0.25f);
		
		CardCompareTabletexts [13].text = player1cardtexts [11].text;
		CardCompareTabletexts [13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		CardCompareTabletexts [13].fontStyle = FontStyle.Bold;
		CardCompareTabletexts [14].text = player2cardtexts [11].text;
		CardCompareTabletexts [14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
		CardCompareTabletexts [14].fontStyle = FontStyle.Bold;
		yield return new WaitForSeconds(0.25f);
		
		
		
		player1cardtexts [10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player1cardtexts [11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player1cardtexts [10].fontStyle = FontStyle.Normal;
		player1cardtexts [11].fontStyle = FontStyle.Normal;
		
		player2cardtexts [10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player2cardtexts [11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		player2cardtexts [10].fontStyle = FontStyle.Normal;
		player2cardtexts [11].fontStyle = FontStyle.Normal;
		
		
		// Speed, also shown with no decimals, is compared last, on card rows 10-11 and table cells
		// 12-14.
		double p1speed = double.Parse(player1cardtexts [11].text);
		double p2speed = double.Parse(player2cardtexts [11].text);
		if(p1speed == p2speed){
			Player1Score = Player1Score +1;
			Player2Score = Player2Score +1;
			CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts [12].fontStyle = FontStyle.Normal;
		}else if(p1speed > p2speed){
			Player1Score = Player1Score +1;
			CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts[14].fontStyle = FontStyle.Normal;
			CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts [12].fontStyle = FontStyle.Normal;
		}else{
			Player2Score = Player2Score +1;
				CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts[13].fontStyle = FontStyle.Normal;
				CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
			CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			CardCompareTabletexts [12].fontStyle = FontStyle.Normal;
		}
		yield return new WaitForSeconds(0.25f);
		updateScore();
		yield return new WaitForSeconds(0.5f);
		
		// Clears all 15 table cells and their highlighting before the result is shown.
		CardCompareTabletexts[0].text = string.Empty;
		CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[0].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[1].text = string.Empty;
		CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[1].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[2].text = string.Empty;
		CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[2].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[3].text = string.Empty;
		CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[3].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[4].text = string.Empty;
		CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[4].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[5].text = string.Empty;
		CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[5].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[6].text = string.Empty;
		CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[6].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[7].text = string.Empty;
		CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[7].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[8].text = string.Empty;
		CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[8].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[9].text = string.Empty;
		CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[9].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[10].text = string.Empty;
		CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[10].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[11].text = string.Empty;
		CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[11].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[12].text = string.Empty;
		CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[12].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[13].text = string.Empty;
		CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[13].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[14].text = string.Empty;
		CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[14].fontStyle = FontStyle.Normal;

		// Opening winner by points; equal scores leave "draw".
		winner = "draw";
		if (Player1Score > Player2Score) {
			winner = "1";
			
		}
		if (Player2Score > Player1Score) {
			winner = "2";
		}

		// The result canvas shows either the draw message or the winner's name; texts 0 and 1 of
		// that canvas are used.
		if (winner == "draw") {
			GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
			Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();
			CardCompareResulttexts[0].text = "Draw \n ";
			CardCompareResulttexts[1].text = "A random player will start in the first round";
			Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();
			canvas_Result.enabled = true;
			// A draw picks the starter at random: Next(0, 2) returns 0 or 1, mapped to "1" or "2".
			System.Random random = new System.Random();
			int num_r = random.Next(0, 2);
			if(num_r == 0){
				winner = "1";
			}
			if(num_r == 1){
				winner = "2";
			}
		} else {
			string playerName = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"];
			string playerNameOpponent = "AI";
			GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
			Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();
			if(winner == "1"){
				CardCompareResulttexts[0].text = playerName + "\n Wins";
			}
			if(winner == "2"){
				CardCompareResulttexts[0].text = playerNameOpponent + "\n Wins";
			}

			Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();
			canvas_Result.enabled = true;
		}
		
		
		// The first game turn is 1, the index setGameTurns and gameTurns use into playerorder.
		turn = 1;
		// Leaves the result visible for two seconds before the scores are cleared.
		yield return new WaitForSeconds(2f);
		setGameTurns();
	}
	
	
	void setGameTurns(){
		// Opening points only pick the starter, so both scores go back to zero and the pips are
		// cleared.
		Player1Score = 0;
		Player2Score = 0;
		updateScore ();
		// Orders for turns 1 to 27 alternating from the opening winner; index 0 is padding.
		// Example: winner "2" gives turn 1 to the AI and turn 2 to the player.
		int[] myCustomPlayerOrder = {0,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1};
		int[] myCustomPlayerOrder2 = {0,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2};
		if (winner == "1") {
			playerorder = myCustomPlayerOrder;
		}
		if (winner == "2") {
			playerorder = myCustomPlayerOrder2;
		}
		DateTime dt = DateTime.Now;
		// turnstart is stored in TheLibrary and read back by gameTurns to set the 25-second
		// countdown.
		GameObject.Find ("Main Library").GetComponent<TheLibrary> ().turnstart = dt;
		startTime = Time.time;
		gameTurns ();
	}
	
	void gameTurns(){
		// Zeroes the countdown and highlight marks so they line up with the startTime reset made
		// before each call.
		nextTime = 0;
		nextTimeCheckOpponent = 0;
		nextButtonTime = 0;
		// As in ShowDeck, the span works out to 25 seconds, so "25" is shown first.
		DateTime t = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().turnstart;
		DateTime EndTime = t.AddSeconds (25);
		timeDifference = EndTime - t;
		string startTimeLeft = timeDifference.Seconds.ToString ("00");
		GameObject CardCompareWinnerTimeLeft = GameObject.Find ("CardCompareWinnerTimeLeft");
		Text CardCompareWinnerTimeLeftText = CardCompareWinnerTimeLeft.GetComponent<Text> ();
		CardCompareWinnerTimeLeftText.text = startTimeLeft;
		// playerorder has 28 entries, so this lookup covers turns 1 to 27.
		playerturn = playerorder[turn];
		// Starts the countdown now; on the AI's turn endPlayerTurn clears it again within this
		// same call.
		gameTurn = true;
		
		// Result canvas used below for the turn message.
		GameObject Canvas_CardCompareResult = GameObject.Find ("Canvas_CardCompareResult");
		Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();
		Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();
		
		//check deck for cards
		
		
		int playercardsdealt = 0;
		// The opening hand used the first three non-empty slots, so turn k plays the (k+3)th
		// non-empty slot. Example: turn 2 reads up to the fifth filled slot, and player1cardnumber
		// ends as that card.
		int playerscardssorted = turn + 3;
		int player1cardnumber = 0;
		int player1cardindeck = 0;
		for(int i=1;i<31;i++){
			if(playercardsdealt < playerscardssorted){
				string p1card = "p1c" + i;
				string p1cardnumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1card];
				player1cardnumber = int.Parse(p1cardnumber);
				// Only filled slots count; player1cardindeck keeps the slot of the last counted
				// card.
				if(player1cardnumber > 0){
					playercardsdealt = playercardsdealt + 1;
					player1cardindeck = i;
				}
			}
		}
		// Taking away the three opening cards leaves how many turn cards were found; fewer than
		// turn means this deck has no card for the turn. Example: a deck of 5 at turn 3 finds 5,
		// and 5 - 3 = 2 is less than 3.
		playercardsdealt = playercardsdealt - 3;
		if(playercardsdealt < turn){
			//show card back
			
			string playerscardbackstring = "CardComparePlayer"+playerNumber+"CB";
			GameObject playerscardbackstringgameobject = GameObject.Find(playerscardbackstring);
			Image playerscardbackstringimage = playerscardbackstringgameobject.GetComponent<Image>();
			playerscardbackstringimage.enabled = true;
			
			// Stops the countdown so Update does not end a turn that has no card.
			gameTurn = false;
			aPlayerRanOutOfCards();

		}else{
			//if players have cards continue game
			string player1cardname = "card"+player1cardnumber+"cardname";
			// Player has a card for this turn: its keys are all built from player1cardnumber.
			string player1cardassetname = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cardname];
			
			string player1cardtitle = "card" + player1cardnumber + "cardtitle";
			string player1carddisplayname = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cardtitle];
			
			string player1cardrarity = "card" + player1cardnumber + "cardrarity";
			string player1cardraritycolour = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cardrarity];
			
			string player1cardlevel = "level" + player1cardnumber;
			string player1cardleveldisplay = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cardlevel];
			
			string player1cardactive = "card" + player1cardnumber + "cardactive";
			string player1cardactivedisplay = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cardactive];
			
			string player1cardtext1 = "card" + player1cardnumber + "cardtext1";
			string player1cardtext1display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cardtext1];
			
			string player1cardtext2 = "card" + player1cardnumber + "cardtext2";
			string player1cardtext2display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cardtext2];
			
			string player1cardtext3 = "card" + player1cardnumber + "cardtext3";
			string player1cardtext3display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cardtext3];
			
			string player1cardtext4 = "card" + player1cardnumber + "cardtext4";
			string player1cardtext4display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cardtext4];
			
			string player1cardstat1 = "card" + player1cardnumber + "cardstat1";
			string player1cardstat1display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cardstat1];
			
			string player1cardstat2 = "card" + player1cardnumber + "cardstat2";
			string player1cardstat2display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cardstat2];
			
			string player1cardstat3 = "card" + player1cardnumber + "cardstat3";
			string player1cardstat3display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cardstat3];
			
			string player1cardstat4 = "card" + player1cardnumber + "cardstat4";
			string player1cardstat4display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cardstat4];
			
			string player1cardstat5 = "card" + player1cardnumber + "cardstat5";
			string player1cardstat5display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cardstat5];
			
			string player1cardnumberstring = "card" + player1cardnumber;
			double cardnumberdouble = double.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1cardnumberstring]);

				
					// Player card for this turn, with the same clamps, scaling and formats as in
					// ShowDeck.
					int cardlevelactual = int.Parse (player1cardleveldisplay);
					cardlevelcalc (player1cardnumber, cardlevelactual);
					string playerCard = "CardComparePlayer" + playerNumber + "Card";
					GameObject playerCardGameObject = GameObject.Find (playerCard);
					Text[] playerCardGameObjecttext = playerCardGameObject.GetComponentsInChildren<Text> ();
					Image[] playerCardGameObjectimage = playerCardGameObject.GetComponentsInChildren<Image> ();
				
					playerCardGameObjectimage [0].color = playerCardGameObjectimage [0].color;
					playerCardGameObjectimage [1].color = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().colors [player1cardraritycolour];
					playerCardGameObjectimage[2].color = playerCardGameObjectimage[2].color;
					playerCardGameObjectimage[3].color = playerCardGameObjectimage[3].color;
					playerCardGameObjectimage [4].sprite = Resources.Load<Sprite> ("Images/" + player1cardassetname);
				double cardstat1double = double.Parse(player1cardstat1display);
				double cardstat2double = double.Parse(player1cardstat2display);
				double cardstat3double = double.Parse(player1cardstat3display);
				double cardstat4double = double.Parse(player1cardstat4display);
				double cardstat5double = double.Parse(player1cardstat5display);
				if(cardstat1double < 0.1){
					cardstat1double = 0.1;
				}
				if(cardstat2double < 0.1){
					cardstat2double = 0.1;
				}
				if(cardstat3double > 0 && cardstat3double < 0.1){
					cardstat3double = 0.1;
				}
				
				cardstat1double = (cardstat1double / 10) * cardlevelactual;
				cardstat2double = (cardstat2double / 10) * cardlevelactual;
				cardstat3double = (cardstat3double / 10) * cardlevelactual;
				cardstat4double = (cardstat4double / 10) * cardlevelactual;
				cardstat5double = (cardstat5double / 10) * cardlevelactual;
				if(cardstat4double < 1){
					cardstat4double = 1;
				}
				if(cardstat5double < 1){
					cardstat5double = 1;
				}
					
					playerCardGameObjecttext [0].text = ("Level " + cardlevelactual);
					playerCardGameObjecttext [1].text = player1carddisplayname;
					playerCardGameObjecttext [3].text = string.Format("{0:n}", cardstat1double);
					playerCardGameObjecttext [5].text = string.Format("{0:n}", cardstat2double);
					playerCardGameObjecttext [7].text = string.Format("{0:n}", cardstat3double);
					playerCardGameObjecttext [9].text = string.Format("{0:n0}", cardstat4double);
					playerCardGameObjecttext [11].text = string.Format("{0:n0}", cardstat5double);
					playerCardGameObjecttext [12].text = (player1cardnumber.ToString());
					string p1cardbuttons = "CardButtonsPlayer" + playerNumber + "Card";
					GameObject playerCardButtonsGameObject = GameObject.Find (playerCard);
					Text[] playerCardButtonsGameObjecttext = playerCardButtonsGameObject.GetComponentsInChildren<Text> ();
					Image[] playerCardButtonsGameObjectimage = playerCardButtonsGameObject.GetComponentsInChildren<Image> ();

					playerCardButtonsGameObjectimage [0].color = playerCardGameObjectimage [0].color;
					playerCardButtonsGameObjectimage [1].color = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().colors [player1cardraritycolour];
					playerCardButtonsGameObjectimage[2].color = playerCardGameObjectimage[2].color;
					playerCardButtonsGameObjectimage[3].color = playerCardGameObjectimage[3].color;
					playerCardButtonsGameObjectimage [4].sprite = Resources.Load<Sprite> ("Images/" + player1cardassetname);
				
					playerCardButtonsGameObjecttext [0].text = ("Level " + cardlevelactual);
					playerCardButtonsGameObjecttext [1].text = player1carddisplayname;
				
					// The AI card is covered with the sprite named by opponentcardback, on both
					// the compare view and the button view, until oneStatComparisson flips it.
					string opponentscardbackstring = "CardComparePlayer"+opponentNumber+"CB";
					GameObject opponentscardbackstringgameobject = GameObject.Find(opponentscardbackstring);
					Image opponentscardbackstringimage = opponentscardbackstringgameobject.GetComponent<Image>();
					string opponentscardbackstringimagespritename = "Images/" + GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["opponentcardback"];
					opponentscardbackstringimage.sprite = Resources.Load<Sprite> (opponentscardbackstringimagespritename);
					opponentscardbackstringimage.enabled = true;
					string opponentcardbuttonbackstring = "CardButtonsPlayer"+ opponentNumber + "CB";
					GameObject opponentcardbuttonbackstringgameobject = GameObject.Find(opponentcardbuttonbackstring);
					Image opponentcardbuttonbackstringimage = opponentcardbuttonbackstringgameobject.GetComponent<Image>();
					opponentcardbuttonbackstringimage.sprite = Resources.Load<Sprite> (opponentscardbackstringimagespritename);
					opponentcardbuttonbackstringimage.enabled = true;

				// Same deck walk for the AI; the slot and card of the last counted card are saved
				// for endPlayerTurn.
				int AIcardsdealt = 0;
				int AIscardssorted = turn + 3;
				int AIcard = 0;
				int AIcardindeck = 0;
				for(int i=1;i<31;i++){
					if(AIcardsdealt < AIscardssorted){
						string p2card = "AIcard" + i;
						string p2cardnumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p2card];
						AIcard = int.Parse(p2cardnumber);
						if(AIcard > 0){
							AIcardsdealt = AIcardsdealt + 1;
							AIcardindeck = i;
							opponentscurrentcardnumber = AIcard;
							opponentscurrentcardindeck = AIcardindeck;
						}
					}
				}
				AIcardsdealt = AIcardsdealt - 3;
				
				// An AI deck with no card for this turn ends play the same way as an empty player
				// deck.
				if(AIcardsdealt < turn){
					//show card back
					string CardCompareAICard = "CardComparePlayer"+opponentNumber+"CB";
					GameObject CardCompareAI = GameObject.Find(CardCompareAICard);
					Image CardCompareAIImage = CardCompareAI.GetComponent<Image>();
					CardCompareAIImage.enabled = true;
					
					gameTurn = false;
					aPlayerRanOutOfCards();
					
				}else{
					string AIcardname = "card"+AIcard+"cardname";
					string AIcardassetname = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [AIcardname];
					
					string AIcardtitle = "card" + AIcard + "cardtitle";
					string AIcarddisplayname = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [AIcardtitle];
					
					string AIcardrarity = "card" + AIcard + "cardrarity";
					string AIcardraritycolour = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [AIcardrarity];
					
					// AI level is keyed by deck slot, as in firstCardSelected.
					string AIcardlevel = "AIlevel" + AIcardindeck;
					string AIcardleveldisplay = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [AIcardlevel];
					
					string AIcardactive = "card" + AIcard + "cardactive";
					string AIcardactivedisplay = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [AIcardactive];
					
					string AIcardtext1 = "card" + AIcard + "cardtext1";
					string AIcardtext1display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [AIcardtext1];
					
					string AIcardtext2 = "card" + AIcard + "cardtext2";
					string AIcardtext2display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [AIcardtext2];
					
					string AIcardtext3 = "card" + AIcard + "cardtext3";
					string AIcardtext3display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [AIcardtext3];
					
					string AIcardtext4 = "card" + AIcard + "cardtext4";
					string AIcardtext4display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [AIcardtext4];
					
					string AIcardstat1 = "card" + AIcard + "cardstat1";
					string AIcardstat1display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [AIcardstat1];
					
					string AIcardstat2 = "card" + AIcard + "cardstat2";
					string AIcardstat2display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [AIcardstat2];
					
					string AIcardstat3 = "card" + AIcard + "cardstat3";
					string AIcardstat3display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [AIcardstat3];
					
					string AIcardstat4 = "card" + AIcard + "cardstat4";
					string AIcardstat4display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [AIcardstat4];
					
					string AIcardstat5 = "card" + AIcard + "cardstat5";
					string AIcardstat5display = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [AIcardstat5];
					
					
					// cardsneeded is updated for the AI card as well.
					int AIcardlevelactual = int.Parse (AIcardleveldisplay);
					cardlevelcalc (AIcard, AIcardlevelactual);
					string opponentCard = "CardComparePlayer" + opponentNumber + "Card";
					GameObject opponentCardGameObject = GameObject.Find (opponentCard);
					Text[] opponentCardGameObjecttext = opponentCardGameObject.GetComponentsInChildren<Text> ();
					Image[] opponentCardGameObjectimage = opponentCardGameObject.GetComponentsInChildren<Image> ();
				
					opponentCardGameObjectimage [0].color = opponentCardGameObjectimage [0].color;
					opponentCardGameObjectimage [1].color = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().colors [AIcardraritycolour];
				opponentCardGameObjectimage[2].color = opponentCardGameObjectimage[2].color;
				opponentCardGameObjectimage[3].color = opponentCardGameObjectimage[3].color;
					opponentCardGameObjectimage [4].sprite = Resources.Load<Sprite> ("Images/" + AIcardassetname);
				
				cardstat1double = double.Parse(AIcardstat1display);
				cardstat2double = double.Parse(AIcardstat2display);
				cardstat3double = double.Parse(AIcardstat3display);
				cardstat4double = double.Parse(AIcardstat4display);
				cardstat5double = double.Parse(AIcardstat5display);
				if(cardstat1double < 0.1){
					cardstat1double = 0.1;
				}
				if(cardstat2double < 0.1){
					cardstat2double = 0.1;
				}
				if(cardstat3double > 0 && cardstat3double < 0.1){
					cardstat3double = 0.1;
				}
				
				cardstat1double = (cardstat1double / 10) * AIcardlevelactual;
				cardstat2double = (cardstat2double / 10) * AIcardlevelactual;
				cardstat3double = (cardstat3double / 10) * AIcardlevelactual;
				cardstat4double = (cardstat4double / 10) * AIcardlevelactual;
				cardstat5double = (cardstat5double / 10) * AIcardlevelactual;
				if(cardstat4double < 1){
					cardstat4double = 1;
				}
				if(cardstat5double < 1){
					cardstat5double = 1;
				}
				
				// AI card texts use the same slots as the player's card, with text 12 holding the
				// card number the comparison reads.
				opponentCardGameObjecttext [0].text = ("Level " + AIcardlevelactual);
				opponentCardGameObjecttext [1].text = AIcarddisplayname;
				opponentCardGameObjecttext [3].text = string.Format("{0:n}", cardstat1double);
				opponentCardGameObjecttext [5].text = string.Format("{0:n}", cardstat2double);
				opponentCardGameObjecttext [7].text = string.Format("{0:n}", cardstat3double);
				opponentCardGameObjecttext [9].text = string.Format("{0:n0}", cardstat4double);
				opponentCardGameObjecttext [11].text = string.Format("{0:n0}", cardstat5double);
				opponentCardGameObjecttext [12].text = (AIcard.ToString());
					//controls if its player or opponents turn
					//if player run player code below
					if(playerturn == playerNumber){
						string playerName = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["displayname"];
						CardCompareResulttexts [0].text = playerName + "'s \nTurn";
						CardCompareResulttexts [1].text = string.Empty;
						canvas_Result.enabled = true;
						// The first array gives the button object names and the bare stat names;
						// the second the labels with units.
						string[] statNamesButton = {string.Empty,"Height","Length","Wingspan","Weight","Speed"};
						string[] statNamesButtonWording = {string.Empty,"Height(m)","Length(m)","Wingspan(m)","Weight(kg)","Speed(km/h)"};
						
						for (int n=1; n<=5; n++){
							string buttonName = "Button" + statNamesButton[n] + "p1";
							GameObject buttonGameObject = GameObject.Find(buttonName);
							Text[] buttonTextObjects = buttonGameObject.GetComponentsInChildren<Text>();
							
							// Reads stat n of the player's card straight from its card key.
							string cardstat1 = "card" + player1cardnumber + "cardstat" + n;
							string cardstat1display2 = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [cardstat1];
							
							double cardstathold = double.Parse(cardstat1display2);
							// Button values are stat / 10 × level without the minimums applied on
							// the card; the first three show two decimals, weight and speed none.
							cardstathold = (cardstathold / 10) * cardlevelactual;
							
							buttonTextObjects[0].text = statNamesButtonWording[n];
							if(n<=3){
								buttonTextObjects[1].text = string.Format("{0:n}", cardstathold);
							}else{
								buttonTextObjects[1].text = string.Format("{0:n0}", cardstathold);
							}
							// Text 2 holds the bare name, the same strings that oneStatComparisson
							// compares statSelected against.
							buttonTextObjects[2].text = statNamesButton[n];
							
							Image[] buttonImageObjects = buttonGameObject.GetComponentsInChildren<Image>();
							// Face image on and highlight off; Update's walk then lights one
							// button at a time.
							buttonImageObjects[0].enabled = true;
							buttonImageObjects[1].enabled = false;

							// Both the Button and the CardButtonSelectPracticeAInoTutorial
							// component are enabled on each stat button for this turn.
							Button buttonSelectable = buttonGameObject.GetComponent<Button>();
							buttonSelectable.enabled = true;
							CardButtonSelectPracticeAInoTutorial buttonSelectableButtonSelect = buttonGameObject.GetComponent<CardButtonSelectPracticeAInoTutorial>();
							buttonSelectableButtonSelect.enabled = true;
						}
						// The button-view copy of the player's card gets art, rarity tint, level
						// and title.
						GameObject playerCardButtonsCard = GameObject.Find (p1cardbuttons);
						Text[] playerCardButtonsCards = playerCardButtonsCard.GetComponentsInChildren<Text>();
						Image[] playerCardButtonsCardsimages = playerCardButtonsCard.GetComponentsInChildren<Image>();
						
						playerCardButtonsCardsimages [0].color = playerCardGameObjectimage [0].color;
						playerCardButtonsCardsimages [1].color = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().colors [player1cardraritycolour];
				playerCardButtonsCardsimages[2].color = playerCardGameObjectimage[2].color;
				playerCardButtonsCardsimages[3].color = playerCardGameObjectimage[3].color;
						playerCardButtonsCardsimages [4].sprite = Resources.Load<Sprite> ("Images/" + player1cardassetname);
						
						playerCardButtonsCards [0].text = ("Level " + cardlevelactual);
						playerCardButtonsCards [1].text = player1carddisplayname;
						
						// The AI's button-view card shows art, rarity, level and title, but no
						// stats.
						GameObject opponentCardButtonsCard = GameObject.Find ("CardButtonsPlayer2Card");
						Text[] opponentCardButtonsCards = opponentCardButtonsCard.GetComponentsInChildren<Text>();
						Image[] opponentCardButtonsCardsimages = opponentCardButtonsCard.GetComponentsInChildren<Image>();
						
						opponentCardButtonsCardsimages [0].color = opponentCardGameObjectimage [0].color;
						opponentCardButtonsCardsimages [1].color = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().colors [AIcardraritycolour];
						opponentCardButtonsCardsimages [2].color = opponentCardGameObjectimage [2].color;
						opponentCardButtonsCardsimages [3].color = opponentCardGameObjectimage [3].color;
						opponentCardButtonsCardsimages [4].sprite = Resources.Load<Sprite> ("Images/" + AIcardassetname);
						
						opponentCardButtonsCards [0].text = ("Level " + AIcardlevelactual);
						opponentCardButtonsCards [1].text = AIcarddisplayname;
						
						
						// Shows the stat buttons over the cards.
						GameObject p1b = GameObject.Find("Canvas_PlayerButtons");
						Canvas canvas_Result2 = p1b.GetComponent<Canvas>();
						canvas_Result2.enabled = true;
						// Starts the highlight walk in Update.
						playerCardButtons = true;
						
						// Resets the clock base for both the countdown and the highlight walk,
						// whose marks were zeroed at the top.
						startTime = Time.time;
						gameTurn = true;
						
						
					}else{
						// AI's turn: shows the message and lets endPlayerTurn pick a stat at once;
						// AIturn makes the comparison wait one more second.
						string AIname = "AI";
						CardCompareResulttexts [0].text = AIname + "'s \nTurn";
						CardCompareResulttexts [1].text = string.Empty;
						canvas_Result.enabled = true;
						AIturn = true;
						endPlayerTurn();
					}

			}
		}

	}
	//if card is selected from player, end turn
	public void playerEndsPlayersTurn(){
		// Ends the player's turn with whatever statSelected holds: stops the countdown and
		// highlight, hides the buttons, then compares that stat.
		gameTurn = false;
		playerCardButtons = false;
		GameObject p1b = GameObject.Find("Canvas_PlayerButtons");
		Canvas canvas_Result2 = p1b.GetComponent<Canvas>();
		canvas_Result2.enabled = false;
		
		hideButtonsOnCards();
		
		// The coroutine waits a frame before its work, so the canvas and flag changes above are in
		// place first.
		StartCoroutine(oneStatComparisson());
		
	}
	
	public void endPlayerTurn(){
		// Picks a random stat for the turn from the AI's current card; used on the AI's turn and
		// when the player's countdown runs out. Stats 3 and 4 of that card are read and scaled by
		// the AI slot's level.
		string player1card = "card" + opponentscurrentcardnumber + "cardstat3";
		string player1cardheight = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1card];
		
		string player1levelname = "AIlevel" + opponentscurrentcardindeck;
		string player1level = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1levelname];
		double player1cardheightdouble = double.Parse (player1cardheight);

		
		
		string player1card2 = "card" + opponentscurrentcardnumber + "cardstat4";
		string player1card2length = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [player1card2];
		
		
		
		double player1cardlengthdouble = double.Parse (player1card2length);
		double player1cardlevel = double.Parse (player1level);
		
		
		player1cardheightdouble = (player1cardheightdouble / 10) * player1cardlevel;
		player1cardlengthdouble = (player1cardlengthdouble / 10) * player1cardlevel;
		
		// With stats 3 and 4 both above zero any of the five can be chosen; with stat 3 above zero
		// but stat 4 not, Weight is left out; with stat 3 at or below zero only Height, Length and
		// Speed remain.
		if(player1cardheightdouble > 0){
			if(player1cardlengthdouble > 0){
				System.Random ran = new System.Random ();
				// Next(0, n) returns 0 to n - 1, one index per listed stat, so each listed stat is
				// equally likely.
				int num_r = ran.Next (0, 5);
				string[] stats = {"Height","Length","Wingspan","Weight","Speed"};
				statSelected = stats[num_r];
			}else{
				System.Random ran = new System.Random ();
				int num_r = ran.Next (0, 4);
				string[] stats = { "Height", "Length", "Wingspan", "Speed" };
				statSelected = stats [num_r];
			}
		}else{
			System.Random ran = new System.Random ();
			int num_r = ran.Next (0, 3);
			string[] stats = { "Height", "Length", "Speed" };
			statSelected = stats [num_r];
		}
		
		
		
		// The coroutine yields before doing any work, so the flags below are cleared before the
		// comparison begins.
		StartCoroutine(oneStatComparisson());
		gameTurn = false;
		playerCardButtons = false;
		
		hideButtonsOnCards();

		
	}
	
	
	IEnumerator oneStatComparisson()
	{
		// On the AI's turn the message stays up one extra second; the flag is cleared so the next
		// turn does not wait.
		if (AIturn) {
			yield return new WaitForSeconds(1f);
			AIturn = false;
		}
		// Waits one frame so the caller finishes clearing its flags first.
		yield return 0;
		
		GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
		Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();
		Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();
		// Hides the turn message before the flip.
		canvas_Result.enabled = false;
		
		string CardCompareCardBackString = "CardComparePlayer"+opponentNumber+"CB";
		GameObject CardCompareCardBack = GameObject.Find(CardCompareCardBackString);
		Image CardCompareCardBackImage = CardCompareCardBack.GetComponent<Image>();
		
		
		string CardCompareOpponentCardString = "CardComparePlayer"+opponentNumber+"Card";
		GameObject CardCompareOpponentCard = GameObject.Find(CardCompareOpponentCardString);
		// Same accelerating flip as in fiveStatComparison, revealing the AI card for this turn.
		startTime = Time.time;
		while (CardCompareOpponentCard.transform.localScale.x > 0.005f)
		{
			elapsedTime = Time.time - startTime;
			CardCompareOpponentCard.transform.localScale -= new Vector3(0.85f, 0, 0)*(elapsedTime)*0.25f;
			if(CardCompareOpponentCard.transform.localScale.x < 0.005f){
				CardCompareCardBackImage.enabled = false;
			}
			yield return new WaitForSeconds(0.05f);
		}
		
		while (CardCompareOpponentCard.transform.localScale.x < 0.85f)
		{
			elapsedTime = Time.time - startTime;
			CardCompareOpponentCard.transform.localScale += new Vector3(0.85f, 0, 0)*(elapsedTime)*0.25f;
			if(CardCompareOpponentCard.transform.localScale.x > 0.85f){
				CardCompareOpponentCard.transform.localScale = new Vector3 (0.85f, 0.85f, 1f);
			}
			yield return new WaitForSeconds(0.05f);
		}
		
		GameObject player1card = GameObject.Find("CardComparePlayer1Card");
		Text[] player1cardtexts = player1card.GetComponentsInChildren<Text>();
		Image[] player1cardimages = player1card.GetComponentsInChildren<Image>();
		Transform[] player1cardtransforms = player1card.GetComponentsInChildren<Transform>();
		GameObject player2card = GameObject.Find("CardComparePlayer2Card");
		Text[] player2cardtexts = player2card.GetComponentsInChildren<Text>();
		Image[] player2cardimages = player2card.GetComponentsInChildren<Image>();
		Transform[] player2cardtransforms = player2card.GetComponentsInChildren<Transform>();

		
		GameObject CardCompareTable = GameObject.Find("CardCompareTable");
		Text[] CardCompareTabletexts = CardCompareTable.GetComponentsInChildren<Text>();
		
		// A second for both cards to be seen before the chosen stat is highlighted.
		yield return new WaitForSeconds(1f);
		int roundwinner = 0;
		string p1cn = player1cardtexts[12].text;
		string p1cs = "0";
		string p2cn = player2cardtexts[12].text;
		string p2cs = "0";
		
		
		
		// Only the branch matching statSelected runs, using the same table cells and card rows as
		// the five-stat comparison but with half-second pauses. If statSelected matches none of
		// the five names, no point is scored this turn.
		if(statSelected == "Height"){
			CardCompareTabletexts[0].text = "Height(m)";
			CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			CardCompareTabletexts [0].fontStyle = FontStyle.Bold;
			
			player1cardtexts [2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			player1cardtexts [3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			player1cardtexts [2].fontStyle = FontStyle.Bold;
			player1cardtexts [3].fontStyle = FontStyle.Bold;
			
			player2cardtexts [2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			player2cardtexts [3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			player2cardtexts [2].fontStyle = FontStyle.Bold;
			player2cardtexts[3].fontStyle = FontStyle.Bold;
			yield return new WaitForSeconds(0.5f);

			CardCompareTabletexts[1].text = player1cardtexts [3].text;
			CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			CardCompareTabletexts[1].fontStyle = FontStyle.Bold;
			CardCompareTabletexts [2].text = player2cardtexts [3].text;
			CardCompareTabletexts [2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			CardCompareTabletexts [2].fontStyle = FontStyle.Bold;
			yield return new WaitForSeconds(0.5f);

			player1cardtexts [2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player1cardtexts [3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player1cardtexts [2].fontStyle = FontStyle.Normal;
			player1cardtexts [3].fontStyle = FontStyle.Normal;

			player2cardtexts [2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player2cardtexts [3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player2cardtexts [2].fontStyle = FontStyle.Normal;
			player2cardtexts [3].fontStyle = FontStyle.Normal;
			
			
						
			// Parsed from the rounded card text; a tie scores for both, so one turn can add a
			// point to each side.
			double p1height = double.Parse(player1cardtexts [3].text);
			double p2height = double.Parse(player2cardtexts [3].text);
			p1cs = p1height.ToString();
			p2cs = p2height.ToString();
			if(p1height == p2height){
				Player1Score = Player1Score +1;
				Player2Score = Player2Score +1;
				roundwinner = 3;
				CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
				CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
				CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts [0].fontStyle = FontStyle.Normal;
			}else if(p1height > p2height){
				Player1Score = Player1Score +1;
				roundwinner = 1;
					CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
					CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
					CardCompareTabletexts[2].fontStyle = FontStyle.Normal;
				CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts [0].fontStyle = FontStyle.Normal;
			}else{
				Player2Score = Player2Score +1;
				roundwinner = 2;
					CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
					CardCompareTabletexts[1].fontStyle = FontStyle.Normal;
					CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
				CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts [0].fontStyle = FontStyle.Normal;
			}
		}
		
		// Length branch: card rows 4-5, table cells 3-5.
		if(statSelected == "Length"){
			
			
			CardCompareTabletexts[3].text = "Length(m)";
			CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			CardCompareTabletexts [3].fontStyle = FontStyle.Bold;
			
			player1cardtexts [4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			player1cardtexts [5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			player1cardtexts [4].fontStyle = FontStyle.Bold;
			player1cardtexts [5].fontStyle = FontStyle.Bold;
			
			player2cardtexts [4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			player2cardtexts [5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			player2cardtexts [4].fontStyle = FontStyle.Bold;
			player2cardtexts [5].fontStyle = FontStyle.Bold;
			yield return new WaitForSeconds(0.5f);

			CardCompareTabletexts [4].text = player1cardtexts [5].text;
			CardCompareTabletexts [4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			CardCompareTabletexts [4].fontStyle = FontStyle.Bold;
			CardCompareTabletexts [5].text = player2cardtexts [5].text;
			CardCompareTabletexts [5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			CardCompareTabletexts [5].fontStyle = FontStyle.Bold;
			yield return new WaitForSeconds(0.5f);

			player1cardtexts [4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player1cardtexts [5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player1cardtexts [4].fontStyle = FontStyle.Normal;
			player1cardtexts [5].fontStyle = FontStyle.Normal;

			player2cardtexts [4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player2cardtexts [5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player2cardtexts [4].fontStyle = FontStyle.Normal;
			player2cardtexts [5].fontStyle = FontStyle.Normal;

			
			
			double p1length = double.Parse(player1cardtexts [5].text);
			double p2length = double.Parse(player2cardtexts [5].text);
			p1cs = p1length.ToString();
			p2cs = p2length.ToString();
			if(p1length == p2length){
				Player1Score = Player1Score +1;
				Player2Score = Player2Score +1;
				roundwinner = 3;
					CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
					CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
				CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts [3].fontStyle = FontStyle.Normal;
			}else if(p1length > p2length){
				Player1Score = Player1Score +1;
				roundwinner = 1;
					CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
					CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
					CardCompareTabletexts[5].fontStyle = FontStyle.Normal;
				CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts [3].fontStyle = FontStyle.Normal;
			}else{
				Player2Score = Player2Score +1;
				roundwinner = 2;
					CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
					CardCompareTabletexts[4].fontStyle = FontStyle.Normal;
					CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
				CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts [3].fontStyle = FontStyle.Normal;
			}
		}
		// Wingspan branch: card rows 6-7, table cells 6-8.
		if(statSelected == "Wingspan"){
			
			
			
			CardCompareTabletexts [6].text = "Wingspan(m)";
			CardCompareTabletexts [6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			CardCompareTabletexts [6].fontStyle = FontStyle.Bold;
				player1cardtexts [6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
				player1cardtexts [7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			player1cardtexts [6].fontStyle = FontStyle.Bold;
			player1cardtexts [7].fontStyle = FontStyle.Bold;
				player2cardtexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
				player2cardtexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			
			player2cardtexts[6].fontStyle = FontStyle.Bold;
			player2cardtexts[7].fontStyle = FontStyle.Bold;
			yield return new WaitForSeconds(0.5f);

			CardCompareTabletexts [7].text = player1cardtexts [7].text;
			CardCompareTabletexts [7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			CardCompareTabletexts [7].fontStyle = FontStyle.Bold;
			CardCompareTabletexts [8].text = player2cardtexts [7].text;
			CardCompareTabletexts [8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			CardCompareTabletexts [8].fontStyle = FontStyle.Bold;
			yield return new WaitForSeconds(0.5f);

			player1cardtexts [6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player1cardtexts [7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player1cardtexts [6].fontStyle = FontStyle.Normal;
			player1cardtexts [7].fontStyle = FontStyle.Normal;

			player2cardtexts [6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player2cardtexts [7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player2cardtexts [6].fontStyle = FontStyle.Normal;
			player2cardtexts [7].fontStyle = FontStyle.Normal;

			
			
			double p1wingspan = double.Parse(player1cardtexts [7].text);
			double p2wingspan = double.Parse(player2cardtexts [7].text);
			p1cs = p1wingspan.ToString();
			p2cs = p2wingspan.ToString();
			if(p1wingspan == p2wingspan){
				Player1Score = Player1Score +1;
				Player2Score = Player2Score +1;
				roundwinner = 3;
					CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
					CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
				CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts [6].fontStyle = FontStyle.Normal;
			}else if(p1wingspan > p2wingspan){
				Player1Score = Player1Score +1;
				roundwinner = 1;
					CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
					CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
					CardCompareTabletexts[8].fontStyle = FontStyle.Normal;
				CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts [6].fontStyle = FontStyle.Normal;
			}else{
				Player2Score = Player2Score +1;
				roundwinner = 2;
					CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
					CardCompareTabletexts[7].fontStyle = FontStyle.Normal;
					CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
				CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts [6].fontStyle = FontStyle.Normal;
			}
		}
		// Weight branch: card rows 8-9, table cells 9-11, compared as whole numbers.
		if(statSelected == "Weight"){
			
			
			CardCompareTabletexts [9].text = "Weight(kg)";
			CardCompareTabletexts [9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			CardCompareTabletexts [9].fontStyle = FontStyle.Bold;
				player1cardtexts [8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
				player1cardtexts [9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			player1cardtexts [8].fontStyle = FontStyle.Bold;
			player1cardtexts [9].fontStyle = FontStyle.Bold;
				player2cardtexts [8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
				player2cardtexts [9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			player2cardtexts [8].fontStyle = FontStyle.Bold;
			player2cardtexts [9].fontStyle = FontStyle.Bold;
			yield return new WaitForSeconds(0.5f);

			CardCompareTabletexts [10].text = player1cardtexts [9].text;
			CardCompareTabletexts [10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			CardCompareTabletexts [10].fontStyle = FontStyle.Bold;
			CardCompareTabletexts [11].text = player2cardtexts [9].text;
			CardCompareTabletexts [11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			CardCompareTabletexts [11].fontStyle = FontStyle.Bold;
			yield return new WaitForSeconds(0.5f);

			player1cardtexts [8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player1cardtexts [9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player1cardtexts [8].fontStyle = FontStyle.Normal;
			player1cardtexts [9].fontStyle = FontStyle.Normal;

			player2cardtexts [8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player2cardtexts [9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player2cardtexts [8].fontStyle = FontStyle.Normal;
			player2cardtexts [9].fontStyle = FontStyle.Normal;

			
			
			double p1weight = double.Parse(player1cardtexts [9].text);
			double p2weight = double.Parse(player2cardtexts [9].text);
			p1cs = p1weight.ToString();
			p2cs = p2weight.ToString();
			if(p1weight == p2weight){
				Player1Score = Player1Score +1;
				Player2Score = Player2Score +1;
				roundwinner = 3;
					CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
					CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
				CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts [9].fontStyle = FontStyle.Normal;
			}else if(p1weight > p2weight){
				Player1Score = Player1Score +1;
				roundwinner = 1;
					CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
					CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
					CardCompareTabletexts[11].fontStyle = FontStyle.Normal;
				CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts [9].fontStyle = FontStyle.Normal;
			}else{
				Player2Score = Player2Score +1;
				roundwinner = 2;
					CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
					CardCompareTabletexts[10].fontStyle = FontStyle.Normal;
					CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
				CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts [9].fontStyle = FontStyle.Normal;
			}
		}
		// Speed branch: card rows 10-11, table cells 12-14, compared as whole numbers.
		if(statSelected == "Speed"){
			
			
			CardCompareTabletexts [12].text = "Speed(km/h)";
			CardCompareTabletexts [12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			CardCompareTabletexts [12].fontStyle = FontStyle.Bold;
				player1cardtexts [10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
				player1cardtexts [11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			player1cardtexts [10].fontStyle = FontStyle.Bold;
			player1cardtexts [11].fontStyle = FontStyle.Bold;
				player2cardtexts [10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
				player2cardtexts [11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			player2cardtexts [10].fontStyle = FontStyle.Bold;
			player2cardtexts [11].fontStyle = FontStyle.Bold;
			yield return new WaitForSeconds(0.5f);

			CardCompareTabletexts [13].text = player1cardtexts [11].text;
			CardCompareTabletexts [13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			CardCompareTabletexts [13].fontStyle = FontStyle.Bold;
			CardCompareTabletexts [14].text = player2cardtexts [11].text;
			CardCompareTabletexts [14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
			CardCompareTabletexts [14].fontStyle = FontStyle.Bold;
			yield return new WaitForSeconds(0.5f);


			
			player1cardtexts [10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player1cardtexts [11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player1cardtexts [10].fontStyle = FontStyle.Normal;
			player1cardtexts [11].fontStyle = FontStyle.Normal;

			player2cardtexts [10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player2cardtexts [11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
			player2cardtexts [10].fontStyle = FontStyle.Normal;
			player2cardtexts [11].fontStyle = FontStyle.Normal;

			
			
			double p1speed = double.Parse(player1cardtexts [11].text);
			double p2speed = double.Parse(player2cardtexts [11].text);
			p1cs = p1speed.ToString();
			p2cs = p2speed.ToString();
			if(p1speed == p2speed){
				Player1Score = Player1Score +1;
				Player2Score = Player2Score +1;
				roundwinner = 3;
					CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
					CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
				CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts [12].fontStyle = FontStyle.Normal;
			}else if(p1speed > p2speed){
				Player1Score = Player1Score +1;
				roundwinner = 1;
					CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
					CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
					CardCompareTabletexts[14].fontStyle = FontStyle.Normal;
				CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts [12].fontStyle = FontStyle.Normal;
			}else{
				Player2Score = Player2Score +1;
				roundwinner = 2;
					CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
					CardCompareTabletexts[13].fontStyle = FontStyle.Normal;
					CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
				CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
				CardCompareTabletexts [12].fontStyle = FontStyle.Normal;
			}
		}
		// Redraws the pips and leaves the result up a second before the table is cleared.
		yield return new WaitForSeconds(0.5f);
		updateScore();
		yield return new WaitForSeconds(1f);
		
		CardCompareTabletexts[0].text = string.Empty;
		CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[0].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[1].text = string.Empty;
		CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[1].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[2].text = string.Empty;
		CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[2].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[3].text = string.Empty;
		CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[3].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[4].text = string.Empty;
		CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[4].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[5].text = string.Empty;
		CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[5].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[6].text = string.Empty;
		CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[6].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[7].text = string.Empty;
		CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[7].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[8].text = string.Empty;
		CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[8].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[9].text = string.Empty;
		CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[9].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[10].text = string.Empty;
		CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[10].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[11].text = string.Empty;
		CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[11].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[12].text = string.Empty;
		CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[12].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[13].text = string.Empty;
		CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[13].fontStyle = FontStyle.Normal;
		CardCompareTabletexts[14].text = string.Empty;
		CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
		CardCompareTabletexts[14].fontStyle = FontStyle.Normal;
		
		// Scores rise one point at a time, so 14 is reached exactly; a tie that brings both sides
		// to 14 also ends the match here.
		if (Player1Score == 14) {
			GameOver();
		} else if (Player2Score == 14) {
			GameOver();
		} else {

				// Otherwise the next turn starts with a new turnstart and clock base.
				turn = turn + 1;
				DateTime dt = DateTime.Now;
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().turnstart = dt;
				startTime = Time.time;
				gameTurns ();
		}
	}
	
	void aPlayerRanOutOfCards(){
		// Counts each deck's unplayed cards. Before turn t a side has used 3 + (t - 1) cards, so
		// cards left is total - 2 - t. Example: 10 player cards at turn 6 leave 2, while the side
		// that just ran out gets 0 or less.
		int cardsdealt = 0;
		int cardselectednumber = 0;
		for(int i=1;i<31;i++){
			string p1card = "p1c" + i;
			string p1cardnumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p1card];
			cardselectednumber = int.Parse(p1cardnumber);
			if(cardselectednumber > 0){
				cardsdealt = cardsdealt + 1;
			}
		}
		cardsdealt = cardsdealt - 2;
		player1cardsleft = cardsdealt - turn;
		
		cardsdealt = 0;
		cardselectednumber = 0;
		for(int i=1;i<31;i++){
			string p2card = "AIcard" + i;
			string p2cardnumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[p2card];
			cardselectednumber = int.Parse(p2cardnumber);
			if(cardselectednumber > 0){
				cardsdealt = cardsdealt + 1;
			}
		}
		cardsdealt = cardsdealt - 2;
		player2cardsleft = cardsdealt - turn;
		// Neither side has cards left, so the scores stand.
		if (player1cardsleft == 0 && player2cardsleft == 0) {
			//both players have played their cards, both are out of cards
			GameOver();
		} else {
			// Leftover cards are paid out only when they could bring that side level with or ahead
			// of the other; otherwise the match ends as it is. Example: player 5 points with 3
			// cards left against AI 9 gives 8, less than 9, so GameOver runs at once.
			if(player1cardsleft > 0){
				int player1scoreint = Player1Score + player1cardsleft;
				//if player's score can equal or be higher than opponents score
				if (player1scoreint >= Player2Score) {
					StartCoroutine(addPointsToPlayerWithCardsLeft());
				} else {
					GameOver();
				}
			}
			// Same test for the AI's leftover cards.
			if(player2cardsleft > 0){
					int player2scoreint = Player2Score + player2cardsleft;
				if (player2scoreint >= Player1Score) {
					StartCoroutine(addPointsToPlayerWithCardsLeft());
				} else {
					GameOver();
					}
					
				}
		}
	}
	
	private IEnumerator addPointsToPlayerWithCardsLeft(){
		// Waits one frame, then turns each side's leftover cards into points, one per second, with
		// the message counting down.
		yield return 0;
		string player1name = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"];
		string player2name = "AI";
		if(player1cardsleft > 0){
			GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
			Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();
			// Result texts 0 to 2 are reused for the countdown message.
			CardCompareResulttexts[0].text = player1name + "\nHas " + player1cardsleft + " cards left";
			CardCompareResulttexts[1].text = string.Empty;
			CardCompareResulttexts[2].text = string.Empty;
			Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();
			canvas_Result.enabled = true;
			int playercardsleft = player1cardsleft;
			// Each card adds one point and redraws the pips; reaching 14 ends the match after half
			// a second without counting the rest.
			for(int i=0; i < player1cardsleft; i++){
				Player1Score = Player1Score + 1;
				updateScore();
				if(Player1Score == 14){
					i = player1cardsleft;
					yield return new WaitForSeconds (.5f);
					GameOver();
					yield break;
				}
				yield return new WaitForSeconds (.5f);
				playercardsleft = playercardsleft -1;
				CardCompareResulttexts[0].text = player1name + "\nHas " + playercardsleft + " cards left";
				yield return new WaitForSeconds (.5f);
			}
		}
		if(player2cardsleft > 0){
			GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
			Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();
			CardCompareResulttexts[0].text = player2name + "\nHas " + player2cardsleft + " cards left";
			CardCompareResulttexts[1].text = string.Empty;
			CardCompareResulttexts[2].text = string.Empty;
			Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();
			canvas_Result.enabled = true;
			int playercardsleft = player2cardsleft;
			// Same payout for the AI's leftover cards.
			for(int i=0; i < player2cardsleft; i++){
				Player2Score = Player2Score + 1;
				updateScore();
				if(Player2Score == 14){
					i = player2cardsleft;
					yield return new WaitForSeconds (.5f);
					GameOver();
					yield break;
				}
				yield return new WaitForSeconds (.5f);
				
				playercardsleft = playercardsleft -1;
				CardCompareResulttexts[0].text = player2name + "\nHas " + playercardsleft + " cards left";
				yield return new WaitForSeconds (.5f);
			}
		}
		// All leftover cards were counted without reaching 14, so the match ends on the current
		// scores.
		GameOver();
	}
	
	void GameOver() {
		// Match winner code: 3 for equal scores, 1 when player 1 is ahead, 2 otherwise.
		if(Player1Score == Player2Score){
			GameWinner = 3;
		}else if(Player1Score > Player2Score){
			GameWinner = 1;
		}else{
			GameWinner = 2;
		}
		GameObject Canvas_CardCompareResult = GameObject.Find ("Canvas_CardCompareResult");
		Canvas roundResult = Canvas_CardCompareResult.GetComponent<Canvas> ();
		GameObject Canvas_CardCompareFinalResult = GameObject.Find ("Canvas_CardCompareFinalResult");
		Canvas finalResult = Canvas_CardCompareFinalResult.GetComponent<Canvas> ();
		roundResult.enabled = false;
		// Replaces the round result with the final result view.
		finalResult.enabled = true;
		// With a rewarded video ready the player is offered it, and the result is posted later
		// from watchVideo's callback or skipVideoOption; otherwise it is posted now.
		if (Advertisement.IsReady ("rewardedVideo")) {
			Debug.Log("ad ready");
			GameObject VideoChoice = GameObject.Find ("canvas_video");
			Canvas VideoChoiceCanvas = VideoChoice.GetComponent<Canvas> ();
			VideoChoiceCanvas.enabled = true;

		} else {
			
			Debug.Log ("ad not ready");
			string ServerUrl = "https://game-server.example/unityttdinobattleoverai.php";
			// Form fields are the user ID from SceneDataShare and the winner code.
			WWWForm form32 = new WWWForm ();
			form32.AddField ("ID", SceneDataShare.userID);
			form32.AddField ("winner", GameWinner);
			
			WWW w32 = new WWW (ServerUrl, form32);
			// recordGameWinner waits for the request and only then shows the outcome and rewards.
			StartCoroutine (recordGameWinner (w32));
			
		}
	}
	public void watchVideo(){
		// Shows the rewarded video; HandleShowResult receives how it ended.
		var options = new ShowOptions { resultCallback = HandleShowResult };
		Advertisement.Show ("rewardedVideo", options);
	}
	public void skipVideoOption(){
		// Posts the result without the video field, so rewards are not tripled.
		string ServerUrl = "https://game-server.example/unityttdinobattleoverai.php";
		WWWForm form32 = new WWWForm ();
		form32.AddField ("ID", SceneDataShare.userID);
		form32.AddField ("winner", GameWinner);

		
		WWW w32 = new WWW (ServerUrl, form32);
		StartCoroutine (recordGameWinner (w32));
	}
	void HandleShowResult( ShowResult result ){
		// Only a finished video sets videowatched and posts the result with the extra videowatched
		// field; a skipped or failed video sends nothing from here.
		if (result == ShowResult.Finished) {

			videowatched = true;
			string ServerUrl = "https://game-server.example/unityttdinobattleoverai.php";
			WWWForm form32 = new WWWForm ();
			form32.AddField ("ID", SceneDataShare.userID);
			form32.AddField ("winner", GameWinner);
			form32.AddField ("videowatched", "videowatched");
			WWW w32 = new WWW (ServerUrl, form32);
			StartCoroutine (recordGameWinner (w32));
		} else if (result == ShowResult.Skipped) {
		} else if (result == ShowResult.Failed) {
			
			
		}
	}
	IEnumerator recordGameWinner(WWW z)
	{
		
		// Waits for the WWW request to complete.
		yield return z;
		// On success shows the outcome and credits coins; on any error the BattleLoader scene is
		// loaded instead.
		if (z.error == null) {
			
			GameObject gamerWinner = GameObject.Find ("GameWinner");
			Text gamerWinnertext = gamerWinner.GetComponentInChildren<Text> ();
			// Outcome text uses Unity rich-text colour tags; playerNumber is 1 here, so a higher
			// Player1Score shows VICTORY.
			if (Player1Score == Player2Score) {
				gamerWinnertext.text = "<color=#001CFFFF>DRAW</color>";
			} else if (Player1Score > Player2Score) {
				if(playerNumber == 1){
					gamerWinnertext.text = "<color=#24942DFF>VICTORY</color>";
				}else{
					gamerWinnertext.text = "<color=#FF0000FF>DEFEAT</color>";
				}
			}else{
				if(playerNumber == 2){
					gamerWinnertext.text = "<color=#24942DFF>VICTORY</color>";
				}else{
					gamerWinnertext.text = "<color=#FF0000FF>DEFEAT</color>";
				}
			}

			
			GameObject canvas_video = GameObject.Find ("canvas_video");
			Canvas canvas_video_canvas = canvas_video.GetComponent<Canvas> ();
			// Hides the video offer and enables click-to-leave in Update.
			canvas_video_canvas.enabled = false;
			gameOver = true;

			GameObject chest = GameObject.Find ("chest");
			Image chest_image = chest.GetComponent<Image> ();
			// The chest appears with the reward text.
			chest_image.enabled = true;
			
			
			GameObject RewardText = GameObject.Find ("RewardText");
			Text Rewardtext = RewardText.GetComponent<Text> ();
			
			GameObject Coins3secs = GameObject.Find ("Coins3secs");
			GameObject Coins6secs = GameObject.Find ("Coins6secs");
			// Rewards: 100 for a win or draw and 50 for a loss, each plus floor(100 / 10 ×
			// playervip). Example: playervip 2 adds 20, giving 120 and 70; a watched video triples
			// them to 360 and 210.
			double winnerAmount = 100;
			double loserAmount = 50;
			double playervip = double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["playervip"]);
			double winnerReward = Math.Floor(winnerAmount  / 10 * playervip) + winnerAmount;
			double loserReward = Math.Floor(winnerAmount  / 10 * playervip) + loserAmount;
			if (videowatched) {
				winnerReward = winnerReward * 3;
				loserReward = loserReward * 3;
			}
			// A draw pays the winner amount with the Coins3secs effect; a win uses Coins6secs and
			// a loss Coins3secs.
			if (Player1Score == Player2Score) {
				
				Coins3secs.GetComponent<ParticleSystem>().Play();
				Rewardtext.text = "You received " + winnerReward + " Coins";
				// coinsowned is kept as a string in TheLibrary, so it is parsed, increased and
				// written back.
				double p1curo = double.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["coinsowned"]);
				p1curo = p1curo + winnerReward;
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["coinsowned"] = p1curo.ToString();

			} else if (Player1Score > Player2Score) {
				if(playerNumber == 1){
					
					Coins6secs.GetComponent<ParticleSystem>().Play();
					Rewardtext.text = "You received " + winnerReward + " Coins";
					double p1curo = double.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["coinsowned"]);
					p1curo = p1curo + winnerReward;
					GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["coinsowned"] = p1curo.ToString();

				}else{
					
					Coins3secs.GetComponent<ParticleSystem>().Play();
					Rewardtext.text = "You received " + loserReward + " Coins";
					double p1curo = double.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["coinsowned"]);
					p1curo = p1curo + loserReward;
					GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["coinsowned"] = p1curo.ToString();

				}
			} else {
				if(playerNumber == 2){
					
					Coins6secs.GetComponent<ParticleSystem>().Play();
					Rewardtext.text = "You received " + winnerReward + " Coins";
					double p1curo = double.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["coinsowned"]);
					p1curo = p1curo + winnerReward;
					GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["coinsowned"] = p1curo.ToString();
				}else{
					
					Coins3secs.GetComponent<ParticleSystem>().Play();
					Rewardtext.text = "You received " + loserReward + " Coins";
					double p1curo = double.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["coinsowned"]);
					p1curo = p1curo + loserReward;
					GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["coinsowned"] = p1curo.ToString();
				}
			}
			// Clears both picks so the next ShowDeck deals a fresh opening hand instead of reusing
			// this one.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1cselected"] = "0";
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2cselected"] = "0";
			
			// Returns to Main after 12 seconds unless a click in Update does it sooner.
			yield return new WaitForSeconds (12f);
			SceneManager.LoadScene ("Main");
			
			
		} else {
			SceneManager.LoadScene("BattleLoader");
		}
	}
	void updateScore(){
		// Resets pips 1 to 14 on each side to the blank colour, then colours the first
		// Player1Score pips orange and the first Player2Score pips blue. The later loops look up
		// pips by score, so scores are expected to stay within 1 to 14.
		for (int i=1; i<=14; i++){
			
			string p1score = "p1score" + i;
			GameObject p1numberColour = GameObject.Find(p1score);
			Image p1numberColourimage = p1numberColour.GetComponent<Image>();
			p1numberColourimage.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blank"];
		}
		for (int i=1; i<=14; i++){
			
			string p2score = "p2score" + i;
			GameObject p1numberColour = GameObject.Find(p2score);
			Image p1numberColourimage = p1numberColour.GetComponent<Image>();
			p1numberColourimage.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blank"];
		}

		for (int i=1; i<=Player1Score; i++){
			
			string p1score = "p1score" + i;
			GameObject p1numberColour = GameObject.Find(p1score);
			Image p1numberColourimage = p1numberColour.GetComponent<Image>();
			p1numberColourimage.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["orange"];
		}
		for (int i=1; i<=Player2Score; i++){
			
			string p2score = "p2score" + i;
			GameObject p1numberColour = GameObject.Find(p2score);
			Image p1numberColourimage = p1numberColour.GetComponent<Image>();
			p1numberColourimage.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
		}

	}
	
	public void hideButtonsOnCards(){
		
		// Hides the stat-button canvas; used at start and whenever a turn ends.
		GameObject p1b = GameObject.Find("Canvas_PlayerButtons");
		Canvas canvas_Result2 = p1b.GetComponent<Canvas>();
		
		canvas_Result2.enabled = false;
	}

	void cardlevelcalc(int cardNumber, int cardLevel){
		//variables needed
		//number of cards
		//level of card to change the number of needed cards
		string cardcountnameString = "card" + cardNumber;
		double cardcount = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardcountnameString]);
		
		string cardraritystring = "card" + cardNumber + "cardrarity";
		string cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardraritystring];
		
		// Default when the rarity is none of white, green, blue, purple or orange, or when the
		// level is below 1.
		cardsneeded = 1;
		
		// Each deeper level check overwrites the value, so the innermost matching check wins.
		// Example: a white card at level 3 ends with needwhite3; at level 10 or above it ends with
		// 0.
		if(cardrarity == "white"){
			if(cardLevel>=1){
				cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite1"]);
				if(cardLevel>=2){
					cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite2"]);
					if(cardLevel>=3){
						cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite3"]);
						if(cardLevel>=4){
							cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite4"]);
							if(cardLevel>=5){
								cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite5"]);
								if(cardLevel>=6){
									cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite6"]);
									if(cardLevel>=7){
										cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite7"]);
										if(cardLevel>=8){
											cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite8"]);
											if(cardLevel>=9){
												cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite9"]);
												if(cardLevel>=10){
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
		// Green, blue, purple and orange repeat the white rule with their own need keys.
		if(cardrarity == "green"){
			if(cardLevel>=1){
				cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen1"]);
				if(cardLevel>=2){
					cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen2"]);
					if(cardLevel>=3){
						cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen3"]);
						if(cardLevel>=4){
							cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen4"]);
							if(cardLevel>=5){
								cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen5"]);
								if(cardLevel>=6){
									cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen6"]);
									if(cardLevel>=7){
										cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen7"]);
										if(cardLevel>=8){
											cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen8"]);
											if(cardLevel>=9){
												cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen9"]);
												if(cardLevel>=10){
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
		if(cardrarity == "blue"){
			if(cardLevel>=1){
				cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue1"]);
				if(cardLevel>=2){
					cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue2"]);
					if(cardLevel>=3){
						cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue3"]);
						if(cardLevel>=4){
							cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue4"]);
							if(cardLevel>=5){
								cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue5"]);
								if(cardLevel>=6){
									cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue6"]);
									if(cardLevel>=7){
										cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue7"]);
										if(cardLevel>=8){
											cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue8"]);
											if(cardLevel>=9){
												cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue9"]);
												if(cardLevel>=10){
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
		if(cardrarity == "purple"){
			if(cardLevel>=1){
				cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple1"]);
				if(cardLevel>=2){
					cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple2"]);
					if(cardLevel>=3){
						cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple3"]);
						if(cardLevel>=4){
							cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple4"]);
							if(cardLevel>=5){
								cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple5"]);
								if(cardLevel>=6){
									cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple6"]);
									if(cardLevel>=7){
										cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple7"]);
										if(cardLevel>=8){
											cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple8"]);
											if(cardLevel>=9){
												cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple9"]);
												if(cardLevel>=10){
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
		if(cardrarity == "orange"){
			if(cardLevel>=1){
				cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange1"]);
				if(cardLevel>=2){
					cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange2"]);
					if(cardLevel>=3){
						cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange3"]);
						if(cardLevel>=4){
							cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange4"]);
							if(cardLevel>=5){
								cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange5"]);
								if(cardLevel>=6){
									cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange6"]);
									if(cardLevel>=7){
										cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange7"]);
										if(cardLevel>=8){
											cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange8"]);
											if(cardLevel>=9){
												cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange9"]);
												if(cardLevel>=10){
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
	
	private string GetDataValue(string data, string index){
		// Returns the text after the first occurrence of index, cut at the next "|". Example: data
		// "a=1|b=22|" with index "b=" gives "22"; a value with no "|" after it runs to the end of
		// data.
		string value = data.Substring(data.IndexOf(index)+index.Length);
		if(value.Contains("|"))value = value.Remove(value.IndexOf("|"));
		return value;
	}
}
