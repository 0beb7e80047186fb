/*
 * Runs one card match between the local player and a computer opponent, reading decks, card stats
 * and levels as strings from the TheLibrary component on the "Main Library" object. Start and
 * ShowDeck show three candidate cards. Update's countdown waits for the player's pick under
 * p1cselected, then the AI's card is picked automatically and firstCardSelected,
 * fiveStatComparison and FiveStatComparissonContinued compare all five stats to decide who opens.
 * setGameTurns and gameTurns then deal one card per side per round, alternate turns through
 * playerorder and score the chosen stat in oneStatComparisson, until a side reaches 14 points or
 * runs out of cards. GameOver posts the result with a WWWForm, and recordGameWinner credits coins
 * locally before changing scene, while tutorial overlays pause the flow until their public methods
 * are called again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System;




/// <summary>
/// A MonoBehaviour whose Update drives three timers from flags the other methods set: the
/// card-selection countdown, the turn countdown and the stat-button highlight. Coroutines handle
/// the card flips and the comparisons. Screens and images are hidden by disabling their Canvas or
/// Image components rather than deactivating objects; deactivating them instead would make the
/// repeated GameObject.Find lookups return null.
/// </summary>
public class BattlePracticeAI : MonoBehaviour
{
    DateTime serverTime;
    string[] playerDetails;
    public string[] messagesDetails;
          
    /// <summary>
    /// Set by the fourth step of cardSelector. While true, Update runs the selection countdown and
    /// polls p1cselected once a second; it is cleared as soon as a stored selection is seen.
    /// </summary>
    bool cardSelect;
    bool cardOpponentSelect;
    /// <summary>
    /// While true, Update counts the turn clock down on CardCompareWinnerTimeLeft. gameTurns sets
    /// it; the tutorial pauses, the turn-ending methods and Update itself (once the count goes
    /// below zero) clear it.
    /// </summary>
    bool gameTurn;
    bool battleLog;
    /// <summary>
    /// Public flag that starts Update's highlight cycle over the five stat buttons. gameTurns sets
    /// it on the player's turn, and playerEndsPlayersTurn and endPlayerTurn clear it.
    /// </summary>
    public bool playerCardButtons;
    /// <summary>
    /// Marks that the coming comparison follows an AI turn. oneStatComparisson then waits one extra
    /// second before the flip and clears the flag.
    /// </summary>
    bool AIturn;
    /// <summary>
    /// Set only after recordGameWinner has a successful reply; from then on a left mouse click in
    /// Update loads the "Main" scene before the automatic 12-second wait ends.
    /// </summary>
    bool gameOver;

    /// <summary>
    /// Elapsed time, measured from startTime, at which the next countdown tick is due. Both
    /// countdowns share it, so gameTurns resets it to 0 whenever it resets startTime; otherwise the
    /// first tick of a new turn would wait until elapsedTime caught up with the old total.
    /// </summary>
    float nextTime;
    float nextTimeCheckOpponent;
    /// <summary>
    /// Next elapsed time for a highlight step; it grows by buttoninterval per step and gameTurns
    /// resets it to 0.
    /// </summary>
    float nextButtonTime;
    int interval = 1;
    int checkOpponentTurnInterval = 1;
    /// <summary>
    /// Seconds between highlight steps. Five buttons at 0.25 s each make one full cycle every 1.25
    /// s.
    /// </summary>
    float buttoninterval = 0.25f;
    /// <summary>
    /// Index, 1 to 5, into the stat names of the button to light next; it wraps from 6 back to 1.
    /// </summary>
    int nextButtonInt = 1;

    /// <summary>
    /// Length of the running countdown. Every assignment subtracts a time from that same time plus
    /// 25 seconds, so it is 25 seconds each time, whatever clock value is used.
    /// </summary>
    TimeSpan timeDifference;
    /// <summary>
    /// Time.time reference for elapsedTime. Several methods and both flip coroutines overwrite it,
    /// so the countdowns and the flip animation all measure against the most recent reset.
    /// </summary>
    float startTime;
    float elapsedTime;
    /// <summary>
    /// Seconds left on whichever countdown is running, taken from the TimeSpan's seconds component.
    /// It turns negative once the 25 seconds are used up, and below 10 the timer text blinks.
    /// </summary>
    int TimeLeft;

    Text CardCompareTimeLeftText;
    Text CardSelectTimeLeftText;
    Text CardCompareWinnerTimeLeftText;

    /// <summary>
    /// Set to 1 for the local player and 2 for the AI in Start. Object names such as
    /// CardComparePlayer1Card and library keys such as p1cselected and p2cselected are built from
    /// these numbers.
    /// </summary>
    int playerNumber;
    int opponentNumber;
    /// <summary>
    /// Written by cardlevelcalc: the need value for a card's rarity and level, 0 from level 10 up
    /// and 1 by default.
    /// </summary>
    int cardsneeded;

    public int cardselectedlevel;
    /// <summary>
    /// Stat name that oneStatComparisson scores: "Height", "Length", "Wingspan", "Weight" or
    /// "Speed". endPlayerTurn sets it for the AI; for the player it must hold one of these names
    /// before playerEndsPlayersTurn runs, because any other value skips every stat block and the
    /// round scores no points.
    /// </summary>
    public string statSelected;
    /// <summary>
    /// Deck slot numbers (1 to 30) written by the automatic pick methods, matching the slots they
    /// store under p1cselected and p2cselected.
    /// </summary>
    int playercardSelected;
    int opponentcardSelected;


    /// <summary>
    /// Round counter, set to 1 after the opening comparison. It indexes playerorder and also picks
    /// each side's card, since round n plays the (n + 3)th occupied deck slot.
    /// </summary>
    int turn;
    /// <summary>
    /// Points per side. In the opening comparison they only decide who starts, and setGameTurns
    /// resets both to 0. A round adds at most one point per side, so the later checks for exactly
    /// 14 cannot be skipped over.
    /// </summary>
    int Player1Score;
    int Player2Score;
    /// <summary>
    /// Result of the opening comparison: "1", "2", or "draw" until the random tie-break replaces
    /// it.
    /// </summary>
    string winner;
    /// <summary>
    /// One of the two alternating turn tables built in setGameTurns; playerorder[turn] is 1 when
    /// the local player picks the stat and 2 when the AI does.
    /// </summary>
    int[] playerorder; 
    /// <summary>
    /// Copied from playerorder[turn] in gameTurns; Update's highlight cycle lights buttons only
    /// while it is 1.
    /// </summary>
    int playerturn;

    /// <summary>
    /// Unplayed cards per side, worked out by aPlayerRanOutOfCards and then paid out as points by
    /// addPointsToPlayerWithCardsLeft.
    /// </summary>
    int player1cardsleft;
    int player2cardsleft;

    /// <summary>
    /// Value posted with the result: 1 or 2 for the side with more points, 3 for a draw.
    /// </summary>
    int GameWinner;


    /// <summary>
    /// Step counter shared by cardSelector (steps 1 to 4) and explainPoints (steps 5 to 8), so the
    /// scoring steps line up only if the four selection steps ran first.
    /// </summary>
    int tutorial;
    /// <summary>
    /// Step counters for the player-turn and opponent-turn overlays. Each grows by one per call,
    /// and past the last step no overlay is shown.
    /// </summary>
    int tutorialPlayer;
    int tutorialAI;
    /// <summary>
    /// The AI's card number for the current round and the deck slot holding it, both left by the
    /// opponent loop in gameTurns. endPlayerTurn reads them to fetch the card's stats and the
    /// AIlevel of that slot.
    /// </summary>
    int opponentscurrentcardnumber;
    int opponentscurrentcardindeck;

    /// <summary>
    /// Prepares the scene before any match logic runs: the reward chest and both coin effects are
    /// hidden, the stat-button canvas is closed, and the three timer texts are cached for Update.
    /// It then fixes the player numbers and calls ShowDeck. Unity runs Start before the first
    /// Update, so the cached Text fields are set before Update touches them.
    /// </summary>
    void Start()
    {
        GameObject chestObject = GameObject.Find("chest");
        Image chestImage = chestObject.GetComponent<Image>();        
        chestImage.enabled = false;
       
        GameObject Coins3secs = GameObject.Find("Coins3secs");
        GameObject Coins6secs = GameObject.Find("Coins6secs");
        Coins6secs.GetComponent<ParticleSystem>().Stop();
        Coins3secs.GetComponent<ParticleSystem>().Stop();
        // The button canvas starts closed; gameTurns opens it only on the player's turn.
        hideButtonsOnCards();

        GameObject CardCompareTimeLeft = GameObject.Find("CardCompareTimeLeft");
        CardCompareTimeLeftText = CardCompareTimeLeft.GetComponent<Text>();
        CardCompareTimeLeftText.text = string.Empty;

        GameObject CardSelectTimeLeft = GameObject.Find("CardSelectTimeLeft");
        CardSelectTimeLeftText = CardSelectTimeLeft.GetComponent<Text>();


        GameObject CardCompareWinnerTimeLeft = GameObject.Find("CardCompareWinnerTimeLeft");
        CardCompareWinnerTimeLeftText = CardCompareWinnerTimeLeft.GetComponent<Text>();

        playerNumber = 1;
        opponentNumber = 2;

        // Update builds the key p{playernumber}cselected from this value, so it has to agree with
        // playerNumber for the selection poll to read the player's own key.
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playernumber"] = "1";

        ShowDeck();
    }


    /// <summary>
    /// Runs every frame. Each block below is guarded by its own flag, and all of them measure time
    /// as elapsedTime from the shared startTime, so a reset of startTime anywhere restarts their
    /// timing.
    /// </summary>
    void Update()
    {
        // Coroutines also write elapsedTime during the flips; Update recomputes it first thing
        // each frame, so its own checks see a fresh value.
        elapsedTime = Time.time - startTime;

        if (cardSelect)
        {
            // Under 10 seconds the text blinks: Mathf.PingPong(Time.time * 7.5, 1) moves the alpha
            // from 0 to 1 and back, one full swing about every 0.27 seconds. Each tick then writes
            // a library colour over it, and the blink resumes on the next frame.
            if (TimeLeft < 10)
            {
                CardSelectTimeLeftText.color = new Color(CardSelectTimeLeftText.color.r, CardSelectTimeLeftText.color.g, CardSelectTimeLeftText.color.b, Mathf.PingPong(Time.time * 7.5f, 1));
            }

            // Ticks at most once per frame. nextTime steps 1, 2, 3 and so on, and the display
            // shows 25 seconds minus that. Example: on the third tick nextTime is 3, so 25 - 3
            // leaves 22 and "22" is shown.
            if (elapsedTime >= nextTime)
            {
                // Adding interval instead of copying elapsedTime keeps the ticks on whole seconds;
                // after a stalled frame the missed ticks happen one per frame until nextTime
                // catches up.
                nextTime += interval;

                TimeSpan currentTime = timeDifference;
                TimeSpan s = TimeSpan.FromSeconds(nextTime);

                var newTime = currentTime.Subtract(s);
                // Only the seconds component of the TimeSpan is used. That is enough for a
                // 25-second span, but a negative span gives a negative component (-1 s formats as
                // "-01" and parses to -1), and at exactly -60 s the component is 0 again, so the
                // "00" branch runs once more.
                string showTime = newTime.Seconds.ToString("00");

                TimeLeft = int.Parse(showTime);

                if (TimeLeft >= 0)
                {
                    CardSelectTimeLeftText.text = showTime;

                    // Colour bands: 15 and above black, 10 to 14 orange, 9 down to 0 red.
                    if (TimeLeft > 14)
                    {
                        CardSelectTimeLeftText.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                    }
                    else if (TimeLeft > 9)
                    {
                        CardSelectTimeLeftText.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["orange"];
                    }
                    else
                    {
                        CardSelectTimeLeftText.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["red"];
                    }

                    // The selection is polled, not pushed. Once p1cselected holds a slot other
                    // than "0", the countdown stops at the next tick and playerSelectedCard moves
                    // on to the AI's pick.
                    string num = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playernumber"];
                    string test = "p" + num + "cselected";
                    string check = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[test];

                    if (check != "0")
                    {
                        cardSelect = false;
                        playerSelectedCard();
                    }


                }

                else
                {
                    // After the count has run out the display stops changing, but the poll still
                    // runs once a second, so the match waits here until a selection is stored.
                    string num = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playernumber"];
                    string test = "p" + num + "cselected";
                    string check = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[test];

                    if (check != "0")
                    {
                        cardSelect = false;
                        playerSelectedCard();
                    }


                }
            }
        }

        // Same countdown for the turn clock. gameTurns resets nextTime and startTime before
        // setting gameTurn, so the first tick shows 24.
        if (gameTurn)
        {
            if (TimeLeft < 10)
            {
                CardCompareWinnerTimeLeftText.color = new Color(CardCompareWinnerTimeLeftText.color.r, CardCompareWinnerTimeLeftText.color.g, CardCompareWinnerTimeLeftText.color.b, Mathf.PingPong(Time.time * 7.5f, 1));
            }

            if (elapsedTime >= nextTime)
            {
                nextTime += interval;

                TimeSpan currentTime = timeDifference;
                TimeSpan s = TimeSpan.FromSeconds(nextTime);

                var newTime = currentTime.Subtract(s);
                string showTime = newTime.Seconds.ToString("00");

                TimeLeft = int.Parse(showTime);

                if (TimeLeft >= 0)
                {
                    CardCompareWinnerTimeLeftText.text = showTime;

                    if (TimeLeft > 14)
                    {
                        CardCompareWinnerTimeLeftText.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                    }
                    else if (TimeLeft > 9)
                    {
                        CardCompareWinnerTimeLeftText.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["orange"];
                    }
                    else
                    {
                        CardCompareWinnerTimeLeftText.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["red"];
                    }
                }

                else
                {
                    // Running out only stops this countdown; the turn itself stays open.
                    gameTurn = false;
                   
                }
            }
        }


        // Highlight cycle for the stat buttons, one step every 0.25 seconds while
        // playerCardButtons is set and it is the player's turn.
        if (playerCardButtons)
        {
            if (elapsedTime >= nextButtonTime)
            {

                nextButtonTime += buttoninterval;

                // Entry 0 is blank so that indices 1 to 5 line up with nextButtonInt and with the
                // cardstat1 to cardstat5 keys.
                string[] stats = { string.Empty, "Height", "Length", "Wingspan", "Weight", "Speed" };

                if (playerturn == 1)
                {

                    int bId = nextButtonInt;

                    string ButtonStat = "Button" + stats[bId] + "p1";

                    GameObject ButtonStatObj = GameObject.Find(ButtonStat);
                    // GetComponentsInChildren puts the button's own Image first, so index 1 is the
                    // first child Image, the highlight.
                    Image[] ButtonStatObjimages = ButtonStatObj.GetComponentsInChildren<Image>();
                    ButtonStatObjimages[1].enabled = true;

                    // Clears the previous button's highlight; before Height (1) the previous one
                    // is Speed (5). Example: with nextButtonInt at 1, Height lights up, Speed goes
                    // dark, and the index moves to 2.
                    bId = nextButtonInt - 1;
                    if (bId == 0)
                    {
                        bId = 5;
                    }

                    string ButtonStatLast = "Button" + stats[bId] + "p1";

                    GameObject ButtonStatLastObj = GameObject.Find(ButtonStatLast);
                    Image[] ButtonStatLastObjimages = ButtonStatLastObj.GetComponentsInChildren<Image>();
                    ButtonStatLastObjimages[1].enabled = false;

                    nextButtonInt = nextButtonInt + 1;

                    if(nextButtonInt == 6)
                    {
                        nextButtonInt = 1;
                    }

                }

                else
                {
                   

                }
            }
        }


        // gameOver is set only by recordGameWinner after the result has been recorded.
        if (gameOver && Input.GetMouseButtonDown(0))
        {
            SceneManager.LoadScene("Main");
        }

    }

    /// <summary>
    /// Opens the card-select screen and sets its timer text to the 25-second start value. If
    /// p1cselected already holds a slot, it goes straight to firstCardSelected. Otherwise it fills
    /// the three CardSelect panels from the first three occupied slots of the player's deck and
    /// starts the selection overlay through cardSelector.
    /// </summary>
    void ShowDeck()
    {
        

        // Only the select canvas is visible; the compare and result canvases are closed until a
        // card has been picked.
        GameObject CardSelect = GameObject.Find("Canvas_CardSelect");
        Canvas CardSelectcanvas = CardSelect.GetComponent<Canvas>();
        CardSelectcanvas.enabled = true; 

        GameObject CardCompare = GameObject.Find("Canvas_CardCompare");
        Canvas CardComparecanvas = CardCompare.GetComponent<Canvas>();
        CardComparecanvas.enabled = false;

        GameObject CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
        Canvas CardCompareResultcanvas = CardCompareResult.GetComponent<Canvas>();
        CardCompareResultcanvas.enabled = false;

        startTime = Time.time;
        DateTime systemTime = System.DateTime.Now;


        DateTime matchStarted = GameObject.Find("Main Library").GetComponent<TheLibrary>().matchstart;

        // matchstart plus 25 seconds minus matchstart is always 25 seconds, so the starting text
        // is "25" whatever matchstart holds.
        DateTime matchStarting = matchStarted.AddSeconds(25);
        timeDifference = matchStarting - matchStarted;

        string showTime = timeDifference.Seconds.ToString("00");

        GameObject CardSelectTimeLeft = GameObject.Find("CardSelectTimeLeft");
        Text CardSelectTimeLeftText2 = CardSelectTimeLeft.GetComponent<Text>();
        CardSelectTimeLeftText2.text = showTime;



        // recordGameWinner resets this key to "0" after a recorded match. Any other value means a
        // selection already exists, and the comparison screen is shown at once.
        if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1cselected"] != "0")
        {
            firstCardSelected();

        }

        else
        {
            int f = 0;
            // Deck slots 1 to 30 come from keys p1c1 to p1c30, and 0 marks an empty slot. f counts
            // filled panels, and the f <= 2 test stops after three, so panels CardSelect1 to
            // CardSelect3 receive the first three occupied slots in slot order. Example: occupied
            // slots 2, 5, 7 and 9 fill the panels with slots 2, 5 and 7.
            for (var c = 1; c < 31; c++)
            {

                if (f <= 2)
                {
                    string cn = "p1c" + c;
                    string cardindeck = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cn];
                    // int.Parse throws if the stored slot value is not a whole number, so each
                    // deck key must hold digits.
                    int cardnumber = int.Parse(cardindeck);

                    if (cardnumber > 0)
                    {
                        f++;


                        string cnt = "card" + cardnumber + "cardname";
                        string cardname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cnt];



                        string cte = "card" + cardnumber + "cardtitle";
                        string cardtitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cte];



                        string ctw = "card" + cardnumber + "cardrarity";
                        string cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ctw];


                        // The player's level is keyed by card number ("level" + card), while the
                        // AI's level is keyed by deck slot ("AIlevel" + slot).
                        string lvl = "level" + cardnumber;
                        string cardLevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[lvl];


                        string cac = "card" + cardnumber + "cardactive";
                        string cardactive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cac];



                        string cinfo1 = "card" + cardnumber + "cardtext1";
                        string cardtext1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cinfo1];

                        string cinfo2 = "card" + cardnumber + "cardtext2";
                        string cardtext2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cinfo2];

                        string cinfo3 = "card" + cardnumber + "cardtext3";
                        string cardtext3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cinfo3];

                        string cinfo4 = "card" + cardnumber + "cardtext4";
                        string cardtext4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cinfo4];





                        string cstat1 = "card" + cardnumber + "cardstat1";
                        string height = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat1];

                        string cstat2 = "card" + cardnumber + "cardstat2";
                        string length = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat2];

                        string cstat3 = "card" + cardnumber + "cardstat3";
                        string wingspan = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat3];

                        string cstat4 = "card" + cardnumber + "cardstat4";
                        string weight = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat4];

                        string cstat5 = "card" + cardnumber + "cardstat5";
                        string speed = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat5];


                        int intCardLevel = int.Parse(cardLevel);

                        cardlevelcalc(cardnumber, intCardLevel);

                        // Panels are numbered by f after it has been raised, so the first occupied
                        // slot lands in CardSelect1.
                        string CardSelect2 = "CardSelect" + f;
                        GameObject CardSelectObj = GameObject.Find(CardSelect2);
                        Text[] CardSelecttexts = CardSelectObj.GetComponentsInChildren<Text>();
                        Image[] CardSelectimages = CardSelectObj.GetComponentsInChildren<Image>();

                        // The indices follow the order in which GetComponentsInChildren returns
                        // the panel's Images: [1] takes the rarity colour from the library and [4]
                        // the card art loaded from Resources/Images by card name.
                        CardSelectimages[0].color = CardSelectimages[0].color;
                        CardSelectimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];
                        CardSelectimages[2].color = CardSelectimages[2].color;
                        CardSelectimages[3].color = CardSelectimages[3].color;
                        CardSelectimages[4].sprite = Resources.Load<Sprite>("Images/" + cardname);

                        // double.Parse reads with the current culture and throws on non-numeric
                        // text.
                        double hd = double.Parse(height);
                        double ld = double.Parse(length);
                        double wingd = double.Parse(wingspan);
                        double wd = double.Parse(weight);
                        double sd = double.Parse(speed);

                        // Minimums before scaling: height and length below 0.1 are raised to 0.1,
                        // while wingspan is raised only when it is above zero, so a zero wingspan
                        // stays zero.
                        if (hd < 0.1)
                        {
                            hd = 0.1;
                        }

                        if (ld < 0.1)
                        {
                            ld = 0.1;
                        }

                        if (wingd > 0 && wingd < 0.1)
                        {
                            wingd = 0.1;
                        }

                        // Stats scale linearly with level as value / 10 * level. Example: a height
                        // of 2.5 at level 4 becomes 2.5 / 10 * 4 = 1.00.
                        hd = (hd / 10) * intCardLevel;
                        ld = (ld / 10) * intCardLevel;
                        wingd = (wingd / 10) * intCardLevel;
                        wd = (wd / 10) * intCardLevel;
                        sd = (sd / 10) * intCardLevel;

                        // Weight and speed are floored at 1 after scaling. Example: a weight of 4
                        // at level 2 gives 0.8 and is shown as 1.
                        if (wd < 1)
                        {
                            wd = 1;
                        }

                        if (sd < 1)
                        {
                            sd = 1;
                        }


                        // Text layout: [0] level, [1] title, [3], [5], [7], [9] and [11] the five
                        // stats, [12] the deck slot. Height, length and wingspan use the "n"
                        // format (two decimals, grouped digits), weight and speed use "n0" (whole
                        // numbers).
                        CardSelecttexts[0].text = "Level " + intCardLevel;
                        CardSelecttexts[1].text = cardtitle;
                        CardSelecttexts[3].text = string.Format("{0:n}", hd);
                        CardSelecttexts[5].text = string.Format("{0:n}", ld);
                        CardSelecttexts[7].text = string.Format("{0:n}", wingd);
                        CardSelecttexts[9].text = string.Format("{0:n0}", wd);
                        CardSelecttexts[11].text = string.Format("{0:n0}", sd);
                        CardSelecttexts[12].text = c.ToString();
                    }
                }
            }

            // Starts the first overlay step; the countdown itself only starts at step 4.
            cardSelector();

        }
    }

    /// <summary>
    /// Advances the selection overlay by one step per call. ShowDeck makes the first call; step 2
    /// uncovers the timer, step 3 covers it again, and step 4 closes the overlay, restarts the
    /// clock from now and sets cardSelect so Update begins the countdown. Further calls show
    /// nothing but still raise the shared tutorial counter, which shifts the steps explainPoints
    /// later displays.
    /// </summary>
    public void cardSelector()
    {
        tutorial = tutorial + 1;

        if (tutorial == 1)
        {
            GameObject Canvas = GameObject.Find("Canvas_TutorialSelect");
            Canvas canvas = Canvas.GetComponent<Canvas>();
            canvas.enabled = true;

            GameObject Text = GameObject.Find("TutorialSelectText");
            Text text = Text.GetComponent<Text>();
            text.text = "3 cards have been chosen at random from your deck.\n" +
                                    "Choose 1 to be compared with what your opponent chooses.\n" +
                                    "The winner will get to go first.";


        }

        if (tutorial == 2)
        {
            GameObject Text = GameObject.Find("TutorialSelectText");
            Text text = Text.GetComponent<Text>();
            text.text = "During normal matches, if you don't decide before this timer runs out a card is chosen at random for you.";

            GameObject Image = GameObject.Find("TimerCover");
            Image image = Image.GetComponent<Image>();
            image.enabled = false;
        }

        if (tutorial == 3)
        {
            GameObject Text = GameObject.Find("TutorialSelectText");
            Text text = Text.GetComponent<Text>();
            text.text = "For this stage, select a card with good Height, Length, Wingspan, Weight, and Speed.";

            GameObject Image = GameObject.Find("TimerCover");
            Image image = Image.GetComponent<Image>();
            image.enabled = true;
        }

        if (tutorial == 4)
        {
            GameObject Canvas = GameObject.Find("Canvas_TutorialSelect");
            Canvas canvas = Canvas.GetComponent<Canvas>();
            canvas.enabled = false;

            DateTime systemTime = System.DateTime.Now;
            // Only the length of the span matters here, because Update counts against startTime,
            // which is reset on the next line.
            DateTime matchStarting = systemTime.AddSeconds(25);
            timeDifference = matchStarting - systemTime;
            startTime = Time.time;
            cardSelect = true;
        }

    }

    /// <summary>
    /// Called from Update once p1cselected is non-"0". The player's slot stays in the library; this
    /// step only triggers the AI's automatic pick, which leads into firstCardSelected.
    /// </summary>
    public void playerSelectedCard()
    {

        string pos = "p" + playerNumber + "cselected";
        string pn = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[pos];


        AutoSelectOpponentCard();

    }


    /// <summary>
    /// Picks a card for the player without input. It walks the first three occupied slots and
    /// writes each into p1cselected in turn, so the last write wins: the third occupied slot, or
    /// the last one if fewer exist. Example: occupied slots 2, 5, 7 and 9 leave "7" stored. It then
    /// continues into the AI's pick.
    /// </summary>
    void AutoSelectPlayerCard()
    {

        int f = 0;

        for (var c = 1; c < 31; c++)
        {

            if (f < 3)
            {
                string cdid = "p1c" + c;
                string cardindeck = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cdid];
                int cardnumber = int.Parse(cardindeck);

                if (cardnumber > 0)
                {
                    f++;
                    string pos = "p" + playerNumber + "cselected";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[pos] = c.ToString();
                    playercardSelected = c;

                }


            }
        }

        AutoSelectOpponentCard();

    }

    /// <summary>
    /// Same walk over AIcard1 to AIcard30: the third occupied AI slot, or the last one if there are
    /// fewer, ends up in p2cselected and in opponentcardSelected. firstCardSelected needs
    /// p2cselected to be non-"0" to show the AI card; with no occupied AI slot the key keeps its
    /// previous value.
    /// </summary>
    void AutoSelectOpponentCard()
    {
        int f = 0;

        for (var c = 1; c < 31; c++)
        {

            if (f < 3)
            {
                string cdid = "AIcard" + c;
                string cardindeck = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cdid];
                int cardnumber = int.Parse(cardindeck);

                if (cardnumber > 0)
                {
                    f++;
                    string pos = "p" + opponentNumber + "cselected";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[pos] = c.ToString();
                    opponentcardSelected = c;
                }


            }
        }


        firstCardSelected();
    }

    /// <summary>
    /// Switches to the comparison screen and fills both cards from the stored picks. The player's
    /// card number comes from p1c{slot}, with the slot taken from p1cselected, and its level from
    /// level{card}. The AI's card comes from AIcard{slot} and its level from AIlevel{slot}. Only
    /// when p2cselected is set does the AI card get filled and fiveStatComparison start; otherwise
    /// the screen stays with the AI's card back showing.
    /// </summary>
    void firstCardSelected()
    {
        string ccpCB = "CardComparePlayer" + opponentNumber + "CB";
        GameObject CardCompareCardBack = GameObject.Find(ccpCB);
        Image CardCompareCardBackImage = CardCompareCardBack.GetComponent<Image>();



        // The AI's card back covers its card until the flip in fiveStatComparison hides it.
        CardCompareCardBackImage.enabled = true;


        GameObject CardSelect = GameObject.Find("Canvas_CardSelect");
        Canvas CardSelectcanvas = CardSelect.GetComponent<Canvas>();
        CardSelectcanvas.enabled = false;

        GameObject CardCompare = GameObject.Find("Canvas_CardCompare");
        Canvas CardComparecanvas = CardCompare.GetComponent<Canvas>();
        CardComparecanvas.enabled = true;


        GameObject CardComparePlayer1 = GameObject.Find("CardComparePlayer1");
        Text CardComparePlayer1text = CardComparePlayer1.GetComponent<Text>();
        CardComparePlayer1text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"];

        GameObject CardComparePlayer2 = GameObject.Find("CardComparePlayer2");
        Text CardComparePlayer2text = CardComparePlayer2.GetComponent<Text>();
        // The opponent's name is fixed as "AI" here and in every later message.
        CardComparePlayer2text.text = "AI";


        string pos = "p" + playerNumber + "cselected";
        string pn = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[pos];


        // p1cselected holds a deck slot, not a card number, so the card number is looked up
        // through p1c{slot}.
        string pcd = "p1c" + pn;
        string cardindeck = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[pcd];
        int cardnumber = int.Parse(cardindeck);

             string cnt = "card" + cardnumber + "cardname";
        string cardname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cnt];


        
        string cte = "card" + cardnumber + "cardtitle";
        string cardtitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cte];


        
        string ctw = "card" + cardnumber + "cardrarity";
        string cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ctw];


        string lvl = "level" + cardnumber;
        string cardLevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[lvl];


        string cac = "card" + cardnumber + "cardactive";
        string cardactive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cac];


        string cinfo1 = "card" + cardnumber + "cardtext1";
        string cardtext1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cinfo1];

        string cinfo2 = "card" + cardnumber + "cardtext2";
        string cardtext2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cinfo2];

        string cinfo3 = "card" + cardnumber + "cardtext3";
        string cardtext3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cinfo3];

        string cinfo4 = "card" + cardnumber + "cardtext4";
        string cardtext4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cinfo4];




        string cstat1 = "card" + cardnumber + "cardstat1";
        string height = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat1];

        string cstat2 = "card" + cardnumber + "cardstat2";
        string length = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat2];

        string cstat3 = "card" + cardnumber + "cardstat3";
        string wingspan = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat3];

        string cstat4 = "card" + cardnumber + "cardstat4";
        string weight = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat4];

        string cstat5 = "card" + cardnumber + "cardstat5";
        string speed = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat5];





        string numcardnumber = "card" + cardnumber;
        double cardcount = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[numcardnumber]);


        int intCardLevel = int.Parse(cardLevel);

        cardlevelcalc(cardnumber, intCardLevel);


        // With playerNumber at 1 this resolves to CardComparePlayer1Card, the object
        // FiveStatComparissonContinued reads the player's stats from.
        string CardComparePlayer1Cardtxt = "CardComparePlayer" + playerNumber + "Card";
        GameObject CardComparePlayer1Card = GameObject.Find(CardComparePlayer1Cardtxt);
        Text[] CardComparePlayer1Cardtexts = CardComparePlayer1Card.GetComponentsInChildren<Text>();
        Image[] CardComparePlayer1Cardimages = CardComparePlayer1Card.GetComponentsInChildren<Image>();

        CardComparePlayer1Cardimages[0].color = CardComparePlayer1Cardimages[0].color;
        CardComparePlayer1Cardimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];
        CardComparePlayer1Cardimages[2].color = CardComparePlayer1Cardimages[2].color;
        CardComparePlayer1Cardimages[3].color = CardComparePlayer1Cardimages[3].color;

        CardComparePlayer1Cardimages[4].sprite = Resources.Load<Sprite>("Images/" + cardname);

        // Same minimums and level scaling as ShowDeck. The comparison coroutines later parse these
        // formatted texts, so stats are compared as displayed (rounded), not as stored.
        double hd = double.Parse(height);
        double ld = double.Parse(length);
        double wingd = double.Parse(wingspan);
        double wd = double.Parse(weight);
        double sd = double.Parse(speed);

        if (hd < 0.1)
        {
            hd = 0.1;
        }

        if (ld < 0.1)
        {
            ld = 0.1;
        }

        if (wingd > 0 && wingd < 0.1)
        {
            wingd = 0.1;
        }

        hd = (hd / 10) * intCardLevel;
        ld = (ld / 10) * intCardLevel;
        wingd = (wingd / 10) * intCardLevel;
        wd = (wd / 10) * intCardLevel;
        sd = (sd / 10) * intCardLevel;

        if (wd < 1)
        {
            wd = 1;
        }

        if (sd < 1)
        {
            sd = 1;
        }





        CardComparePlayer1Cardtexts[0].text = "Level " + intCardLevel;
        CardComparePlayer1Cardtexts[1].text = cardtitle;
        CardComparePlayer1Cardtexts[3].text = string.Format("{0:n}", hd);
        CardComparePlayer1Cardtexts[5].text = string.Format("{0:n}", ld);
        CardComparePlayer1Cardtexts[7].text = string.Format("{0:n}", wingd);
        CardComparePlayer1Cardtexts[9].text = string.Format("{0:n0}", wd);
        CardComparePlayer1Cardtexts[11].text = string.Format("{0:n0}", sd);
        // Unlike the select panels, [12] here holds the card number, which oneStatComparisson
        // reads back as the card id.
        CardComparePlayer1Cardtexts[12].text = cardnumber.ToString();



        string playerCardSelected = "p" + opponentNumber + "cselected";
        string cardOpponentHasSelected = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerCardSelected];

        // The AI side is filled only once the AI has a stored pick; when reached through
        // playerSelectedCard, AutoSelectOpponentCard has just written it.
        if (cardOpponentHasSelected != "0")
        {
            string cdid = "AIcard" + cardOpponentHasSelected;
            string cardindexd = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cdid];
            int cardnumbe = int.Parse(cardindexd);

            string cntv = "card" + cardnumbe + "cardname";
            string cardnamev = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cntv];

            string ctet = "card" + cardnumbe + "cardtitle";
            string cardtitlet = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ctet];

            string ctwt = "card" + cardnumbe + "cardrarity";
            string cardrarityt = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ctwt];


            // AI levels are stored per deck slot, so this key uses the slot from p2cselected
            // rather than the card number.
            string lvlf = "AIlevel" + cardOpponentHasSelected;
            string cardLevelf = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[lvlf];

            string cacv = "card" + cardnumbe + "cardactive";
            string cardactivec = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cacv];


            string cinfo1v = "card" + cardnumbe + "cardtext1";
            string cardtext1v = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cinfo1v];

            string cinfo2v = "card" + cardnumbe + "cardtext2";
            string cardtext2v = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cinfo2v];

            string cinfo3v = "card" + cardnumbe + "cardtext3";
            string cardtext3v = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cinfo3v];

            string cinfo4v = "card" + cardnumbe + "cardtext4";
            string cardtext4v = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cinfo4v];




            string cstat1v = "card" + cardnumbe + "cardstat1";
            string heightv = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat1v];

            string cstat2v = "card" + cardnumbe + "cardstat2";
            string lengthv = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat2v];

            string cstat3v = "card" + cardnumbe + "cardstat3";
            string wingspanv = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat3v];

            string cstat4v = "card" + cardnumbe + "cardstat4";
            string weightv = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat4v];

            string cstat5v = "card" + cardnumbe + "cardstat5";
            string speedv = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat5v];

            int cardLevelfs = int.Parse(cardLevelf);

            cardlevelcalc(cardnumbe, cardLevelfs);


            // The AI card goes into CardComparePlayer2Card, the object the flip coroutines scale.
            string CardComparePlayer1Cardtxtt = "CardComparePlayer" + opponentNumber + "Card";
            GameObject CardComparePlayer1Cardt = GameObject.Find(CardComparePlayer1Cardtxtt);
            Text[] CardComparePlayer1Cardtextst = CardComparePlayer1Cardt.GetComponentsInChildren<Text>();
            Image[] CardComparePlayer1Cardimagest = CardComparePlayer1Cardt.GetComponentsInChildren<Image>();

            CardComparePlayer1Cardimagest[0].color = CardComparePlayer1Cardimagest[0].color;
            CardComparePlayer1Cardimagest[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarityt];
            CardComparePlayer1Cardimagest[2].color = CardComparePlayer1Cardimagest[2].color;
            CardComparePlayer1Cardimagest[3].color = CardComparePlayer1Cardimagest[3].color;

            CardComparePlayer1Cardimagest[4].sprite = Resources.Load<Sprite>("Images/" + cardnamev);

            double hdv = double.Parse(heightv);
            double ldv = double.Parse(lengthv);
            double wingdv = double.Parse(wingspanv);
            double wdv = double.Parse(weightv);
            double sdv = double.Parse(speedv);

            if (hdv < 0.1)
            {
                hdv = 0.1;
            }

            if (ldv < 0.1)
            {
                ldv = 0.1;
            }

            if (wingdv > 0 && wingdv < 0.1)
            {
                wingdv = 0.1;
            }

            hdv = (hdv / 10) * cardLevelfs;
            ldv = (ldv / 10) * cardLevelfs;
            wingdv = (wingdv / 10) * cardLevelfs;
            wdv = (wdv / 10) * cardLevelfs;
            sdv = (sdv / 10) * cardLevelfs;

            if (wdv < 1)
            {
                wdv = 1;
            }

            if (sdv < 1)
            {
                sdv = 1;
            }




            CardComparePlayer1Cardtextst[0].text = "Level " + cardLevelfs;
            CardComparePlayer1Cardtextst[1].text = cardtitlet;
            CardComparePlayer1Cardtextst[3].text = string.Format("{0:n}", hdv);
            CardComparePlayer1Cardtextst[5].text = string.Format("{0:n}", ldv);
            CardComparePlayer1Cardtextst[7].text = string.Format("{0:n}", wingdv);
            CardComparePlayer1Cardtextst[9].text = string.Format("{0:n0}", wdv);
            CardComparePlayer1Cardtextst[11].text = string.Format("{0:n0}", sdv);
            CardComparePlayer1Cardtextst[12].text = cardnumbe.ToString();


            GameObject CardCompareTimeLeft = GameObject.Find("CardCompareTimeLeft");
            Text CardCompareTimeLeftText2 = CardCompareTimeLeft.GetComponent<Text>();
            // Clears the select-phase timer text before the reveal starts.
            CardCompareTimeLeftText2.text = string.Empty;


            // Starts the flip and reveal. Scoring continues only after the compare overlay it
            // opens is dismissed through fiveStatComparrisonTutorial.
            StartCoroutine(fiveStatComparison());
        }


    }

    /// <summary>
    /// Waits one second, then flips the AI card: it shrinks the card's x scale to about zero, hides
    /// the card back at that point, widens the card back to 0.85 and finally opens the compare
    /// overlay.
    /// </summary>
    IEnumerator fiveStatComparison()
    {
        yield return new WaitForSeconds(1.0f);
        string CardCompareCardBackString = "CardComparePlayer" + opponentNumber + "CB";
        GameObject CardCompareCardBack = GameObject.Find(CardCompareCardBackString);
        Image CardCompareCardBackImage = CardCompareCardBack.GetComponent<Image>();

        string CardCompareOpponentCardString = "CardComparePlayer" + opponentNumber + "Card";
        GameObject CardCompareOpponentCard = GameObject.Find(CardCompareOpponentCardString);
        startTime = Time.time;

        // Each 0.05-second step changes the x scale by 0.85 * elapsed * 0.25, and elapsed keeps
        // growing, so the flip speeds up as it goes. Example: at 0.5 s elapsed one step moves the
        // scale by about 0.106. The shrink can overshoot below zero, and the widening loop then
        // starts from that value.
        while (CardCompareOpponentCard.transform.localScale.x > 0.005f)
        {
            elapsedTime = Time.time - startTime;
            CardCompareOpponentCard.transform.localScale -= new Vector3(0.85f, 0, 0) * elapsedTime * 0.25f;
            // Hiding the back while the card is edge-on means the card underneath shows as it
            // widens again.
            if (CardCompareOpponentCard.transform.localScale.x < 0.005f)
            {
                CardCompareCardBackImage.enabled = false;
            }
            // WaitForSeconds keeps the steps at least 0.05 seconds apart, whatever the frame rate.
            yield return new WaitForSeconds(0.05f);
        }

        while (CardCompareOpponentCard.transform.localScale.x < 0.85f)
        {
            elapsedTime = Time.time - startTime;
            CardCompareOpponentCard.transform.localScale += new Vector3(0.85f, 0, 0) * elapsedTime * 0.25f;
            // Clamps the end of the widening to exactly 0.85 on x and y instead of leaving an
            // overshoot.
            if (CardCompareOpponentCard.transform.localScale.x > 0.85f)
            {
                CardCompareOpponentCard.transform.localScale = new Vector3(0.85f, 0.85f, 1f);
            }
            yield return new WaitForSeconds(0.05f);
        }

        GameObject Canvas_TutorialCompare = GameObject.Find("Canvas_TutorialCompare");
        Canvas Canvas_TutorialCompare_Canvas = Canvas_TutorialCompare.GetComponent<Canvas>();
        Canvas_TutorialCompare_Canvas.enabled = true;
    }

    /// <summary>
    /// Public step that closes the compare overlay opened at the end of fiveStatComparison and
    /// starts the five-stat scoring.
    /// </summary>
    public void fiveStatComparrisonTutorial()
    {
        GameObject Canvas_TutorialCompare = GameObject.Find("Canvas_TutorialCompare");
        Canvas Canvas_TutorialCompare_Canvas = Canvas_TutorialCompare.GetComponent<Canvas>();
        Canvas_TutorialCompare_Canvas.enabled = false;

        StartCoroutine(FiveStatComparissonContinued());
    }

    /// <summary>
    /// Scores all five stats in a fixed order (height, length, wingspan, weight, speed) to decide
    /// who takes the first turn. Each stat takes 1.8 seconds: the pair on both cards is
    /// highlighted, the two values are copied into the table after 0.5 s, the highlight goes after
    /// another 0.5 s, the stat is scored, and the pips are redrawn 0.5 s later, followed by a 0.3 s
    /// pause. Every stat gives at least one point, so the combined totals run from 5 to 10; a draw
    /// is then broken at random and setGameTurns takes over.
    /// </summary>
    IEnumerator FiveStatComparissonContinued()
    {
        GameObject player1card = GameObject.Find("CardComparePlayer1Card");
        Text[] player1cardtexts = player1card.GetComponentsInChildren<Text>();
        Image[] player1cardimages = player1card.GetComponentsInChildren<Image>();
        Transform[] player1cardtransforms = player1card.GetComponentsInChildren<Transform>();

        GameObject player2card = GameObject.Find("CardComparePlayer2Card");
        Text[] player2cardtexts = player2card.GetComponentsInChildren<Text>();
        Image[] player2cardimages = player2card.GetComponentsInChildren<Image>();
        Transform[] player2cardtransforms = player2card.GetComponentsInChildren<Transform>();

        // The table's Text children come in threes per stat: the label at 3i, the player's value
        // at 3i + 1 and the AI's value at 3i + 2, with i from 0 for height to 4 for speed.
        GameObject CardCompareTable = GameObject.Find("CardCompareTable");
        Text[] CardCompareTabletexts = CardCompareTable.GetComponentsInChildren<Text>();


        yield return new WaitForSeconds(1.0f);

        // On each card, texts [2] and [3] are the height pair; the later stats use [4]/[5],
        // [6]/[7], [8]/[9] and [10]/[11].
        CardCompareTabletexts[0].text = "Height(m)";
        CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[0].fontStyle = FontStyle.Bold;
        player1cardtexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player1cardtexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player1cardtexts[2].fontStyle = FontStyle.Bold;
        player1cardtexts[3].fontStyle = FontStyle.Bold;
        player2cardtexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player2cardtexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player2cardtexts[2].fontStyle = FontStyle.Bold;
        player2cardtexts[3].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.5f);
        CardCompareTabletexts[1].text = player1cardtexts[3].text;
        CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[1].fontStyle = FontStyle.Bold;
        CardCompareTabletexts[2].text = player2cardtexts[3].text;
        CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[2].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.5f);

        player1cardtexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[2].fontStyle = FontStyle.Normal;
        player1cardtexts[3].fontStyle = FontStyle.Normal;
        player2cardtexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[2].fontStyle = FontStyle.Normal;
        player2cardtexts[3].fontStyle = FontStyle.Normal;

        // Values are parsed back from the displayed text, so the two-decimal rounding decides
        // close cases: 0.034 and 0.026 both show 0.03 and count as equal. double.Parse accepts the
        // group separators the "n" format adds.
        double p1height = double.Parse(player1cardtexts[3].text);
        double p2height = double.Parse(player2cardtexts[3].text);



        // Equal values give both sides a point and turn both table values green; otherwise only
        // the higher value scores and the other cell returns to normal black.
        if (p1height == p2height)
        {
            Player1Score = Player1Score + 1;
            Player2Score = Player2Score + 1;


            CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[0].fontStyle = FontStyle.Normal;
        }

        else if (p1height > p2height)
        {
            Player1Score = Player1Score + 1;
            CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[2].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[0].fontStyle = FontStyle.Normal;
        }

        else
        {
            Player2Score = Player2Score + 1;
            CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[1].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[0].fontStyle = FontStyle.Normal;
        }

        yield return new WaitForSeconds(0.5f);

        // The pips are redrawn after each stat, so the running totals appear during the opening
        // comparison.
        updateScore();

        yield return new WaitForSeconds(0.3f);

        // Length: the same sequence on card texts [4]/[5] and table cells 3 to 5.
        CardCompareTabletexts[3].text = "Length(m)";
        CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[3].fontStyle = FontStyle.Bold;
        player1cardtexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player1cardtexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player1cardtexts[4].fontStyle = FontStyle.Bold;
        player1cardtexts[5].fontStyle = FontStyle.Bold;
        player2cardtexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player2cardtexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player2cardtexts[4].fontStyle = FontStyle.Bold;
        player2cardtexts[5].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.5f);
        CardCompareTabletexts[4].text = player1cardtexts[5].text;
        CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[4].fontStyle = FontStyle.Bold;
        CardCompareTabletexts[5].text = player2cardtexts[5].text;
        CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[5].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.5f);

        player1cardtexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[4].fontStyle = FontStyle.Normal;
        player1cardtexts[5].fontStyle = FontStyle.Normal;
        player2cardtexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[4].fontStyle = FontStyle.Normal;
        player2cardtexts[5].fontStyle = FontStyle.Normal ;

        double p1length = double.Parse(player1cardtexts[5].text);
        double p2length = double.Parse(player2cardtexts[5].text);



        // A tie on length scores both sides, exactly as for height.
        if (p1length == p2length)
        {
            Player1Score = Player1Score + 1;
            Player2Score = Player2Score + 1;


            CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[3].fontStyle = FontStyle.Normal;
        }

        else if (p1length > p2length)
        {
            Player1Score = Player1Score + 1;
            CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[5].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[3].fontStyle = FontStyle.Normal;
        }

        else
        {
            Player2Score = Player2Score + 1;
            CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[4].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[3].fontStyle = FontStyle.Normal;
        }

        yield return new WaitForSeconds(0.5f);

        updateScore();

        yield return new WaitForSeconds(0.3f);

        // Wingspan: card texts [6]/[7] and table cells 6 to 8. Two zero wingspans both show 0.00
        // and count as a tie, scoring a point for each side.
        CardCompareTabletexts[6].text = "Wingspan(m)";
        CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[6].fontStyle = FontStyle.Bold;

        player1cardtexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player1cardtexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player1cardtexts[6].fontStyle = FontStyle.Bold;
        player1cardtexts[7].fontStyle = FontStyle.Bold;

        player2cardtexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player2cardtexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player2cardtexts[6].fontStyle = FontStyle.Bold;
        player2cardtexts[7].fontStyle = FontStyle.Bold;


        yield return new WaitForSeconds(0.5f);
        CardCompareTabletexts[7].text = player1cardtexts[7].text;
        CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[7].fontStyle = FontStyle.Bold;
        CardCompareTabletexts[8].text = player2cardtexts[7].text;
        CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[8].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.5f);

        player1cardtexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[6].fontStyle = FontStyle.Normal;
        player1cardtexts[7].fontStyle = FontStyle.Normal;
        player2cardtexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[6].fontStyle = FontStyle.Normal;
        player2cardtexts[7].fontStyle = FontStyle.Normal;

        double p1wingspan = double.Parse(player1cardtexts[7].text);
        double p2wingspan = double.Parse(player2cardtexts[7].text);



        // Equal wingspans, including the zero case, score for both.
        if (p1wingspan == p2wingspan)
        {
            Player1Score = Player1Score + 1;
            Player2Score = Player2Score + 1;


            CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[6].fontStyle = FontStyle.Normal;
        }

        else if (p1wingspan > p2wingspan)
        {
            Player1Score = Player1Score + 1;
            CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[8].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[6].fontStyle = FontStyle.Normal;
        }

        else
        {
            Player2Score = Player2Score + 1;
            CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[7].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[6].fontStyle = FontStyle.Normal;
        }

        yield return new WaitForSeconds(0.5f);

        updateScore();


        yield return new WaitForSeconds(0.3f);

        // Weight: card texts [8]/[9] and table cells 9 to 11. These values were formatted with
        // "n0", so they are compared as whole numbers; 12.4 and 11.6 both show 12 and tie.
        CardCompareTabletexts[9].text = "Weight(kg)";
        CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[9].fontStyle = FontStyle.Bold;

        player1cardtexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player1cardtexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player1cardtexts[8].fontStyle = FontStyle.Bold;
        player1cardtexts[9].fontStyle = FontStyle.Bold;

        player2cardtexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player2cardtexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player2cardtexts[8].fontStyle = FontStyle.Bold;
        player2cardtexts[9].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.5f);
        CardCompareTabletexts[10].text = player1cardtexts[9].text;
        CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[10].fontStyle = FontStyle.Bold;
        CardCompareTabletexts[11].text = player2cardtexts[9].text;
        CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[11].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.5f);

        player1cardtexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[8].fontStyle = FontStyle.Normal;
        player1cardtexts[9].fontStyle = FontStyle.Normal;
        player2cardtexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[8].fontStyle = FontStyle.Normal;
        player2cardtexts[9].fontStyle = FontStyle.Normal;

        double p1weight = double.Parse(player1cardtexts[9].text);
        double p2weight = double.Parse(player2cardtexts[9].text);



        // Equal rounded weights score for both sides.
        if (p1weight == p2weight)
        {
            Player1Score = Player1Score + 1;
            Player2Score = Player2Score + 1;


            CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[9].fontStyle = FontStyle.Normal;
        }

        else if (p1weight > p2weight)
        {
            Player1Score = Player1Score + 1;
            CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[11].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[9].fontStyle = FontStyle.Normal;
        }

        else
        {
            Player2Score = Player2Score + 1;
            CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[10].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[9].fontStyle = FontStyle.Normal;
        }

        yield return new WaitForSeconds(0.5f);

        updateScore();

        yield return new WaitForSeconds(0.3f);

        // Speed: card texts [10]/[11] and table cells 12 to 14, compared as whole numbers like
        // weight.
        CardCompareTabletexts[12].text = "Speed(km/h)";
        CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[12].fontStyle = FontStyle.Bold;


        player1cardtexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player1cardtexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player1cardtexts[10].fontStyle = FontStyle.Bold;
        player1cardtexts[11].fontStyle = FontStyle.Bold;

        player2cardtexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player2cardtexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        player2cardtexts[10].fontStyle = FontStyle.Bold;
        player2cardtexts[11].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.5f);
        CardCompareTabletexts[13].text = player1cardtexts[11].text;
        CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[13].fontStyle = FontStyle.Bold;
        CardCompareTabletexts[14].text = player2cardtexts[11].text;
        CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[14].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.5f);

        player1cardtexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[10].fontStyle = FontStyle.Normal;
        player1cardtexts[11].fontStyle = FontStyle.Normal;
        player2cardtexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[10].fontStyle = FontStyle.Normal;
        player2cardtexts[11].fontStyle = FontStyle.Normal;

        double p1speed = double.Parse(player1cardtexts[11].text);
        double p2speed = double.Parse(player2cardtexts[11].text);




        // Equal rounded speeds score for both sides.
        if (p1speed == p2speed)
        {
            Player1Score = Player1Score + 1;
            Player2Score = Player2Score + 1;


            CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[12].fontStyle = FontStyle.Normal;
        }

        else if (p1speed > p2speed)
        {
            Player1Score = Player1Score + 1;
            CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[14].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[12].fontStyle = FontStyle.Normal;
        }

        else
        {
            Player2Score = Player2Score + 1;
            CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[13].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[12].fontStyle = FontStyle.Normal;
        }

        yield return new WaitForSeconds(0.5f);

        updateScore();

        yield return new WaitForSeconds(1.0f);

        // Clears all fifteen table cells back to empty, black, normal text before the result is
        // shown.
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

        // Example: height and weight to the player, length to the AI, wingspan and speed tied
        // gives 4 against 3, so winner becomes "1".
        winner = "draw";

        if (Player1Score > Player2Score)
        {
            winner = "1";
        }

        if (Player2Score > Player1Score)
        {
            winner = "2";
        }

        if (winner == "draw") //draw
        {
            GameObject CanvasRes = GameObject.Find("Canvas_CardCompareResult");
            Text[] CardCompareResulttexts = CanvasRes.GetComponentsInChildren<Text>();

            CardCompareResulttexts[0].text = "Draw \n ";
            CardCompareResulttexts[1].text = "A random player will start in the first round";

            Canvas canvas_Result = CanvasRes.GetComponent<Canvas>();
            canvas_Result.enabled = true;

            // A draw is settled by a coin toss: Next(0, 2) returns 0 or 1, making winner "1" or
            // "2", so setGameTurns always receives one of those.
            System.Random randomgen = new System.Random();
            int randomnum = randomgen.Next(0, 2);

            if(randomnum == 0)
            {
                winner = "1";
            }

            if (randomnum == 1)
            {
                winner = "2";
            }

        }

        else
        {
            string player1name = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"];
            string player2name = "AI";

            GameObject CanvasRes = GameObject.Find("Canvas_CardCompareResult");
            Text[] CardCompareResulttexts = CanvasRes.GetComponentsInChildren<Text>();

            if (winner == "1")
            {
                CardCompareResulttexts[0].text = player1name + "\n Wins";
            }

            if (winner == "2")
            {
                CardCompareResulttexts[0].text = player2name + "\n Wins";
            }

            Canvas canvas_Result = CanvasRes.GetComponent<Canvas>();
            canvas_Result.enabled = true;

        }



        // Rounds are numbered from 1, matching index 1 of the turn tables.
        turn = 1;


        // Leaves the result panel up for two seconds before the first round is dealt.
        yield return new WaitForSeconds(2.0f);
        setGameTurns();
    }

    /// <summary>
    /// Clears the opening scores, picks the turn table for whoever won the opening comparison,
    /// records the turn start time in the library and deals the first round.
    /// </summary>
    void setGameTurns()
    {
        // The opening points only decide who starts; the match itself counts from zero, and
        // updateScore blanks the pips to match.
        Player1Score = 0;
        Player2Score = 0;
        updateScore();

        // Index 0 is unused. Each array has 28 entries, so turns 1..27 can be looked up.
        int[] player1turn = { 0, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1 };
        int[] player2turn = { 0, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2 };

        // player1turn gives the local player the odd rounds and player2turn the even ones.
        // Example: winner "2" makes round 1 an AI turn and round 2 the player's.
        if (winner == "1")
        {
            playerorder = player1turn;
        }

        if (winner == "2")
        {
            playerorder = player2turn;
        }

        DateTime systemTime = System.DateTime.Now;
        // turnstart is read straight back by gameTurns, and only the 25-second length built from
        // it is used.
        GameObject.Find("Main Library").GetComponent<TheLibrary>().turnstart = systemTime;
        startTime = Time.time;
        Debug.Log("game turns set");
        gameTurns();
    }


    /// <summary>
    /// Sets up one round. It resets the timers, shows 25 on the turn clock, finds each side's card
    /// for this round and either hands over to aPlayerRanOutOfCards or shows both cards and starts
    /// the player's or the AI's turn, depending on playerorder[turn].
    /// </summary>
    void gameTurns()
    {
        // These must be zero because startTime has just been reset; Update compares the new, small
        // elapsedTime against them.
        nextTime = 0;
        nextTimeCheckOpponent = 0;
        nextButtonTime = 0;

        DateTime systemTime = GameObject.Find("Main Library").GetComponent<TheLibrary>().turnstart;
        DateTime matchStarting = systemTime.AddSeconds(25);
        timeDifference = matchStarting - systemTime;

        string showTime = timeDifference.Seconds.ToString("00");

        GameObject CardCompareWinnerTimeLeft = GameObject.Find("CardCompareWinnerTimeLeft");
        Text CardCompareWinnerTimeLeftText2 = CardCompareWinnerTimeLeft.GetComponent<Text>();

        CardCompareWinnerTimeLeftText2.text = showTime; 


        // A scored round gives at least one point, so after 27 scored rounds one side has 14 (13 +
        // 13 is only 26) and the match has ended before turn could pass index 27, the table's last
        // entry.
        playerturn = playerorder[turn];
        gameTurn = true;



        GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
        Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();

        Canvas CanvasRes = Canvas_CardCompareResult.GetComponent<Canvas>();

        int cn = 0;
        // Counting continues until turn + 3 occupied slots are found, so round n plays the (n +
        // 3)th occupied slot and the first three occupied slots, the ones offered on the select
        // screen, are never dealt in rounds. Example: with slots 1 to 10 occupied, turn 7 stops at
        // slot 10.
        int virtualTurn = turn + 3;
        int cardvalue = 0;
        int cardnumber = 0;

        for (var c = 1; c < 31; c++)
        {


            if (cn < virtualTurn)
            {

                string cid = "p1c" + c;
                string cardindeck = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cid];
                // cardvalue is overwritten for every slot visited, empty ones included, so it ends
                // on the card number of the slot where counting stopped. If the deck runs out
                // first it holds slot 30's value, but that case is caught below.
                cardvalue = int.Parse(cardindeck);


                if (cardvalue > 0)
                {
                    cn++;
                    cardnumber = c;


                }
            }
        }

        // cn - 3 < turn means fewer than turn + 3 occupied slots exist. Example: 10 occupied slots
        // at turn 8 need 11, cn - 3 gives 7, which is less than 8, so the player has run out.
        cn = cn - 3;

        int cardLevel2 = 0;

        if (cn < turn)
        {

            string CardComparePlayer1KC = "CardComparePlayer" + playerNumber + "CB";

            GameObject CardComparePlayer1CB = GameObject.Find(CardComparePlayer1KC);
            Image CardComparePlayer1CBImage = CardComparePlayer1CB.GetComponent<Image>();
            // The player's card back stands in for a card while the remaining cards are scored.
            CardComparePlayer1CBImage.enabled = true;

            gameTurn = false;
            aPlayerRanOutOfCards();
        }

        else
        {
            string cnt = "card" + cardvalue + "cardname";
            string cardname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cnt];




            string cte = "card" + cardvalue + "cardtitle";
            string cardtitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cte];



            string ctw = "card" + cardvalue + "cardrarity";
            string cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ctw];


            // Player levels are keyed by card number, as on the select screen.
            string lvl = "level" + cardvalue;
            string cardLevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[lvl];


            string cac = "card" + cardvalue + "cardactive";
            string cardactive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cac];


            string cinfo1 = "card" + cardvalue + "cardtext1";
            string cardtext1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cinfo1];

            string cinfo2 = "card" + cardvalue + "cardtext2";
            string cardtext2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cinfo2];

            string cinfo3 = "card" + cardvalue + "cardtext3";
            string cardtext3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cinfo3];

            string cinfo4 = "card" + cardvalue + "cardtext4";
            string cardtext4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cinfo4];




            string cstat1 = "card" + cardvalue + "cardstat1";
            string height = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat1];

            string cstat2 = "card" + cardvalue + "cardstat2";
            string length = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat2];

            string cstat3 = "card" + cardvalue + "cardstat3";
            string wingspan = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat3];

            string cstat4 = "card" + cardvalue + "cardstat4";
            string weight = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat4];

            string cstat5 = "card" + cardvalue + "cardstat5";
            string speed = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat5];



            string numcardnumber = "card" + cardvalue;
            double cardcount = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[numcardnumber]);

            cardLevel2 = int.Parse(cardLevel);

            cardlevelcalc(cardvalue, cardLevel2);


            string CardComparePlayer1Cardtxt = "CardComparePlayer" + playerNumber + "Card";
            GameObject CardComparePlayer1Card = GameObject.Find(CardComparePlayer1Cardtxt);
            Text[] CardComparePlayer1Cardtexts = CardComparePlayer1Card.GetComponentsInChildren<Text>();
            Image[] CardComparePlayer1Cardimages = CardComparePlayer1Card.GetComponentsInChildren<Image>();

            CardComparePlayer1Cardimages[0].color = CardComparePlayer1Cardimages[0].color;
            CardComparePlayer1Cardimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];
            CardComparePlayer1Cardimages[2].color = CardComparePlayer1Cardimages[2].color;
            CardComparePlayer1Cardimages[3].color = CardComparePlayer1Cardimages[3].color;

            CardComparePlayer1Cardimages[4].sprite = Resources.Load<Sprite>("Images/" + cardname);

            // Same minimums and level scaling as the select screen; oneStatComparisson parses
            // these texts to score the round.
            double hd = double.Parse(height);
            double ld = double.Parse(length);
            double wingd = double.Parse(wingspan);
            double wd = double.Parse(weight);
            double sd = double.Parse(speed);

            if (hd < 0.1)
            {
                hd = 0.1;
            }

            if (ld < 0.1)
            {
                ld = 0.1;
            }

            if (wingd > 0 && wingd < 0.1)
            {
                wingd = 0.1;
            }

            hd = (hd / 10) * cardLevel2;
            ld = (ld / 10) * cardLevel2;
            wingd = (wingd / 10) * cardLevel2;
            wd = (wd / 10) * cardLevel2;
            sd = (sd / 10) * cardLevel2;

            if (wd < 1)
            {
                wd = 1;
            }

            if (sd < 1)
            {
                sd = 1;
            }




            CardComparePlayer1Cardtexts[0].text = "Level " + cardLevel2;
            CardComparePlayer1Cardtexts[1].text = cardtitle;
            CardComparePlayer1Cardtexts[3].text = string.Format("{0:n}", hd);
            CardComparePlayer1Cardtexts[5].text = string.Format("{0:n}", ld);
            CardComparePlayer1Cardtexts[7].text = string.Format("{0:n}", wingd);
            CardComparePlayer1Cardtexts[9].text = string.Format("{0:n0}", wd);
            CardComparePlayer1Cardtexts[11].text = string.Format("{0:n0}", sd);
            CardComparePlayer1Cardtexts[12].text = cardvalue.ToString();



            string CardButtonsPlayer1Cardtxt = "CardButtonsPlayer" + playerNumber + "Card";
            GameObject CardComparePlayer1CardBut = GameObject.Find(CardComparePlayer1Cardtxt);
            Text[] CardComparePlayer1CardButtexts = CardComparePlayer1CardBut.GetComponentsInChildren<Text>();
            Image[] CardComparePlayer1CardButimages = CardComparePlayer1CardBut.GetComponentsInChildren<Image>();

            CardComparePlayer1CardButimages[0].color = CardComparePlayer1Cardimages[0].color;
            CardComparePlayer1CardButimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];
            CardComparePlayer1CardButimages[2].color = CardComparePlayer1Cardimages[2].color;
            CardComparePlayer1CardButimages[3].color = CardComparePlayer1Cardimages[3].color;

            CardComparePlayer1CardButimages[4].sprite = Resources.Load<Sprite>("Images/" + cardname);

            CardComparePlayer1CardButtexts[0].text = "Level " + cardLevel2;
            CardComparePlayer1CardButtexts[1].text = cardtitle;




            // The AI card back sprite comes from Resources/Images under the name stored in
            // opponentcardback. It is shown on both the compare view and the button view until the
            // flip in oneStatComparisson hides the compare one.
            string ccpCB = "CardComparePlayer" + opponentNumber + "CB";
            GameObject CardCompareCardBack = GameObject.Find(ccpCB);
            Image CardCompareCardBackImage = CardCompareCardBack.GetComponent<Image>();
            string fp = "Images/" + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentcardback"];
            CardCompareCardBackImage.sprite = Resources.Load<Sprite>(fp);
            CardCompareCardBackImage.enabled = true;

            string CardButtonCardBack = "CardButtonsPlayer" + opponentNumber + "CB";
            GameObject CardButtonCardBackObj = GameObject.Find(CardButtonCardBack);
            Image CardButtonCardBackObjImage = CardButtonCardBackObj.GetComponent<Image>();
            CardButtonCardBackObjImage.sprite = Resources.Load<Sprite>(fp);
            CardButtonCardBackObjImage.enabled = true;


            int opc = 0;
            int opvirtualTurn = turn + 3;
            int opCardValue = 0;
            int opcardnumber = 0;

            // Same (turn + 3)th-slot walk over the AI deck. opponentscurrentcardnumber and
            // opponentscurrentcardindeck change only on occupied slots, so they end on the AI card
            // for this round, which endPlayerTurn then uses.
            for (var o = 1; o < 31; o++)
            {

                if (opc < opvirtualTurn)
                {

                    string ocid = "AIcard" + o;
                    string opCardIndeck = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ocid];
                    opCardValue = int.Parse(opCardIndeck);


                    if (opCardValue > 0)
                    {
                        opc++;
                        opcardnumber = o;
                        opponentscurrentcardnumber = opCardValue;
                        opponentscurrentcardindeck = opcardnumber;

                    }
                }
            }

            opc = opc - 3;

            int cardLevel3 = 0;

            // The AI is checked only after the player's card is already on screen; when both decks
            // are short, the player's check above fires first and this one is not reached.
            if (opc < turn)
            {

                string ccpCBp = "CardComparePlayer" + opponentNumber + "CB";

                GameObject CardComparePlayer1CBp = GameObject.Find(ccpCBp);
                Image CardComparePlayer1CBImagep = CardComparePlayer1CBp.GetComponent<Image>();
                CardComparePlayer1CBImagep.enabled = true;

                gameTurn = false;
                aPlayerRanOutOfCards();

            }

            else
            {


                string oct = "card" + opCardValue + "cardname";
                string ocardname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[oct];
                string ocard = "card" + opCardValue + "cardtitle";

                string cardtitle2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ocard];
                string ouct = "card" + opCardValue + "cardrarity";
                string ocardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ouct];
                
                // AI level by deck slot, as in firstCardSelected.
                string olvl = "AIlevel" + opcardnumber;
                string opcardLevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[olvl];


                string ocac = "card" + opCardValue + "cardactive";
                string ocardactive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ocac];



                string oinfo1 = "card" + opCardValue + "cardtext1";

                string ocardtext1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[oinfo1];
                string oinfo2 = "card" + opCardValue + "cardtext2";

                string ocardtext2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[oinfo2];
                string oinfo3 = "card" + opCardValue + "cardtext3";

                string ocardtext3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[oinfo3];
                string oinfo4 = "card" + opCardValue + "cardtext4";

                string ocardtext4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[oinfo4];




                string ostat1 = "card" + opCardValue + "cardstat1";

                string oheight = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ostat1];
                string ostat2 = "card" + opCardValue + "cardstat2";

                string olength = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ostat2];
                string ostat3 = "card" + opCardValue + "cardstat3";

                string owingspan = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ostat3];
                string ostat4 = "card" + opCardValue + "cardstat4";

                string oweight = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ostat4];
                string ostat5 = "card" + opCardValue + "cardstat5";

                string ospeed = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ostat5];

                cardLevel3 = int.Parse(opcardLevel);

                cardlevelcalc(opCardValue, cardLevel3);


                string CardComparePlayer1Cardtxt2 = "CardComparePlayer" + opponentNumber + "Card";
                GameObject CardComparePlayer1Cardv = GameObject.Find(CardComparePlayer1Cardtxt2);
                Text[] CardComparePlayer1Cardtextsv = CardComparePlayer1Cardv.GetComponentsInChildren<Text>();
                Image[] CardComparePlayer1Cardimagesv = CardComparePlayer1Cardv.GetComponentsInChildren<Image>();

                CardComparePlayer1Cardimagesv[0].color = CardComparePlayer1Cardimagesv[0].color;
                CardComparePlayer1Cardimagesv[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[ocardrarity];
                CardComparePlayer1Cardimagesv[2].color = CardComparePlayer1Cardimagesv[2].color;
                CardComparePlayer1Cardimagesv[3].color = CardComparePlayer1Cardimagesv[3].color;

                CardComparePlayer1Cardimagesv[4].sprite = Resources.Load<Sprite>("Images/" + ocardname);

                double ohd = double.Parse(oheight);
                double old = double.Parse(olength);
                double owingd = double.Parse(owingspan);
                double owd = double.Parse(oweight);
                double osd = double.Parse(ospeed);


                if (ohd < 0.1)
                {
                    ohd = 0.1;
                }

                if (old < 0.1)
                {
                    old = 0.1;
                }

                if (owingd > 0 && owingd < 0.1)
                {
                    owingd = 0.1;
                }

                ohd = (ohd / 10) * cardLevel3;
                old = (old / 10) * cardLevel3;
                owingd = (owingd / 10) * cardLevel3;
                owd = (owd / 10) * cardLevel3;
                osd = (osd / 10) * cardLevel3;

                if (owd < 1)
                {
                    owd = 1;
                }

                if (osd < 1)
                {
                    osd = 1;
                }



                // Same text layout as the player's card, with [12] holding the AI's card number.
                CardComparePlayer1Cardtextsv[0].text = "Level " + cardLevel3;
                CardComparePlayer1Cardtextsv[1].text = cardtitle2;
                CardComparePlayer1Cardtextsv[3].text = string.Format("{0:n}", ohd);
                CardComparePlayer1Cardtextsv[5].text = string.Format("{0:n}", old);
                CardComparePlayer1Cardtextsv[7].text = string.Format("{0:n}", owingd);
                CardComparePlayer1Cardtextsv[9].text = string.Format("{0:n0}", owd);
                CardComparePlayer1Cardtextsv[11].text = string.Format("{0:n0}", osd);
                CardComparePlayer1Cardtextsv[12].text = opCardValue.ToString();




                // A playerorder value of 1 is the local player's turn; any other value hands the
                // turn to the AI.
                if (playerturn == 1)
                {
                    string displayname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"];
                    CardCompareResulttexts[0].text = displayname + "'s \nTurn";
                    CardCompareResulttexts[1].text = string.Empty;

                    CanvasRes.enabled = true;




                    // statnames are the button labels with units; stats are the bare keys written
                    // into each button's third text.
                    string[] stats = { string.Empty, "Height", "Length", "Wingspan", "Weight", "Speed" };
                    string[] statnames = { string.Empty, "Height(m)", "Length(m)", "Wingspan(m)", "Weight(kg)", "Speed(km/h)" };

                    // Fills the five buttons from cardstat1 to cardstat5, scaled by the player's
                    // level. These labels skip the minimums used on the card face, so very small
                    // stats can read differently here: a height of 0.02 at level 5 shows 0.00 on
                    // the button but 0.05 on the card. Scoring reads the card face, not these
                    // labels.
                    for (var s = 1; s <= 5; s++)
                    {
                        string st = "Button" + stats[s] + "p1";
                        GameObject StatButton = GameObject.Find(st);
                        Text[] StatButtontexts = StatButton.GetComponentsInChildren<Text>();



                        string csn = "card" + cardvalue + "cardstat" + s;
                        string statnumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[csn];
                        double stat = double.Parse(statnumber);
                        stat = (stat / 10) * cardLevel2;

                        StatButtontexts[0].text = statnames[s];

                        // Height, length and wingspan get two decimals, weight and speed none,
                        // matching the card face.
                        if (s <= 3)
                        {
                            StatButtontexts[1].text = string.Format("{0:n}", stat);
                        }

                        else
                        {
                            StatButtontexts[1].text = string.Format("{0:n0}", stat);
                        }

                        StatButtontexts[2].text = stats[s];

                        Image[] StatButtonimages = StatButton.GetComponentsInChildren<Image>();
                        // Image [0] is the button face and [1] the highlight that Update cycles;
                        // every highlight starts off.
                        StatButtonimages[0].enabled = true;
                        StatButtonimages[1].enabled = false;

                        // Both the Button and its CardButtonSelectPracticeAI component are
                        // switched on for this turn.
                        Button StatButtonEnable = StatButton.GetComponent<Button>();
                        StatButtonEnable.enabled = true;

                        CardButtonSelectPracticeAI StatButtonEnableControl = StatButton.GetComponent<CardButtonSelectPracticeAI>();
                        StatButtonEnableControl.enabled = true;

                    }


                    // The button view mirrors both cards' art, rarity colour, level and title,
                    // copying frame colours from the compare cards.
                    string CardButtonsPlayer1Cardtxt2 = "CardButtonsPlayer1Card";
                    GameObject CardButtonsPlayer1Card = GameObject.Find(CardButtonsPlayer1Cardtxt2);
                    Text[] CardButtonsPlayer1Cardtexts = CardButtonsPlayer1Card.GetComponentsInChildren<Text>();
                    Image[] CardButtonsPlayer1Cardimages = CardButtonsPlayer1Card.GetComponentsInChildren<Image>();

                    CardButtonsPlayer1Cardimages[0].color = CardComparePlayer1Cardimages[0].color;
                    CardButtonsPlayer1Cardimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];
                    CardButtonsPlayer1Cardimages[2].color = CardComparePlayer1Cardimages[2].color;
                    CardButtonsPlayer1Cardimages[3].color = CardComparePlayer1Cardimages[3].color;

                    CardButtonsPlayer1Cardimages[4].sprite = Resources.Load<Sprite>("Images/" + cardname);

                    CardButtonsPlayer1Cardtexts[0].text = "Level " + cardLevel2;
                    CardButtonsPlayer1Cardtexts[1].text = cardtitle;


                    GameObject CardButtonsPlayer2Card = GameObject.Find("CardButtonsPlayer2Card");
                    Text[] CardButtonsPlayer2Cardtexts = CardButtonsPlayer2Card.GetComponentsInChildren<Text>();
                    Image[] CardButtonsPlayer2Cardimages = CardButtonsPlayer2Card.GetComponentsInChildren<Image>();

                    CardButtonsPlayer2Cardimages[0].color = CardComparePlayer1Cardimagesv[0].color;
                    CardButtonsPlayer2Cardimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[ocardrarity];
                    CardButtonsPlayer2Cardimages[2].color = CardComparePlayer1Cardimagesv[2].color;
                    CardButtonsPlayer2Cardimages[3].color = CardComparePlayer1Cardimagesv[3].color;

                    CardButtonsPlayer2Cardimages[4].sprite = Resources.Load<Sprite>("Images/" + ocardname);

                    CardButtonsPlayer2Cardtexts[0].text = "Level " + cardLevel3;
                    CardButtonsPlayer2Cardtexts[1].text = cardtitle2;



                    GameObject Canvas = GameObject.Find("Canvas_PlayerButtons");
                    Canvas canvas = Canvas.GetComponent<Canvas>();
                    canvas.enabled = true;
                    // Starts Update's highlight cycle. PlayersTurn then either freezes the clock
                    // for an overlay step or leaves it running.
                    playerCardButtons = true;




                    PlayersTurn();
                }

                else
                {
                    string playername = "AI";
                    CardCompareResulttexts[0].text = playername + "'s \nTurn";
                    CardCompareResulttexts[1].text = string.Empty;
                    CanvasRes.enabled = true;

                    // AIturn adds a one-second pause before the reveal in oneStatComparisson.
                    AIturn = true;
                    endPlayerTurn();
                }

            }
        }
    }

    /// <summary>
    /// Runs the player-turn overlay in three steps. Steps 1 and 2 show text and clear gameTurn,
    /// which freezes the clock. Step 3 closes the overlay, sets TimeLeft to 25 and resets
    /// startTime, so the clock starts fresh. From the fourth call on no step matches, gameTurn
    /// stays as gameTurns set it, and the clock runs at once.
    /// </summary>
    public void PlayersTurn()
    {



        tutorialPlayer = tutorialPlayer + 1;

        if(tutorialPlayer == 1)
        {
            GameObject Canvas = GameObject.Find("Canvas_TutorialPlayersTurn");
            Canvas canvas = Canvas.GetComponent<Canvas>();
            canvas.enabled = true;

            GameObject Text = GameObject.Find("TutorialPlayersTurnText");
            Text text = Text.GetComponent<Text>();
            text.text = "During your turn the buttons on your card will be high-lighted in sequence.\n" +
                                    "Decide which stat has the most chance of winning.\n" +
                                    "Then tap that button.";

            DateTime systemTime = System.DateTime.Now;
            DateTime matchStarting = systemTime.AddSeconds(25);
            timeDifference = matchStarting - systemTime;

            // Clearing gameTurn stops Update's turn clock while the overlay is up.
            gameTurn = false;
        }

        if (tutorialPlayer == 2)
        {
            GameObject Text = GameObject.Find("TutorialPlayersTurnText");
            Text text = Text.GetComponent<Text>();
            text.text = "You have 25 seconds in which to decide\n" +
                        "If you don't decide in time, a stat is chosen for you";

            DateTime systemTime = System.DateTime.Now;
            DateTime matchStarting = systemTime.AddSeconds(25);
            timeDifference = matchStarting - systemTime;

            gameTurn = false;
        }

        if (tutorialPlayer == 3)
        {
            GameObject Canvas = GameObject.Find("Canvas_TutorialPlayersTurn");
            Canvas canvas = Canvas.GetComponent<Canvas>();
            canvas.enabled = false;


            DateTime systemTime = System.DateTime.Now;
            DateTime matchStarting = systemTime.AddSeconds(25);
            timeDifference = matchStarting - systemTime;

            // Without this, TimeLeft could keep a low value from an earlier countdown and make the
            // text blink before the first tick.
            TimeLeft = 25;

            startTime = Time.time;

            gameTurn = true;
        }
    }

    /// <summary>
    /// Public end of the player's turn. It stops the clock and the highlight cycle, closes the
    /// button canvas and scores the stat held in statSelected, which must already be set.
    /// </summary>
    public void playerEndsPlayersTurn()
    {
        gameTurn = false;
        playerCardButtons = false;

        GameObject Canvas = GameObject.Find("Canvas_PlayerButtons");
        Canvas canvas = Canvas.GetComponent<Canvas>();
        canvas.enabled = false;

        hideButtonsOnCards();

        StartCoroutine(oneStatComparisson());


    }

    /// <summary>
    /// Runs the AI's turn. The first call only shows the opponent-turn overlay and scores nothing;
    /// the second closes it and plays the turn, and every later call plays directly. When it plays,
    /// the AI picks a random stat from those its card can use and starts oneStatComparisson. Every
    /// call ends by stopping the clock and the highlight and closing the buttons.
    /// </summary>
    public void endPlayerTurn()
    {

        tutorialAI = tutorialAI + 1;

        if (tutorialAI == 1)
        {
            GameObject Canvas = GameObject.Find("Canvas_TutorialOpponentsTurn");
            Canvas canvas = Canvas.GetComponent<Canvas>();
            canvas.enabled = true;

            GameObject Text = GameObject.Find("TutorialOpponentsTurnText");
            Text text = Text.GetComponent<Text>();
            text.text = "During your opponent's turn you have to wait for them to select a stat.\n" +
                                    "Don't worry though, if they take too long to decide the game will pick 1 at random for them.";

        }

        if(tutorialAI == 2)
        {
            GameObject Canvas = GameObject.Find("Canvas_TutorialOpponentsTurn");
            Canvas canvas = Canvas.GetComponent<Canvas>();
            canvas.enabled = false;

            // Wingspan (cardstat3) and weight (cardstat4) of the AI's current card, scaled by the
            // AIlevel of its slot, decide which stats the AI may choose.
            string cstat1v = "card" + opponentscurrentcardnumber + "cardstat3";
            string statnumberv = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat1v];
            string ctwlv = "AIlevel" + opponentscurrentcardindeck;
            string cardLevellv = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ctwlv];

            double statW = double.Parse(statnumberv);


            string cstat1vl = "card" + opponentscurrentcardnumber + "cardstat4";
            string statnumbervl = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat1vl];

            double statWl = double.Parse(statnumbervl);

            double statAlt = double.Parse(cardLevellv);
            statW = (statW / 10) * statAlt;
            statWl = (statWl / 10) * statAlt;

            // A positive wingspan and weight allow all five stats; a positive wingspan with weight
            // 0 or less leaves four; a wingspan of 0 or less leaves height, length and speed,
            // whatever the weight. Example: a wingspan of 0 gives Next(0, 3) over three names,
            // each equally likely.
            if (statW > 0)
            {
                if (statWl > 0)
                {


                    var rand2 = new System.Random();
                    int randomSet2 = rand2.Next(0, 5);


                    string[] chosenCardSet2 = { "Height", "Length", "Wingspan", "Weight", "Speed" };

                    statSelected = chosenCardSet2[randomSet2];
                }

                else
                {
                    var rand2 = new System.Random();
                    int randomSet2 = rand2.Next(0, 4);


                    string[] chosenCardSet2 = { "Height", "Length", "Wingspan", "Speed" };

                    statSelected = chosenCardSet2[randomSet2];
                }
            }

            else
            {
                var rand2 = new System.Random();
                int randomSet2 = rand2.Next(0, 3);


                string[] chosenCardSet2 = { "Height", "Length", "Speed" };

                statSelected = chosenCardSet2[randomSet2];
            }

            // The comparison yields before doing any work, so the clean-up lines at the end of
            // this method run first.
            StartCoroutine(oneStatComparisson());

        }

        // Same choice as step 2, without the overlay.
        if(tutorialAI > 2)
        {
            string cstat1v = "card" + opponentscurrentcardnumber + "cardstat3";
            string statnumberv = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat1v];
            string ctwlv = "AIlevel" + opponentscurrentcardindeck;
            string cardLevellv = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ctwlv];

            double statW = double.Parse(statnumberv);


            string cstat1vl = "card" + opponentscurrentcardnumber + "cardstat4";
            string statnumbervl = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cstat1vl];

            double statWl = double.Parse(statnumbervl);

            double statAlt = double.Parse(cardLevellv);
            statW = (statW / 10) * statAlt;
            statWl = (statWl / 10) * statAlt;

            if (statW > 0)
            {
                if (statWl > 0)
                {


                    var rand2 = new System.Random();
                    int randomSet2 = rand2.Next(0, 5);


                    string[] chosenCardSet2 = { "Height", "Length", "Wingspan", "Weight", "Speed" };

                    statSelected = chosenCardSet2[randomSet2];
                }

                else
                {
                    var rand2 = new System.Random();
                    int randomSet2 = rand2.Next(0, 4);


                    string[] chosenCardSet2 = { "Height", "Length", "Wingspan", "Speed" };

                    statSelected = chosenCardSet2[randomSet2];
                }
            }

            else
            {
                var rand2 = new System.Random();
                int randomSet2 = rand2.Next(0, 3);


                string[] chosenCardSet2 = { "Height", "Length", "Speed" };

                statSelected = chosenCardSet2[randomSet2];
            }

            StartCoroutine(oneStatComparisson());

        }

        gameTurn = false;
        playerCardButtons = false;

        hideButtonsOnCards();

    }

    /// <summary>
    /// Reveals the AI's card and scores the single stat named in statSelected, then checks for 14
    /// points and either ends the game or moves to the next round. Each stat follows the same
    /// timing as the five-stat version: highlight, copy the values after 0.5 s, clear the highlight
    /// after another 0.5 s, score, redraw the pips after 0.5 s, clear the table after 1 s.
    /// </summary>
    IEnumerator oneStatComparisson()
    {
        if (AIturn)
        {
            yield return new WaitForSeconds(1.0f);
            AIturn = false;
        }
        // Yields at least once, so the caller finishes its own clean-up before any of this work
        // starts.
        yield return 0;

        GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
        Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();

        Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();
        // The "turn" message is closed before the flip.
        canvas_Result.enabled = false;

        string CardCompareCardBackString = "CardComparePlayer" + opponentNumber + "CB";
        GameObject CardCompareCardBack = GameObject.Find(CardCompareCardBackString);
        Image CardCompareCardBackImage = CardCompareCardBack.GetComponent<Image>();

        string CardCompareOpponentCardString = "CardComparePlayer" + opponentNumber + "Card";
        GameObject CardCompareOpponentCard = GameObject.Find(CardCompareOpponentCardString);
        // Resets the shared startTime for the flip; the turn clock has already been stopped by
        // this point.
        startTime = Time.time;

        // Same accelerating flip as fiveStatComparison.
        while (CardCompareOpponentCard.transform.localScale.x > 0.005f)
        {
            elapsedTime = Time.time - startTime;
            CardCompareOpponentCard.transform.localScale -= new Vector3(0.85f, 0, 0) * elapsedTime * 0.25f;
            if (CardCompareOpponentCard.transform.localScale.x < 0.005f)
            {
                CardCompareCardBackImage.enabled = false;
            }
            yield return new WaitForSeconds(0.05f);
        }

        while (CardCompareOpponentCard.transform.localScale.x < 0.85f)
        {
            elapsedTime = Time.time - startTime;
            CardCompareOpponentCard.transform.localScale += new Vector3(0.85f, 0, 0) * elapsedTime * 0.25f;
            if (CardCompareOpponentCard.transform.localScale.x > 0.85f)
            {
                CardCompareOpponentCard.transform.localScale = new Vector3(0.85f, 0.85f, 1f);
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
        

        yield return new WaitForSeconds(1.0f);

        // Round result: 1 for the player, 2 for the AI, 3 for a tie; it stays 0 when statSelected
        // names no stat.
        int roundwinner = 0;

        // Texts [12] hold the card numbers written when the cards were shown; p1cs and p2cs
        // collect the compared values as strings.
        string p1cn = player1cardtexts[12].text;
        string p1cs = "0"; //default
        string p2cn = player2cardtexts[12].text;
        string p2cs = "0"; //default


        // At most one of the five blocks below matches statSelected; each repeats the highlight,
        // copy, parse and score sequence on its own pair of card texts and table cells.
        if(statSelected == "Height")
        {
            CardCompareTabletexts[0].text = "Height(m)";
            CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[0].fontStyle = FontStyle.Bold;
            player1cardtexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player1cardtexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player1cardtexts[2].fontStyle = FontStyle.Bold;
            player1cardtexts[3].fontStyle = FontStyle.Bold;
            player2cardtexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player2cardtexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player2cardtexts[2].fontStyle = FontStyle.Bold;
            player2cardtexts[3].fontStyle = FontStyle.Bold;

            yield return new WaitForSeconds(0.5f);
            CardCompareTabletexts[1].text = player1cardtexts[3].text;
            CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[1].fontStyle = FontStyle.Bold;
            CardCompareTabletexts[2].text = player2cardtexts[3].text;
            CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[2].fontStyle = FontStyle.Bold;



            yield return new WaitForSeconds(0.5f);

            player1cardtexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[2].fontStyle = FontStyle.Normal;
            player1cardtexts[3].fontStyle = FontStyle.Normal;
            player2cardtexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[2].fontStyle = FontStyle.Normal;
            player2cardtexts[3].fontStyle = FontStyle.Normal;


            // Parsed from the displayed text, so two-decimal rounding decides close heights.
            double p1height = double.Parse(player1cardtexts[3].text);
            double p2height = double.Parse(player2cardtexts[3].text);

            p1cs = p1height.ToString();
            p2cs = p2height.ToString();

            // A tie scores both sides and marks roundwinner 3.
            if (p1height == p2height)
            {
                Player1Score = Player1Score + 1;
                Player2Score = Player2Score + 1;
                roundwinner = 3;


                CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[0].fontStyle = FontStyle.Normal;
            }

            else if (p1height > p2height)
            {
                Player1Score = Player1Score + 1;
                roundwinner = 1;
                CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[2].fontStyle = FontStyle.Normal;
                CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[0].fontStyle = FontStyle.Normal;
            }

            else
            {
                Player2Score = Player2Score + 1;
                roundwinner = 2;
                CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[1].fontStyle = FontStyle.Normal;
                CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[0].fontStyle = FontStyle.Normal;
            }
        }

        // Length: card texts [4]/[5] and table cells 3 to 5.
        if(statSelected == "Length")
        {
            CardCompareTabletexts[3].text = "Length(m)";
            CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[3].fontStyle = FontStyle.Bold;
            player1cardtexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player1cardtexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player1cardtexts[4].fontStyle = FontStyle.Bold;
            player1cardtexts[5].fontStyle = FontStyle.Bold;
            player2cardtexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player2cardtexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player2cardtexts[4].fontStyle = FontStyle.Bold;
            player2cardtexts[5].fontStyle = FontStyle.Bold;

            yield return new WaitForSeconds(0.5f);
            CardCompareTabletexts[4].text = player1cardtexts[5].text;
            CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[4].fontStyle = FontStyle.Bold;
            CardCompareTabletexts[5].text = player2cardtexts[5].text;
            CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[5].fontStyle = FontStyle.Bold;

            yield return new WaitForSeconds(0.5f);

            player1cardtexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[4].fontStyle = FontStyle.Normal;
            player1cardtexts[5].fontStyle = FontStyle.Normal;
            player2cardtexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[4].fontStyle = FontStyle.Normal;
            player2cardtexts[5].fontStyle = FontStyle.Normal;

            double p1length = double.Parse(player1cardtexts[5].text);
            double p2length = double.Parse(player2cardtexts[5].text);

            p1cs = p1length.ToString();
            p2cs = p2length.ToString();

            if (p1length == p2length)
            {
                Player1Score = Player1Score + 1;
                Player2Score = Player2Score + 1;
                roundwinner = 3;


                CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[3].fontStyle = FontStyle.Normal;
            }

            else if (p1length > p2length)
            {
                Player1Score = Player1Score + 1;
                roundwinner = 1;
                CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[5].fontStyle = FontStyle.Normal;
                CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[3].fontStyle = FontStyle.Normal;
            }

            else
            {
                Player2Score = Player2Score + 1;
                roundwinner = 2;
                CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[4].fontStyle = FontStyle.Normal;
                CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[3].fontStyle = FontStyle.Normal;
            }
        }

        // Wingspan: card texts [6]/[7] and table cells 6 to 8; two zero wingspans tie.
        if(statSelected == "Wingspan")
        {
            CardCompareTabletexts[6].text = "Wingspan(m)";
            CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[6].fontStyle = FontStyle.Bold;

            player1cardtexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player1cardtexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player1cardtexts[6].fontStyle = FontStyle.Bold;
            player1cardtexts[7].fontStyle = FontStyle.Bold;

            player2cardtexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player2cardtexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player2cardtexts[6].fontStyle = FontStyle.Bold;
            player2cardtexts[7].fontStyle = FontStyle.Bold;

            yield return new WaitForSeconds(0.5f);
            CardCompareTabletexts[7].text = player1cardtexts[7].text;
            CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[7].fontStyle = FontStyle.Bold;
            CardCompareTabletexts[8].text = player2cardtexts[7].text;
            CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[8].fontStyle = FontStyle.Bold;

            yield return new WaitForSeconds(0.5f);

            player1cardtexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[6].fontStyle = FontStyle.Normal;
            player1cardtexts[7].fontStyle = FontStyle.Normal;
            player2cardtexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[6].fontStyle = FontStyle.Normal;
            player2cardtexts[7].fontStyle = FontStyle.Normal ;

            double p1wingspan = double.Parse(player1cardtexts[7].text);
            double p2wingspan = double.Parse(player2cardtexts[7].text);

            p1cs = p1wingspan.ToString();
            p2cs = p2wingspan.ToString();

            if (p1wingspan == p2wingspan)
            {
                Player1Score = Player1Score + 1;
                Player2Score = Player2Score + 1;
                roundwinner = 3;


                CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[6].fontStyle = FontStyle.Normal;
            }

            else if (p1wingspan > p2wingspan)
            {
                Player1Score = Player1Score + 1;
                roundwinner = 1;
                CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[8].fontStyle = FontStyle.Normal;
                CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[6].fontStyle = FontStyle.Normal;
            }

            else
            {
                Player2Score = Player2Score + 1;
                roundwinner = 2;
                CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[7].fontStyle = FontStyle.Normal;
                CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[6].fontStyle = FontStyle.Normal;
            }
        }

        // Weight: card texts [8]/[9] and table cells 9 to 11, compared as whole numbers.
        if(statSelected == "Weight")
        {
            CardCompareTabletexts[9].text = "Weight(kg)";
            CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[9].fontStyle = FontStyle.Bold;

            player1cardtexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player1cardtexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player1cardtexts[8].fontStyle = FontStyle.Bold;
            player1cardtexts[9].fontStyle = FontStyle.Bold;

            player2cardtexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player2cardtexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player2cardtexts[8].fontStyle = FontStyle.Bold;
            player2cardtexts[9].fontStyle = FontStyle.Bold;

            yield return new WaitForSeconds(0.5f);
            CardCompareTabletexts[10].text = player1cardtexts[9].text;
            CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[10].fontStyle = FontStyle.Bold;
            CardCompareTabletexts[11].text = player2cardtexts[9].text;
            CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[11].fontStyle = FontStyle.Bold;

            yield return new WaitForSeconds(0.5f);

            player1cardtexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[8].fontStyle = FontStyle.Normal;
            player1cardtexts[9].fontStyle = FontStyle.Normal;
            player2cardtexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[8].fontStyle = FontStyle.Normal;
            player2cardtexts[9].fontStyle = FontStyle.Normal;

            double p1weight = double.Parse(player1cardtexts[9].text);
            double p2weight = double.Parse(player2cardtexts[9].text);

            p1cs = p1weight.ToString();
            p2cs = p2weight.ToString();

            if (p1weight == p2weight)
            {
                Player1Score = Player1Score + 1;
                Player2Score = Player2Score + 1;
                roundwinner = 3;


                CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[9].fontStyle = FontStyle.Normal;
            }

            else if (p1weight > p2weight)
            {
                Player1Score = Player1Score + 1;
                roundwinner = 1;
                CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[11].fontStyle = FontStyle.Normal;
                CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[9].fontStyle = FontStyle.Normal;
            }

            else
            {
                Player2Score = Player2Score + 1;
                roundwinner = 2;
                CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[10].fontStyle = FontStyle.Normal;
                CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[9].fontStyle = FontStyle.Normal;
            }
        }

        // Speed: card texts [10]/[11] and table cells 12 to 14, compared as whole numbers.
        if(statSelected == "Speed")
        {
            CardCompareTabletexts[12].text = "Speed(km/h)";
            CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[12].fontStyle = FontStyle.Bold;

            player1cardtexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player1cardtexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player1cardtexts[10].fontStyle = FontStyle.Bold;
            player1cardtexts[11].fontStyle = FontStyle.Bold;
            player2cardtexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player2cardtexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            player2cardtexts[10].fontStyle = FontStyle.Bold;
            player2cardtexts[11].fontStyle = FontStyle.Bold;

            yield return new WaitForSeconds(0.5f);
            CardCompareTabletexts[13].text = player1cardtexts[11].text;
            CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[13].fontStyle = FontStyle.Bold;
            CardCompareTabletexts[14].text = player2cardtexts[11].text;
            CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[14].fontStyle = FontStyle.Bold;

            yield return new WaitForSeconds(0.5f);

            player1cardtexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[10].fontStyle = FontStyle.Normal;
            player1cardtexts[11].fontStyle = FontStyle.Normal;
            player2cardtexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[10].fontStyle = FontStyle.Normal;
            player2cardtexts[11].fontStyle = FontStyle.Normal;

            double p1speed = double.Parse(player1cardtexts[11].text);
            double p2speed = double.Parse(player2cardtexts[11].text);

            p1cs = p1speed.ToString();
            p2cs = p2speed.ToString();

            if (p1speed == p2speed)
            {
                Player1Score = Player1Score + 1;
                Player2Score = Player2Score + 1;
                roundwinner = 3;


                CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[12].fontStyle = FontStyle.Normal;
            }

            else if (p1speed > p2speed)
            {
                Player1Score = Player1Score + 1;
                roundwinner = 1;
                CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[14].fontStyle = FontStyle.Normal;
                CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[12].fontStyle = FontStyle.Normal;
            }

            else
            {
                Player2Score = Player2Score + 1;
                roundwinner = 2;
                CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[13].fontStyle = FontStyle.Normal;
                CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[12].fontStyle = FontStyle.Normal;
            }


        }

        yield return new WaitForSeconds(0.5f);

        updateScore();

        yield return new WaitForSeconds(1.0f);


        // Clears all fifteen table cells so the next round starts with an empty table.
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


       

        // Exact equality is enough because a round adds at most one point per side. When both
        // reach 14 together, from 13 each and a tie, this first test fires and GameOver reports a
        // draw.
        if (Player1Score == 14)//p1 
        {
            GameOver();
        }

        else if (Player2Score == 14) //p2
        {
            GameOver();
        }

        
        else
        {


            // Starts the next round from a fresh turnstart and startTime.
            turn = turn + 1;

            DateTime systemTime = System.DateTime.Now;
            GameObject.Find("Main Library").GetComponent<TheLibrary>().turnstart = systemTime;
            startTime = Time.time;

            // After the first round the scoring overlay runs before round 2 is dealt;
            // explainPoints calls gameTurns at its last step.
            if(turn == 2)
            {
                explainPoints();
            }

            else
            {
                gameTurns();
            }

        }


    }

    /// <summary>
    /// Continues the shared tutorial counter with the scoring overlay: step 5 opens it, steps 6 and
    /// 7 change the text, and step 8 closes it and deals the next round. oneStatComparisson makes
    /// the first call after round 1, and the match stays paused until step 8. The step numbers rely
    /// on cardSelector having raised tutorial to 4 beforehand.
    /// </summary>
    public void explainPoints()
    {
        tutorial = tutorial + 1;

        
        if (tutorial == 5)
        {
            GameObject Canvas = GameObject.Find("Canvas_TutorialScoring");
            Canvas canvas = Canvas.GetComponent<Canvas>();
            canvas.enabled = true;

            GameObject Text = GameObject.Find("TutorialScoringText");
            Text text = Text.GetComponent<Text>();
            text.text = "As each round is scored. Points are marked under each players name.\n" +
                                    "The first person to reach 14 points wins.";
        }

        if (tutorial == 6)
        {
            GameObject Text = GameObject.Find("TutorialScoringText");
            Text text = Text.GetComponent<Text>();
            text.text = "If a stat selected is equal both players gain a point.\n" +
                        "If both players reach 14 points at the same time, it's a draw.\n" +
                        "A draw rewards both players as winners.";
        }

        if (tutorial == 7)
        {


            GameObject Text = GameObject.Find("TutorialScoringText");
            Text text = Text.GetComponent<Text>();
            text.text = "If a player runs out of cards, points are awarded to their opponent for each card their opponent has left.\n" +
                                    "After which the player with the most points win.";

        }

        if (tutorial == 8)
        {
            GameObject Canvas = GameObject.Find("Canvas_TutorialScoring");
            Canvas canvas = Canvas.GetComponent<Canvas>();
            canvas.enabled = false;
            gameTurns();
        }
    }

    /// <summary>
    /// Works out how many unplayed cards each side still holds, then either ends the game or starts
    /// paying those cards out as points.
    /// </summary>
    void aPlayerRanOutOfCards()
    {

        int cn = 0;
        int cardnumber = 0;


        // Counts every occupied slot of the player's deck, not only those before the current
        // round.
        for (var c = 1; c < 31; c++)
        {

            string cid = "p1c" + c;
            string cardindeck = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cid];
            cardnumber = int.Parse(cardindeck);


            if (cardnumber > 0)
            {
                cn++;

            }

        }

        // Unplayed cards, counting the one due this round, are the occupied slots minus (turn + 3)
        // plus one, which is occupied - 2 - turn. Example: 15 occupied AI slots at turn 8 give 15
        // - 2 - 8 = 5 cards, the 11th to 15th. For the side that ran out at the first round it
        // could not fill, this comes to 0.
        cn = cn - 2;

        player1cardsleft = cn - turn;

        cn = 0;

        cardnumber = 0;


        for (var c = 1; c < 31; c++)
        {

            string cid = "AIcard" + c;
            string cardindeck = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cid];
            cardnumber = int.Parse(cardindeck);


            if (cardnumber > 0)
            {
                cn++;

            }

        }

        cn = cn - 2;

        player2cardsleft = cn - turn;

        // When neither side has cards to add, the scores stand and the game ends.
        if (player1cardsleft == 0 && player2cardsleft == 0)
        {
            GameOver();
        }

        else
        {
            // A side with cards left gets them as points only if that could at least draw level;
            // otherwise the game ends at once. Example: player 12, AI 4 with 5 cards left gives 4
            // + 5 = 9, less than 12, so GameOver runs immediately.
            if (player1cardsleft > 0)
            {
                int p1=Player1Score+player1cardsleft;

                if (p1 >= Player2Score)
                {
                    StartCoroutine(addPointsToPlayerWithCardsLeft());
                }

                else
                {
                    GameOver();
                }
            }

            if (player2cardsleft > 0)
            {
                int p2 = Player2Score + player2cardsleft;

                if (p2 >= Player1Score)
                {
                    StartCoroutine(addPointsToPlayerWithCardsLeft());
                }

                else
                {
                    GameOver();
                }
            }

        }
    }

    /// <summary>
    /// Adds one point per leftover card, one second apart, counting the remaining cards down on the
    /// result panel, and ends the game as soon as a side reaches 14.
    /// </summary>
    IEnumerator addPointsToPlayerWithCardsLeft()
    {
        yield return 0;

        string player1name = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"];
        string player2name = "AI";

        if (player1cardsleft > 0)
        {
            GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
            Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();

            // Text [2] is cleared too, while the turn messages only set [0] and [1].
            CardCompareResulttexts[0].text = player1name + "\nHas " + player1cardsleft + " cards left";
            CardCompareResulttexts[1].text = string.Empty;
            CardCompareResulttexts[2].text = string.Empty;

            Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();

            canvas_Result.enabled = true;

            // prevMoves is only the counter shown on screen; the loop bound stays
            // player1cardsleft.
            int prevMoves = player1cardsleft;

            for (var i = 0; i < player1cardsleft; i++)
            {
                Player1Score = Player1Score + 1;

                updateScore();

                // Ends the game half a second after 14 is reached. Example: 10 points with 5 cards
                // left reaches 14 on the fourth card, and the fifth is never added.
                if (Player1Score == 14)
                {
                    i = player1cardsleft;
                    yield return new WaitForSeconds(0.5f);

                    GameOver();
                    yield break;

                }
                yield return new WaitForSeconds(0.5f);


                prevMoves--;
                CardCompareResulttexts[0].text = player1name + "\nHas " + prevMoves + " cards left";

                yield return new WaitForSeconds(0.5f);

            }

        }

        // Runs after the player's loop has finished; with only one side holding cards, only one of
        // the two loops adds anything.
        if (player2cardsleft > 0)
        {
            GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
            Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();

            CardCompareResulttexts[0].text = player2name + "\nHas " + player2cardsleft + " cards left";
            CardCompareResulttexts[1].text = string.Empty;
            CardCompareResulttexts[2].text = string.Empty;

            Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();

            canvas_Result.enabled = true;

            int prevMoves = player2cardsleft;

            for (var i = 0; i < player2cardsleft; i++)
            {
                Player2Score = Player2Score + 1;

                updateScore();

                // Same stop at 14 for the AI.
                if (Player2Score == 14)
                {
                    i = player2cardsleft;
                    yield return new WaitForSeconds(0.5f);

                    GameOver();
                    yield break;
                }

                yield return new WaitForSeconds(0.5f);

                prevMoves--;
                CardCompareResulttexts[0].text = player2name + "\nHas " + prevMoves + " cards left";

                yield return new WaitForSeconds(0.5f);

            }
        }

        // Runs after the counting loops finish. A loop that reached 14 has already called
        // `GameOver` and ended here.
        GameOver();
    }

    /// <summary>
    /// Shows the final result and posts it. Victory and defeat are judged from the local player's
    /// side using playerNumber. GameWinner (1, 2 or 3) is sent in a WWWForm together with the user
    /// ID from SceneDataShare, and recordGameWinner handles the reply.
    /// </summary>
    void GameOver()
    {
        GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
        Canvas CardCompareResultcanvas = Canvas_CardCompareResult.GetComponent<Canvas>();

        GameObject Canvas_CardCompareFinalResult = GameObject.Find("Canvas_CardCompareFinalResult");
        Canvas CardCompareFinalResultcanvas = Canvas_CardCompareFinalResult.GetComponent<Canvas>();

        GameObject GameWinnerObj = GameObject.Find("GameWinner");
        Text GameWinnerText = GameWinnerObj.GetComponentInChildren<Text>();



        if (Player1Score == Player2Score)
        {
            // Rich-text colour tags set the colour of the result word.
            GameWinnerText.text = "<color=#001CFFFF>DRAW</color>";
            GameWinner = 3;
        }
        else if (Player1Score > Player2Score)
        {
            // With playerNumber fixed at 1, player 1 ahead shows VICTORY and player 2 ahead shows
            // DEFEAT.
            if (playerNumber == 1)
            {
                GameWinnerText.text = "<color=#24942DFF>VICTORY</color>";
            }
            else
            {
                GameWinnerText.text = "<color=#FF0000FF>DEFEAT</color>";
            }
            GameWinner = 1;
        }
        else
        {
            if (playerNumber == 2)
            {
                GameWinnerText.text = "<color=#24942DFF>VICTORY</color>";
            }
            else
            {
                GameWinnerText.text = "<color=#FF0000FF>DEFEAT</color>";
            }

            GameWinner = 2;
        }

        // The round result panel is closed so only the final result remains.
        CardCompareResultcanvas.enabled = false;
        CardCompareFinalResultcanvas.enabled = true;

        WWWForm form = new WWWForm();


        form.AddField("ID", SceneDataShare.userID);
        form.AddField("winner", GameWinner);


        string url = "https://game-server.example/unityttdinobattleoverai.php";
        // Passing a form makes WWW send a POST, and the request starts when the object is created.
        WWW www = new WWW(url, form);


        StartCoroutine(recordGameWinner(www));

    }

    /// <summary>
    /// Waits for the post. On success it raises the library's justregistered counter, enables
    /// click-to-leave, shows the chest, credits coins locally (100 for a draw or a win, 50 for a
    /// loss), clears both stored selections and returns to "Main" after 12 seconds. On failure it
    /// loads "BattleLoader" at once, with no coins credited and the selections left as they were.
    /// </summary>
    IEnumerator recordGameWinner(WWW www)
    {
        // Yielding a WWW resumes once the request has finished, with or without an error.
        yield return www;

        if (www.error == null)
        {
            // Stored as a string, so it is parsed, raised by one and written back; double.Parse
            // throws if the value is not numeric.
            double justregistered = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"]);
            justregistered = justregistered + 1;
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"] = justregistered.ToString();

            gameOver = true;

            GameObject chestObject = GameObject.Find("chest");
            Image chestImage = chestObject.GetComponent<Image>();
            chestImage.enabled = true;



            GameObject RewardText = GameObject.Find("RewardText");
            Text Rewardtext = RewardText.GetComponent<Text>();
            GameObject Coins3secs = GameObject.Find("Coins3secs");
            GameObject Coins6secs = GameObject.Find("Coins6secs");


            // A draw plays the shorter coin effect with 100 coins; a win plays the longer one with
            // 100, and a loss the shorter one with 50.
            if (Player1Score == Player2Score)
            {
                Coins3secs.GetComponent<ParticleSystem>().Play();
                Rewardtext.text = "You received 100 Coins";
                double playerbalance = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);

                playerbalance = playerbalance + 100;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = playerbalance.ToString();


            }

            else if (Player1Score > Player2Score)
            {
                if (playerNumber == 1)
                {
                    Coins6secs.GetComponent<ParticleSystem>().Play();
                    Rewardtext.text = "You received 100 Coins";
                    double playerbalance = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);

                    playerbalance = playerbalance + 100;
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = playerbalance.ToString();
                }

                else
                {
                    Coins3secs.GetComponent<ParticleSystem>().Play();
                    Rewardtext.text = "You received 50 Coins"; 
                    double playerbalance = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);

                    playerbalance = playerbalance + 50;
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = playerbalance.ToString();
                }

            }

            else
            {
                if (playerNumber == 2)
                {
                    Coins6secs.GetComponent<ParticleSystem>().Play();
                    Rewardtext.text = "You received 100 Coins";
                    double playerbalance = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);

                    playerbalance = playerbalance + 100;
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = playerbalance.ToString();
                }

                else
                {
                    Coins3secs.GetComponent<ParticleSystem>().Play();
                    Rewardtext.text = "You received 50 Coins";
                    double playerbalance = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);

                    playerbalance = playerbalance + 50;
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = playerbalance.ToString();
                }
            }

            // ShowDeck skips card selection whenever p1cselected is not "0", so both keys are
            // cleared for the next match.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1cselected"] = "0";
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2cselected"] = "0";



            // A click during this wait leaves earlier through Update.
            yield return new WaitForSeconds(12.0f);

            SceneManager.LoadScene("Main");
        }

        else
        {
            SceneManager.LoadScene("BattleLoader");
        }

    }

    /// <summary>
    /// Redraws the 14 score pips per side: all are blanked first, then pips 1 up to the score are
    /// filled, orange for the player and blue for the AI. Blanking first matters because
    /// setGameTurns lowers the scores back to 0. Example: a score of 3 colours p1score1 to
    /// p1score3.
    /// </summary>
    void updateScore()
    {

        for (var c = 1; c <= 14; c++)
        {
            string pos = "p1score" + c;
            GameObject CardScore = GameObject.Find(pos);
            Image CardScoreimages = CardScore.GetComponent<Image>();

            CardScoreimages.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blank"];
        }

        for (var c = 1; c <= 14; c++)
        {
            string pos = "p2score" + c;
            GameObject CardScore = GameObject.Find(pos);
            Image CardScoreimages = CardScore.GetComponent<Image>();

            CardScoreimages.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blank"];
        }

        for (var c = 1; c <= Player1Score; c++)
        {
            string pos = "p1score" + c;
            GameObject CardScore = GameObject.Find(pos);
            Image CardScoreimages = CardScore.GetComponent<Image>();

            CardScoreimages.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["orange"];
        }

        for (var c = 1; c <= Player2Score; c++)
        {
            string pos = "p2score" + c;
            GameObject CardScore = GameObject.Find(pos);
            Image CardScoreimages = CardScore.GetComponent<Image>();

            CardScoreimages.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
        }

    }

    /// <summary>
    /// Hides the stat-button canvas by disabling its Canvas component, which keeps the object
    /// active and findable.
    /// </summary>
    public void hideButtonsOnCards()
    {

        GameObject Canvas = GameObject.Find("Canvas_PlayerButtons");
        Canvas canvas = Canvas.GetComponent<Canvas>();
        canvas.enabled = false;
    }

    /// <summary>
    /// Sets cardsneeded from the library's need tables for the card's rarity. The nested tests let
    /// each higher level overwrite the one below, so the result is need{rarity}{level} for levels 1
    /// to 9, 0 from level 10 up, and 1 for a level below 1 or a rarity other than white, green,
    /// blue, purple or orange. Example: a blue card at level 4 reads needblue4, and at level 12 the
    /// result is 0.
    /// </summary>
    void cardlevelcalc(int cardNumber, int cardLevel)
    {

        string cardcountnameString = "card" + cardNumber;
        // Parsed as a number, so a non-numeric count stops the method with an exception.
        double cardcount = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardcountnameString]);

        string cardraritystring = "card" + cardNumber + "cardrarity";
        string cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardraritystring];

        // Default kept when no rarity or level branch below applies.
        cardsneeded = 1;

        if (cardrarity == "white")
        {
            if (cardLevel >= 1)
            {
                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite1"]);

                if (cardLevel >= 2)
                {
                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite2"]);

                    if (cardLevel >= 3)
                    {
                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite3"]);

                        if (cardLevel >= 4)
                        {
                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite4"]);

                            if (cardLevel >= 5)
                            {
                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite5"]);

                                if (cardLevel >= 6)
                                {
                                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite6"]);

                                    if (cardLevel >= 7)
                                    {
                                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite7"]);

                                        if (cardLevel >= 8)
                                        {
                                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite8"]);

                                            if (cardLevel >= 9)
                                            {
                                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite9"]);

                                                // Level 10 and above needs nothing more, so the
                                                // result is 0.
                                                if (cardLevel >= 10)
                                                {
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


        // Same ladder for green cards, reading needgreen1 to needgreen9.
        if (cardrarity == "green")
        {
            if (cardLevel >= 1)
            {
                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen1"]);

                if (cardLevel >= 2)
                {
                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen2"]);

                    if (cardLevel >= 3)
                    {
                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen3"]);

                        if (cardLevel >= 4)
                        {
                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen4"]);

                            if (cardLevel >= 5)
                            {
                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen5"]);

                                if (cardLevel >= 6)
                                {
                                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen6"]);

                                    if (cardLevel >= 7)
                                    {
                                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen7"]);

                                        if (cardLevel >= 8)
                                        {
                                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen8"]);

                                            if (cardLevel >= 9)
                                            {
                                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen9"]);

                                                if (cardLevel >= 10)
                                                {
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


        // Same ladder for blue cards, reading needblue1 to needblue9.
        if (cardrarity == "blue")
        {
            if (cardLevel >= 1)
            {
                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue1"]);

                if (cardLevel >= 2)
                {
                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue2"]);

                    if (cardLevel >= 3)
                    {
                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue3"]);

                        if (cardLevel >= 4)
                        {
                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue4"]);

                            if (cardLevel >= 5)
                            {
                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue5"]);

                                if (cardLevel >= 6)
                                {
                                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue6"]);

                                    if (cardLevel >= 7)
                                    {
                                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue7"]);

                                        if (cardLevel >= 8)
                                        {
                                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue8"]);

                                            if (cardLevel >= 9)
                                            {
                                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue9"]);

                                                if (cardLevel >= 10)
                                                {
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

        // Same ladder for purple cards, reading needpurple1 to needpurple9.
        if (cardrarity == "purple")
        {
            if (cardLevel >= 1)
            {
                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple1"]);

                if (cardLevel >= 2)
                {
                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple2"]);

                    if (cardLevel >= 3)
                    {
                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple3"]);

                        if (cardLevel >= 4)
                        {
                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple4"]);

                            if (cardLevel >= 5)
                            {
                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple5"]);

                                if (cardLevel >= 6)
                                {
                                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple6"]);

                                    if (cardLevel >= 7)
                                    {
                                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple7"]);

                                        if (cardLevel >= 8)
                                        {
                                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple8"]);

                                            if (cardLevel >= 9)
                                            {
                                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple9"]);

                                                if (cardLevel >= 10)
                                                {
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

        // Same ladder for orange cards, reading needorange1 to needorange9.
        if (cardrarity == "orange")
        {
            if (cardLevel >= 1)
            {
                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange1"]);

                if (cardLevel >= 2)
                {
                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange2"]);

                    if (cardLevel >= 3)
                    {
                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange3"]);

                        if (cardLevel >= 4)
                        {
                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange4"]);

                            if (cardLevel >= 5)
                            {
                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange5"]);

                                if (cardLevel >= 6)
                                {
                                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange6"]);

                                    if (cardLevel >= 7)
                                    {
                                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange7"]);

                                        if (cardLevel >= 8)
                                        {
                                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange8"]);

                                            if (cardLevel >= 9)
                                            {
                                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange9"]);

                                                if (cardLevel >= 10)
                                                {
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

    /// <summary>
    /// Returns the text that follows the first occurrence of index, up to the next "|". Example:
    /// "ID:7|name:abc|" with index "name:" gives "abc". If index is absent, IndexOf returns -1, so
    /// the result starts at position index.Length - 1 instead of failing.
    /// </summary>
    string GetDataValue(string data, string index)
    {
        string value = data.Substring(data.IndexOf(index) + index.Length);
        // Without a later "|", everything after the key is returned.
        if (value.Contains("|")) value = value.Remove(value.IndexOf("|"));
        return value;
    }

}
