/*
 * Runs one ranked two-player card battle. An opening round has each side pick one of three cards,
 * then compares all five stats to decide who starts; alternating play turns follow, where the
 * player in control picks one stat of each side's next card. Card lists, levels, card data and
 * colours come from the TheLibrary component on "Main Library", and each move is posted to the
 * game server by WWW form, with coroutines awaiting the replies and starting the next step. Update
 * runs the countdown chosen by the phase flags, polls for the opponent's move each second and
 * auto-picks at zero. Any request error reloads BattleLoader.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;

/// <summary>
/// Every UI object is found by its scene name through GameObject.Find, which returns null for a
/// missing name, so renaming an object in the scene makes the matching lookup here fail with a null
/// reference.
/// </summary>
public class BattleRanked : MonoBehaviour {

    /// <summary>
    /// Set only when a rewarded video finishes in HandleShowResult; recordGameWinner then triples
    /// both the winner and the loser coin rewards.
    /// </summary>
    bool videowatched;
    /// <summary>
    /// Filled in Start from the library's "servertime" string after its separators are rewritten so
    /// Convert.ToDateTime can parse it.
    /// </summary>
    DateTime serverTime;
    private string[] playerDetails;
    public string[] messagesDetails;
    /// <summary>
    /// While true, Update runs the local card-select countdown. It is cleared as soon as the
    /// library shows a selection for this player or the countdown reaches zero, so the selection is
    /// sent only once.
    /// </summary>
    private bool cardSelect;
    /// <summary>
    /// Set by firstCardSelected when the opponent's choice is still "0", after which Update polls
    /// the server each second. It is checked with else-if after cardSelect, so the two select
    /// countdowns never run in the same frame, and serverCheckedForOpponentsSelect ignores replies
    /// that arrive after it was cleared.
    /// </summary>
    private bool cardOpponentSelect;
    /// <summary>
    /// True while a play turn's 25-second countdown runs in Update. It is cleared when a stat is
    /// chosen, picked at timeout, reported by the server or when a deck is empty, and
    /// serverCheckedForOpponentsTurn checks it so a late poll reply cannot start a second
    /// comparison.
    /// </summary>
    private bool gameTurn;
    private bool battleLog;
    /// <summary>
    /// When true, Update walks a highlight across the five stat buttons every buttoninterval
    /// seconds; gameTurns sets it when the local player controls the turn and each turn-ending path
    /// clears it.
    /// </summary>
    public bool playerCardButtons;
    /// <summary>
    /// Set true in gameTurns when the opponent controls the turn, and back to false when the turn's
    /// countdown runs out.
    /// </summary>
    private bool checkOpponentsTurnTaken;
    /// <summary>
    /// Next whole-second mark, measured from startTime, at which Update refreshes a countdown;
    /// gameTurns resets it to 0. Each tick adds interval, so if frames fall behind by several
    /// seconds the countdown catches up one second per frame.
    /// </summary>
    float nextTime;
    /// <summary>
    /// Next mark at which the opponent may be polled; it is advanced by checkOpponentTurnInterval,
    /// so Update starts at most one server request per second.
    /// </summary>
    float nextTimeCheckOpponent;
    /// <summary>
    /// Next mark for moving the stat-button highlight, advanced by buttoninterval each step.
    /// </summary>
    float nextButtonTime;
    /// <summary>
    /// Being an int, each tick adds whole seconds, so TimeSpan.FromSeconds(nextTime) in Update
    /// always lands on a full second and the seconds component shown never skips a fraction.
    /// </summary>
    int interval = 1; // the interval in seconds from the last action, set it as the time you need
    /// <summary>
    /// Poll spacing in seconds for both opponent checks in Update.
    /// </summary>
    int checkOpponentTurnInterval = 1;
    /// <summary>
    /// Highlight step of a quarter second, so one lap over the five buttons takes 1.25 seconds.
    /// </summary>
    float buttoninterval = 0.25f;
    /// <summary>
    /// Index into the button-name array in Update, kept in 1..5: after Speed (5) it wraps back to
    /// Height (1).
    /// </summary>
    int nextButtonInt = 1;
    /// <summary>
    /// Length of the current countdown. ShowDeck and gameTurns set it to a time plus 25 seconds
    /// minus that same time, so it is always 25 seconds; Update subtracts nextTime from it to get
    /// the seconds left.
    /// </summary>
    System.TimeSpan timeDifference;
    /// <summary>
    /// Set at the start of recordGameWinner; from then on any mouse click in Update loads the Main
    /// scene, even before the 12-second reward pause ends.
    /// </summary>
    bool gameOver;
    /// <summary>
    /// Base time for elapsedTime. Update's countdowns and the card-flip loops in both comparison
    /// coroutines all measure from it, so each phase resets it before it starts counting.
    /// </summary>
    private float startTime;
    private float elapsedTime;
    /// <summary>
    /// Whole seconds left at the last tick. Below 10 the countdown labels blink, and at zero the
    /// automatic action fires.
    /// </summary>
    int TimeLeft;
    /// <summary>
    /// Cached in Start: the text objects for the select countdown, the opponent-wait countdown and
    /// the play-turn countdown.
    /// </summary>
    Text CardCompareTimeLeftText;
    Text CardSelectTimeLeftText;
    Text CardCompareWinnerTimeLeftText;

    /// <summary>
    /// 1 or 2, parsed in Start from the library. It builds names such as "CardComparePlayer1Card"
    /// and keys such as "p1cselected", with opponentNumber giving the other side.
    /// </summary>
    int playerNumber;
    int opponentNumber;
    /// <summary>
    /// Set by cardlevelcalc to the entry for the card's rarity and level, 0 from level 10 up.
    /// </summary>
    int cardsneeded;
    public int cardselectedlevel;
    /// <summary>
    /// One of "Height", "Length", "Wingspan", "Weight" or "Speed". playerEndsPlayersTurn posts it,
    /// endPlayerTurn picks it at random, and the server's reply overwrites it before
    /// oneStatComparisson matches it against those five names.
    /// </summary>
    public string statSelected;
    /// <summary>
    /// Slot number (1 to 30) chosen by AutoSelectPlayerCard; the opponent's slot below is likewise
    /// set by AutoSelectOpponentCard.
    /// </summary>
    int playercardSelected;
    int opponentcardSelected;
    /// <summary>
    /// Round counter posted with every update. It is 1 for the first play turn after the opening
    /// comparison and indexes playerorder; the current turn's card is the (turn + 3)th owned card
    /// in each deck.
    /// </summary>
    int turn;
    /// <summary>
    /// Points shown as pips by updateScore. The opening comparison counts stat wins here,
    /// setGameTurns clears them to 0, and the first score to reach exactly 14 in a play turn ends
    /// the match.
    /// </summary>
    int Player1Score;
    int Player2Score;
    /// <summary>
    /// Holds "1", "2" or "draw": who won the opening comparison, and therefore which order array is
    /// used. A draw is replaced by a random "1" or "2", and the server's reply in gameTurnsSet has
    /// the final say.
    /// </summary>
    string winner;
    /// <summary>
    /// Whose turn each round is, indexed by turn; index 0 is never read because turns start at 1.
    /// </summary>
    int[] playerorder;
    /// <summary>
    /// 1 or 2, copied from playerorder[turn] in gameTurns; compared with playerNumber and
    /// opponentNumber to decide which client picks the stat.
    /// </summary>
    int playerturn;
    /// <summary>
    /// Cards each player holds beyond the current turn, counted in aPlayerRanOutOfCards; the bonus
    /// coroutine awards one point per card.
    /// </summary>
    int player1cardsleft;
    int player2cardsleft;
    /// <summary>
    /// 1, 2, or 3 for a draw, from the final scores; posted to the game-over endpoint and set again
    /// in recordGameWinner.
    /// </summary>
    int GameWinner;
    /// <summary>
    /// Match type from the library's "matchtype" entry, sent as the "gametype" field in every
    /// per-turn request.
    /// </summary>
    string gameType;

    /// <summary>
    /// Card-back image over the opponent's compare card. A flip hides it once the card is edge-on,
    /// and gameTurns shows it again so each new card starts face down; the small copy below covers
    /// the opponent's mini card on the stat-button canvas.
    /// </summary>
    GameObject OpponentCardCompareCardBack;
    Image OpponentCardCompareCardBackImage;

    GameObject smallOpponentCardCompareCardBack;
    Image smallOpponentCardCompareCardBackImage;

    private void Start()
    {
        // Ads are initialized here so GameOver can later ask whether the rewarded video is ready;
        // if they were already initialized, the call is skipped and only a warning is logged.
        string myGameId = "YOUR_UNITY_ADS_GAME_ID";

        if (string.IsNullOrEmpty(myGameId))
        {
            Debug.LogError("Unable to initialize Unity Ads without a valid Game ID.");
        }

        if (Advertisement.isInitialized)
        {
            Debug.LogWarning("Unity Ads is already initialized.");
        }
        else {
            Advertisement.Initialize(myGameId);
        }

        // The library component is looked up by name each time it is used, so the "Main Library"
        // object must exist in this scene.
        gameType = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["matchtype"];
        // The chest and both coin particle systems stay hidden or stopped until recordGameWinner
        // shows the reward, and the stat-button canvas starts hidden.
        GameObject chest = GameObject.Find("chest");
        Image chest_image = chest.GetComponent<Image>();
        chest_image.enabled = false;
        GameObject Coins3secs = GameObject.Find("Coins3secs");
        GameObject Coins6secs = GameObject.Find("Coins6secs");
        Coins6secs.GetComponent<ParticleSystem>().Stop();
        Coins3secs.GetComponent<ParticleSystem>().Stop();
        hideButtonsOnCards();

        // The server time arrives with underscores and dashes, which are rewritten to colons and
        // slashes first. Convert.ToDateTime then parses with the current culture and throws a
        // FormatException on text it cannot read.
        string dateString = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["servertime"].ToString();
        dateString = dateString.Replace('_', ':');
        dateString = dateString.Replace('-', '/');
        serverTime = Convert.ToDateTime(dateString);

        // The compare countdown starts blank; it only shows numbers while waiting for the
        // opponent's card.
        GameObject CardCompareTime = GameObject.Find("CardCompareTimeLeft");
        CardCompareTimeLeftText = CardCompareTime.GetComponent<Text>();
        CardCompareTimeLeftText.text = string.Empty;

        GameObject CardSelectTime = GameObject.Find("CardSelectTimeLeft");
        CardSelectTimeLeftText = CardSelectTime.GetComponent<Text>();

        GameObject CardCompareWinnerTime = GameObject.Find("CardCompareWinnerTimeLeft");
        CardCompareWinnerTimeLeftText = CardCompareWinnerTime.GetComponent<Text>();

        // Int32.Parse throws if either entry is not a number, and every object name built from
        // these values assumes 1 or 2.
        playerNumber = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playernumber"]);
        opponentNumber = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentnumber"]);

        // The opponent's card back is loaded from their own sprite name under the Resources folder
        // "Images/". Resources.Load returns null when no sprite has that path, which leaves the
        // image without a sprite.
        string CardCompareOpponentCardBackString = "CardComparePlayer" + opponentNumber + "CB";
        OpponentCardCompareCardBack = GameObject.Find(CardCompareOpponentCardBackString);
        OpponentCardCompareCardBackImage = OpponentCardCompareCardBack.GetComponent<Image>();

        string cardback = "Images/"+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentcardback"];
        OpponentCardCompareCardBackImage.sprite = Resources.Load<Sprite>(cardback);
        OpponentCardCompareCardBackImage.enabled = true;

        // The same back goes on the small opponent card on the stat-button canvas.
        string ButtonsCardBackString = "CardButtonsPlayer" + opponentNumber + "CB";
        smallOpponentCardCompareCardBack = GameObject.Find(ButtonsCardBackString);
        smallOpponentCardCompareCardBackImage = smallOpponentCardCompareCardBack.GetComponent<Image>();
        smallOpponentCardCompareCardBackImage.sprite = Resources.Load<Sprite>(cardback);
        smallOpponentCardCompareCardBackImage.enabled = true;

        Debug.Log(GameObject.Find("Main Library").GetComponent<TheLibrary>().selectWinner);
        // A non-zero opening winner in the library means the match is being resumed past the
        // opening comparison. The order, turn start, names and score are rebuilt, and play
        // continues directly in gameTurns.
        if (GameObject.Find("Main Library").GetComponent<TheLibrary>().selectWinner != 0)
        {
            winner = GameObject.Find("Main Library").GetComponent<TheLibrary>().selectWinner.ToString();
            // The turn read here only indexes the stored turn start times; it is replaced below by
            // the turn from the last match-log entry.
            turn = GameObject.Find("Main Library").GetComponent<TheLibrary>().currenTurn;

            // playerorder1 gives player 1 the odd turns (1, 3, 5 and on) and playerorder2 gives
            // those turns to player 2. Both have 40 entries, so turns up to 39 can be looked up,
            // and oneStatComparisson's lookup of turn plus one works up to turn 38.
            int[] playerorder1 = new int[] { 0, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1 };
            int[] playerorder2 = new int[] { 0, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2 };

            // Only "1" and "2" assign an order; any other value leaves playerorder unset, and
            // gameTurns then fails when it indexes it.
            if (winner == "1")
            {
                playerorder = playerorder1;
            }
            if (winner == "2")
            {
                playerorder = playerorder2;
            }

            // The stored start of the current turn becomes the library's turnstart, which
            // gameTurns reads; startTime is set at the same moment so the countdown begins now.
            dateString = GameObject.Find("Main Library").GetComponent<TheLibrary>().datetime[turn].ToString();
            dateString = dateString.Replace('_', ':');
            dateString = dateString.Replace('-', '/');
            DateTime roundstart = Convert.ToDateTime(dateString);
            GameObject.Find("Main Library").GetComponent<TheLibrary>().turnstart = roundstart;
            startTime = Time.time;

            // Both name labels are filled because the compare canvas is shown without passing
            // through firstCardSelected.
            GameObject player1Object = GameObject.Find("CardComparePlayer1");
            Text player1text = player1Object.GetComponent<Text>();
            player1text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1name"];

            GameObject player2Object = GameObject.Find("CardComparePlayer2");
            Text player2text = player2Object.GetComponent<Text>();
            player2text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2name"];


            // The last match-log entry (length minus one) holds the turn to resume.
            int i = GameObject.Find("Main Library").GetComponent<TheLibrary>().matchloglength;
            i--;

            turn = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().turn[i]);
            // Replays the stored round winners for turns 1 to turn - 1: "1" scores player 1, "2"
            // scores player 2, and "3", a tied stat, scores both. For example, winners "1", "3",
            // "2" with turn 4 give 2 points to each side.
            for (int x = 1; x < turn; x++)
            {
                string gameWinner = GameObject.Find("Main Library").GetComponent<TheLibrary>().winner[x];
                if (gameWinner == "1")
                {
                    Player1Score++;
                }
                if (gameWinner == "2")
                {
                    Player2Score++;
                }
                if (gameWinner == "3")
                {
                    Player1Score++;
                    Player2Score++;
                }
            }

            // Draws the rebuilt score before play resumes.
            updateScore();
                
            // The compare canvas is enabled here because gameTurns fills the cards on it but does
            // not enable it.
            GameObject Canvas_CardCompare = GameObject.Find("Canvas_CardCompare");
            Canvas canvas_CardCompare = Canvas_CardCompare.GetComponent<Canvas>();
            canvas_CardCompare.enabled = true;

            gameTurns();
        }
        else if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1cselected"] != "0" && GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2cselected"] != "0") {
            firstCardSelected();
            
        }
        else {
            // Otherwise the select phase starts from the deck.
            ShowDeck();
        }
    }
    /// <summary>
    /// Each frame runs at most one of the two select countdowns, then the play-turn countdown, then
    /// the highlight cycle, then the game-over click check; each branch acts only when elapsedTime
    /// passes its own next mark.
    /// </summary>
    void Update()
    {
        // Recomputed every frame; each branch below compares it with its own next mark.
        elapsedTime = Time.time - startTime;

        // Local card-select countdown; checking once per whole second keeps the displayed count
        // and the library lookups to one per second.
        if (cardSelect){

            // Under 10 seconds the label's alpha ping-pongs between 0 and 1; with Time.time scaled
            // by 7.5, one full blink takes 2/7.5, about 0.27 seconds.
            if (TimeLeft<10){
                CardSelectTimeLeftText.color = new Color(CardSelectTimeLeftText.color.r, CardSelectTimeLeftText.color.g, CardSelectTimeLeftText.color.b, Mathf.PingPong(Time.time * 7.5f, 1));
            }

            // Runs once per second of elapsed time.
            if (elapsedTime >= nextTime){
                nextTime += interval;

                // Seconds left is the 25-second span minus the ticks passed, and only its seconds
                // component is used. After the first tick, 25 - 1 = 24 gives "24"; after 25 ticks
                // it is 0, which starts the auto-select.
                TimeSpan ts = timeDifference;
                TimeSpan ts2 = TimeSpan.FromSeconds(nextTime);
                TimeSpan ts3 = ts.Subtract(ts2);
                string t = ts3.Seconds.ToString("00");

                TimeLeft = int.Parse(t);

                // Colour bands: above 14 seconds black, 10 to 14 orange, 9 and below red, all
                // taken from the library's named colours.
                if (TimeLeft > 0){
                    CardSelectTimeLeftText.text = t;
                    if (TimeLeft > 14)
                    {
                        CardSelectTimeLeftText.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                    }
                    else if (TimeLeft > 9)
                    {
                        CardSelectTimeLeftText.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["orange"];
                    }
                    else {
                        CardSelectTimeLeftText.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["red"];
                    }

                    // This local string hides the integer field of the same name; it is only used
                    // to build the key "p1cselected" or "p2cselected".
                    string playerNumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playernumber"];
                    string playercardSelectedString = "p" + playerNumber + "cselected";
                    string playercardSelected = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playercardSelectedString];
                    // Any non-zero slot in the library ends this countdown and sends the choice;
                    // clearing cardSelect first stops a second send on the next tick.
                    if (playercardSelected != "0"){
                        cardSelect = false;
                        playerSelectedCard();

                    }

                }
                else {
                    // At zero, the first three owned cards are walked and one is sent on the
                    // player's behalf.
                    cardSelect = false;
                    AutoSelectPlayerCard();
                }
            }
        }

        else if (cardOpponentSelect)
        {
            // This branch runs instead of the select countdown, never together with it, while the
            // opponent's opening card is awaited.
            Debug.Log("cardOpponentSelect activated");

            if (TimeLeft<10){
                CardSelectTimeLeftText.color = new Color(CardSelectTimeLeftText.color.r, CardSelectTimeLeftText.color.g, CardSelectTimeLeftText.color.b, Mathf.PingPong(Time.time * 7.5f, 1));
            }

            // Once per second, the same countdown arithmetic as the select branch.
            if (elapsedTime >= nextTime){

                Debug.Log("cardOpponentSelect interval incremented");

                nextTime += interval;

                Debug.Log("nextTime: " + nextTime);

                TimeSpan ts = timeDifference;
                TimeSpan ts2 = TimeSpan.FromSeconds(nextTime);
                TimeSpan ts3 = ts.Subtract(ts2);
                string t = ts3.Seconds.ToString("00");
                // The compare label is looked up on every tick instead of using the cached field.
                GameObject CardCompareTime = GameObject.Find("CardCompareTimeLeft");
                Text CardCompareTimeText = CardCompareTime.GetComponent<Text>();
                CardCompareTimeText.text = t;

                // ToString("00") of a negative second gives a string such as "-01", which parses
                // to -1; the clamp turns it into 0 so the auto-select below fires.
                TimeLeft = int.Parse(t);
                if (TimeLeft < 0)
                {
                    TimeLeft = 0;
                }

                if (TimeLeft > 0){
                    // The number is written to the select-phase label as well as to the compare
                    // label.
                    CardSelectTimeLeftText.text = t;
                    if (TimeLeft > 14)
                    {
                        CardCompareTimeText.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                    }
                    else if (TimeLeft > 9)
                    {
                        CardCompareTimeText.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["orange"];
                    }
                    else {
                        CardCompareTimeText.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["red"];
                    }

                    // While time remains, the server is asked at most once per second whether the
                    // opponent has chosen; serverCheckedForOpponentsSelect handles the reply.
                    if (elapsedTime >= nextTimeCheckOpponent){
                        nextTimeCheckOpponent += checkOpponentTurnInterval;

                        checkServerForOpponentSelect();

                    }



                }
                else {
                    // At zero, the opponent's card is chosen locally and posted so the match can
                    // go on without them.
                    cardOpponentSelect = false;
                    AutoSelectOpponentCard();
                }
            }
        }
        // A separate if rather than else-if, so this per-turn countdown is checked even in frames
        // where a select branch ran.
        if (gameTurn){
            if (TimeLeft<10){
                CardCompareWinnerTimeLeftText.color = new Color(CardCompareWinnerTimeLeftText.color.r, CardCompareWinnerTimeLeftText.color.g, CardCompareWinnerTimeLeftText.color.b, Mathf.PingPong(Time.time * 7.5f, 1));
            }
            if (elapsedTime >= nextTime)
            {
                nextTime += interval;

                TimeSpan ts = timeDifference;
                TimeSpan ts2 = TimeSpan.FromSeconds(nextTime);
                TimeSpan ts3 = ts.Subtract(ts2);
                // Same countdown arithmetic as the select phase, over the 25 seconds set in
                // gameTurns.
                string t = ts3.Seconds.ToString("00");

                TimeLeft = int.Parse(t);
                if (TimeLeft < 0)
                {
                    TimeLeft = 0;
                }

                if (TimeLeft > 0){
                    CardCompareWinnerTimeLeftText.text = t;
                    if (TimeLeft > 14)
                    {
                        CardCompareWinnerTimeLeftText.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                    }
                    else if (TimeLeft > 9)
                    {
                        CardCompareWinnerTimeLeftText.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["orange"];
                    }
                    else {
                        CardCompareWinnerTimeLeftText.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["red"];
                    }

                    // The client polls the server for the chosen stat only when the opponent
                    // controls the turn; on the local player's turn the buttons end it.
                    if (playerturn == opponentNumber)
                    {
                        if (elapsedTime >= nextTimeCheckOpponent){
                            nextTimeCheckOpponent += checkOpponentTurnInterval;
                            checkServerForOpponentTurn();

                        }
                    }
                }
                else {
                    // At zero, whoever controls the turn, endPlayerTurn picks a random stat and
                    // posts it.
                    checkOpponentsTurnTaken = false;
                    endPlayerTurn();
                }
            }
        }
        // Moves the highlight across the stat buttons, one step per buttoninterval.
        if (playerCardButtons)
        {
            if (elapsedTime >= nextButtonTime)
            {
                nextButtonTime += buttoninterval;
                // Index 0 is empty so that indices 1 to 5 line up with nextButtonInt.
                string[] cardbuttonname = new string[] { string.Empty, "Height", "Length", "Wingspan", "Weight", "Speed" };

                // The highlight only moves when player 1 controls the turn; the buttons are always
                // the objects whose names end in "p1".
                if (playerturn == 1)
                {
                    // The second Image under a button (index 1) is its highlight: the current
                    // button's is turned on and the previous one's off. When nextButtonInt is 1,
                    // the previous button is Speed (5), so the lap wraps cleanly: Height, Length,
                    // Wingspan, Weight, Speed, Height.
                    int x = nextButtonInt;
                    string CardButton = "Button" + cardbuttonname[x] + "p1";
                    GameObject Button = GameObject.Find(CardButton);
                    Image[] Buttonimages = Button.GetComponentsInChildren<Image>();
                    Buttonimages[1].enabled = true;

                    x = nextButtonInt - 1;
                    if (x == 0)
                    {
                        x = 5;
                    }
                    CardButton = "Button" + cardbuttonname[x] + "p1";
                    Button = GameObject.Find(CardButton);
                    Buttonimages = Button.GetComponentsInChildren<Image>();
                    Buttonimages[1].enabled = false;

                    nextButtonInt++;
                    if (nextButtonInt == 6)
                    {
                        nextButtonInt = 1;
                    }
                }
            }
        }
        // Any click after recordGameWinner begins returns to Main.
        if (gameOver && Input.GetMouseButtonDown(0))
        {
            SceneManager.LoadScene("Main");
        }
    }
    /// <summary>
    /// Opens the select phase: shows the card-select canvas, hides the compare and result canvases,
    /// and sets a 25-second countdown. If this player's choice is already stored, it goes straight
    /// to firstCardSelected. Otherwise it fills the three select slots from the first three owned
    /// cards and starts the countdown that Update runs.
    /// </summary>
    private void ShowDeck()
    {
        GameObject Canvas_CardSelect = GameObject.Find("Canvas_CardSelect");
        Canvas canvas_CardSelect = Canvas_CardSelect.GetComponent<Canvas>();
        canvas_CardSelect.enabled = true;

        GameObject Canvas_CardCompare = GameObject.Find("Canvas_CardCompare");
        Canvas canvas_CardSelect2 = Canvas_CardCompare.GetComponent<Canvas>();
        canvas_CardSelect2.enabled = false;

        GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
        Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();
        canvas_Result.enabled = false;

        //bt clock
        startTime = Time.time;
        // Only the 25 seconds added to matchstart survive the subtraction, so the countdown always
        // starts at "25" whatever matchstart holds.
        DateTime currentTime = System.DateTime.Now;
        DateTime matchstart = GameObject.Find("Main Library").GetComponent<TheLibrary>().matchstart;
        DateTime timelimit = matchstart.AddSeconds(25);
        timeDifference = timelimit - matchstart;
        string t = timeDifference.Seconds.ToString("00");
        GameObject CardSelectTime = GameObject.Find("CardSelectTimeLeft");
        Text CardSelectTimeText = CardSelectTime.GetComponent<Text>();
        CardSelectTimeText.text = t;


        // A stored selection skips the display of the three cards.
        if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p" + playerNumber + "cselected"] != "0")
        {
            firstCardSelected();
        }
        else { 

            // Walks slots 1 to 30 and shows the first three whose value is a card number above 0,
            // filling CardSelect1 to CardSelect3 in order. For example, with slots 1, 3 and 4 at 0
            // and slots 2, 5 and 6 holding cards, slot 2 goes to CardSelect1, slot 5 to
            // CardSelect2 and slot 6 to CardSelect3.
            int j = 0;
            for (int x = 1; x < 31; x++)
            {
                if (j <= 2){

                    string playercaNumberString = "p" + playerNumber + "c"+x;
                    string playercaNumberString2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playercaNumberString];
                    // Every slot entry visited must parse as an integer, or int.Parse throws and
                    // the select screen stops part way.
                    int playercaNumberString3 = int.Parse(playercaNumberString2);
                    if (playercaNumberString3 > 0)
                    {
                        j++;
                        // Card data is keyed by card number ("card" + number + "cardname" and so
                        // on), while the level is keyed by player and slot ("p1l2"), so two copies
                        // of the same card can have different levels.
                        string cardNumberString = "card" + playercaNumberString3 + "cardname";
                        string cardname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                        cardNumberString = "card" + playercaNumberString3 + "cardtitle";
                        string cardtitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                        cardNumberString = "card" + playercaNumberString3 + "cardrarity";
                        string cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                        cardNumberString = "p" + playerNumber + "l" + x;
                        string cardlevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                        cardNumberString = "card" + playercaNumberString3 + "cardactive";
                        string cardactive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                        cardNumberString = "card" + playercaNumberString3 + "cardtext1";
                        string cardtext1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                        cardNumberString = "card" + playercaNumberString3 + "cardtext2";
                        string cardtext2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                        cardNumberString = "card" + playercaNumberString3 + "cardtext3";
                        string cardtext3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                        cardNumberString = "card" + playercaNumberString3 + "cardtext4";
                        string cardtext4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];

                        cardNumberString = "card" + playercaNumberString3 + "cardstat1";
                        string cardstat1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                        cardNumberString = "card" + playercaNumberString3 + "cardstat2";
                        string cardstat2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                        cardNumberString = "card" + playercaNumberString3 + "cardstat3";
                        string cardstat3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                        cardNumberString = "card" + playercaNumberString3 + "cardstat4";
                        string cardstat4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                        cardNumberString = "card" + playercaNumberString3 + "cardstat5";
                        string cardstat5 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];

                        int currentcardlevel = System.Int32.Parse(cardlevel);

                        // Sets cardsneeded for this card's rarity and level.
                        cardlevelcalc(playercaNumberString3, currentcardlevel);

                        string CardSelectcard = "CardSelect" + j;
                        // The card object's child order matters: Image 1 takes the rarity colour,
                        // Image 4 the card art, Texts 0 and 1 the level and title, and the odd
                        // Texts 3 to 11 the five stat values.
                        GameObject cardObject = GameObject.Find(CardSelectcard);
                        Text[] cardtexts = cardObject.GetComponentsInChildren<Text>();
                        Image[] cardimages = cardObject.GetComponentsInChildren<Image>();
                        cardimages[0].color = cardimages[0].color;
                        cardimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];
                        cardimages[2].color = cardimages[2].color;
                        cardimages[3].color = cardimages[3].color;
                        cardimages[4].sprite = Resources.Load<Sprite>("Images/" + cardname);

                        double stat1 = System.Double.Parse(cardstat1);
                        double stat2 = System.Double.Parse(cardstat2);
                        double stat3 = System.Double.Parse(cardstat3);
                        double stat4 = System.Double.Parse(cardstat4);
                        double stat5 = System.Double.Parse(cardstat5);

                        // Floors applied before scaling: height and length below 0.1 become 0.1,
                        // while wingspan is raised only when it is above 0, so a wingspan of 0
                        // stays 0.
                        if (stat1 < 0.1)
                        {
                            stat1 = 0.1;
                        }
                        if (stat2 < 0.1)
                        {
                            stat2 = 0.1;
                        }
                        if (stat3 > 0 && stat3 < 0.1)
                        {
                            stat3 = 0.1;
                        }

                        // Stats scale linearly with level, and the base value is shown at level
                        // 10. For example, a height of 4.0 reads 2.00 at level 5 and 4.00 at level
                        // 10.
                        stat1 = stat1 / 10 * currentcardlevel;
                        stat2 = stat2 / 10 * currentcardlevel;
                        stat3 = stat3 / 10 * currentcardlevel;
                        stat4 = stat4 / 10 * currentcardlevel;
                        stat5 = stat5 / 10 * currentcardlevel;

                        // Weight and speed are floored to 1 after scaling: a speed of 1.5 at level
                        // 3 would be 0.45 and shows as 1.
                        if (stat4 < 1)
                        {
                            stat4 = 1;
                        }
                        if (stat5 < 1)
                        {
                            stat5 = 1;
                        }

                        cardtexts[0].text = "Level " + currentcardlevel;
                        cardtexts[1].text = cardtitle;
                        // "{0:n}" gives two decimals with group separators and "{0:n0}" rounds to
                        // a whole number. The comparisons later parse these display strings, so
                        // ties follow the rounding shown.
                        cardtexts[3].text = string.Format("{0:n}", stat1);
                        cardtexts[5].text = string.Format("{0:n}", stat2);
                        cardtexts[7].text = string.Format("{0:n}", stat3);
                        cardtexts[9].text = string.Format("{0:n0}", stat4);
                        cardtexts[11].text = string.Format("{0:n0}", stat5);
                        // Text 12 of a select card holds the slot number.
                        cardtexts[12].text = x.ToString();
                    }
                }
            }
            // startTime is reset once the cards are drawn, so the first tick of the 25-second
            // countdown comes one second after they appear.
            startTime = Time.time;
            cardSelect = true;
        }
    }

    /// <summary>
    /// Posts this player's stored slot as a "cardselection" update; cardHasBeenSelected then treats
    /// the reply as the opponent's slot and moves on to the comparison view.
    /// </summary>
    public void playerSelectedCard()
    {
        // Read back from the library, where the selection is stored before this call.
        string playerNumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playernumber"];
        string playercardSelectedString = "p" + playerNumber + "cselected";
        string playercardSelected = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playercardSelectedString];



        WWWForm playerCardSelect = new WWWForm();
        playerCardSelect.AddField("ID", SceneDataShare.userID);
        playerCardSelect.AddField("gametype", gameType);
        playerCardSelect.AddField("updatetype", "cardselection");
        playerCardSelect.AddField("turn", turn);
        playerCardSelect.AddField("cardselected", playercardSelected);
        string url = "https://gameserver.example/unityttdinobattleupdate.php";
        WWW y = new WWW(url, playerCardSelect);
        StartCoroutine(cardHasBeenSelected(y));
    }

    /// <summary>
    /// Picks a card when the select countdown runs out. Each owned card among the first three
    /// overwrites the choice, so the result is the third owned slot, or the last owned one if fewer
    /// exist: for owned slots 2, 4, 5 and 9 it is slot 5. The slot is also stored under the library
    /// key, so firstCardSelected reads the same card, then posted like a manual choice.
    /// </summary>
    void AutoSelectPlayerCard()
    {
        int j = 0;
        for (int x = 1; x < 31; x++)
        {
            if (j < 3){
                string playercaNumberString = "p" + playerNumber + "c" + x;
                string playercaNumberString2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playercaNumberString];
                int playercaNumberString3 = int.Parse(playercaNumberString2);

                if (playercaNumberString3 > 0)
                {
                    j++;
                    string cselected = "p" + playerNumber + "cselected";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cselected] = x.ToString();
                    playercardSelected = x;
                }
            }
        }


        // The reply goes through cardHasBeenSelected, the same path as a manual choice.
        WWWForm playerCardSelect = new WWWForm();
        playerCardSelect.AddField("ID", SceneDataShare.userID);
        playerCardSelect.AddField("gametype", gameType);
        playerCardSelect.AddField("updatetype", "cardselection");
        playerCardSelect.AddField("turn", turn);
        playerCardSelect.AddField("cardselected", playercardSelected);
        string url = "https://gameserver.example/unityttdinobattleupdate.php";
        WWW y = new WWW(url, playerCardSelect);
        StartCoroutine(cardHasBeenSelected(y));
    }


    /// <summary>
    /// Does for the opponent what AutoSelectPlayerCard does for this player: it picks the third
    /// owned slot of the opponent's deck and stores it under their selection key. The post uses the
    /// update type "AutoSelectOpponentCard", and cardHasBeenSelected then overwrites the opponent
    /// key with whatever the server returns.
    /// </summary>
    void AutoSelectOpponentCard()
    {
        int j = 0;
        for (int x = 1; x < 31; x++)
        {
            if (j < 3)
            {
                string opponentNumberString = "p" + opponentNumber + "c" + x;
                string opponentNumberString2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[opponentNumberString];
                int opponentNumberString3 = int.Parse(opponentNumberString2);

                if (opponentNumberString3 > 0)
                {
                    j++;
                    string cselected = "p" + opponentNumber + "cselected";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cselected] = x.ToString();
                    opponentcardSelected = x;
                }
            }
        }

        WWWForm playerCardSelect = new WWWForm();
        playerCardSelect.AddField("ID", SceneDataShare.userID);
        playerCardSelect.AddField("gametype", gameType);
        playerCardSelect.AddField("updatetype", "AutoSelectOpponentCard");
        playerCardSelect.AddField("turn", turn);
        playerCardSelect.AddField("cardselected", opponentcardSelected);
        string url = "https://gameserver.example/unityttdinobattleupdate.php";
        WWW y = new WWW(url, playerCardSelect);
        StartCoroutine(cardHasBeenSelected(y));
    }

        /// <summary>
        /// Waits for a card-selection post. Any reply other than "error" is stored as the
        /// opponent's slot before firstCardSelected runs: a real slot shows both cards and starts
        /// the opening comparison, while "0" leaves the opponent face down and starts polling. An
        /// "error" reply or a transport error reloads BattleLoader.
        /// </summary>
        IEnumerator cardHasBeenSelected(WWW y){
            //Wait until the code is done downloading
            yield return y;
            //set screen based on online response
            if (y.error == null)
            {
                if (y.text != "error")
                {
                    string key = "p" + opponentNumber + "cselected";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[key] = y.text;
                    firstCardSelected();
                }
                else {
                    SceneManager.LoadScene("BattleLoader");
                }
            }
            else {
                SceneManager.LoadScene("BattleLoader");
            }
        }



    /// <summary>
    /// Switches to the compare view and fills this player's card from the stored slot. When the
    /// opponent's slot is also known, it fills their card too and runs the five-stat opening
    /// comparison. Otherwise it shows the opponent's card back and sets cardOpponentSelect so
    /// Update polls the server.
    /// </summary>
    private void firstCardSelected(){

        GameObject Canvas_CardSelect = GameObject.Find("Canvas_CardSelect");
        Canvas canvas_CardSelect = Canvas_CardSelect.GetComponent<Canvas>();
        canvas_CardSelect.enabled = false;

        GameObject Canvas_CardCompare = GameObject.Find("Canvas_CardCompare");
        Canvas canvas_CardSelect2 = Canvas_CardCompare.GetComponent<Canvas>();
        canvas_CardSelect2.enabled = true;


        GameObject player1Object = GameObject.Find("CardComparePlayer1");
        Text player1text = player1Object.GetComponent<Text>();
        player1text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1name"];

        GameObject player2Object = GameObject.Find("CardComparePlayer2");
        Text player2text = player2Object.GetComponent<Text>();
        player2text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2name"];

        // Two steps map a selection to a card. For player 1, a selected slot "2" reads key "p1c2"
        // to get the card number, say 7, while the level comes from "p1l2".
        string playercardSelectedString = "p" + playerNumber + "cselected";
        string playercardSelected = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playercardSelectedString];
        string playerselectedcardNumberString = "p" + playerNumber + "c" + playercardSelected;
        string playerselectedcardNumberString2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerselectedcardNumberString];
        int playerselectedcardNumberString3 = int.Parse(playerselectedcardNumberString2);

        string TheLibrarycardNumberString = "card" + playerselectedcardNumberString3 + "cardname";
        string cardname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
        TheLibrarycardNumberString = "card" + playerselectedcardNumberString3 + "cardtitle";
        string cardtitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
        TheLibrarycardNumberString = "card" + playerselectedcardNumberString3 + "cardrarity";
        string cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
        TheLibrarycardNumberString = "p" + playerNumber + "l" + playercardSelected;
        string cardlevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
        TheLibrarycardNumberString = "card" + playerselectedcardNumberString3 + "cardactive";
        string cardactive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
        TheLibrarycardNumberString = "card" + playerselectedcardNumberString3 + "cardtext1";
        string cardtext1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
        TheLibrarycardNumberString = "card" + playerselectedcardNumberString3 + "cardtext2";
        string cardtext2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
        TheLibrarycardNumberString = "card" + playerselectedcardNumberString3 + "cardtext3";
        string cardtext3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
        TheLibrarycardNumberString = "card" + playerselectedcardNumberString3 + "cardtext4";
        string cardtext4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];

        TheLibrarycardNumberString = "card" + playerselectedcardNumberString3 + "cardstat1";
        string cardstat1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
        TheLibrarycardNumberString = "card" + playerselectedcardNumberString3 + "cardstat2";
        string cardstat2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
        TheLibrarycardNumberString = "card" + playerselectedcardNumberString3 + "cardstat3";
        string cardstat3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
        TheLibrarycardNumberString = "card" + playerselectedcardNumberString3 + "cardstat4";
        string cardstat4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
        TheLibrarycardNumberString = "card" + playerselectedcardNumberString3 + "cardstat5";
        string cardstat5 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
        TheLibrarycardNumberString = "card" + playerselectedcardNumberString3;
        // The card count must parse as a number, or Double.Parse throws.
        double cardcount = System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString]);

        int currentcardlevel = System.Int32.Parse(cardlevel);

        cardlevelcalc(playerselectedcardNumberString3, currentcardlevel);

        // Cards are placed by player number, so player 1's card always sits in
        // "CardComparePlayer1Card" whichever side is local.
        string PlayerCard = "CardComparePlayer" + playerNumber + "Card";

        GameObject cardObject = GameObject.Find(PlayerCard);
        Text[] cardtexts = cardObject.GetComponentsInChildren<Text>();
        Image[] cardimages = cardObject.GetComponentsInChildren<Image>();
        cardimages[0].color = cardimages[0].color;
        cardimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];
        cardimages[2].color = cardimages[2].color;
        cardimages[3].color = cardimages[3].color;
        cardimages[4].sprite = Resources.Load<Sprite>("Images/" + cardname);

        double stat1 = System.Double.Parse(cardstat1);
        double stat2 = System.Double.Parse(cardstat2);
        double stat3 = System.Double.Parse(cardstat3);
        double stat4 = System.Double.Parse(cardstat4);
        double stat5 = System.Double.Parse(cardstat5);

        // Scaled by level/10 like the select cards: a base of 4.0 at level 5 shows 2.00.
        stat1 = stat1 / 10 * currentcardlevel;
        stat2 = stat2 / 10 * currentcardlevel;
        stat3 = stat3 / 10 * currentcardlevel;
        stat4 = stat4 / 10 * currentcardlevel;
        stat5 = stat5 / 10 * currentcardlevel;

        cardtexts[0].text = "Level " + currentcardlevel;
        cardtexts[1].text = cardtitle;
        cardtexts[3].text = string.Format("{0:n}", stat1);
        cardtexts[5].text = string.Format("{0:n}", stat2);
        cardtexts[7].text = string.Format("{0:n}", stat3);
        cardtexts[9].text = string.Format("{0:n0}", stat4);
        cardtexts[11].text = string.Format("{0:n0}", stat5);
        // Text 12 here holds the card number, not the slot; oneStatComparisson posts it as p1cn or
        // p2cn.
        cardtexts[12].text = playerselectedcardNumberString3.ToString();



        string opponentcardSelectedString = "p" + opponentNumber + "cselected";
        string opponentcardSelected = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[opponentcardSelectedString];
        // "0" means the opponent has not chosen yet.
        if (opponentcardSelected != "0"){



            // The same slot-to-card lookup, done for the opponent's deck and levels.
            string opponentworkingselectedcardNumberString = "p" + opponentNumber + "c" + opponentcardSelected;
            string opponentworkingselectedcardNumberString2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[opponentworkingselectedcardNumberString];
            int opponentworkingselectedcardNumberString3 = int.Parse(opponentworkingselectedcardNumberString2);
            TheLibrarycardNumberString = "card" + opponentworkingselectedcardNumberString3 + "cardname";
            cardname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
            TheLibrarycardNumberString = "card" + opponentworkingselectedcardNumberString3 + "cardtitle";
            cardtitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
            TheLibrarycardNumberString = "card" + opponentworkingselectedcardNumberString3 + "cardrarity";
            cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
            TheLibrarycardNumberString = "p" + opponentNumber + "l" + opponentcardSelected;
            cardlevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
            TheLibrarycardNumberString = "card" + opponentworkingselectedcardNumberString3 + "cardactive";
            cardactive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
            TheLibrarycardNumberString = "card" + opponentworkingselectedcardNumberString3 + "cardtext1";
            cardtext1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
            TheLibrarycardNumberString = "card" + opponentworkingselectedcardNumberString3 + "cardtext2";
            cardtext2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
            TheLibrarycardNumberString = "card" + opponentworkingselectedcardNumberString3 + "cardtext3";
            cardtext3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
            TheLibrarycardNumberString = "card" + opponentworkingselectedcardNumberString3 + "cardtext4";
            cardtext4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];

            TheLibrarycardNumberString = "card" + opponentworkingselectedcardNumberString3 + "cardstat1";
            cardstat1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
            TheLibrarycardNumberString = "card" + opponentworkingselectedcardNumberString3 + "cardstat2";
            cardstat2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
            TheLibrarycardNumberString = "card" + opponentworkingselectedcardNumberString3 + "cardstat3";
            cardstat3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
            TheLibrarycardNumberString = "card" + opponentworkingselectedcardNumberString3 + "cardstat4";
            cardstat4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];
            TheLibrarycardNumberString = "card" + opponentworkingselectedcardNumberString3 + "cardstat5";
            cardstat5 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[TheLibrarycardNumberString];

            currentcardlevel = System.Int32.Parse(cardlevel);



            cardlevelcalc(opponentworkingselectedcardNumberString3, currentcardlevel);

            string OpponentCard = "CardComparePlayer" + opponentNumber + "Card";


            GameObject cardObject1 = GameObject.Find(OpponentCard);
            Text[] cardtexts1 = cardObject1.GetComponentsInChildren<Text>();
            Image[] cardimages1 = cardObject1.GetComponentsInChildren<Image>();
            cardimages1[0].color = cardimages1[0].color;
            cardimages1[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];
            cardimages1[2].color = cardimages1[2].color;
            cardimages1[3].color = cardimages1[3].color;
            cardimages1[4].sprite = Resources.Load<Sprite>("Images/" + cardname);

            double stat11 = System.Double.Parse(cardstat1);
            double stat21 = System.Double.Parse(cardstat2);
            double stat31 = System.Double.Parse(cardstat3);
            double stat41 = System.Double.Parse(cardstat4);
            double stat51 = System.Double.Parse(cardstat5);

            // The opponent card gets the same floors as the select cards: height and length at
            // least 0.1, wingspan raised only when above 0, and weight and speed at least 1 after
            // scaling.
            if (stat11 < 0.1)
            {
                stat11 = 0.1;
            }
            if (stat21 < 0.1)
            {
                stat21 = 0.1;
            }
            if (stat31 > 0 && stat31 < 0.1)
            {
                stat31 = 0.1;
            }

            stat11 = stat11 / 10 * currentcardlevel;
            stat21 = stat21 / 10 * currentcardlevel;
            stat31 = stat31 / 10 * currentcardlevel;
            stat41 = stat41 / 10 * currentcardlevel;
            stat51 = stat51 / 10 * currentcardlevel;

            if (stat41 < 1)
            {
                stat41 = 1;
            }
            if (stat51 < 1)
            {
                stat51 = 1;
            }

            cardtexts1[0].text = "Level " + currentcardlevel;
            cardtexts1[1].text = cardtitle;
            cardtexts1[3].text = string.Format("{0:n}", stat11);
            cardtexts1[5].text = string.Format("{0:n}", stat21);
            cardtexts1[7].text = string.Format("{0:n}", stat31);
            cardtexts1[9].text = string.Format("{0:n0}", stat41);
            cardtexts1[11].text = string.Format("{0:n0}", stat51);
            cardtexts1[12].text = opponentworkingselectedcardNumberString3.ToString();




            // The wait countdown is cleared now that both cards are known.
            GameObject TimeLeft = GameObject.Find("CardCompareTimeLeft");
            Text textTimeLeft = TimeLeft.GetComponent<Text>();
            textTimeLeft.text = string.Empty;

            cardsGetCompared();
        }
        else {
            // The back stays over the opponent's card until their choice arrives.
            // cardOpponentSelect keeps the startTime and nextTime left by the select phase,
            // because neither is reset here, so the wait shares that phase's 25 seconds.
            GameObject cardbackObject = GameObject.Find("CardComparePlayer"+opponentNumber+"CB");
            Image cardbackObjectimage = cardbackObject.GetComponent<Image>();
            cardbackObjectimage.enabled = true;
            cardOpponentSelect = true;
        }
    }

    /// <summary>
    /// Starts the opening comparison as a coroutine, so its pauses do not block the frame.
    /// </summary>
    void cardsGetCompared(){
        StartCoroutine(fiveStatComparison());
    }

    /// <summary>
    /// Plays the opening comparison. It flips the opponent's card face up, then, for Height,
    /// Length, Wingspan, Weight and Speed in turn, highlights the pair, copies both values into the
    /// table, marks the winner green and adds a point. The side with more stat wins starts the play
    /// turns; a draw is settled by a local random pick, and the result is posted as
    /// "selectwinnerrecord".
    /// </summary>
    IEnumerator fiveStatComparison(){

        // Waits one frame before finding the objects.
        yield return 0;

        //load one image from the library that is the card back
        //show then hide this card based on the scale of the other parts of the card

        string CardCompareCardBackString = "CardComparePlayer" + opponentNumber + "CB";
        GameObject CardCompareCardBack = GameObject.Find(CardCompareCardBackString);
        Image CardCompareCardBackImage = CardCompareCardBack.GetComponent<Image>();
        string CardCompareOpponentCardString = "CardComparePlayer" + opponentNumber + "Card";
        GameObject CardCompareOpponentCard = GameObject.Find(CardCompareOpponentCardString);

        // The flip shrinks the card's x scale every 0.05 seconds by 0.85 × elapsed × 0.25, so it
        // speeds up: about 0.011 per step after the first 0.05 seconds and 0.21 per step after one
        // second. When the width drops below 0.005 the back is hidden, so the face shows as the
        // card widens again.
        startTime = Time.time;
        while (CardCompareOpponentCard.transform.localScale.x > 0.005f) {

            elapsedTime = Time.time - startTime;

            CardCompareOpponentCard.transform.localScale -= new Vector3(0.85f, 0, 0) * elapsedTime * 0.25F;
            if (CardCompareOpponentCard.transform.localScale.x < 0.005f)
            {
                CardCompareCardBackImage.enabled = false;
            }
            yield return new WaitForSeconds(0.05f);
        }
        // Widening uses the same growing step from the same startTime, so it is faster than the
        // shrink; an overshoot past 0.85 is snapped back to (0.85, 0.85, 1).
        while (CardCompareOpponentCard.transform.localScale.x < 0.85f){

            elapsedTime = Time.time - startTime;

            CardCompareOpponentCard.transform.localScale += new Vector3(0.85f, 0, 0) * elapsedTime * 0.25F;
            if (CardCompareOpponentCard.transform.localScale.x > 0.85f)
            {
                CardCompareOpponentCard.transform.localScale = new Vector3(.85f, .85f, 1);
            }
            yield return new WaitForSeconds(0.05f);
        }

        //animation to show opponent's cards stats
        GameObject player1card = GameObject.Find("CardComparePlayer1Card");
        // Each card's texts come in label and value pairs: Height at 2 and 3, Length at 4 and 5,
        // Wingspan at 6 and 7, Weight at 8 and 9, Speed at 10 and 11. The table's 15 texts come in
        // threes: stat label, player 1 value, player 2 value.
        Text[] player1cardtexts = player1card.GetComponentsInChildren<Text>();
        Image[] player1cardimages = player1card.GetComponentsInChildren<Image>();
        Transform[] player1cardtransforms = player1card.GetComponentsInChildren<Transform>();

        GameObject player2card = GameObject.Find("CardComparePlayer2Card");
        Text[] player2cardtexts = player2card.GetComponentsInChildren<Text>();
        Image[] player2cardimages = player2card.GetComponentsInChildren<Image>();
        Transform[] player2cardtransforms = player2card.GetComponentsInChildren<Transform>();

        GameObject CardCompareTable = GameObject.Find("CardCompareTable");
        Text[] CardCompareTabletexts = CardCompareTable.GetComponentsInChildren<Text>();






        yield return new WaitForSeconds(0.5F);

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

        yield return new WaitForSeconds(0.25F);

        CardCompareTabletexts[1].text = player1cardtexts[3].text;
        CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[1].fontStyle = FontStyle.Bold;
        CardCompareTabletexts[2].text = player2cardtexts[3].text;
        CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[2].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.25F);

        player1cardtexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[2].fontStyle = FontStyle.Normal;
        player1cardtexts[3].fontStyle = FontStyle.Normal;
        player2cardtexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[2].fontStyle = FontStyle.Normal;
        player2cardtexts[3].fontStyle = FontStyle.Normal;

        // The values compared are the formatted display strings parsed back, and Double.Parse
        // accepts their group separators. Because height shows two decimals, 2.004 and 2.001 both
        // read "2.00" and count as a tie.
        double p1height = Double.Parse(player1cardtexts[3].text);
        double p2height = Double.Parse(player2cardtexts[3].text);

        // A tie scores a point for both sides, so every stat adds at least one point.
        if (p1height == p2height)
        {
            //PassWins
            Player1Score = Player1Score+1;
            Player2Score = Player2Score+1;
            CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[0].fontStyle = FontStyle.Normal;

        }
        else if (p1height > p2height)
        {
            //player 1 wins
            Player1Score = Player1Score + 1;
            CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[2].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[0].fontStyle = FontStyle.Normal;

        }
        else
        {
            //player 2 wins
            Player2Score = Player2Score + 1;
            CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[1].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[0].fontStyle = FontStyle.Normal;

        }

        // The score pips update after each stat, so points appear one at a time.
        yield return new WaitForSeconds(0.25F);

        updateScore();

        yield return new WaitForSeconds(0.15F);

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

        yield return new WaitForSeconds(0.25F);

        CardCompareTabletexts[4].text = player1cardtexts[5].text;
        CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[4].fontStyle = FontStyle.Bold;
        CardCompareTabletexts[5].text = player2cardtexts[5].text;
        CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[5].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.25F);

        player1cardtexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[4].fontStyle = FontStyle.Normal;
        player1cardtexts[5].fontStyle = FontStyle.Normal;
        player2cardtexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[4].fontStyle = FontStyle.Normal;
        player2cardtexts[5].fontStyle = FontStyle.Normal;

        // Length is compared at two decimals, like height.
        double p1length = Double.Parse(player1cardtexts[5].text);
        double p2length = Double.Parse(player2cardtexts[5].text);

        if (p1length == p2length)
        {
            //PassWins
            Player1Score = Player1Score + 1;
            Player2Score = Player2Score + 1;
            CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[3].fontStyle = FontStyle.Normal;

        }
        else if (p1length > p2length)
        {
            //player 1 wins
            Player1Score = Player1Score + 1;
            CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[5].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[3].fontStyle = FontStyle.Normal;

        }
        else
        {
            //player 2 wins
            Player2Score = Player2Score + 1;
            CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[4].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[3].fontStyle = FontStyle.Normal;

        }

        yield return new WaitForSeconds(0.25F);

        updateScore();

        yield return new WaitForSeconds(0.15F);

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

        yield return new WaitForSeconds(0.25F);

        CardCompareTabletexts[7].text = player1cardtexts[7].text;
        CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[7].fontStyle = FontStyle.Bold;
        CardCompareTabletexts[8].text = player2cardtexts[7].text;
        CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[8].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.25F);

        player1cardtexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[6].fontStyle = FontStyle.Normal;
        player1cardtexts[7].fontStyle = FontStyle.Normal;
        player2cardtexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[6].fontStyle = FontStyle.Normal;
        player2cardtexts[7].fontStyle = FontStyle.Normal;

        double p1wingspan = Double.Parse(player1cardtexts[7].text);
        double p2wingspan = Double.Parse(player2cardtexts[7].text);

        if (p1wingspan == p2wingspan)
        {
            //PassWins
            Player1Score = Player1Score + 1;
            Player2Score = Player2Score + 1;
            CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[6].fontStyle = FontStyle.Normal;

        }
        else if (p1wingspan > p2wingspan)
        {
            //player 1 wins
            Player1Score = Player1Score + 1;
            CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[8].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[6].fontStyle = FontStyle.Normal;

        }
        else
        {
            //player 2 wins
            Player2Score = Player2Score + 1;
            CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[7].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[6].fontStyle = FontStyle.Normal;

        }

        yield return new WaitForSeconds(0.25F);

        updateScore();

        yield return new WaitForSeconds(0.15F);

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

        yield return new WaitForSeconds(0.25F);

        CardCompareTabletexts[10].text = player1cardtexts[9].text;
        CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[10].fontStyle = FontStyle.Bold;
        CardCompareTabletexts[11].text = player2cardtexts[9].text;
        CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[11].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.25F);

        player1cardtexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[8].fontStyle = FontStyle.Normal;
        player1cardtexts[9].fontStyle = FontStyle.Normal;
        player2cardtexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[8].fontStyle = FontStyle.Normal;
        player2cardtexts[9].fontStyle = FontStyle.Normal;

        // Weight and speed display whole numbers, so values within rounding of each other tie:
        // 12.4 and 11.6 both show "12".
        double p1weight = Double.Parse(player1cardtexts[9].text);
        double p2weight = Double.Parse(player2cardtexts[9].text);

        if (p1weight == p2weight)
        {
            //PassWins
            Player1Score = Player1Score + 1;
            Player2Score = Player2Score + 1;
            CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[9].fontStyle = FontStyle.Normal;

        }
        else if (p1weight > p2weight)
        {
            //player 1 wins
            Player1Score = Player1Score + 1;
            CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[11].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[9].fontStyle = FontStyle.Normal;
        }
        else
        {
            //player 2 wins
            Player2Score = Player2Score + 1;
            CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[10].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[9].fontStyle = FontStyle.Normal;
        }

        yield return new WaitForSeconds(0.25F);

        updateScore();

        yield return new WaitForSeconds(0.15F);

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

        yield return new WaitForSeconds(0.25F);

        CardCompareTabletexts[13].text = player1cardtexts[11].text;
        CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[13].fontStyle = FontStyle.Bold;
        CardCompareTabletexts[14].text = player2cardtexts[11].text;
        CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[14].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.25F);

        player1cardtexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[10].fontStyle = FontStyle.Normal;
        player1cardtexts[11].fontStyle = FontStyle.Normal;
        player2cardtexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[10].fontStyle = FontStyle.Normal;
        player2cardtexts[11].fontStyle = FontStyle.Normal;

        double p1speed = Double.Parse(player1cardtexts[11].text);
        double p2speed = Double.Parse(player2cardtexts[11].text);

        if (p1speed == p2speed)
        {
            //PassWins
            Player1Score = Player1Score + 1;
            Player2Score = Player2Score + 1;
            CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[12].fontStyle = FontStyle.Normal;

        }
        else if (p1speed > p2speed)
        {
            //player 1 wins
            Player1Score = Player1Score + 1;
            CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[14].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[12].fontStyle = FontStyle.Normal;
        }
        else
        {
            //player 2 wins
            Player2Score = Player2Score + 1;
            CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[13].fontStyle = FontStyle.Normal;
            CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
            CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            CardCompareTabletexts[12].fontStyle = FontStyle.Normal;
        }

        // The last stat updates the score without the extra pause.
        updateScore();

        yield return new WaitForSeconds(0.5F);

        // Clears the comparison table so the play turns start with it empty.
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

        //delay for a few seconds then
        //declare a round winner

        winner = "draw";
        // Each stat gives a point to its winner or to both, so each side ends with 0 to 5. For
        // example, wins on height and length, a tie on wingspan and losses on weight and speed
        // give 3 to 3, a draw.
        if (Player1Score > Player2Score)
        {
            winner = "1";
        }
        if (Player2Score > Player1Score)
        {
            winner = "2";
        }
        // A draw shows its own banner and picks the starter at random.
        if (winner == "draw")
        {
            GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
            Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();
            // The second text explains the random start; the win branch leaves that text as it
            // was.
            CardCompareResulttexts[0].text = "Draw \n ";
            CardCompareResulttexts[1].text = "A random player will start in the first round";
            Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();
            canvas_Result.enabled = true;
            // Next(0, 2) returns 0 or 1, mapped to "1" or "2". Each client running this draws its
            // own value, and gameTurnsSet replaces it with the server's reply.
            System.Random randomint = new System.Random();
            int randomturn = randomint.Next(0, 2);
            if (randomturn == 0)
            {
                winner = "1";
            }
            if (randomturn == 1)
            {
                winner = "2";
            }
        }
        else
        {
            string player1name = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1name"];
            string player2name = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2name"];

            GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
            Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();
            if (winner == "1")
            {
                CardCompareResulttexts[0].text = player1name + "\n Wins";
            }
            if (winner == "2")
            {
                CardCompareResulttexts[0].text = player2name + "\n Wins";
            }
            Canvas canvas_result = Canvas_CardCompareResult.GetComponent<Canvas>();
            canvas_result.enabled = true;
        }

        // Play turns are numbered from 1; index 0 of the order arrays is skipped.
        turn = 1;

        // Two seconds to read the result before it is posted.
        yield return new WaitForSeconds(2F);

        // Posts the opening winner with the turn; the reply is awaited in gameTurnsSet.
        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("gametype", gameType);
        form.AddField("updatetype", "selectwinnerrecord");
        form.AddField("turn", turn);
        form.AddField("selectwinner", winner);
        string url = "https://gameserver.example/unityttdinobattleupdate.php";
        WWW y = new WWW(url, form);
        StartCoroutine(gameTurnsSet(y));

    }
    /// <summary>
    /// Waits for the opening result post. A reply that differs from the local winner replaces it,
    /// so both clients follow the server's choice after a random draw; setGameTurns then starts
    /// play. A transport error reloads BattleLoader.
    /// </summary>
    IEnumerator gameTurnsSet(WWW y)
    {
        //Wait until the code is done downloading
        yield return y;
        //set screen based on online response
        if (y.error == null)
        {
            // A reply equal to the local winner needs no change.
            if (y.text == winner)
            {
            }
            else
            {
                Debug.Log("something has gone wrong, cheater?");
                winner = y.text;
            }

            setGameTurns();

        }
        else {
            SceneManager.LoadScene("BattleLoader");
        }
    }

    /// <summary>
    /// Starts play after the opening round: scores go back to 0, the order array follows the
    /// opening winner, and the turn start is the local clock. startTime is set in the same step, so
    /// gameTurns' countdown begins now.
    /// </summary>
    private void setGameTurns()
    {
        // Points from the opening comparison do not carry into play.
        Player1Score = 0;
        Player2Score = 0;
        updateScore();

        // Same arrays as in Start: playerorder1 gives player 1 turns 1, 3, 5 and on, while
        // playerorder2 gives those turns to player 2.
        int[] playerorder1 = new int[] { 0, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1 };
        int[] playerorder2 = new int[] { 0, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2 };

        if (winner == "1")
        {
            playerorder = playerorder1;
        }
        if (winner == "2")
        {
            playerorder = playerorder2;
        }


        // The turn start comes from the device clock, while a match resumed in Start uses the
        // stored turn time.
        DateTime roundstart = System.DateTime.Now;
        GameObject.Find("Main Library").GetComponent<TheLibrary>().turnstart = roundstart;
        startTime = Time.time;

        gameTurns();
    }

    /// <summary>
    /// Sets up one play turn: resets the tick marks and the 25-second countdown, reads who controls
    /// the turn, and puts each side's card for this turn on the compare table. The card for turn t
    /// is the (t + 3)th owned card in each deck, since the first three form the select hand. If
    /// either side has no such card, the match goes to aPlayerRanOutOfCards; otherwise the
    /// controller's name is shown, and the local controller gets the five stat buttons.
    /// </summary>
    private void gameTurns(){
        // All three marks go back to 0, so the countdowns restart from the startTime the caller
        // has just set.
        nextTime = 0;
        nextTimeCheckOpponent = 0;
        nextButtonTime = 0;

        DateTime nextTurnStart = GameObject.Find("Main Library").GetComponent<TheLibrary>().turnstart;
        DateTime timelimit = nextTurnStart.AddSeconds(25);
        timeDifference = timelimit - nextTurnStart;
        string t = timeDifference.Seconds.ToString("00");
        GameObject CardCompareWinnerTime = GameObject.Find("CardCompareWinnerTimeLeft");
        Text CardCompareWinnerTime5 = CardCompareWinnerTime.GetComponent<Text>();
        CardCompareWinnerTime5.text = t;


        // playerorder must already be set by the opening winner, and turn must be within its 40
        // entries.
        playerturn = playerorder[turn];
        // Set before the decks are checked; the out-of-cards branches clear it again.
        gameTurn = true;
        GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
        Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();
        Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();

        // Counts owned cards slot by slot until turn + 3 are found, keeping the slot and card
        // number of the last one counted. For turn 1 with owned slots 2, 4, 5, 9 and 11, the
        // fourth owned card is slot 9.
        int j = 0;
        // The limit grows by one each turn, so each turn moves one card further into the deck.
        int orginalturncards = turn + 3;
        int playercaNumberString3 = 0;
        int workingselectedcardNumberString = 0;

        for (int x = 1; x < 31; x++)
        {
            if (j < orginalturncards)
            {
                string playercaNumberString = "p" + playerNumber + "c" + x;
                string playercaNumberString2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playercaNumberString];
                playercaNumberString3 = int.Parse(playercaNumberString2);

                if (playercaNumberString3 > 0)
                {
                    j++;
                    workingselectedcardNumberString = x;
                }
            }
        }
        // What remains after the three hand cards must cover this turn. With 5 owned cards at turn
        // 3, the count stops at 5 (limit 6), and 5 - 3 = 2 is below 3, so this player is out. When
        // the limit is not reached the card number holds the last slot read, but that branch does
        // not use it.
        j -= 3;

            if (j < turn)
            {
                // The local player's small card back covers the empty slot before the end-of-cards
                // handling.
                string cardbackPlayerObject = "CardButtonsPlayer" + playerNumber + "CB";
                GameObject cardbackObject = GameObject.Find(cardbackPlayerObject);
                Image cardbackObjectImage = cardbackObject.GetComponent<Image>();
                cardbackObjectImage.enabled = true;

                gameTurn = false;
                aPlayerRanOutOfCards();

            }
            else
            {
                string cardNumberString = "card" + playercaNumberString3 + "cardname";
                string cardname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                cardNumberString = "card" + playercaNumberString3 + "cardtitle";
                string cardtitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                Debug.Log("cardtitle: " + cardtitle);
                cardNumberString = "card" + playercaNumberString3 + "cardrarity";
                string cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                // The level key uses the slot, while the other keys use the card number.
                cardNumberString = "p" + playerNumber + "l" + workingselectedcardNumberString;
                string cardlevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                cardNumberString = "card" + playercaNumberString3 + "cardactive";
                string cardactive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                cardNumberString = "card" + playercaNumberString3 + "cardtext1";
                string cardtext1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                cardNumberString = "card" + playercaNumberString3 + "cardtext2";
                string cardtext2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                cardNumberString = "card" + playercaNumberString3 + "cardtext3";
                string cardtext3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                cardNumberString = "card" + playercaNumberString3 + "cardtext4";
                string cardtext4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];

                cardNumberString = "card" + playercaNumberString3 + "cardstat1";
                string cardstat1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                cardNumberString = "card" + playercaNumberString3 + "cardstat2";
                string cardstat2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                cardNumberString = "card" + playercaNumberString3 + "cardstat3";
                string cardstat3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                cardNumberString = "card" + playercaNumberString3 + "cardstat4";
                string cardstat4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                cardNumberString = "card" + playercaNumberString3 + "cardstat5";
                string cardstat5 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                cardNumberString = "card" + playercaNumberString3;
                double cardcount = System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString]);

                int currentcardlevel = System.Int32.Parse(cardlevel);

                cardlevelcalc(playercaNumberString3, currentcardlevel);

                string PlayerCard = "CardComparePlayer" + playerNumber + "Card";

                GameObject cardObject = GameObject.Find(PlayerCard);
                Text[] cardtexts = cardObject.GetComponentsInChildren<Text>();
                Image[] cardimages = cardObject.GetComponentsInChildren<Image>();
                cardimages[0].color = cardimages[0].color;
                cardimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];
                cardimages[2].color = cardimages[2].color;
                cardimages[3].color = cardimages[3].color;
                cardimages[4].sprite = Resources.Load<Sprite>("Images/" + cardname);

                double stat1 = System.Double.Parse(cardstat1);
                double stat2 = System.Double.Parse(cardstat2);
                double stat3 = System.Double.Parse(cardstat3);
                double stat4 = System.Double.Parse(cardstat4);
                double stat5 = System.Double.Parse(cardstat5);

                if (stat1 < 0.1)
                {
                    stat1 = 0.1;
                }
                if (stat2 < 0.1)
                {
                    stat2 = 0.1;
                }
                if (stat3 > 0 && stat3 < 0.1)
                {
                    stat3 = 0.1;
                }

                stat1 = stat1 / 10 * currentcardlevel;
                stat2 = stat2 / 10 * currentcardlevel;
                stat3 = stat3 / 10 * currentcardlevel;
                stat4 = stat4 / 10 * currentcardlevel;
                stat5 = stat5 / 10 * currentcardlevel;

                if (stat4 < 1)
                {
                    stat4 = 1;
                }
                if (stat5 < 1)
                {
                    stat5 = 1;
                }

                cardtexts[0].text = "Level " + currentcardlevel;
                cardtexts[1].text = cardtitle;
                cardtexts[3].text = string.Format("{0:n}", stat1);
                cardtexts[5].text = string.Format("{0:n}", stat2);
                cardtexts[7].text = string.Format("{0:n}", stat3);
                cardtexts[9].text = string.Format("{0:n0}", stat4);
                cardtexts[11].text = string.Format("{0:n0}", stat5);
                cardtexts[12].text = playercaNumberString3.ToString();

                // Both opponent backs are shown again, so the new card stays hidden until
                // oneStatComparisson flips it.
                OpponentCardCompareCardBackImage.enabled = true;
                smallOpponentCardCompareCardBackImage.enabled = true;

                j = 0;
                orginalturncards = turn + 3;
                int opponentcaNumberString3 = 0;
                int opponentworkingselectedcardNumberString = 0;

                // The opponent's deck is counted the same way, with the same turn + 3 limit.
                for (int x = 1; x < 31; x++)
                {
                    if (j < orginalturncards)
                    {
                        string playercaNumberString = "p" + opponentNumber + "c" + x;
                        string playercaNumberString2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playercaNumberString];
                        opponentcaNumberString3 = int.Parse(playercaNumberString2);

                        if (opponentcaNumberString3 > 0)
                        {
                            j++;
                            opponentworkingselectedcardNumberString = x;
                        }
                    }
                }
                j -= 3;

                // An empty opponent deck ends play the same way, after the local player's card has
                // already been filled.
                if (j < turn)
                {
                    string cardbackOpponentObject = "CardComparePlayer" + opponentNumber + "CB";
                    GameObject cardbackObject3 = GameObject.Find(cardbackOpponentObject);
                    Image cardbackObjectImage = cardbackObject3.GetComponent<Image>();
                    cardbackObjectImage.enabled = true;

                    gameTurn = false;
                    aPlayerRanOutOfCards();

                }
                else
                {
                    cardNumberString = "card" + opponentcaNumberString3 + "cardname";
                    string opponentcardname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                    cardNumberString = "card" + opponentcaNumberString3 + "cardtitle";
                    string opponentcardtitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                    cardNumberString = "card" + opponentcaNumberString3 + "cardrarity";
                    string opponentcardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                    cardNumberString = "p" + opponentNumber + "l" + opponentworkingselectedcardNumberString;
                    string opponentcardlevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                    cardNumberString = "card" + opponentcaNumberString3 + "cardactive";
                    cardactive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                    cardNumberString = "card" + opponentcaNumberString3 + "cardtext1";
                    cardtext1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                    cardNumberString = "card" + opponentcaNumberString3 + "cardtext2";
                    cardtext2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                    cardNumberString = "card" + opponentcaNumberString3 + "cardtext3";
                    cardtext3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                    cardNumberString = "card" + opponentcaNumberString3 + "cardtext4";
                    cardtext4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];

                    cardNumberString = "card" + opponentcaNumberString3 + "cardstat1";
                    cardstat1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                    cardNumberString = "card" + opponentcaNumberString3 + "cardstat2";
                    cardstat2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                    cardNumberString = "card" + opponentcaNumberString3 + "cardstat3";
                    cardstat3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                    cardNumberString = "card" + opponentcaNumberString3 + "cardstat4";
                    cardstat4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];
                    cardNumberString = "card" + opponentcaNumberString3 + "cardstat5";
                    cardstat5 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardNumberString];

                    int opponentcurrentcardlevel = System.Int32.Parse(opponentcardlevel);

                    cardlevelcalc(opponentcaNumberString3, opponentcurrentcardlevel);

                    string CardCompareOpponentCardString = "CardComparePlayer" + opponentNumber + "Card";

                    GameObject cardObject1 = GameObject.Find(CardCompareOpponentCardString);
                    Text[] cardtexts1 = cardObject1.GetComponentsInChildren<Text>();
                    Image[] cardimages1 = cardObject1.GetComponentsInChildren<Image>();
                    cardimages1[0].color = cardimages1[0].color;
                    cardimages1[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[opponentcardrarity];
                    cardimages1[2].color = cardimages1[2].color;
                    cardimages1[3].color = cardimages1[3].color;
                    cardimages1[4].sprite = Resources.Load<Sprite>("Images/" + opponentcardname);

                    double stat11 = System.Double.Parse(cardstat1);
                    double stat21 = System.Double.Parse(cardstat2);
                    double stat31 = System.Double.Parse(cardstat3);
                    double stat41 = System.Double.Parse(cardstat4);
                    double stat51 = System.Double.Parse(cardstat5);

                    if (stat11 < 0.1)
                    {
                        stat11 = 0.1;
                    }
                    if (stat21 < 0.1)
                    {
                        stat21 = 0.1;
                    }
                    if (stat31 > 0 && stat31 < 0.1)
                    {
                        stat31 = 0.1;
                    }

                    stat11 = stat11 / 10 * opponentcurrentcardlevel;
                    stat21 = stat21 / 10 * opponentcurrentcardlevel;
                    stat31 = stat31 / 10 * opponentcurrentcardlevel;
                    stat41 = stat41 / 10 * opponentcurrentcardlevel;
                    stat51 = stat51 / 10 * opponentcurrentcardlevel;

                    if (stat41 < 1)
                    {
                        stat41 = 1;
                    }
                    if (stat51 < 1)
                    {
                        stat51 = 1;
                    }

                    cardtexts1[0].text = "Level " + opponentcurrentcardlevel;
                    cardtexts1[1].text = opponentcardtitle;
                    cardtexts1[3].text = string.Format("{0:n}", stat11);
                    cardtexts1[5].text = string.Format("{0:n}", stat21);
                    cardtexts1[7].text = string.Format("{0:n}", stat31);
                    cardtexts1[9].text = string.Format("{0:n0}", stat41);
                    cardtexts1[11].text = string.Format("{0:n0}", stat51);
                    cardtexts1[12].text = opponentcaNumberString3.ToString();



                    // Player 1 controls this turn, and the banner shows their name.
                    if (playerturn == 1)
                    {
                        string player1name = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1name"];
                        CardCompareResulttexts[0].text = player1name+"'s \nTurn";
                        CardCompareResulttexts[1].text = string.Empty;
                        canvas_Result.enabled = true;

                        // Only the controlling client fills and shows the stat buttons; the other
                        // sets its flag, and Update polls for the opponent's stat.
                        if (playerNumber == 1)
                        {
                            string[] cardbuttonnumber = new string[] { string.Empty, "Height", "Length", "Wingspan", "Weight", "Speed" };
                            string[] cardbuttonname = new string[] { string.Empty, "Height(m)", "Length(m)", "Wingspan(m)", "Weight(kg)", "Speed(km/h)" };

                            // Fills buttons 1 to 5 from the raw stats scaled by level/10, with two
                            // decimals for Height, Length and Wingspan and whole numbers for
                            // Weight and Speed.
                            for (int c = 1; c <= 5; c++)
                            {
                                string CardButton = "Button" + cardbuttonnumber[c] + "p1";
                                GameObject Button = GameObject.Find(CardButton);
                                Text[] Buttontexts = Button.GetComponentsInChildren<Text>();

                                string buttonstatsString = "card" + playercaNumberString3 + "cardstat" + c;
                                string buttonstats = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[buttonstatsString];
                                double buttonstatsdouble = System.Double.Parse(buttonstats);
                                buttonstatsdouble = buttonstatsdouble / 10 * currentcardlevel;

                                Buttontexts[0].text = cardbuttonname[c];
                                if (c <= 3)
                                {
                                    Buttontexts[1].text = string.Format("{0:n}", buttonstatsdouble);
                                }
                                else {
                                    Buttontexts[1].text = string.Format("{0:n0}", buttonstatsdouble);
                                }
                               
                                // Text 2 carries the bare stat name, the same names
                                // oneStatComparisson and endPlayerTurn use.
                                Buttontexts[2].text = cardbuttonnumber[c];
                                // Image 0 shows the button, and Image 1 is the highlight that
                                // Update cycles, starting off.
                                Image[] Buttonimages = Button.GetComponentsInChildren<Image>();
                                Buttonimages[0].enabled = true;
                                Buttonimages[1].enabled = false;
                                // Both the Button and its CardButtonSelectRanked component are
                                // re-enabled every turn.
                                UnityEngine.UI.Button Buttonbutton1 = Button.GetComponent<UnityEngine.UI.Button>();
                                Buttonbutton1.enabled = true;
                                CardButtonSelectRanked Cardbuttonselectranked = Button.GetComponent<CardButtonSelectRanked>();
                                Cardbuttonselectranked.enabled = true;

                            }
                            // The mini cards beside the buttons follow player numbers:
                            // "CardButtonsPlayer1Card" shows player 1's card and
                            // "CardButtonsPlayer2Card" player 2's, so here the local card comes
                            // first.
                            GameObject ButtonDataCard = GameObject.Find("CardButtonsPlayer1Card");
                            Text[] ButtonDataCardTexts = ButtonDataCard.GetComponentsInChildren<Text>();
                            Image[] ButtonDataCardImages = ButtonDataCard.GetComponentsInChildren<Image>();

                            ButtonDataCardImages[0].color = cardimages[0].color;
                            ButtonDataCardImages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];
                            ButtonDataCardImages[2].color = cardimages[2].color;
                            ButtonDataCardImages[3].color = cardimages[3].color;
                            ButtonDataCardImages[4].sprite = Resources.Load<Sprite>("Images/" + cardname);
                            ButtonDataCardTexts[0].text = "Level " + currentcardlevel;
                            ButtonDataCardTexts[1].text = cardtitle;

                            GameObject ButtonDataCardOpponent = GameObject.Find("CardButtonsPlayer2Card");
                            Text[] ButtonDataCardOpponentTexts = ButtonDataCardOpponent.GetComponentsInChildren<Text>();
                            Image[] ButtonDataCardOpponentImages = ButtonDataCardOpponent.GetComponentsInChildren<Image>();

                            ButtonDataCardOpponentImages[0].color = cardimages1[0].color;
                            ButtonDataCardOpponentImages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[opponentcardrarity];
                            ButtonDataCardOpponentImages[2].color = cardimages1[2].color;
                            ButtonDataCardOpponentImages[3].color = cardimages1[3].color;
                            ButtonDataCardOpponentImages[4].sprite = Resources.Load<Sprite>("Images/" + opponentcardname);
                            ButtonDataCardOpponentTexts[0].text = "Level " + opponentcurrentcardlevel;
                            ButtonDataCardOpponentTexts[1].text = opponentcardtitle;

                            // Showing the canvas and setting playerCardButtons starts the
                            // highlight cycle in Update.
                            GameObject CanvasButtons = GameObject.Find("Canvas_PlayerButtons");
                            Canvas canvas_Buttons = CanvasButtons.GetComponent<Canvas>();
                            canvas_Buttons.enabled = true;
                            playerCardButtons = true;
                        }
                        else {
                            // On this client the turn belongs to the opponent, and Update polls
                            // for their stat.
                            checkOpponentsTurnTaken = true;
                        }
                    }
                    else
                    {
                        // The variable holds player 2's name despite its name.
                        string player1name = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2name"];
                        CardCompareResulttexts[0].text = player1name+"'s \nTurn";
                        CardCompareResulttexts[1].text = string.Empty;
                        canvas_Result.enabled = true;

                        // Player 2's client fills the same "p1" buttons from its own card.
                        if (playerNumber == 2)
                        {
                            string[] cardbuttonnumber = new string[] { string.Empty, "Height", "Length", "Wingspan", "Weight", "Speed" };
                            string[] cardbuttonname = new string[] { string.Empty, "Height(m)", "Length(m)", "Wingspan(m)", "Weight(kg)", "Speed(km/h)" };

                            for (int c = 1; c <= 5; c++)
                            {
                                string CardButton = "Button" + cardbuttonnumber[c] + "p1";
                                GameObject Button = GameObject.Find(CardButton);
                                Text[] Buttontexts = Button.GetComponentsInChildren<Text>();

                                string buttonstatsString = "card" + playercaNumberString3 + "cardstat" + c;
                                string buttonstats = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[buttonstatsString];
                                double buttonstatsdouble = System.Double.Parse(buttonstats);
                                buttonstatsdouble = buttonstatsdouble / 10 * currentcardlevel;

                                Buttontexts[0].text = cardbuttonname[c];
                                if (c <= 3)
                                {
                                    Buttontexts[1].text = string.Format("{0:n}", buttonstatsdouble);
                                }
                                else {
                                    Buttontexts[1].text = string.Format("{0:n0}", buttonstatsdouble);
                                }
                                Buttontexts[2].text = cardbuttonnumber[c];
                                Image[] Buttonimages = Button.GetComponentsInChildren<Image>();
                                Buttonimages[0].enabled = true;
                                Buttonimages[1].enabled = false;
                                UnityEngine.UI.Button Buttonbutton1 = Button.GetComponent<UnityEngine.UI.Button>();
                                Buttonbutton1.enabled = true;
                                CardButtonSelectRanked Cardbuttonselectranked = Button.GetComponent<CardButtonSelectRanked>();
                                Cardbuttonselectranked.enabled = true;

                            }
                            // Because the mini cards follow player numbers, player 1's card, the
                            // opponent's here, goes on the first one and the local card on the
                            // second.
                            GameObject ButtonDataCard = GameObject.Find("CardButtonsPlayer1Card");
                            Text[] ButtonDataCardTexts = ButtonDataCard.GetComponentsInChildren<Text>();
                            Image[] ButtonDataCardImages = ButtonDataCard.GetComponentsInChildren<Image>();

                            ButtonDataCardImages[0].color = cardimages1[0].color;
                            ButtonDataCardImages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[opponentcardrarity];
                            ButtonDataCardImages[2].color = cardimages1[2].color;
                            ButtonDataCardImages[3].color = cardimages1[3].color;
                            ButtonDataCardImages[4].sprite = Resources.Load<Sprite>("Images/" + opponentcardname);
                            ButtonDataCardTexts[0].text = "Level " + opponentcurrentcardlevel;
                            ButtonDataCardTexts[1].text = opponentcardtitle;

                            GameObject ButtonDataCardOpponent = GameObject.Find("CardButtonsPlayer2Card");
                            Text[] ButtonDataCardOpponentTexts = ButtonDataCardOpponent.GetComponentsInChildren<Text>();
                            Image[] ButtonDataCardOpponentImages = ButtonDataCardOpponent.GetComponentsInChildren<Image>();

                            ButtonDataCardOpponentImages[0].color = cardimages[0].color;
                            ButtonDataCardOpponentImages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];
                            ButtonDataCardOpponentImages[2].color = cardimages[2].color;
                            ButtonDataCardOpponentImages[3].color = cardimages[3].color;
                            ButtonDataCardOpponentImages[4].sprite = Resources.Load<Sprite>("Images/" + cardname);
                            ButtonDataCardOpponentTexts[0].text = "Level " + currentcardlevel;
                            ButtonDataCardOpponentTexts[1].text = cardtitle;

                            GameObject CanvasButtons = GameObject.Find("Canvas_PlayerButtons");
                            Canvas canvas_Buttons = CanvasButtons.GetComponent<Canvas>();
                            canvas_Buttons.enabled = true;
                            playerCardButtons = true;
                        }
                        else {
                            checkOpponentsTurnTaken = true;
                        }
                    }
                }
            }
    }

    /// <summary>
    /// Ends the local player's turn once a stat is in statSelected. It stops the countdown and the
    /// highlight, hides the buttons and posts the stat; playerCardStatChosenRecorded then takes the
    /// server's reply as the stat to compare.
    /// </summary>
    public void playerEndsPlayersTurn()
    {
        gameTurn = false;
        playerCardButtons = false;
        hideButtonsOnCards();

        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("gametype", gameType);
        form.AddField("updatetype", "statselectedrecord");
        form.AddField("turn", turn);
        form.AddField("statselected", statSelected);
        string url = "https://gameserver.example/unityttdinobattleupdate.php";
        WWW y = new WWW(url, form);
        StartCoroutine(playerCardStatChosenRecorded(y));
    }
    /// <summary>
    /// Ends a turn whose countdown ran out, whoever controls it: it stops the turn, hides the
    /// buttons, picks one of the five stats at random and posts it. opponentCardStatChosenRecorded
    /// then uses the server's reply as the stat.
    /// </summary>
    void endPlayerTurn(){
        gameTurn = false;
        playerCardButtons = false;
        hideButtonsOnCards();

        // Next(0, 5) returns 0 to 4, one index per stat name below.
        System.Random randomint = new System.Random();
        int r = randomint.Next(0, 5);
        string[] stat = new string[] { "Height", "Length", "Wingspan", "Weight", "Speed" };
        statSelected = stat[r];

        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("gametype", gameType);
        form.AddField("updatetype", "statselectedrecord");
        form.AddField("turn", turn);
        form.AddField("statselected", statSelected);
        string url = "https://gameserver.example/unityttdinobattleupdate.php";
        WWW y = new WWW(url, form);
        StartCoroutine(opponentCardStatChosenRecorded(y));
    }

    /// <summary>
    /// Asks the server whether the opponent has picked their opening card; Update calls it once per
    /// second while cardOpponentSelect is set.
    /// </summary>
    void checkServerForOpponentSelect(){
        Debug.Log("cardOpponentSelect check server for opponents select");
        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("gametype", gameType);
        form.AddField("updatetype", "opponentselectchecker");
        form.AddField("turn", turn);
        string url = "https://gameserver.example/unityttdinobattleupdate.php";
        WWW y = new WWW(url, form);
        StartCoroutine(serverCheckedForOpponentsSelect(y));
    }

    /// <summary>
    /// Handles an opponent-card poll. A reply of "0" means no choice yet; any other reply is the
    /// opponent's slot, which is stored before firstCardSelected shows both cards and starts the
    /// opening comparison. A transport error reloads BattleLoader.
    /// </summary>
    IEnumerator serverCheckedForOpponentsSelect(WWW y)
    {
        //Wait until the code is done downloading
        yield return y;
        //set screen based on online response
        if (y.error == null)
        {
            //a reply that comes after another poll has shown the card is not shown again
            if(y.text == "0" || !cardOpponentSelect){
            }else{
                // The flags are cleared before the cards are shown, so later ticks neither poll
                // again nor auto-select.
                gameTurn = false;
                playerCardButtons = false;
                cardOpponentSelect = false;
                hideButtonsOnCards();

                string key = "p" + opponentNumber + "cselected";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[key] = y.text;
                firstCardSelected();

            }
        }
        else {
            SceneManager.LoadScene("BattleLoader");
        }
    }


    /// <summary>
    /// Asks the server for the stat the opponent chose this turn; Update calls it at most once per
    /// second while the opponent controls the turn.
    /// </summary>
    void checkServerForOpponentTurn(){
        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("gametype", gameType);
        form.AddField("updatetype", "opponentplayedchecker");
        form.AddField("turn", turn);
        string url = "https://gameserver.example/unityttdinobattleupdate.php";
        WWW y = new WWW(url, form);
        StartCoroutine(serverCheckedForOpponentsTurn(y));
    }

    /// <summary>
    /// Handles a stat poll. "blank" means the opponent has not chosen; any other reply is taken as
    /// the chosen stat name, and the one-stat comparison starts. A transport error reloads
    /// BattleLoader.
    /// </summary>
    IEnumerator serverCheckedForOpponentsTurn(WWW y)
    {
        //Wait until the code is done downloading
        yield return y;
        //set screen based on online response
        if (y.error == null)
        {
            //a reply that comes after another poll has played the stat is not played again
            if(y.text == "blank" || !gameTurn){
            }else{
                // Clearing gameTurn first stops the countdown and sends any later reply into the
                // empty branch.
                gameTurn = false;
                hideButtonsOnCards();

                statSelected = y.text;
                StartCoroutine(oneStatComparisson());

            }
        }
        else {
            Debug.Log("serverCheckedForOpponentsTurn failed");
            SceneManager.LoadScene("BattleLoader");
        }
    }

    /// <summary>
    /// Waits for the local player's stat post and compares using the server's reply rather than the
    /// local choice. If the reply is none of the five stat names, no stat branch in
    /// oneStatComparisson runs and the round is posted with winner 0.
    /// </summary>
    IEnumerator playerCardStatChosenRecorded(WWW y)
    {
        yield return y;
        if (y.error == null)
        {
            statSelected = y.text;

            StartCoroutine(oneStatComparisson());
        }else{
            Debug.Log("playerCardStatChosenRecorded failed");
            SceneManager.LoadScene("BattleLoader");
        }
    }

    /// <summary>
    /// Same as playerCardStatChosenRecorded, for the stat that endPlayerTurn picked at timeout.
    /// </summary>
    IEnumerator opponentCardStatChosenRecorded(WWW y)
    {
        yield return y;
        if (y.error == null)
        {
            statSelected = y.text;

            StartCoroutine(oneStatComparisson());
        }
        else
        {
            Debug.Log("opponentCardStatChosenRecorded failed");
            SceneManager.LoadScene("BattleLoader");
        }
    }

    /// <summary>
    /// Plays one turn's comparison. It hides the turn banner, flips the opponent's card, and for
    /// the stat in statSelected highlights the pair, fills the table, marks the winner green and
    /// scores the round. It then clears the table, advances the local match-log length, and posts
    /// the round result with both card numbers and values, the winner, and who controls the next
    /// turn.
    /// </summary>
    IEnumerator oneStatComparisson()
    {
        yield return 0;


        // The turn banner from gameTurns is hidden before the flip.
        GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
        Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();
        Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();
        canvas_Result.enabled = false;

        //load one image from the library that is the card back
        //show then hide this card based on the scale of the other parts of the card


        string CardCompareOpponentCardString = "CardComparePlayer" + opponentNumber + "Card";
        GameObject CardCompareOpponentCard = GameObject.Find(CardCompareOpponentCardString);


        // The same accelerating flip as in the opening comparison, using the back image cached in
        // Start.
        startTime = Time.time;
        while (CardCompareOpponentCard.transform.localScale.x > 0.005f){

            elapsedTime = Time.time - startTime;

            CardCompareOpponentCard.transform.localScale -= new Vector3(0.85f, 0, 0) * elapsedTime * 0.25F;
            if (CardCompareOpponentCard.transform.localScale.x < 0.005f)
            {
                OpponentCardCompareCardBackImage.enabled = false;
            }
            yield return new WaitForSeconds(0.05f);
        }
        while (CardCompareOpponentCard.transform.localScale.x < 0.85f){

            elapsedTime = Time.time - startTime;

            CardCompareOpponentCard.transform.localScale += new Vector3(0.85f, 0, 0) * elapsedTime * 0.25F;
            if (CardCompareOpponentCard.transform.localScale.x > 0.85f){
                CardCompareOpponentCard.transform.localScale = new Vector3(0.85f, .85f, 1);
            }
            yield return new WaitForSeconds(0.05f);
        }

        //animation to show opponent's cards stats
        GameObject player1card = GameObject.Find("CardComparePlayer1Card");
        // Same text layout as in the opening comparison: label and value pairs from index 2, and
        // the card number at index 12.
        Text[] player1cardtexts = player1card.GetComponentsInChildren<Text>();
        Image[] player1cardimages = player1card.GetComponentsInChildren<Image>();
        Transform[] player1cardtransforms = player1card.GetComponentsInChildren<Transform>();

        GameObject player2card = GameObject.Find("CardComparePlayer2Card");
        Text[] player2cardtexts = player2card.GetComponentsInChildren<Text>();
        Image[] player2cardimages = player2card.GetComponentsInChildren<Image>();
        Transform[] player2cardtransforms = player2card.GetComponentsInChildren<Transform>();

        GameObject CardCompareTable = GameObject.Find("CardCompareTable");
        Text[] CardCompareTabletexts = CardCompareTable.GetComponentsInChildren<Text>();

        // One second passes before the chosen stat is highlighted.
        yield return new WaitForSeconds(1F);

        // roundwinner is 1 or 2 for a win and 3 for a tie, and stays 0 when statSelected matches
        // none of the five names; Start's score replay counts a 3 for both players.
        int roundwinner = 0;
        // Text 12 of each compare card holds its card number; the value strings stay "0" unless a
        // stat branch runs.
        string p1cn = player1cardtexts[12].text;
        string p1cs = "0";
        string p2cn = player2cardtexts[12].text;
        string p2cs = "0";

        // At most one of these five blocks runs, picked by the exact stat name.
        if (statSelected == "Height")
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

            yield return new WaitForSeconds(0.5F);

            CardCompareTabletexts[1].text = player1cardtexts[3].text;
            CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[1].fontStyle = FontStyle.Bold;
            CardCompareTabletexts[2].text = player2cardtexts[3].text;
            CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[2].fontStyle = FontStyle.Bold;

            yield return new WaitForSeconds(0.5F);

            player1cardtexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[2].fontStyle = FontStyle.Normal;
            player1cardtexts[3].fontStyle = FontStyle.Normal;
            player2cardtexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[2].fontStyle = FontStyle.Normal;
            player2cardtexts[3].fontStyle = FontStyle.Normal;

            // The display string is parsed and turned back into a string for the post; in a
            // culture with a dot as decimal mark, "1,234.50" becomes 1234.5 and is sent as
            // "1234.5".
            double p1height = Double.Parse(player1cardtexts[3].text);
            double p2height = Double.Parse(player2cardtexts[3].text);

            p1cs = p1height.ToString();
            p2cs = p2height.ToString();

            // As in the opening round, a tie scores for both sides and is recorded as 3.
            if (p1height == p2height)
            {
                //PassWins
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
                //player 1 wins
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
                //player 2 wins
                Player2Score = Player2Score + 1;
                roundwinner = 2;
                CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[1].fontStyle = FontStyle.Normal;
                CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[0].fontStyle = FontStyle.Normal;
            }
        }

        if (statSelected == "Length")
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

            yield return new WaitForSeconds(0.5F);

            CardCompareTabletexts[4].text = player1cardtexts[5].text;
            CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[4].fontStyle = FontStyle.Bold;
            CardCompareTabletexts[5].text = player2cardtexts[5].text;
            CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[5].fontStyle = FontStyle.Bold;

            yield return new WaitForSeconds(0.5F);

            player1cardtexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[4].fontStyle = FontStyle.Normal;
            player1cardtexts[5].fontStyle = FontStyle.Normal;
            player2cardtexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[4].fontStyle = FontStyle.Normal;
            player2cardtexts[5].fontStyle = FontStyle.Normal;

            double p1length = Double.Parse(player1cardtexts[5].text);
            double p2length = Double.Parse(player2cardtexts[5].text);

            p1cs = p1length.ToString();
            p2cs = p2length.ToString();
  
            if (p1length == p2length)
            {
                //PassWins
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
                //player 1 wins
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
                //player 2 wins
                Player2Score = Player2Score + 1;
                roundwinner = 2;
                CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[4].fontStyle = FontStyle.Normal;
                CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[3].fontStyle = FontStyle.Normal;
            }
        }

        if (statSelected == "Wingspan")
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

            yield return new WaitForSeconds(0.5F);

            CardCompareTabletexts[7].text = player1cardtexts[7].text;
            CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[7].fontStyle = FontStyle.Bold;
            CardCompareTabletexts[8].text = player2cardtexts[7].text;
            CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[8].fontStyle = FontStyle.Bold;

            yield return new WaitForSeconds(0.5F);

            player1cardtexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[6].fontStyle = FontStyle.Normal;
            player1cardtexts[7].fontStyle = FontStyle.Normal;
            player2cardtexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[6].fontStyle = FontStyle.Normal;
            player2cardtexts[7].fontStyle = FontStyle.Normal;

            double p1wingspan = Double.Parse(player1cardtexts[7].text);
            double p2wingspan = Double.Parse(player2cardtexts[7].text);

            p1cs = p1wingspan.ToString();
            p2cs = p2wingspan.ToString();
 
            if (p1wingspan == p2wingspan)
            {
                //PassWins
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
                //player 1 wins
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
                //player 2 wins
                Player2Score = Player2Score + 1;
                roundwinner = 2;
                CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[7].fontStyle = FontStyle.Normal;
                CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[6].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[6].fontStyle = FontStyle.Normal;
            }
        }

        if (statSelected == "Weight")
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

            yield return new WaitForSeconds(0.5F);

            CardCompareTabletexts[10].text = player1cardtexts[9].text;
            CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[10].fontStyle = FontStyle.Bold;
            CardCompareTabletexts[11].text = player2cardtexts[9].text;
            CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[11].fontStyle = FontStyle.Bold;

            yield return new WaitForSeconds(0.5F);

            player1cardtexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[8].fontStyle = FontStyle.Normal;
            player1cardtexts[9].fontStyle = FontStyle.Normal;
            player2cardtexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[8].fontStyle = FontStyle.Normal;
            player2cardtexts[9].fontStyle = FontStyle.Normal;

            double p1weight = Double.Parse(player1cardtexts[9].text);
            double p2weight = Double.Parse(player2cardtexts[9].text);

            p1cs = p1weight.ToString();
            p2cs = p2weight.ToString();

            if (p1weight == p2weight)
            {
                //PassWins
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
                //player 1 wins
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
                //player 2 wins
                Player2Score = Player2Score + 1;
                roundwinner = 2;
                CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[10].fontStyle = FontStyle.Normal;
                CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[9].fontStyle = FontStyle.Normal;
            }
        }

        if (statSelected == "Speed")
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

            yield return new WaitForSeconds(0.5F);

            CardCompareTabletexts[13].text = player1cardtexts[11].text;
            CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[13].fontStyle = FontStyle.Bold;
            CardCompareTabletexts[14].text = player2cardtexts[11].text;
            CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
            CardCompareTabletexts[14].fontStyle = FontStyle.Bold;

            yield return new WaitForSeconds(0.5F);

            player1cardtexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player1cardtexts[10].fontStyle = FontStyle.Normal;
            player1cardtexts[11].fontStyle = FontStyle.Normal;
            player2cardtexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
            player2cardtexts[10].fontStyle = FontStyle.Normal;
            player2cardtexts[11].fontStyle = FontStyle.Normal;

            double p1speed = Double.Parse(player1cardtexts[11].text);
            double p2speed = Double.Parse(player2cardtexts[11].text);

            p1cs = p1speed.ToString();
            p2cs = p2speed.ToString();
 
            if (p1speed == p2speed)
            {
                //PassWins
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
                //player 1 wins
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
                //player 2 wins
                Player2Score = Player2Score + 1;
                roundwinner = 2;
                CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[13].fontStyle = FontStyle.Normal;
                CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["green"];
                CardCompareTabletexts[12].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                CardCompareTabletexts[12].fontStyle = FontStyle.Normal;
            }
        }


        // The score updates half a second after the result colours appear.
        yield return new WaitForSeconds(0.5F);
        updateScore();
        yield return new WaitForSeconds(1F);
        //once done reset the note area above the 5 stats buttons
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


        // Who controls the next turn; turn + 1 must be within the 40 entries of playerorder.
        int nextturnnumber = turn + 1;
        int nextturncontrol = playerorder[nextturnnumber];

        // The local match-log length is advanced so that a resume in Start reads this round's
        // entry as the latest one.
        int j = GameObject.Find("Main Library").GetComponent<TheLibrary>().matchloglength;
        j++;
        GameObject.Find("Main Library").GetComponent<TheLibrary>().matchloglength = j;

        // Posts the round result; roundWinnerRecorded decides whether play continues.
        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("gametype", gameType);
        form.AddField("updatetype", "round results");
        form.AddField("turn", turn);
        form.AddField("p1cn", p1cn);
        form.AddField("p1cs", p1cs);
        form.AddField("p2cn", p2cn);
        form.AddField("p2cs", p2cs);
        form.AddField("nextturncontrol", nextturncontrol);
        form.AddField("roundwinner", roundwinner);
        string url = "https://gameserver.example/unityttdinobattleupdate.php";
        WWW y = new WWW(url, form);
        StartCoroutine(roundWinnerRecorded(y));
    }

    /// <summary>
    /// Waits for the round post, then ends the match if either score is exactly 14, or else starts
    /// the next turn with a fresh start time. Scores rise by at most one per round, so 14 is met
    /// exactly; a tie can take both sides to 14 in the same round, and GameOver then scores a draw.
    /// A transport error reloads BattleLoader.
    /// </summary>
    IEnumerator roundWinnerRecorded(WWW y)
    {
        yield return y;
        if (y.error == null)
        {
            // Player 1's score is checked first, but both branches lead to the same GameOver.
            if (Player1Score == 14)
            {
                GameOver();
            }
            else
            if (Player2Score == 14)
            {
                GameOver();
            }
            else {
                // The next turn's start is the local clock, set together with startTime before
                // gameTurns runs.
                turn = turn + 1;
                DateTime roundstart = System.DateTime.Now;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().turnstart = roundstart;
                startTime = Time.time;
                gameTurns();
            }
        }
        else
        {
            Debug.Log("roundWinnerRecorded failed");
            SceneManager.LoadScene("BattleLoader");
        }
    }

    /// <summary>
    /// Runs when a side has no card for the current turn. It counts each player's owned cards over
    /// all 30 slots and works out the cards left beyond this turn as owned - 2 - turn. If neither
    /// side has any left, the match ends; a side with cards left gets one point per card from
    /// addPointsToPlayerWithCardsLeft if that could tie or pass the other score, and otherwise the
    /// match ends.
    /// </summary>
    private void aPlayerRanOutOfCards(){
        //check both players have cards that havent been played already

        int j = 0;
        // For example, 10 owned cards at turn 5 leave 10 - 2 - 5 = 3. The side that ran out gets 0
        // or less, since gameTurns found its owned count minus 3 below the turn.
        int playercaNumberString3 = 0;
        for (int x = 1; x < 31; x++){
            // The keys "p1c" and "p2c" are used directly, so player1cardsleft is always player 1's
            // count whichever side is local.
            string playercaNumberString = "p1c" + x;
            string playercaNumberString2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playercaNumberString];
            playercaNumberString3 = int.Parse(playercaNumberString2);

            if (playercaNumberString3 > 0){
                j++;
            }
        }
        j = j - 2;
        player1cardsleft = j - turn;

        j = 0;
        playercaNumberString3 = 0;
        for (int x = 1; x < 31; x++){
            string playercaNumberString = "p2c" + x;
            string playercaNumberString2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playercaNumberString];
            playercaNumberString3 = int.Parse(playercaNumberString2);

            if (playercaNumberString3 > 0){
               j++;
            }
        }
        j = j - 2;
        player2cardsleft = j-turn;

        //if they ran out of cards
        if (player1cardsleft == 0 && player2cardsleft == 0){
            // Both decks empty ends the match on the current score.
            GameOver();
        }else{
            // A side with cards left only plays them out if all of them could reach the other
            // side's score. For example, 8 points plus 3 cards makes 11, at least the other side's
            // 10, so the bonus runs; 6 plus 3 against 10 ends the match.
            if (player1cardsleft > 0){
                //if they still have a chance to tie or win
                int p1possiblescore = Player1Score + player1cardsleft;
                if (p1possiblescore >= Player2Score){
                    StartCoroutine(addPointsToPlayerWithCardsLeft());
                }else{
                    GameOver();
                }
            }
            if (player2cardsleft > 0){
                //if they still have a chance to tie or win
                int p2possiblescore = Player2Score + player2cardsleft;
                if (p2possiblescore >= Player1Score){
                    StartCoroutine(addPointsToPlayerWithCardsLeft());
                }else{
                    GameOver();
                }
            }
        }
    }


    /// <summary>
    /// Shows how many cards the side with cards left still holds and counts them down, adding one
    /// point per card until the score reaches 14. Each counted card takes 1.5 seconds while points
    /// are added and 1 second once the cap is reached; the match then ends in GameOver.
    /// </summary>
    IEnumerator addPointsToPlayerWithCardsLeft(){
        // One frame passes before the banner is filled.
        yield return 0;

        string player1name = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1name"];
        string player2name = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2name"];

        if (player1cardsleft > 0){

            GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
            Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();

            // The banner uses three texts of the result canvas; the other two are cleared here.
            CardCompareResulttexts[0].text = player1name+"\nHas "+player1cardsleft+" cards left";
            CardCompareResulttexts[1].text = string.Empty;
            CardCompareResulttexts[2].text = string.Empty;
            Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();
            canvas_Result.enabled = true;

            int playercardsleft = player1cardsleft;

            for(int i = 0;i < player1cardsleft;i++){
                // The cap means that 12 points with 3 cards left end at 14, and the last card is
                // only counted down.
                if (Player1Score < 14){
                    Player1Score++;
                    updateScore();
                    yield return new WaitForSeconds(0.5F);
                }
                yield return new WaitForSeconds(0.5F);
                playercardsleft = playercardsleft - 1;
                CardCompareResulttexts[0].text = player1name + "\nHas " + playercardsleft + " cards left";
                yield return new WaitForSeconds(0.5F);
            }
        }
        if (player2cardsleft > 0){

            GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
            Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();

            CardCompareResulttexts[0].text = player2name + "\nHas " + player2cardsleft + " cards left";
            CardCompareResulttexts[1].text = string.Empty;
            CardCompareResulttexts[2].text = string.Empty;
            Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();
            canvas_Result.enabled = true;

            int playercardsleft = player2cardsleft;

            for (int i = 0; i < player2cardsleft; i++)
            {
                if (Player2Score < 14)
                {
                    Player2Score++;
                    updateScore();
                    yield return new WaitForSeconds(0.5F);
                }
                yield return new WaitForSeconds(0.5F);
                playercardsleft = playercardsleft - 1;
                CardCompareResulttexts[0].text = player2name + "\nHas " + playercardsleft + " cards left";
                yield return new WaitForSeconds(0.5F);
            }
        }
        GameOver();
    }

    /// <summary>
    /// Ends play and works out the match winner: 3 for equal scores, otherwise 1 or 2 for the
    /// higher score, so 14 to 11 gives 1. It swaps the result canvas for the final one, then either
    /// offers a rewarded video, leaving the post to watchVideo, skipVideoOption or
    /// HandleShowResult, or posts the winner at once when no video is ready; recordGameWinner
    /// handles that post in every case.
    /// </summary>
    private void GameOver(){
        //end the game by loading the main screen
        GameWinner = Player1Score == Player2Score ? 3 : Player1Score > Player2Score ? 1 : 2;

        GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
        Canvas CardCompareResult = Canvas_CardCompareResult.GetComponent<Canvas>();

        GameObject Canvas_CardCompareFinalResult = GameObject.Find("Canvas_CardCompareFinalResult");
        Canvas CardCompareFinalResult = Canvas_CardCompareFinalResult.GetComponent<Canvas>();

        CardCompareResult.enabled = false;
        CardCompareFinalResult.enabled = true;

        // Advertisement.IsReady checks the "rewardedVideo" placement, and only then is the video
        // choice canvas shown.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            GameObject canvas_video = GameObject.Find("canvas_video");
            Canvas canvas_video_canvas = canvas_video.GetComponent<Canvas>();
            canvas_video_canvas.enabled = true;
        }
        else {
            // Without a video, the post carries no "videowatched" field.
            WWWForm GameOverSplit = new WWWForm();
            GameOverSplit.AddField("ID", SceneDataShare.userID);
            GameOverSplit.AddField("winner", GameWinner);
            string url = "https://gameserver.example/unityttdinobattleover.php";
            WWW y = new WWW(url, GameOverSplit);
            StartCoroutine(recordGameWinner(y));


        }
       
    }
    /// <summary>
    /// Plays the rewarded video; HandleShowResult receives the outcome and posts the result.
    /// </summary>
    public void watchVideo(){
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;

        Advertisement.Show("rewardedVideo", options);
    }

    /// <summary>
    /// Posts the match winner without a video, in the same form GameOver sends when no video is
    /// ready.
    /// </summary>
    public void skipVideoOption()
    {
        WWWForm GameOverSplit = new WWWForm();
        GameOverSplit.AddField("ID", SceneDataShare.userID);
        GameOverSplit.AddField("winner", GameWinner);
        string url = "https://gameserver.example/unityttdinobattleover.php";
        WWW y = new WWW(url, GameOverSplit);
        StartCoroutine(recordGameWinner(y));
    }

    /// <summary>
    /// Posts the match winner once the video ends. Only a finished video sets videowatched, which
    /// triples the coin rewards in recordGameWinner, and sends "videowatched"; a skipped or failed
    /// one sends "notwatched".
    /// </summary>
    void HandleShowResult (ShowResult result){
        if (result == ShowResult.Finished){
            videowatched = true;

            WWWForm GameOverSplit = new WWWForm();
            GameOverSplit.AddField("ID", SceneDataShare.userID);
            GameOverSplit.AddField("winner", GameWinner);
            GameOverSplit.AddField("videowatched", "videowatched");
            string url = "https://gameserver.example/unityttdinobattleover.php";
            WWW y = new WWW(url, GameOverSplit);
            StartCoroutine(recordGameWinner(y));

        }
        else if (result == ShowResult.Skipped){

            WWWForm GameOverSplit = new WWWForm();
            GameOverSplit.AddField("ID", SceneDataShare.userID);
            GameOverSplit.AddField("winner", GameWinner);
            GameOverSplit.AddField("videowatched", "notwatched");
            string url = "https://gameserver.example/unityttdinobattleover.php";
            WWW y = new WWW(url, GameOverSplit);
            StartCoroutine(recordGameWinner(y));

        }
        else if (result == ShowResult.Failed){

            WWWForm GameOverSplit = new WWWForm();
            GameOverSplit.AddField("ID", SceneDataShare.userID);
            GameOverSplit.AddField("winner", GameWinner);
            GameOverSplit.AddField("videowatched", "notwatched");
            string url = "https://gameserver.example/unityttdinobattleover.php";
            WWW y = new WWW(url, GameOverSplit);
            StartCoroutine(recordGameWinner(y));
        }
    }

    /// <summary>
    /// Waits for the game-over post, then shows the outcome from the local player's side, adds the
    /// coin reward to the library's stored values, and returns to Main after 12 seconds. gameOver
    /// is set before the wait, so a click in Update can leave even while the post is pending. A
    /// transport error reloads BattleLoader.
    /// </summary>
    IEnumerator recordGameWinner(WWW y){
        gameOver = true;
        yield return y;
        if (y.error == null){

            GameObject gamerWinner = GameObject.Find("GameWinner");
            Text gamerWinnertext = gamerWinner.GetComponentInChildren<Text>();

            // The banner is from the local player's view: a higher score for player 1 is VICTORY
            // on player 1's client and DEFEAT on player 2's.
            if (Player1Score == Player2Score)
            {
                gamerWinnertext.text = "<color=#001CFFFF>DRAW</color>";
                GameWinner = 3;
            }else{
                if (Player1Score > Player2Score)
                {
                    if (playerNumber == 1)
                    {
                        gamerWinnertext.text = "<color=#24942DFF>VICTORY</color>";
                    }else{
                        gamerWinnertext.text = "<color=#FF0000FF>DEFEAT</color>";
                    }
                    GameWinner = 1;
                }
                else{
                    if (playerNumber == 2){
                        gamerWinnertext.text = "<color=#24942DFF>VICTORY</color>";
                    }else{
                        gamerWinnertext.text = "<color=#FF0000FF>DEFEAT</color>";
                    }
                    GameWinner = 2;
                }
            }

            GameObject canvas_video = GameObject.Find("canvas_video");
            Canvas canvas_video_canvas = canvas_video.GetComponent<Canvas>();
            canvas_video_canvas.enabled = false;


            GameObject chest = GameObject.Find("chest");
            Image chest_image = chest.GetComponent<Image>();
            chest_image.enabled = true;

            GameObject RewardText = GameObject.Find("RewardText");
            Text Rewardtext = RewardText.GetComponent<Text>();
            GameObject Coins3secs = GameObject.Find("Coins3secs");
            GameObject Coins6secs = GameObject.Find("Coins6secs");

            // The VIP bonus is floor(100 / 10 × vip), taken from winnerAmount for both rewards.
            // With vip 3 the bonus is 30, giving 130 to the winner and 80 to the loser, and a
            // watched video makes that 390 and 240.
            double winnerAmount = 100;
            double loserAmount = 50;
            double playervip = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playervip"]);
            double winnerReward = Math.Floor(winnerAmount / 10 * playervip) + winnerAmount;
            double loserReward = Math.Floor(winnerAmount / 10 * playervip) + loserAmount;
            if (videowatched){
                winnerReward = winnerReward * 3;
                loserReward = loserReward * 3;
            }

            // A draw pays the winner's reward, plays the Coins3secs effect, and counts as a ranked
            // win today as well as a game played.
            if (Player1Score == Player2Score)
            {
                Coins3secs.GetComponent<ParticleSystem>().Play();
                Rewardtext.text = "You received "+ winnerReward+ " Coins";

                double d = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
                d = d + winnerReward;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = d.ToString();

                int t = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedplayedtoday"]);
                t++;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedplayedtoday"] = t.ToString();

                int rw = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedwontoday"]);
                rw++;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedwontoday"] = rw.ToString();
                // "dailyplayedpvp" only changes from 0 to "1", so repeated games leave it at 1.
                int playedtoday = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"]);
                if (playedtoday == 0)
                {
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"] = "1";
                }
            }
            else {
                if (Player1Score > Player2Score)
                {
                    // The local winner gets the Coins6secs effect, the winner's reward, and a win
                    // and a game added to today's counts.
                    if (playerNumber == 1)
                    {
                        Coins6secs.GetComponent<ParticleSystem>().Play();
                        Rewardtext.text = "You received "+ winnerReward+ " Coins";

                        double d = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
                        d = d + winnerReward;
                        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = d.ToString();

                        int t = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedplayedtoday"]);
                        t++;
                        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedplayedtoday"] = t.ToString();

                        int rw = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedwontoday"]);
                        rw++;
                        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedwontoday"] = rw.ToString();

                        int playedtoday = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"]);
                        if (playedtoday == 0)
                        {
                            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"] = "1";
                        }
                    }
                    else
                    {
                        // The loser gets the Coins3secs effect and the loser's reward; only the
                        // count of games played today goes up.
                        Coins3secs.GetComponent<ParticleSystem>().Play();
                        Rewardtext.text = "You received "+ loserReward+ " Coins";

                        double d = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
                        d = d + loserReward;
                        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = d.ToString();

                        int t = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedplayedtoday"]);
                        t++;
                        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedplayedtoday"] = t.ToString();

                        int playedtoday = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"]);
                        if (playedtoday == 0)
                        {
                            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"] = "1";
                        }
                    }
                }
                else
                {
                    // Mirror of the branch above, for a win by player 2.
                    if (playerNumber == 2)
                    {
                        Coins6secs.GetComponent<ParticleSystem>().Play();
                        Rewardtext.text = "You received "+ winnerReward+ " Coins";

                        double d = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
                        d = d + winnerReward;
                        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = d.ToString();

                        int t = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedplayedtoday"]);
                        t++;
                        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedplayedtoday"] = t.ToString();

                        int rw = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedwontoday"]);
                        rw++;
                        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedwontoday"] = rw.ToString();

                        int playedtoday = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"]);
                        if (playedtoday == 0)
                        {
                            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"] = "1";
                        }
                    }
                    else
                    {
                        Coins3secs.GetComponent<ParticleSystem>().Play();
                        Rewardtext.text = "You received "+ loserReward+ " Coins";

                        double d = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
                        d = d + loserReward;
                        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = d.ToString();

                        int t = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedplayedtoday"]);
                        t++;
                        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedplayedtoday"] = t.ToString();

                        int playedtoday = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"]);
                        if (playedtoday == 0)
                        {
                            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"] = "1";
                        }
                    }
                }
            }

            // The result stays on screen for 12 seconds, unless a click in Update leaves first.
            yield return new WaitForSeconds(12);
            SceneManager.LoadScene("Main");
        }
        else
        {
            SceneManager.LoadScene("BattleLoader");
        }
    }

    /// <summary>
    /// Redraws the score pips. All 14 per side are set to the library's "blank" colour, then the
    /// first Player1Score pips turn orange and the first Player2Score pips blue; a score of 3
    /// colours "p1score1" to "p1score3".
    /// </summary>
    private void updateScore()
    {
        for (int i = 1; i <= 14; i++)
        {
            string p1object = "p1score" + i;
            GameObject p1score = GameObject.Find(p1object);
            Image p1image = p1score.GetComponent<Image>();
            p1image.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blank"];
        }
        for (int i = 1; i <= 14; i++)
        {
            string p2object = "p2score" + i;
            GameObject p2score = GameObject.Find(p2object);
            Image p2image = p2score.GetComponent<Image>();
            p2image.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blank"];
        }
        for (int i = 1; i <= Player1Score; i++)
        {
            string p1object = "p1score" + i;
            GameObject p1score = GameObject.Find(p1object);
            Image p1image = p1score.GetComponent<Image>();
            p1image.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["orange"];
        }
        for (int i = 1; i <= Player2Score; i++)
        {
            string p2object = "p2score" + i;
            GameObject p2score = GameObject.Find(p2object);
            Image p2image = p2score.GetComponent<Image>();
            p2image.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
        }
    }
    /// <summary>
    /// Hides the stat-button canvas; Start and every turn-ending path call it, so the buttons only
    /// show while the local player is picking.
    /// </summary>
    public void hideButtonsOnCards(){
        GameObject Canvas_PlayerButtons = GameObject.Find("Canvas_PlayerButtons");
        Canvas canvas_PlayerButtons = Canvas_PlayerButtons.GetComponent<Canvas>();
        canvas_PlayerButtons.enabled = false;
    }
    /// <summary>
    /// Sets cardsneeded from the card's rarity and level. For white, green, blue, purple and orange
    /// cards, each deeper level check overwrites the value, so the result is the library entry
    /// "need" + rarity + the level capped at 9, such as "needgreen4" for a level 4 green card, and
    /// 0 from level 10 up. Any other rarity, or a level below 1, leaves it at 1.
    /// </summary>
    private void cardlevelcalc(int cardNumber, int cardLevel)
    {
        string cardcountnameString = "card" + cardNumber;
        // The card count under "card" + number must parse as a number, or Double.Parse throws.
        double cardcount = Double.Parse((GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardcountnameString]));
        string cardselectedrarity = "card" + cardNumber + "cardrarity";
        string cardselectedraritystring = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardselectedrarity];
        cardsneeded = 1;

        // Every entry from level 1 up to the card's level is parsed on the way down, so each of
        // those entries must hold an integer.
        if (cardselectedraritystring == "white" && cardLevel >= 1){
            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite1"]);
            if (cardLevel >= 2){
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


        // The same ladder for green cards, reading the "needgreen" entries.
        if (cardselectedraritystring == "green" && cardLevel >= 1)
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

        // The same ladder for blue cards, reading the "needblue" entries.
        if (cardselectedraritystring == "blue" && cardLevel >= 1)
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

        // The same ladder for purple cards, reading the "needpurple" entries.
        if (cardselectedraritystring == "purple" && cardLevel >= 1)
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

        // The same ladder for orange cards, reading the "needorange" entries.
        if (cardselectedraritystring == "orange" && cardLevel >= 1)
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



    // function for parsing data
    string GetDataValue(string data, string index)
    {
        // Takes the text after the first occurrence of index, up to the next "|": for data
        // "a:1|b:2|" and index "b:" it returns "2", and with no "|" after it the rest of the
        // string is returned. If index is absent, IndexOf gives -1 and the text starts at
        // index.Length - 1 instead of throwing.
        string value = data.Substring(data.IndexOf(index) + index.Length);
        if (value.Contains("|"))
            value = value.Remove(value.IndexOf("|"));
        return value;
    }

}
