/*
 * Runs one unranked two-player card battle scene and keeps it in step with a web server through
 * form posts. The shared "Main Library" object holds decks, card data, names, colours and
 * per-match values. Start resumes at one of three points: picking the opening card, the opening
 * comparison, or round play. Once both opening cards are known, five stats are compared to decide
 * who leads; the server confirms that result, scores are reset, and each round then compares one
 * chosen stat of both players' next cards. Update runs the 25-second countdowns, server polling
 * and button highlighting from per-phase flags, while coroutines animate and wait on replies, each
 * reply starting the next step. The match ends when a score reaches 14 or a deck runs out; the
 * result is posted, coins are credited in the library and the Main scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// MonoBehaviour whose bool flags (cardSelect, cardOpponentSelect, gameTurn, playerCardButtons,
/// gameOver) decide what Update does each frame; methods and coroutines switch those flags as the
/// match moves between phases. Every per-round post sends the user ID, gametype "unranked" and an
/// updatetype naming the step, plus the current turn. The end-of-match posts send only the ID, the
/// winner and sometimes a video flag.
/// </summary>
public class BattleUnranked : MonoBehaviour
{

    /// <summary>
    /// Seconds added to nextTime at each countdown tick, so the shown countdown drops by one for
    /// each second of elapsedTime.
    /// </summary>
    int interval = 1;
    /// <summary>
    /// Seconds added to nextTimeCheckOpponent after each server poll. The poll check sits inside
    /// the one-second countdown tick, so polls happen at most once per tick.
    /// </summary>
    int checkOpponentTurnInterval = 1;

    /// <summary>
    /// Seconds between steps of the stat-button highlight cycle in Update; with five buttons, one
    /// full loop takes 1.25 seconds.
    /// </summary>
    float buttoninterval = 0.25f;

    /// <summary>
    /// Index 1 to 5 into the stat button names for the next highlight step; Update wraps it from 6
    /// back to 1, and index 0 of the name table is never lit.
    /// </summary>
    int nextButtonInt = 1;
    /// <summary>
    /// Counts GameOver calls; the count is only written to the log.
    /// </summary>
    int gameoverCounter;

    /// <summary>
    /// Overwritten from the library in Start. The value "yes" makes the opponent's opening pick and
    /// stat choices happen locally at once instead of waiting on the server; recordGameWinner
    /// writes "blank" back to the library key.
    /// </summary>
    string unrankedAIMatch = "blank";

    /// <summary>
    /// Set only when a rewarded video reports Finished; recordGameWinner then triples both the win
    /// and the lose reward.
    /// </summary>
    bool videowatched;
  
    /// <summary>
    /// Parsed in Start from the library's "servertime" string after its separators are swapped.
    /// </summary>
    System.DateTime serverTime;

    string[] playerDetails;
    public string[] messagesDetails;

    /// <summary>
    /// True while the local player's opening-card countdown runs; Update clears it when a pick
    /// shows up in the library or when time runs out.
    /// </summary>
    bool cardSelect;
    /// <summary>
    /// True while waiting for the opponent's opening card; set by firstCardSelected when only the
    /// local pick is known, and cleared before any handler acts so the handling runs once.
    /// </summary>
    bool cardOpponentSelect;
    /// <summary>
    /// True during a round's stat-choice countdown. Every path that resolves the round clears it
    /// first, so a poll reply or a timeout that arrives afterwards cannot start a second
    /// comparison.
    /// </summary>
    bool gameTurn;
    bool battleLog;

    /// <summary>
    /// Public; true while the local player's stat buttons are shown, which makes Update move the
    /// highlight outline across them.
    /// </summary>
    public bool playerCardButtons;
    bool checkOpponentsTurnTaken;

    /// <summary>
    /// Thresholds on elapsedTime, in seconds, for the next countdown tick, server poll and
    /// highlight step. gameTurns resets all three to zero, matching the reset of startTime that its
    /// callers make just before.
    /// </summary>
    float nextTime = 0f;
    float nextTimeCheckOpponent = 0f;
    float nextButtonTime = 0;

    /// <summary>
    /// Length of a countdown. ShowDeck and gameTurns compute it as (start + 25 s) − start, so it is
    /// 25 seconds, and each tick shows 25 minus nextTime.
    /// </summary>
    System.TimeSpan timeDifference;

    /// <summary>
    /// Set by recordGameWinner as soon as the end-of-match post starts; from then on a mouse click
    /// in Update loads the Main scene.
    /// </summary>
    bool gameOver;

    /// <summary>
    /// Time.time base and offset for Update's timers. The flip animations in fiveStatComparison and
    /// oneStatComparisson also reset startTime and write elapsedTime, so every phase that relies on
    /// a countdown sets startTime again when it begins.
    /// </summary>
    float startTime;
    float elapsedTime;

    /// <summary>
    /// Whole seconds shown by the last countdown tick. Below 10 it makes the timer text blink, and
    /// the value carries over between phases until the next tick overwrites it.
    /// </summary>
    int TimeLeft;

    /// <summary>
    /// Timer texts cached in Start and written by Update on every countdown tick.
    /// </summary>
    Text CardCompareTimeLeftText;
    Text CardSelectTimeLeftText;
    Text CardCompareWinnerTimeLeftText;

    /// <summary>
    /// 1 or 2, read from the library in Start. Used to build object and key names, so with
    /// playerNumber 2 the local card lives on "CardComparePlayer2Card" and its pick under
    /// "p2cselected".
    /// </summary>
    int playerNumber;
    int opponentNumber;

    /// <summary>
    /// Set by cardlevelcalc from the library's need keys for a card's rarity and level.
    /// </summary>
    int cardsneeded;

    public int cardselectedlevel;

    /// <summary>
    /// One of "Height", "Length", "Wingspan", "Weight" or "Speed". It is public, and
    /// playerEndsPlayersTurn posts it without setting it, so it must already hold the local choice
    /// when that method runs. After any stat post its value becomes the server's reply.
    /// </summary>
    public string statSelected;

    /// <summary>
    /// Deck slot numbers (1 to 30) written by the auto-pick methods and posted as the opening
    /// choice.
    /// </summary>
    int playercardSelected;
    int opponentcardSelected;

    /// <summary>
    /// Round number. It indexes playerorder and decides which deck slot supplies each player's card
    /// for the round. The opening comparison sets it to 1 and each recorded round adds 1; a resumed
    /// match takes it from the last match-log entry.
    /// </summary>
    int turn;

    /// <summary>
    /// Points per player, shown as pips by updateScore; a tied comparison gives both a point. The
    /// opening comparison scores up to five each and is then reset, and in round play the first to
    /// 14 ends the match.
    /// </summary>
    int Player1Score;
    int Player2Score;
    /// <summary>
    /// "1", "2" or "draw" after the opening comparison; a draw is settled by chance and the
    /// server's reply can replace the value. Only "1" or "2" select a playerorder table.
    /// </summary>
    string winner;

    /// <summary>
    /// Controller of each round, indexed by turn; index 0 only pads the array so turn can count
    /// from 1. The tables hold 40 entries, so oneStatComparisson can look up the next controller at
    /// turn + 1 for rounds 1 to 38.
    /// </summary>
    int[] playerorder;
    /// <summary>
    /// Player number (1 or 2) who chooses the stat this round, copied from playerorder[turn] by
    /// gameTurns.
    /// </summary>
    int playerturn;

    /// <summary>
    /// Rounds each player could still have played, computed by aPlayerRanOutOfCards as occupied
    /// slots − 2 − turn; addPointsToPlayerWithCardsLeft turns them into points.
    /// </summary>
    int player1cardsleft;
    int player2cardsleft;

    /// <summary>
    /// 1 or 2 for the higher final score, 3 for a draw. GameOver sets it and recordGameWinner sets
    /// it again, and it is posted with every end-of-match form.
    /// </summary>
    int GameWinner;

    /// <summary>
    /// Large and small backs of the opponent's card. Start gives them the opponent's card-back
    /// sprite, and gameTurns enables them each round so the opponent's new card stays covered until
    /// the flip animation.
    /// </summary>
    GameObject OpponentCardCompareCardBack;
    UnityEngine.UI.Image OpponentCardCompareCardBackImage;
    GameObject smallOpponentCardCompareCardBack;
    UnityEngine.UI.Image smallOpponentCardCompareCardBackImage;

    /// <summary>
    /// Empty; every field gets its value from its initializer or from Start and the methods Start
    /// triggers.
    /// </summary>
    public BattleUnranked()
    {
    }


    // Use this for initialization
    void Start()
    {
        // Start takes no arguments and reads everything from the library. Before the scene starts,
        // the library must hold the player numbers, names, deck slots, levels, card data,
        // selections and time strings; an absent key makes the dictionary lookup throw.
        unrankedAIMatch = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedAIMatch"];

        Debug.Log("library - unrankedAIMatch -> "+ GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedAIMatch"] );


        // The ID string is checked for emptiness before use. Initialize runs only when the Ads SDK
        // reports it is not yet initialised, so loading the scene again does not initialise it
        // twice. The second argument, false, leaves test mode off.
        string gameId = "YOUR_UNITY_ADS_GAME_ID";

        // An empty ID is only logged; execution still goes on to the initialisation check.
        if (string.IsNullOrEmpty(gameId))
        {
            Debug.LogError("Unable to initialize Unity Ads without a valid Game ID.");
        }
 
        // Additionally, make sure that Game ID is assigned before your application calls Initialize.
        if (Advertisement.isInitialized)
        {
            Debug.LogWarning("Unity Ads is already initialized.");
        }
 
        else {
           Advertisement.Initialize(gameId, false);
        }
 




        // The chest image and both coin particle systems belong to the end screen; they are hidden
        // or stopped here, and only recordGameWinner turns one of them back on.
        GameObject GameObjectchest;
        GameObjectchest = GameObject.Find("chest");
        Image ChestImage = GameObjectchest.GetComponent<Image>();
        ChestImage.enabled = false;

        GameObject Coins3secs;
        GameObject Coins6secs;
        Coins3secs = GameObject.Find("Coins3secs");
        Coins6secs = GameObject.Find("Coins6secs");
        Coins6secs.GetComponent<ParticleSystem>().Stop();
        Coins3secs.GetComponent<ParticleSystem>().Stop();


        // The stat buttons start hidden; gameTurns shows them only on rounds the local player
        // controls.
        hideButtonsOnCards();

        // The stored time uses '_' where a time needs ':' and '-' where a date needs '/'. After
        // the swap, Convert.ToDateTime parses the text with the current culture and throws if it
        // is not a valid date.
        string GetServerTime = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["servertime"];
        var StrRplc = GetServerTime.ToString();
        StrRplc = StrRplc.Replace('_', ':');
        StrRplc = StrRplc.Replace('-', '/');
        serverTime = System.Convert.ToDateTime(StrRplc);

        // The three timer texts are found once and cached; only the opponent-pick branch of Update
        // looks its timer up again each tick.
        GameObject GameObjectCardCompareTimeLeft;
        GameObjectCardCompareTimeLeft = GameObject.Find("CardCompareTimeLeft");
        CardCompareTimeLeftText = GameObjectCardCompareTimeLeft.GetComponent<Text>();
        CardCompareTimeLeftText.text = string.Empty;

        GameObject GameObjectCardSelectTimeLeft;
        GameObjectCardSelectTimeLeft = GameObject.Find("CardSelectTimeLeft");
        CardSelectTimeLeftText = GameObjectCardSelectTimeLeft.GetComponent<Text>();

        GameObject GameObjectCardCompareWinnerTimeLeft;
        GameObjectCardCompareWinnerTimeLeft = GameObject.Find("CardCompareWinnerTimeLeft");
        CardCompareWinnerTimeLeftText = GameObjectCardCompareWinnerTimeLeft.GetComponent<Text>();


        // int.Parse throws on a missing or non-numeric value, so both keys must hold a plain
        // number, 1 or 2, for the object names built from them to exist.
        playerNumber = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playernumber"]);
        opponentNumber = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentnumber"]);


        // With opponentNumber 2, the large back is "CardComparePlayer2CB" and the small one is
        // "CardButtonsPlayer2CB".
        var OpponentCardCompareCardBackG = "CardComparePlayer" + opponentNumber + "CB";

        OpponentCardCompareCardBack = GameObject.Find(OpponentCardCompareCardBackG);

        OpponentCardCompareCardBackImage = OpponentCardCompareCardBack.GetComponent<Image>();

        // The same "Images/"-prefixed sprite serves both opponent backs; Resources.Load returns
        // null if no sprite sits at that path.
        string CardBack = "Images/" + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentcardback"];
        OpponentCardCompareCardBackImage.sprite = Resources.Load<Sprite> (CardBack);
        OpponentCardCompareCardBackImage.enabled = true;


        var smallOpponentCardCompareCardBackG = "CardButtonsPlayer" + opponentNumber + "CB";

        smallOpponentCardCompareCardBack = GameObject.Find(smallOpponentCardCompareCardBackG);

        smallOpponentCardCompareCardBackImage = smallOpponentCardCompareCardBack.GetComponent<Image>();

        smallOpponentCardCompareCardBackImage.sprite = Resources.Load<Sprite> (CardBack);
        smallOpponentCardCompareCardBackImage.enabled = true;


        // Chooses where to resume. A nonzero selectWinner means the opening comparison is already
        // decided, so round play resumes. Otherwise, if both opening picks are recorded, the
        // comparison runs again. Otherwise the deck is shown for picking.
        if (GameObject.Find("Main Library").GetComponent<TheLibrary>().selectWinner != 0)
        {

            // Stored as text so the same "1"/"2" checks that setGameTurns uses pick the round
            // order.
            winner = GameObject.Find("Main Library").GetComponent<TheLibrary>().selectWinner.ToString();

            // This value of turn is used only to index the datetime list below; the round to
            // resume replaces it further down from the match log.
            turn = GameObject.Find("Main Library").GetComponent<TheLibrary>().currenTurn;

            // Control alternates from round 1: the p1 table gives odd rounds to player 1 and even
            // rounds to player 2, and the p2 table gives the reverse.
            int[] playerorderp1 =
            {
                0, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1,
                2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1,
                2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1
            };
            int[] playerorderp2 =
            {
                0, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2,
                1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2,
                1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2
            };

            if (winner == "1")
            {
                playerorder = playerorderp1;
            }

            if (winner == "2")
            {
                playerorder = playerorderp2;
            }


            // The current round's stored start time gets the same separator swap as the server
            // time. Putting it in turnstart gives gameTurns its base for the round.
            StrRplc = GameObject.Find("Main Library").GetComponent<TheLibrary>().datetime[turn].ToString();
            StrRplc = StrRplc.Replace('_', ':');
            StrRplc = StrRplc.Replace('-', '/');
            var datetime = System.Convert.ToDateTime(StrRplc);
            GameObject.Find("Main Library").GetComponent<TheLibrary>().turnstart = datetime;


            // Restarting startTime makes Update's round countdown begin at zero for the resumed
            // round.
            startTime = Time.time;
            GameObject GameObjectCardComparePlayer1;
            GameObjectCardComparePlayer1 = GameObject.Find("CardComparePlayer1");
            Text Text1 = GameObjectCardComparePlayer1.GetComponent<Text>();

            // Player 1's name always goes on the left label and player 2's on the right, whichever
            // player is local.
            Text1.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1name"];

            GameObject GameObjectCardComparePlayer2;
            GameObjectCardComparePlayer2 = GameObject.Find("CardComparePlayer2");
            Text Text2 = GameObjectCardComparePlayer2.GetComponent<Text>();

            Text2.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2name"];

            // matchloglength counts entries, so subtracting one gives the index of the latest
            // entry; its turn value becomes the round to resume.
            int matchloglength = GameObject.Find("Main Library").GetComponent<TheLibrary>().matchloglength;
            matchloglength--;

            turn = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().turn[matchloglength]);

            // Rebuilds the scores from the round winners logged for rounds 1 to turn − 1. "1" and
            // "2" give one point to that player and "3", a tied round, gives both a point.
            // Example: turn 4 with winners "1", "3", "2" gives 2–2.
            for (int i = 1; i < turn; i++)
            {
                string matchRoundWinner = GameObject.Find("Main Library").GetComponent<TheLibrary>().winner[i];
                if (matchRoundWinner == "1")
                {
                    Player1Score = Player1Score + 1;
                }
                if (matchRoundWinner == "2")
                {
                    Player2Score = Player2Score + 1;
                }
                if (matchRoundWinner == "3")
                {
                    Player1Score = Player1Score + 1;
                    Player2Score = Player2Score + 1;
                }
            }

            // The pips are repainted from the rebuilt scores before the round starts.
            updateScore();

            GameObject GameObjectCardCompareCanvas;
            Canvas CardCompareCanvas;
            GameObjectCardCompareCanvas = GameObject.Find("Canvas_CardCompare");
            CardCompareCanvas = GameObjectCardCompareCanvas.GetComponent<Canvas>();
            // The comparison canvas is shown directly; the card-select canvas keeps whatever state
            // the scene gave it.
            CardCompareCanvas.enabled = true;


            // gameTurns sets up the round held in turn and sets gameTurn, handing the countdown to
            // Update.
            gameTurns();

        }
        else if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1cselected"] != "0" && GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2cselected"] != "0")
        {
            // Both opening picks are known but no winner is stored, so firstCardSelected shows
            // both cards and runs the five-stat comparison again.
            firstCardSelected();

        }
        else
        {
            // At least one opening pick is still "0". ShowDeck checks the local pick itself and
            // either shows the pick cards or moves on.
            ShowDeck();
        }
    }
    

    // Update is called once per frame
    void Update()
    {

        // elapsedTime is recomputed every frame from startTime, and each phase block compares it
        // with its own threshold. The two card-pick blocks exclude each other (else if), while the
        // round, button-highlight and game-over blocks are checked on their own.
        elapsedTime = Time.time - startTime;

        // Opening-pick countdown for the local player.
        if (cardSelect)
        {


            // Below 10 seconds the timer's alpha follows PingPong(Time.time × 7.5, 1), rising and
            // falling between 0 and 1 about every 0.27 seconds. Its RGB keeps the colour set by
            // the last tick.
            if (TimeLeft < 10)
            {
                //flashes this text
                CardSelectTimeLeftText.color = new Color(CardSelectTimeLeftText.color.r, CardSelectTimeLeftText.color.g, CardSelectTimeLeftText.color.b, Mathf.PingPong(Time.time * 7.5f, 1));

            }

            // A tick fires when elapsedTime passes nextTime; nextTime then grows by one second and
            // the shown value is 25 s minus nextTime. Example: the first tick (nextTime 0 → 1)
            // shows "24", and the tick at nextTime 25 gives "00" and takes the timeout path. After
            // a stall, one tick fires per frame until nextTime catches up.
            if (elapsedTime >= nextTime)
            {
                nextTime += interval;
                System.TimeSpan x = timeDifference;
                System.TimeSpan y = System.TimeSpan.FromSeconds(nextTime);
                System.TimeSpan z = x.Subtract(y);
                // TimeSpan.Seconds returns only the seconds component, which covers the whole span
                // here because it never exceeds 25 s. "00" pads the number to two digits, and
                // int.Parse reads that text back.
                string ShowDifference = z.Seconds.ToString("00");
                TimeLeft = int.Parse(ShowDifference);

                // A positive value updates the text and colour: above 14 black, 10 to 14 orange, 1
                // to 9 red. Zero or below ends the countdown, and AutoSelectPlayerCard picks for
                // the player.
                if (TimeLeft > 0)
                {
                    CardSelectTimeLeftText.text = ShowDifference;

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

                    // Each tick checks the library for a pick recorded under "p{player}cselected".
                    // Any value other than "0" ends the countdown and sends that pick to the
                    // server.
                    string player = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playernumber"];
                    string HasPlayerSelectedCard = "p" + player + "cselected";


                    string cardselected = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[HasPlayerSelectedCard];

                    if (cardselected != "0")
                    {
                        cardSelect = false;
                        playerSelectedCard();
                    }
                }
                else
                {
                    //remove play buttons
                    cardSelect = false;
                    //check to see if player has selected their card yet
                    //if not auto select
                    AutoSelectPlayerCard();
                }

            }
        }
        else if (cardOpponentSelect)
        {


            // In an AI match the opponent's opening card is picked on the first frame of this
            // phase, with no countdown or poll.
            if (unrankedAIMatch == "yes")
            {
                cardOpponentSelect = false;
                AutoSelectOpponentCard();

            }
            else
            {
                if (TimeLeft < 10)
                {
                    //flashes this text
                    CardSelectTimeLeftText.color = new Color(CardSelectTimeLeftText.color.r, CardSelectTimeLeftText.color.g, CardSelectTimeLeftText.color.b, Mathf.PingPong(Time.time * 7.5f, 1));

                }

                // The same per-second tick as the local countdown. The text is looked up again by
                // name every tick, and negative values are clamped so the timeout path runs.
                if (elapsedTime >= nextTime)
                {
                    nextTime += interval;
                    System.TimeSpan x = timeDifference;
                    System.TimeSpan y = System.TimeSpan.FromSeconds(nextTime);
                    System.TimeSpan z = x.Subtract(y);
                    string ShowDifference = z.Seconds.ToString("00");

                    GameObject GameObjectCardCompareTimeLeft;
                    GameObjectCardCompareTimeLeft = GameObject.Find("CardCompareTimeLeft");
                    Text Text4 = GameObjectCardCompareTimeLeft.GetComponent<Text>();

                    Text4.text = ShowDifference;

                    TimeLeft = int.Parse(ShowDifference);
                    // A span past zero gives a negative Seconds such as "-01"; clamping it to 0
                    // sends it to the auto-pick branch.
                    if (TimeLeft < 0)
                    {
                        TimeLeft = 0;
                    }
                    if (TimeLeft > 0)
                    {
                        // The seconds also go to the card-select timer text, while the colour
                        // bands below are applied to CardCompareTimeLeft.
                        CardSelectTimeLeftText.text = ShowDifference;

                        if (TimeLeft > 14)
                        {
                            Text4.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                        }
                        else if (TimeLeft > 9)
                        {
                            Text4.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["orange"];
                        }
                        else
                        {
                            Text4.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["red"];
                        }

                        // Polls the server for the opponent's pick at most once per tick. Each
                        // poll starts its own coroutine, and serverCheckedForOpponentsSelect
                        // ignores replies that arrive after the phase has ended.
                        if (elapsedTime >= nextTimeCheckOpponent)
                        {
                            nextTimeCheckOpponent += checkOpponentTurnInterval;
                            checkServerForOpponentSelect();
                        }
                    }
                    else
                    {
                        // Time ran out: the opponent's card is picked locally and posted.
                        cardOpponentSelect = false;
                        AutoSelectOpponentCard();
                    }

                }
            }

        }

        // Round countdown, keyed only by gameTurn and checked independently of the card-pick
        // blocks.
        if (gameTurn)
        {
            // Both values are logged every frame while a round is open.
            Debug.Log("unrankedAIMatch -> "+ unrankedAIMatch);
            Debug.Log("opponentNumber -> " + opponentNumber);
            // On the opponent's round in an AI match, endPlayerTurn picks a random stat on the
            // first frame, so the countdown below never runs for that round.
            if (playerturn == opponentNumber && unrankedAIMatch == "yes")
            {
                checkOpponentsTurnTaken = false;
                endPlayerTurn();

            }
            else
            {

                // Same blink rule as the card-pick countdown, applied to the round timer text.
                if (TimeLeft < 10)
                {
                    //flashes this text
                    CardCompareWinnerTimeLeftText.color = new Color(CardCompareWinnerTimeLeftText.color.r, CardCompareWinnerTimeLeftText.color.g, CardCompareWinnerTimeLeftText.color.b, Mathf.PingPong(Time.time * 7.5f, 1));

                }

                // Same one-second tick and 25-second count as the card phases, shown on
                // CardCompareWinnerTimeLeftText with negative values clamped to 0.
                if (elapsedTime >= nextTime)
                {
                    nextTime += interval;
                    System.TimeSpan x = timeDifference;
                    System.TimeSpan y = System.TimeSpan.FromSeconds(nextTime);
                    System.TimeSpan z = x.Subtract(y);
                    string ShowDifference = z.Seconds.ToString("00");
                    TimeLeft = int.Parse(ShowDifference);
                    if (TimeLeft < 0)
                    {
                        TimeLeft = 0;
                    }
                    if (TimeLeft > 0)
                    {
                        CardCompareWinnerTimeLeftText.text = ShowDifference;

                        // Colour bands match the card-pick countdown: above 14 black, 10 to 14
                        // orange, 1 to 9 red.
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

                        // Only the opponent's rounds poll the server. On the local player's round
                        // the stat comes from the buttons (playerEndsPlayersTurn) or from the
                        // timeout.
                        if (playerturn == opponentNumber)
                        {
                            if (elapsedTime >= nextTimeCheckOpponent)
                            {
                                nextTimeCheckOpponent += checkOpponentTurnInterval;
                                checkServerForOpponentTurn();
                            }
                        }
                    }
                    else
                    {
                        //player never responded check to see if the opponent made a move
                        //if not force move

                        checkOpponentsTurnTaken = false;
                        // Timeout: endPlayerTurn picks a random stat for whoever holds the round,
                        // local player or opponent, and records it.
                        endPlayerTurn();
                    }

                }
            }
        }
       
 
        // Every 0.25 seconds the outline, the second Image found under a button, is switched on
        // for the button at nextButtonInt and off for the one before it. Example: nextButtonInt 1
        // lights "ButtonHeightp1" and turns off the button before it, 0 wrapped to 5,
        // "ButtonSpeedp1"; nextButtonInt then becomes 2.
        if (playerCardButtons)
        {
       
             if (elapsedTime >= nextButtonTime)
            {
                nextButtonTime += buttoninterval;
                // Index 0 is empty so the names line up with nextButtonInt counting from 1.
                string[] CardButtons =
                {
                    string.Empty, "Height", "Length", "Wingspan", "Weight", "Speed"
                };

                int OutlineNextNumber = (nextButtonInt);
                string ButtonNextString = "Button" + CardButtons[OutlineNextNumber] + "p1";

                GameObject ButtonNext = GameObject.Find(ButtonNextString);
                UnityEngine.UI.Image[] ButtonNextImage = ButtonNext.GetComponentsInChildren<UnityEngine.UI.Image>();
                // GetComponentsInChildren also returns the button's own Image, so index 0 is the
                // button background and index 1 the outline; gameTurns sets the same pair.
                ButtonNextImage[1].enabled = true;

                // The previous index wraps from 0 to 5, so lighting Height turns off Speed.
                int OutlineLastNumber = (nextButtonInt-1);
                if(OutlineLastNumber == 0)
                {
                    OutlineLastNumber = 5;
                }
                string ButtonLastString = "Button" + CardButtons[OutlineLastNumber] + "p1";

                GameObject ButtonLast = GameObject.Find(ButtonLastString);
                UnityEngine.UI.Image[] ButtonLastImage = ButtonLast.GetComponentsInChildren<UnityEngine.UI.Image>();
                ButtonLastImage[1].enabled = false;



                // After Speed (5) the cycle returns to Height (1).
                nextButtonInt = nextButtonInt + 1;
                if (nextButtonInt == 6)
                {
                    nextButtonInt = 1;
                }
            }
        }


        if (gameOver)
        {
            //click to continue to main screen
            if (Input.GetMouseButtonDown(0))
            {
                // After recordGameWinner sets gameOver, any left click leaves for the Main scene,
                // even while the end post or the 12-second reward display is still running.
                SceneManager.LoadScene("Main");
            }
        }
    }

    /// <summary>
    /// Opens the opening-pick screen: shows the select canvas, hides the comparison and result
    /// canvases, and shows the 25-second timer. If the local pick is already recorded it goes
    /// straight to firstCardSelected; otherwise it fills up to three pick cards and starts the
    /// countdown.
    /// </summary>
    void ShowDeck()
    {
        GameObject GameObjectCardSelectCanvas;
        Canvas CardSelectCanvas;
        GameObjectCardSelectCanvas = GameObject.Find("Canvas_CardSelect");
        CardSelectCanvas = GameObjectCardSelectCanvas.GetComponent<Canvas>();
        CardSelectCanvas.enabled = true;

        GameObject GameObjectCardCompareCanvas;
        Canvas CardCompareCanvas;
        GameObjectCardCompareCanvas = GameObject.Find("Canvas_CardCompare");
        CardCompareCanvas = GameObjectCardCompareCanvas.GetComponent<Canvas>();
        CardCompareCanvas.enabled = false;

        GameObject GameObjectCardCompareResultCanvas;
        Canvas CardCompareResultCanvas;
        GameObjectCardCompareResultCanvas = GameObject.Find("Canvas_CardCompareResult");
        CardCompareResultCanvas = GameObjectCardCompareResultCanvas.GetComponent<Canvas>();
        CardCompareResultCanvas.enabled = false;

        // startTime is reset here and again after the cards are filled, so the countdown measures
        // from when the cards are ready.
        startTime = Time.time;
    
        System.DateTime dateTimeNow = System.DateTime.Now;
        //find players start time
        var matchStart = System.Convert.ToDateTime(GameObject.Find("Main Library").GetComponent<TheLibrary>().matchstart);

        //add 25 seconds
        System.DateTime adjusted = matchStart.AddSeconds(25);

        //gets amount of seconds left from 25 secs for card select
        timeDifference = adjusted - matchStart;

        // timeDifference is (matchStart + 25 s) − matchStart, so the text shows "25" whatever
        // matchstart holds. Convert.ToDateTime must still parse the library's matchstart, and
        // throws if it cannot.
        string ShowDifference = timeDifference.Seconds.ToString("00");

        GameObject GameObjectCardSelectTimeLeft;
        GameObjectCardSelectTimeLeft = GameObject.Find("CardSelectTimeLeft");
        Text Text = GameObjectCardSelectTimeLeft.GetComponent<Text>();

        Text.text = ShowDifference;




        // The local pick is already on record, for example when the scene reloads mid-match, so
        // picking is skipped.
        if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p" + playerNumber + "cselected"] != "0")
        {
            firstCardSelected();
        }
        else
        {

            // Scans slots 1–30 under "p{n}c{x}", where a value above 0 is the card number held in
            // that slot. The first three occupied slots fill CardSelect1 to CardSelect3; the
            // position guard stops filling after three while the loop runs on to 30. Example: with
            // slots 2, 5, 6 and 9 occupied, the cards shown come from slots 2, 5 and 6.
            int cardButtonPosition = 0;

            //go through the available cards and show the first three
            for (int x = 1; x < 31; x++)
            {
                if (cardButtonPosition <= 2)
                {
                    //first check each player for a card
                    string thisPlayerZ = "p" + playerNumber + "c" + x;
                    string playercard = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thisPlayerZ];

                    // "0" marks an empty slot; int.Parse throws on anything non-numeric, so every
                    // slot key up to 30 must exist and hold a number.
                    int indeck = int.Parse(playercard);

                    if (indeck > 0)
                    {
                        cardButtonPosition++;

                        // Card data is keyed by card number, for example "card12cardname",
                        // "card12cardrarity" and "card12cardstat1" to "card12cardstat5".
                        string cardname = "card" + indeck + "cardname";
                        string Cardname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardname];

                        string cardtitle = "card" + indeck + "cardtitle";   
                        string Cardtitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtitle];
                        string cardrarity = "card" + indeck + "cardrarity";   
                        string Cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardrarity];

                        string playerlevel = "p" + playerNumber + "l" + x;   
                        // The level is stored per slot under "p{n}l{x}", not per card number.
                        string Playerlevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerlevel];

                        string cardactive = "card" + indeck + "cardactive";
                        string cardActive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardactive];

                        string cardtext1 = "card" + indeck + "cardtext1";   
                        string cardText1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext1];
                        string cardtext2 = "card" + indeck + "cardtext2";   
                        string cardText2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext2];
                        string cardtext3 = "card" + indeck + "cardtext3";   
                        string cardText3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext3];
                        string cardtext4 = "card" + indeck + "cardtext4";   
                        string cardText4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext4];

                        string cardstat1 = "card" + indeck + "cardstat1";   
                        string cardStat1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat1];
                        string cardstat2 = "card" + indeck + "cardstat2";   
                        string cardStat2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat2];
                        string cardstat3 = "card" + indeck + "cardstat3";   
                        string cardStat3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat3];
                        string cardstat4 = "card" + indeck + "cardstat4";   
                        string cardStat4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat4];
                        string cardstat5 = "card" + indeck + "cardstat5";   
                        string cardStat5 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat5];


                        int cardlevel = int.Parse(Playerlevel);

                        // cardlevelcalc only sets cardsneeded; the card face below is scaled with
                        // cardlevel directly.
                        cardlevelcalc(indeck, cardlevel);

                        string cardSelect = "CardSelect" + cardButtonPosition;

                        GameObject Thiscard = GameObject.Find(cardSelect);
                        Text[] Thiscardtexts = Thiscard.GetComponentsInChildren<Text>();
                        // Index layout of the card's Text and Image children, shared by every card
                        // view in this class. Image 1 takes the rarity colour and Image 4 the card
                        // art. Text 0 holds the level, Text 1 the title, odd indices 3 to 11 the
                        // five stat values (each highlighted with the even index before it), and
                        // Text 12 a number.
                        UnityEngine.UI.Image[] Thiscardimages = Thiscard.GetComponentsInChildren<UnityEngine.UI.Image>();


                        Thiscardimages[0].color = Thiscardimages[0].color;
                        //colore
                        Thiscardimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[Cardrarity];
                        Thiscardimages[2].color = Thiscardimages[2].color;
                        Thiscardimages[3].color = Thiscardimages[3].color;
                        //image
                        Thiscardimages[4].sprite = Resources.Load<Sprite>("Images/" + Cardname);

                        // double.Parse uses the current culture, so stored stats must use its
                        // decimal separator.
                        double cardstat1double = double.Parse(cardStat1);
                        double cardstat2double = double.Parse(cardStat2);
                        double cardstat3double = double.Parse(cardStat3);
                        double cardstat4double = double.Parse(cardStat4);
                        double cardstat5double = double.Parse(cardStat5);

                        // Minimums before scaling: stats 1 and 2 are raised to 0.1. Stat 3 is
                        // raised to 0.1 only when it is positive, so a zero third stat stays zero.
                        if (cardstat1double < 0.1)
                        {
                            cardstat1double = 0.1;  
                        }
                        if (cardstat2double < 0.1)
                        {
                            cardstat2double = 0.1;  
                        }
                        if ((cardstat3double > 0) && (cardstat3double < 0.1))
                        {
                            cardstat3double = 0.1;  
                        }


                        // Scaling is stat / 10 × level, so level 10 shows the stored value and
                        // level 5 half of it. Example: a stored 4.2 at level 3 gives 1.26.
                        cardstat1double = cardstat1double / 10 * cardlevel;
                        cardstat2double = cardstat2double / 10 * cardlevel;
                        cardstat3double = cardstat3double / 10 * cardlevel;
                        cardstat4double = cardstat4double / 10 * cardlevel;
                        cardstat5double = cardstat5double / 10 * cardlevel;

                        // Stats 4 and 5 have a floor of 1 after scaling: a stored 2 at level 4
                        // gives 0.8, which is shown as 1.
                        if (cardstat4double < 1 )
                        {
                            cardstat4double = 1;
                        }

                        if (cardstat5double < 1 )
                        {
                            cardstat5double = 1;
                        }


                        // "{0:n}" shows two decimals with group separators and "{0:n0}" rounds to
                        // a whole number. The comparison code parses these texts, so it compares
                        // the rounded values.
                        Thiscardtexts[0].text = "Level " + cardlevel;
                        Thiscardtexts[1].text = Cardtitle;
                        Thiscardtexts[3].text = string.Format("{0:n}", cardstat1double);
                        Thiscardtexts[5].text = string.Format("{0:n}", cardstat2double);
                        Thiscardtexts[7].text = string.Format("{0:n}", cardstat3double);
                        Thiscardtexts[9].text = string.Format("{0:n0}", cardstat4double);
                        Thiscardtexts[11].text = string.Format("{0:n0}", cardstat5double);
                        // Here Text 12 holds the slot number x; firstCardSelected and gameTurns
                        // put the card number in the same place.
                        Thiscardtexts[12].text = x.ToString();
                    }
                }
            }

            // Setting cardSelect hands the countdown and the pick check to Update.
            startTime = Time.time;
            cardSelect = true;

        }

    }

    /// <summary>
    /// Posts the local player's opening pick, the slot read from "p{n}cselected", as updatetype
    /// "cardselection". cardHasBeenSelected then treats the server's reply as the opponent's pick.
    /// </summary>
    public void playerSelectedCard()
    {

        // The player number is read again from the library as text; it comes from the same key as
        // playerNumber.
        string player = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playernumber"];
        string HasPlayerSelectedCard = "p" + player + "cselected";
        string cardselected = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[HasPlayerSelectedCard];


        //if too late to select card, end users turn / select card
        //OR update server database with cardselection
        WWWForm form = new WWWForm();
        // SceneDataShare.userID identifies the player on every post this class makes.
        form.AddField("ID", SceneDataShare.userID);

        form.AddField("gametype", "unranked");
        //players cardSelection
        form.AddField("updatetype", "cardselection");
    
        // Start sets turn only when resuming round play, so in the opening phase it is still 0
        // when posted.
        form.AddField("turn", turn);
        form.AddField("cardselected", cardselected);

        string url = "https://game-server.example/unityttdinobattleupdate.php";
        WWW w;
        w = new WWW(url, form);
        // The WWW request starts as soon as it is constructed; the coroutine yields on it until it
        // completes.
        StartCoroutine(cardHasBeenSelected(w));
    }

    /// <summary>
    /// Timeout pick. It walks the first three occupied slots and keeps the last, so the pick is the
    /// third occupied slot, or the last one if fewer are occupied; with slots 2, 5, 6 and 9
    /// occupied it picks 6. The slot is written into the library and posted like a manual pick.
    /// </summary>
    void AutoSelectPlayerCard()
    {
        int cardButtonPosition = 0;

        //go through the available cards and take the third one
        for (int x = 1; x < 31; x++)
        {
            if (cardButtonPosition < 3)
            {
                //first check each player for a card
                string thisPlayerZ = "p" + playerNumber + "c" + x;
                string playercard = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thisPlayerZ];

                int indeck = int.Parse(playercard);

                if (indeck > 0)
                {
                    cardButtonPosition++;

                    string HasPlayerSelectedCard = "p" + playerNumber + "cselected";
                    // Each occupied slot found overwrites the library entry, so the entry ends at
                    // the same slot that is posted and that firstCardSelected reads later.
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[HasPlayerSelectedCard] = x.ToString();
                    playercardSelected = x;

                }

            }

        }


        //if too late to select card, end users turn / select card
        //OR update server database with cardselection
        WWWForm form = new WWWForm();
        // If no slot is occupied, nothing is written and playercardSelected keeps its previous
        // value, 0 on a fresh scene.
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("gametype", "unranked");

        //players cardSelection
        form.AddField("updatetype", "cardselection");
        form.AddField("turn", turn);
        form.AddField("cardselected", playercardSelected);

        string url = "https://game-server.example/unityttdinobattleupdate.php";
        WWW w;
        w = new WWW(url, form);
        StartCoroutine(cardHasBeenSelected(w));
    }

    /// <summary>
    /// Picks the opponent's opening card by the same third-occupied-slot rule, on timeout or at
    /// once in AI matches. It posts the pick with its own updatetype, "AutoSelectOpponentCard",
    /// distinct from the player's "cardselection".
    /// </summary>
    void AutoSelectOpponentCard()
    {

        int cardButtonPosition = 0;

        //go through the available cards and take the third one
        for (int x = 1; x < 31; x++)
        {
            if (cardButtonPosition < 3)
            {
                //first check each player for a card
                string thisPlayerZ = "p" + (opponentNumber) + "c" + x;
                string playercard = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thisPlayerZ];

                int indeck = int.Parse(playercard);

                if (indeck > 0)
                {
                    cardButtonPosition++;

                    string HasPlayerSelectedCard = "p" + opponentNumber + "cselected";
                    // Written into the library before the post, so firstCardSelected can render
                    // the opponent's card even though the server's reply is stored over it
                    // afterwards.
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[HasPlayerSelectedCard] = x.ToString();
                    opponentcardSelected = x;

                }

            }

        }
       

        //if too late to select card, end users turn / select card
        //OR update server database with cardselection
        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("gametype", "unranked");

        //players cardSelection
        form.AddField("updatetype", "AutoSelectOpponentCard");
        form.AddField("turn", turn);
        form.AddField("cardselected", opponentcardSelected);

        string url = "https://game-server.example/unityttdinobattleupdate.php";
        WWW w;
        w = new WWW(url, form);
        StartCoroutine(cardHasBeenSelected(w));
    }

    /// <summary>
    /// Waits for a pick post. A network error or the reply text "error" reloads BattleLoader. Any
    /// other reply is stored as the opponent's selected slot, "0" meaning none yet, and
    /// firstCardSelected decides whether to compare or keep waiting.
    /// </summary>
    IEnumerator cardHasBeenSelected(WWW w)
    {
        yield return w;
        if (w.error == null)
        {
            if (w.text != "error")
            { 
            string HasOpponentSelectedCard = "p" + opponentNumber + "cselected";
            // The reply overwrites any locally written opponent pick, so the server's slot is the
            // one rendered and compared.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[HasOpponentSelectedCard] = w.text;

                firstCardSelected();

            }
            else
            {
                SceneManager.LoadScene("BattleLoader");
            }
        }
        else
        {
            SceneManager.LoadScene("BattleLoader");
        }

    }

    /// <summary>
    /// Shows the comparison screen and renders the local opening card from its slot. If the
    /// opponent's slot is known it renders that card too and starts the five-stat comparison;
    /// otherwise it shows the opponent's card back and sets cardOpponentSelect so Update waits,
    /// polls or auto-picks.
    /// </summary>
    void firstCardSelected()
    {
        GameObject GameObjectCardSelectCanvas;
        Canvas CardSelectCanvas;
        GameObjectCardSelectCanvas = GameObject.Find("Canvas_CardSelect");
        CardSelectCanvas = GameObjectCardSelectCanvas.GetComponent<Canvas>();
        CardSelectCanvas.enabled = false;

        GameObject GameObjectCardCompareCanvas;
        Canvas CardCompareCanvas;
        GameObjectCardCompareCanvas = GameObject.Find("Canvas_CardCompare");
        CardCompareCanvas = GameObjectCardCompareCanvas.GetComponent<Canvas>();
        CardCompareCanvas.enabled = true;

        GameObject GameObjectCardComparePlayer1;
        GameObjectCardComparePlayer1 = GameObject.Find("CardComparePlayer1");
        Text Text1 = GameObjectCardComparePlayer1.GetComponent<Text>();


        Text1.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1name"];

        GameObject GameObjectCardComparePlayer2;
        GameObjectCardComparePlayer2 = GameObject.Find("CardComparePlayer2");
        Text Text2 = GameObjectCardComparePlayer2.GetComponent<Text>();

        Text2.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2name"];

        //find card details
        string player = "p" + playerNumber + "cselected";    
        // A two-step lookup: "p{n}cselected" gives a slot, "p{n}c{slot}" gives the card number in
        // it, and "p{n}l{slot}" gives its level. Example: slot "5" holding card 12 reads
        // card12cardname, card12cardstat1 and so on, with the level from "p1l5" for player 1.
        string cardselected = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[player];

        string thisPlayer = "p" + playerNumber + "c" + cardselected;
        string playercard = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thisPlayer];

        // A slot of "0" or an empty slot gives card number 0, and the card0 keys must then exist
        // for the lookups below.
        int indeck = int.Parse(playercard);

        string cardname = "card" + indeck + "cardname";
        string Cardname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardname];

        string cardtitle = "card" + indeck + "cardtitle";
        string Cardtitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtitle];

        string cardrarity = "card" + indeck + "cardrarity";
        string Cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardrarity];

        string playerlevel = "p" + playerNumber + "l" + cardselected;
        string Playerlevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerlevel];

        string cardactive = "card" + indeck + "cardactive";
        string cardActive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardactive];

        string cardtext1 = "card" + indeck + "cardtext1";
        string cardText1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext1];
        string cardtext2 = "card" + indeck + "cardtext2";
        string cardText2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext2];
        string cardtext3 = "card" + indeck + "cardtext3";
        string cardText3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext3];
        string cardtext4 = "card" + indeck + "cardtext4";
        string cardText4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext4];

        string cardstat1 = "card" + indeck + "cardstat1";
        string cardStat1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat1];
        string cardstat2 = "card" + indeck + "cardstat2";
        string cardStat2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat2];
        string cardstat3 = "card" + indeck + "cardstat3";
        string cardStat3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat3];
        string cardstat4 = "card" + indeck + "cardstat4";
        string cardStat4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat4];
        string cardstat5 = "card" + indeck + "cardstat5";
        string cardStat5 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat5];

        string cardnumberdisplay = "card" + indeck;
        double cardNumberDisplay = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardnumberdisplay]);

        int cardlevel = int.Parse(Playerlevel);

        cardlevelcalc(indeck, cardlevel);

        // The card goes to "CardComparePlayer{playerNumber}Card", so each player's card sits on
        // their own numbered side whichever player is local.
        string cardshow = "CardComparePlayer" + playerNumber + "Card";

        GameObject Thiscard = GameObject.Find(cardshow);
        Text[] Thiscardtexts = Thiscard.GetComponentsInChildren<Text>();
        UnityEngine.UI.Image[] Thiscardimages = Thiscard.GetComponentsInChildren<UnityEngine.UI.Image>();


        Thiscardimages[0].color = Thiscardimages[0].color;
        //colore
        Thiscardimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[Cardrarity];
        Thiscardimages[2].color = Thiscardimages[2].color;
        Thiscardimages[3].color = Thiscardimages[3].color;
        //image
        Thiscardimages[4].sprite = Resources.Load<Sprite>("Images/" + Cardname);

        // Same minimums, scaling and floors as the pick cards in ShowDeck, so the values shown
        // here match what the player picked from.
        double cardstat1double = double.Parse(cardStat1);
        double cardstat2double = double.Parse(cardStat2);
        double cardstat3double = double.Parse(cardStat3);
        double cardstat4double = double.Parse(cardStat4);
        double cardstat5double = double.Parse(cardStat5);

        if (cardstat1double < 0.1)
        {
            cardstat1double = 0.1;  
        }
        if (cardstat2double < 0.1)
        {
            cardstat2double = 0.1;
        }
        if ((cardstat3double > 0) && (cardstat3double < 0.1))
        {
            cardstat3double = 0.1;
        }

        cardstat1double = cardstat1double / 10 * cardlevel;
        cardstat2double = cardstat2double / 10 * cardlevel;
        cardstat3double = cardstat3double / 10 * cardlevel;
        cardstat4double = cardstat4double / 10 * cardlevel;
        cardstat5double = cardstat5double / 10 * cardlevel;

        if (cardstat4double < 1)
        {
            cardstat4double = 1;
        }

        if (cardstat5double < 1)
        {
            cardstat5double = 1;
        }


        Thiscardtexts[0].text = "Level " + cardlevel;
        Thiscardtexts[1].text = Cardtitle;
        Thiscardtexts[3].text = string.Format("{0:n}", cardstat1double);
        Thiscardtexts[5].text = string.Format("{0:n}", cardstat2double);
        Thiscardtexts[7].text = string.Format("{0:n}", cardstat3double);
        Thiscardtexts[9].text = string.Format("{0:n0}", cardstat4double);
        Thiscardtexts[11].text = string.Format("{0:n0}", cardstat5double);

        // Text 12 now holds the card number instead of the slot.
        Thiscardtexts[12].text = indeck.ToString();

        string player2 = "p" + opponentNumber + "cselected";

        string cardselected2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[player2];

        // "0" means the opponent has not picked yet.
        if (cardselected2 != "0")
        {

            //find card details
            string thisPlayer2 = "p" + (opponentNumber) + "c" + cardselected2;
            string playercard2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thisPlayer2];

            int indeck2 = int.Parse(playercard2);

            string cardname2 = "card" + indeck2 + "cardname";
            string Cardname2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardname2];

            string cardtitle2 = "card" + indeck2 + "cardtitle";
            string Cardtitle2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtitle2];

            string cardrarity2 = "card" + indeck2 + "cardrarity";
            string Cardrarity2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardrarity2];

            // The opponent's level is read from its own per-slot key, "p{opponent}l{slot}".
            string playerlevel2 = "p" + (opponentNumber) + "l" + cardselected2;

            string Playerlevel2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerlevel2];

            string cardactive2 = "card" + indeck2 + "cardactive";
            string cardActive2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardactive2];

            string cardtext4_2 = "card" + indeck2 + "cardtext1";
            string cardText4_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext4_2];
            string cardtext3_2 = "card" + indeck2 + "cardtext2";
            string cardText3_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext3_2];
            string cardtext2_2 = "card" + indeck2 + "cardtext3";
            string cardText2_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext2_2];
            string cardtext1_2 = "card" + indeck2 + "cardtext4";
            string cardText1_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext1_2];

            string cardstat1_2 = "card" + indeck2 + "cardstat1";
            string cardStat1_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat1_2];
            string cardstat2_2 = "card" + indeck2 + "cardstat2";
            string cardStat2_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat2_2];
            string cardstat3_2 = "card" + indeck2 + "cardstat3";
            string cardStat3_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat3_2];
            string cardstat4_2 = "card" + indeck2 + "cardstat4";
            string cardStat4_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat4_2];
            string cardstat5_2 = "card" + indeck2 + "cardstat5";
            string cardStat5_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat5_2];


          

            int cardlevel2 = int.Parse(Playerlevel2);

            cardlevelcalc(indeck2, cardlevel2);

            // The opponent's card is drawn on its own numbered side,
            // "CardComparePlayer{opponentNumber}Card", with the same rarity colour, art, scaling
            // and text layout as the local card.
            string card2show = "CardComparePlayer" + opponentNumber + "Card";

            GameObject Thiscard2 = GameObject.Find(card2show);
            Text[] Thiscardtexts2 = Thiscard2.GetComponentsInChildren<Text>();
            UnityEngine.UI.Image[] Thiscardimages2 = Thiscard2.GetComponentsInChildren<UnityEngine.UI.Image>();


            Thiscardimages2[0].color = Thiscardimages2[0].color;
            //colore
            Thiscardimages2[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[Cardrarity2];
            Thiscardimages2[2].color = Thiscardimages2[2].color;
            Thiscardimages2[3].color = Thiscardimages2[3].color;
            //image
            Thiscardimages2[4].sprite = Resources.Load<Sprite>("Images/" + Cardname2);

            double cardstat1_2double = double.Parse(cardStat1_2);
            double cardstat2_2double = double.Parse(cardStat2_2);
            double cardstat3_2double = double.Parse(cardStat3_2);
            double cardstat4_2double = double.Parse(cardStat4_2);
            double cardstat5_2double = double.Parse(cardStat5_2);

            if (cardstat1_2double < 0.1)
            {
                cardstat1_2double = 0.1;
            }
            if (cardstat2_2double < 0.1)
            {
                cardstat2_2double = 0.1;
            }
            if ((cardstat3_2double > 0) && (cardstat3_2double < 0.1))
            {
                cardstat3_2double = 0.1;
            }

            cardstat1_2double = cardstat1_2double / 10 * cardlevel2;
            cardstat2_2double = cardstat2_2double / 10 * cardlevel2;
            cardstat3_2double = cardstat3_2double / 10 * cardlevel2;
            cardstat4_2double = cardstat4_2double / 10 * cardlevel2;
            cardstat5_2double = cardstat5_2double / 10 * cardlevel2;

            if (cardstat4_2double < 1)
            {
                cardstat4_2double = 1;
            }

            if (cardstat5_2double < 1)
            {
                cardstat5_2double = 1;
            }

            Thiscardtexts2[0].text = "Level " + cardlevel2;
            Thiscardtexts2[1].text = Cardtitle2;
            Thiscardtexts2[3].text = string.Format("{0:n}", cardstat1_2double);
            Thiscardtexts2[5].text = string.Format("{0:n}", cardstat2_2double);
            Thiscardtexts2[7].text = string.Format("{0:n}", cardstat3_2double);
            Thiscardtexts2[9].text = string.Format("{0:n0}", cardstat4_2double);
            Thiscardtexts2[11].text = string.Format("{0:n0}", cardstat5_2double);

            Thiscardtexts2[12].text = indeck2.ToString();



            GameObject timeLeft;
            timeLeft = GameObject.Find("CardCompareTimeLeft");
            Text TimeLeftText = timeLeft.GetComponent<Text>();
            // The opponent-pick countdown text is cleared before the comparison starts.
            TimeLeftText.text = string.Empty;

            // Both cards are on screen, so the opening comparison can run.
            cardsGetCompared();

        }
        else
        {

            //other player needs to make a selection
            //CardComparePlayerXCB
            string CardCompareCardBackString = "CardComparePlayer" + (opponentNumber) + "CB";
            // The opponent is still picking: its large card back covers its side while Update runs
            // the wait.
            GameObject CardCompareCardBack = GameObject.Find(CardCompareCardBackString);
            UnityEngine.UI.Image CardCompareCardBackImage = CardCompareCardBack.GetComponent<Image>();
            CardCompareCardBackImage.enabled = true;


            cardOpponentSelect = true;
        }
    }

    /// <summary>
    /// Starts the opening comparison coroutine and returns at once; everything after the comparison
    /// continues from within that coroutine.
    /// </summary>
    void cardsGetCompared()
    {
        StartCoroutine(fiveStatComparison());
    }

    /// <summary>
    /// Opening comparison. It flips the opponent's card into view, then compares all five stats in
    /// order, giving a point to the higher value or to both on a tie. It decides who starts round
    /// play and shows it, then after two seconds posts the result and hands the server's answer to
    /// gameTurnsSet.
    /// </summary>
    IEnumerator fiveStatComparison()
    {
        //slowly shrink card player
        //CardComparePlayerXCardBack enable = true
        //CardComparePlayerXCard disable = true off

        //CardComparePlayerXCB
        string CardCompareCardBackString = "CardComparePlayer" + (opponentNumber) + "CB";
        // The back image is looked up by name here, while oneStatComparisson uses the field cached
        // in Start.
        GameObject CardCompareCardBack = GameObject.Find(CardCompareCardBackString);
        UnityEngine.UI.Image CardCompareCardBackImage = CardCompareCardBack.GetComponent<Image>();


        string CardCompareOpponentCardString = "CardComparePlayer" + opponentNumber + "Card";
        GameObject CardCompareOpponentCard = GameObject.Find(CardCompareOpponentCardString);

        // Flip: with startTime reset, each 0.05-second step shrinks X by 0.85 × elapsed × 0.25, so
        // the steps grow over time, about 0.011 after 0.05 s and 0.106 after 0.5 s. Once X drops
        // under 0.005 the card back is switched off, so the card grows back showing its face.
        startTime = Time.time;                

        while (CardCompareOpponentCard.transform.localScale.x > 0.005f)
        {

            elapsedTime = Time.time - startTime;

            CardCompareOpponentCard.transform.localScale -= new Vector3(0.85f, 0f, 0f) * elapsedTime * 0.25f ;

            if (CardCompareOpponentCard.transform.localScale.x < 0.005f)
            {
                CardCompareCardBackImage.enabled = false;
            }

            yield return new WaitForSeconds(0.05f);
        }

        //now slowly reveal the new card
        while (CardCompareOpponentCard.transform.localScale.x < 0.85f)
        {
            // Growing uses the same startTime, so elapsed, and with it each step, is larger than
            // while shrinking. Once X passes 0.85 the scale is set to (0.85, 0.85, 1), which also
            // fixes Y and Z.
            elapsedTime = Time.time - startTime;

            if (CardCompareOpponentCard.transform.localScale.x <= 0.85f)
            {
                CardCompareOpponentCard.transform.localScale += new Vector3(0.85f, 0f, 0f) * elapsedTime * 0.25f;
            }

            if (CardCompareOpponentCard.transform.localScale.x > 0.85f)
            {
                CardCompareOpponentCard.transform.localScale = new Vector3(0.85f, 0.85f, 1f);
            }

            yield return new WaitForSeconds(0.05f);
        }


        //player 1s CARD
        GameObject player1card = GameObject.Find("CardComparePlayer1Card");
        // Cards are fetched by player number rather than local or opponent, so the table always
        // lists player 1's value before player 2's.
        Text[] player1cardtexts = player1card.GetComponentsInChildren<Text>();
        UnityEngine.UI.Image[] player1cardimages = player1card.GetComponentsInChildren<UnityEngine.UI.Image>();
        Transform[] player1cardtransforms = player1card.GetComponentsInChildren<Transform>();

        //player 2s CARD
        GameObject player2card = GameObject.Find("CardComparePlayer2Card");
        Text[] player2cardtexts = player2card.GetComponentsInChildren<Text>();
        UnityEngine.UI.Image[] player2cardimages = player2card.GetComponentsInChildren<UnityEngine.UI.Image>();
        Transform[] player2cardtransforms = player2card.GetComponentsInChildren<Transform>();

        //CardCompareTable
        GameObject CardCompareTable = GameObject.Find("CardCompareTable");
        // Table layout: for stat k (0 for Height to 4 for Speed), index 3k is the header, 3k+1
        // player 1's value and 3k+2 player 2's. Height uses 0 to 2 and Speed 12 to 14.
        Text[] CardCompareTabletexts = CardCompareTable.GetComponentsInChildren<Text>();

      
        // For each stat, the header and both card rows turn comparissonColor and bold; 0.25 s
        // later the values are copied into the table; 0.25 s later the cards return to black. Then
        // the winner's table value turns green and the loser's value and the header go back to
        // black, while a tie leaves both values green.
        yield return new WaitForSeconds(0.5f);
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

        yield return new WaitForSeconds(0.25f);

        CardCompareTabletexts[1].text = player1cardtexts[3].text;
        CardCompareTabletexts[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[1].fontStyle = FontStyle.Bold;
        CardCompareTabletexts[2].text = player2cardtexts[3].text;
        CardCompareTabletexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[2].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.25f);

        player1cardtexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[2].fontStyle = FontStyle.Normal;
        player1cardtexts[3].fontStyle = FontStyle.Normal;
        player2cardtexts[2].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[3].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[2].fontStyle = FontStyle.Normal;
        player2cardtexts[3].fontStyle = FontStyle.Normal;


        // Parsing the card texts means the comparison uses rounded display values: 1.234 and 1.231
        // both show "1.23" and count as a tie. A value over 999 carries a group separator, which
        // double.Parse accepts by default.
        double p1height = double.Parse(player1cardtexts[3].text);
        double p2height = double.Parse(player2cardtexts[3].text);

        // A tie gives each player a point.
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

        yield return new WaitForSeconds(0.25f);

        // The pips are repainted after each stat, so they fill as the comparison goes on.
        updateScore();

        yield return new WaitForSeconds(0.15f);


        // Length uses card Text 4–5 and table 3–5, with the same timing and colour sequence as
        // Height.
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




        yield return new WaitForSeconds(0.25f);
        CardCompareTabletexts[4].text = player1cardtexts[5].text;
        CardCompareTabletexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[4].fontStyle = FontStyle.Bold;
        CardCompareTabletexts[5].text = player2cardtexts[5].text;
        CardCompareTabletexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[5].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.25f);

        player1cardtexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[4].fontStyle = FontStyle.Normal;
        player1cardtexts[5].fontStyle = FontStyle.Normal;
        player2cardtexts[4].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[5].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[4].fontStyle = FontStyle.Normal;
        player2cardtexts[5].fontStyle = FontStyle.Normal;


        // Length is parsed from Text 5, which carries two decimals like Height.
        double p1length = double.Parse(player1cardtexts[5].text);
        double p2length = double.Parse(player2cardtexts[5].text);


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

        yield return new WaitForSeconds(0.25f);

        updateScore();

        yield return new WaitForSeconds(0.15f);


        // Wingspan uses card Text 6–7 and table 6–8. A zero stored wingspan stays 0.00 after
        // scaling, so two zero-wingspan cards tie.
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

        yield return new WaitForSeconds(0.25f);
        CardCompareTabletexts[7].text = player1cardtexts[7].text;
        CardCompareTabletexts[7].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[7].fontStyle = FontStyle.Bold;
        CardCompareTabletexts[8].text = player2cardtexts[7].text;
        CardCompareTabletexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[8].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.25f);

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

        yield return new WaitForSeconds(0.25f);

        updateScore();

        yield return new WaitForSeconds(0.15f);


        // Weight uses card Text 8–9 and table 9–11. Its values were rounded to whole numbers with
        // a floor of 1, so close weights often tie.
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

        yield return new WaitForSeconds(0.25f);
        CardCompareTabletexts[10].text = player1cardtexts[9].text;
        CardCompareTabletexts[10].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[10].fontStyle = FontStyle.Bold;
        CardCompareTabletexts[11].text = player2cardtexts[9].text;
        CardCompareTabletexts[11].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[11].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.25f);

        player1cardtexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player1cardtexts[8].fontStyle = FontStyle.Normal;
        player1cardtexts[9].fontStyle = FontStyle.Normal;
        player2cardtexts[8].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[9].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
        player2cardtexts[8].fontStyle = FontStyle.Normal;
        player2cardtexts[9].fontStyle = FontStyle.Normal;


        // Weight texts have no decimals, so 1.4 and 0.6 both appear as "1" and score as a tie.
        double p1weight = double.Parse(player1cardtexts[9].text);
        double p2weight = double.Parse(player2cardtexts[9].text);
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

        yield return new WaitForSeconds(0.25f);

        updateScore();

        yield return new WaitForSeconds(0.15f);

        // Speed uses card Text 10–11 and table 12–14, also rounded to whole numbers with a floor
        // of 1.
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

        yield return new WaitForSeconds(0.25f);
        CardCompareTabletexts[13].text = player1cardtexts[11].text;
        CardCompareTabletexts[13].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[13].fontStyle = FontStyle.Bold;
        CardCompareTabletexts[14].text = player2cardtexts[11].text;
        CardCompareTabletexts[14].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["comparissonColor"];
        CardCompareTabletexts[14].fontStyle = FontStyle.Bold;

        yield return new WaitForSeconds(0.25f);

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


        // After Speed the pips update without the 0.25-second pause the other stats have.
        updateScore();

        yield return new WaitForSeconds(0.5f);

        //make all table texts empty
        CardCompareTabletexts[0].text = string.Empty;
        // Every table cell is cleared and returned to black, normal weight, so round play starts
        // with an empty table.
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

        // The higher total wins and equal totals are a draw. Example: player 1 wins height, length
        // and weight, ties wingspan and loses speed, giving 4–2 and winner "1".
        winner = "draw";
        if (Player1Score > Player2Score)
        {
            winner = "1";
        }
        if (Player2Score > Player1Score)
        {
            winner = "2";
        }

        if (winner == "draw")
        {

            //Changetext for results
            GameObject GameObjectCardCompareResult;
            GameObjectCardCompareResult = GameObject.Find("Canvas_CardCompareResult");
            Text[] CardCompareResulttexts = GameObjectCardCompareResult.GetComponentsInChildren<Text>();

            //changetext
            CardCompareResulttexts[0].text = "Draw \n ";
            // A draw is announced on result Texts 0 and 1 before the starter is drawn at random.
            CardCompareResulttexts[1].text = "A random player will start in the first round";

            Canvas CardCompareResultCanvas;
            CardCompareResultCanvas = GameObjectCardCompareResult.GetComponent<Canvas>();
            CardCompareResultCanvas.enabled = true;


            // Random.Next(0, 2) returns 0 or 1, mapped to "1" or "2" with equal chance, so a draw
            // never reaches the post as "draw".
            System.Random x = new System.Random();
            int y = x.Next(0, 2);

            if (y == 0)
            {
                winner = "1";
            }
            if (y == 1)
            {
                winner = "2";
            }
        }
        else
        {

            // The winner is announced by name on result Text 0.
            string player1name = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1name"];
            string player2name = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2name"];

            //Changetext for results
            GameObject GameObjectCardCompareResult;
            GameObjectCardCompareResult = GameObject.Find("Canvas_CardCompareResult");
            Text[] CardCompareResulttexts = GameObjectCardCompareResult.GetComponentsInChildren<Text>();
          
            if (winner == "1")
            {
                CardCompareResulttexts[0].text = player1name + "\n Wins";
            }
            if (winner == "2")
            {
                CardCompareResulttexts[0].text = player2name + "\n Wins";
            }

            Canvas CardCompareResultCanvas;
            CardCompareResultCanvas = GameObjectCardCompareResult.GetComponent<Canvas>();
            CardCompareResultCanvas.enabled = true;
        }

        // Round play starts at turn 1, and the opening result is posted with that turn.
        turn = 1;

        // The two-second pause keeps the result on screen before the post.
        yield return new WaitForSeconds(2f);

        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("gametype", "unranked");
        form.AddField("updatetype", "selectwinnerrecord");
        form.AddField("turn", turn);
        // The local winner is posted, and gameTurnsSet accepts whatever the server returns.
        form.AddField("selectwinner", winner);

        string url = "https://game-server.example/unityttdinobattleupdate.php";
        WWW w;
        w = new WWW(url, form);
        StartCoroutine(gameTurnsSet(w));
    }

    /// <summary>
    /// The server's reply decides who starts: if it differs from the local winner it replaces it,
    /// with a log line. A network error reloads BattleLoader.
    /// </summary>
    IEnumerator gameTurnsSet(WWW p)
    {

        yield return p;

        if (p.error == null)
        {
            if (p.text == winner)
            {
            }
            else
            {
                Debug.Log("something has gone wrong, cheater?");
                winner = p.text;
            }


            // setGameTurns uses the confirmed winner to choose the round order.
            setGameTurns();

        }
        else
        {
            SceneManager.LoadScene("BattleLoader");
        }
    }

    /// <summary>
    /// Prepares round play after the opening comparison. It clears both scores, so opening points
    /// do not carry over, picks the round order from winner, stamps turnstart with the local clock,
    /// resets startTime and starts round 1.
    /// </summary>
    void setGameTurns()
    {
        //restart playerScores
        Player1Score = 0;
        Player2Score = 0;
        updateScore();

        // Same tables as in Start: with p1, player 1 controls odd rounds; with p2, player 2 does.
        int[] playerorderp1 =
        {
            0, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1,
            2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1,
            2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1
        };
        int[] playerorderp2 =
        {
            0, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2,
            1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2,
            1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2
        };

        if (winner == "1")
        {
            playerorder = playerorderp1;
        }

        if (winner == "2")
        {
            playerorder = playerorderp2;
        }


        System.DateTime dateTimeNow = System.DateTime.Now;
        // This path uses the device clock for turnstart, while a resumed match uses the stored
        // time from the library.
        GameObject.Find("Main Library").GetComponent<TheLibrary>().turnstart = dateTimeNow;


        startTime = Time.time;

        //start 1st turn
        gameTurns();

    }

    /// <summary>
    /// Sets up one round. It resets the timers, shows "25", reads the controller and finds both
    /// players' cards for the round. If either deck lacks a card it hands over to
    /// aPlayerRanOutOfCards; otherwise it renders both cards, announces whose turn it is, and on
    /// the local player's round shows the stat buttons.
    /// </summary>
    void gameTurns()
    {
        // All three Update thresholds go back to zero, matching the startTime reset each caller
        // makes just before.
        nextTime = 0f;
         nextTimeCheckOpponent = 0f;
        nextButtonTime = 0;

        var matchStart = System.Convert.ToDateTime(GameObject.Find("Main Library").GetComponent<TheLibrary>().turnstart);

        //add 25 seconds
        System.DateTime adjusted = matchStart.AddSeconds(25);

        //gets amount of seconds left from 25 secs for the turn
        timeDifference = adjusted - matchStart;

        // As in ShowDeck, the span is 25 seconds whatever turnstart holds; turnstart must still be
        // convertible to a DateTime.
        string ShowDifference = timeDifference.Seconds.ToString("00");


        GameObject GameObjectCardCompareWinnerTimeLeft;
        GameObjectCardCompareWinnerTimeLeft = GameObject.Find("CardCompareWinnerTimeLeft");
        Text Text4 = GameObjectCardCompareWinnerTimeLeft.GetComponent<Text>();


        Text4.text = ShowDifference;

        // playerorder must be set before this; it is set only when winner was "1" or "2".
        playerturn = playerorder[turn];

        gameTurn = true;

        GameObject GameObjectCardCompareResult;
        GameObjectCardCompareResult = GameObject.Find("Canvas_CardCompareResult");
        Text[] CardCompareResulttexts = GameObjectCardCompareResult.GetComponentsInChildren<Text>();
        Canvas CardCompareResultCanvas;
        CardCompareResultCanvas = GameObjectCardCompareResult.GetComponent<Canvas>();
       

        //find player cards left
        int searchcard = 0;
        // The card for round t is the (t + 3)th occupied slot of the deck, since the first three
        // occupied slots are the opening candidates. The loop stops examining slots once the count
        // reaches t + 3. Example: with slots 1–3, 5 and 7 occupied, round 1 uses slot 5 and round
        // 2 slot 7.
        int cardsleft = turn + 3;
        int cardlocation = 0;
        int cardstats = 0;

        //go through the available cards to find this turn's card
        for (int x = 1; x < 31; x++)
        {
            if (searchcard < cardsleft)
            {
                //first check each player for a card
                string thisPlayerZ = "p" + playerNumber + "c" + x;
                string playercard = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thisPlayerZ];
                // cardlocation is overwritten for every slot examined, empty or not. When the
                // target slot is reached it holds that card's number, and cardstats holds the
                // slot.
                cardlocation = int.Parse(playercard);
                if (cardlocation > 0)
                {
                    searchcard++;
                    cardstats = x;
                }
            }
        }
        // searchcard − 3 is how many round cards were found up to the target; a value below turn
        // means the deck has no card for this round. Example: 10 occupied slots at turn 8 counts
        // 10, and 10 − 3 = 7 < 8.
        searchcard = searchcard -3;
        int cardlevel = 0;


        if (searchcard < turn)
        {
            //remove card display
            //CardComparePlayerXCardBack enable = true
            //CardComparePlayerXCard disable = true off

            //CardComparePlayerXCB
            string CardCompareCardBackString = "CardButtonsPlayer" + (playerNumber) + "CB";
            // The small card-back on the local button card covers the missing card.
            GameObject CardCompareCardBack = GameObject.Find(CardCompareCardBackString);
            UnityEngine.UI.Image CardCompareCardBackImage = CardCompareCardBack.GetComponent<Image>();
            CardCompareCardBackImage.enabled = true;

            gameTurn = false;
            // Clearing gameTurn stops Update's round countdown while the run-out scoring plays.
            aPlayerRanOutOfCards();
        }
        else
        {
            string cardname = "card" + cardlocation + "cardname";
            string Cardname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardname];

            string cardtitle = "card" + cardlocation + "cardtitle";
            string Cardtitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtitle];

            Debug.Log("cardtitle: " + Cardtitle);

            string cardrarity = "card" + cardlocation + "cardrarity";
            string Cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardrarity];

            // The level key uses the slot found in the search, not the card number.
            string playerlevel = "p" + (playerNumber) + "l" + cardstats;
            string Playerlevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerlevel];

            string cardactive = "card" + cardlocation + "cardactive";
            string cardActive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardactive];

            string cardtext1 = "card" + cardlocation + "cardtext1";
            string cardText1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext1];
            string cardtext2 = "card" + cardlocation + "cardtext2";
            string cardText2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext2];
            string cardtext3 = "card" + cardlocation + "cardtext3";
            string cardText3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext3];
            string cardtext4 = "card" + cardlocation + "cardtext4";
            string cardText4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext4];

            string cardstat1 = "card" + cardlocation + "cardstat1";
            string cardStat1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat1];
            string cardstat2 = "card" + cardlocation + "cardstat2";
            string cardStat2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat2];
            string cardstat3 = "card" + cardlocation + "cardstat3";
            string cardStat3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat3];
            string cardstat4 = "card" + cardlocation + "cardstat4";
            string cardStat4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat4];
            string cardstat5 = "card" + cardlocation + "cardstat5";
            string cardStat5 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat5];

            string cardnumberdisplay = "card" + cardlocation;
            double cardNumberDisplay = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardnumberdisplay]);


            // The level is kept in cardlevel because the stat buttons below scale their values
            // with it.
            cardlevel = int.Parse(Playerlevel);

            cardlevelcalc(cardlocation, cardlevel);

            string cardshow = "CardComparePlayer" + playerNumber + "Card";

            GameObject Thiscard = GameObject.Find(cardshow);
            Text[] Thiscardtexts = Thiscard.GetComponentsInChildren<Text>();
            UnityEngine.UI.Image[] Thiscardimages = Thiscard.GetComponentsInChildren<UnityEngine.UI.Image>();


            Thiscardimages[0].color = Thiscardimages[0].color;
            //colore
            Thiscardimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[Cardrarity];
            Thiscardimages[2].color = Thiscardimages[2].color;
            Thiscardimages[3].color = Thiscardimages[3].color;
            //image
            Thiscardimages[4].sprite = Resources.Load<Sprite>("Images/" + Cardname);

            double cardstat1double = double.Parse(cardStat1);
            double cardstat2double = double.Parse(cardStat2);
            double cardstat3double = double.Parse(cardStat3);
            double cardstat4double = double.Parse(cardStat4);
            double cardstat5double = double.Parse(cardStat5);

            if (cardstat1double < 0.1)
            {
                cardstat1double = 0.1;
            }
            if (cardstat2double < 0.1)
            {
                cardstat2double = 0.1;
            }
            if ((cardstat3double > 0) && (cardstat3double < 0.1))
            {
                cardstat3double = 0.1;
            }

            cardstat1double = cardstat1double / 10 * cardlevel;
            cardstat2double = cardstat2double / 10 * cardlevel;
            cardstat3double = cardstat3double / 10 * cardlevel;
            cardstat4double = cardstat4double / 10 * cardlevel;
            cardstat5double = cardstat5double / 10 * cardlevel;

            if (cardstat4double < 1)
            {
                cardstat4double = 1;
            }

            if (cardstat5double < 1)
            {
                cardstat5double = 1;
            }

            Thiscardtexts[0].text = "Level " + cardlevel;
            Thiscardtexts[1].text = Cardtitle;
            Thiscardtexts[3].text = string.Format("{0:n}", cardstat1double);
            Thiscardtexts[5].text = string.Format("{0:n}", cardstat2double);
            Thiscardtexts[7].text = string.Format("{0:n}", cardstat3double);
            Thiscardtexts[9].text = string.Format("{0:n0}", cardstat4double);
            Thiscardtexts[11].text = string.Format("{0:n0}", cardstat5double);

            // Text 12 holds the card number, which oneStatComparisson sends to the server.
            Thiscardtexts[12].text = cardlocation.ToString();


            //players can now see the backs of the cards
            OpponentCardCompareCardBackImage.enabled = true;
            // The opponent's backs are shown again so its new card stays covered until the flip in
            // oneStatComparisson.
            smallOpponentCardCompareCardBackImage.enabled = true;

            //now calc opponents cards left
            int searchcard2 = 0;
            // Same (turn + 3)th-occupied-slot search over the opponent's deck.
            int cardsleft2 = turn + 3;
            int cardlocation2 = 0;
            int cardstats2 = 0;
            //go through the available cards to find this turn's card
            for (int x = 1; x < 31; x++)
            {
                if (searchcard2 < cardsleft2)
                {

                    //first check each player for a card
                    string thisPlayerZ = "p" + (opponentNumber) + "c" + x;
                    string playercard = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thisPlayerZ];
                    cardlocation2 = int.Parse(playercard);
                    if (cardlocation2 > 0)
                    {
                        searchcard2++;
                        cardstats2 = x;
                    }
                }
            }
            searchcard2 = searchcard2 - 3;
            int cardlevel2 = 0;


            // The opponent has no card for this round: its large card back covers its side and the
            // run-out scoring starts, even though the local card was already rendered.
            if (searchcard2 < turn)
            {
                //remove card display
                //CardComparePlayerXCardBack enable = true
                //CardComparePlayerXCard disable = true off

                //CardComparePlayerXCB
                string CardCompareCardBackString2 = "CardComparePlayer" + (opponentNumber) + "CB";
                GameObject CardCompareCardBack2 = GameObject.Find(CardCompareCardBackString2);
                UnityEngine.UI.Image CardCompareCardBackImage2 = CardCompareCardBack2.GetComponent<Image>();
                CardCompareCardBackImage2.enabled = true;

                gameTurn = false;
                aPlayerRanOutOfCards();
            }
            else
            {
                string cardname2 = "card" + cardlocation2 + "cardname";
                string Cardname2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardname2];

                string cardtitle2 = "card" + cardlocation2 + "cardtitle";
                string Cardtitle2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtitle2];

                string cardrarity2 = "card" + cardlocation2 + "cardrarity";
                string Cardrarity2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardrarity2];

                // The opponent's level comes from its own per-slot key.
                string playerlevel2 = "p" + (opponentNumber) + "l" + cardstats2;
                string Playerlevel2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerlevel2];

                string cardactive2 = "card" + cardlocation2 + "cardactive";
                string cardActive2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardactive2];

                string cardtext4_2 = "card" + cardlocation2 + "cardtext1";
                string cardText4_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext4_2];
                string cardtext3_2 = "card" + cardlocation2 + "cardtext2";
                string cardText3_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext3_2];
                string cardtext2_2 = "card" + cardlocation2 + "cardtext3";
                string cardText2_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext2_2];
                string cardtext1_2 = "card" + cardlocation2 + "cardtext4";
                string cardText1_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext1_2];

                string cardstat1_2 = "card" + cardlocation2 + "cardstat1";
                string cardStat1_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat1_2];
                string cardstat2_2 = "card" + cardlocation2 + "cardstat2";
                string cardStat2_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat2_2];
                string cardstat3_2 = "card" + cardlocation2 + "cardstat3";
                string cardStat3_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat3_2];
                string cardstat4_2 = "card" + cardlocation2 + "cardstat4";
                string cardStat4_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat4_2];
                string cardstat5_2 = "card" + cardlocation2 + "cardstat5";
                string cardStat5_2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat5_2];


                //analyse card
                cardlevel2 = int.Parse(Playerlevel2);

                cardlevelcalc(cardlocation2, cardlevel2);

                string cardshow2 = "CardComparePlayer" + opponentNumber + "Card";

                GameObject Thiscard2 = GameObject.Find(cardshow2);
                Text[] Thiscardtexts2 = Thiscard2.GetComponentsInChildren<Text>();
                UnityEngine.UI.Image[] Thiscardimages2 = Thiscard2.GetComponentsInChildren<UnityEngine.UI.Image>();


                Thiscardimages2[0].color = Thiscardimages2[0].color;
                //colore
                Thiscardimages2[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[Cardrarity2];
                Thiscardimages2[2].color = Thiscardimages2[2].color;
                Thiscardimages2[3].color = Thiscardimages2[3].color;
                //image
                Thiscardimages2[4].sprite = Resources.Load<Sprite>("Images/" + Cardname2);

                double cardstat1_2double = double.Parse(cardStat1_2);
                double cardstat2_2double = double.Parse(cardStat2_2);
                double cardstat3_2double = double.Parse(cardStat3_2);
                double cardstat4_2double = double.Parse(cardStat4_2);
                double cardstat5_2double = double.Parse(cardStat5_2);

                if (cardstat1_2double < 0.1)
                {
                    cardstat1_2double = 0.1;
                }
                if (cardstat2_2double < 0.1)
                {
                    cardstat2_2double = 0.1;
                }
                if ((cardstat3_2double > 0) && (cardstat3_2double < 0.1))
                {
                    cardstat3_2double = 0.1;
                }

                cardstat1_2double = cardstat1_2double / 10 * cardlevel2;
                cardstat2_2double = cardstat2_2double / 10 * cardlevel2;
                cardstat3_2double = cardstat3_2double / 10 * cardlevel2;
                cardstat4_2double = cardstat4_2double / 10 * cardlevel2;
                cardstat5_2double = cardstat5_2double / 10 * cardlevel2;

                if (cardstat4_2double < 1)
                {
                    cardstat4_2double = 1;
                }

                if (cardstat5_2double < 1)
                {
                    cardstat5_2double = 1;
                }

                Thiscardtexts2[0].text = "Level " + cardlevel2;
                Thiscardtexts2[1].text = Cardtitle2;
                Thiscardtexts2[3].text = string.Format("{0:n}", cardstat1_2double);
                Thiscardtexts2[5].text = string.Format("{0:n}", cardstat2_2double);
                Thiscardtexts2[7].text = string.Format("{0:n}", cardstat3_2double);
                Thiscardtexts2[9].text = string.Format("{0:n0}", cardstat4_2double);
                Thiscardtexts2[11].text = string.Format("{0:n0}", cardstat5_2double);

                // The opponent's card number goes into its Text 12 for the round-result post.
                Thiscardtexts2[12].text = cardlocation2.ToString();


                // "<name>'s Turn" appears on the result canvas; oneStatComparisson hides that
                // canvas when the comparison starts.
                if (playerturn == 1)
                {
                    string player1name = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1name"];

                    //Changetext for results
                    CardCompareResulttexts[0].text = player1name + "'s \nTurn";
                    CardCompareResulttexts[1].text = string.Empty;

                    CardCompareResultCanvas.enabled = true;

                 


                    // The local player is player 1 and holds this round, so the five stat buttons
                    // are filled and shown. The button objects are named with "p1" whichever
                    // number the local player has.
                    if (playerNumber == 1)
                    {
                        //show buttons
                        string[] CardButtons =
                       {
                           string.Empty, "Height", "Length", "Wingspan", "Weight", "Speed"
                       };
                        string[] CardButtonsN =
                        {
                            string.Empty, "Height(m)", "Length(m)", "Wingspan(m)", "Weight(kg)", "Speed(km/h)"
                        };

                        // For buttons 1 to 5: Text 0 holds the name with its unit, Text 1 the
                        // value and Text 2 the plain stat name. The value is the stored stat / 10
                        // × level without the 0.1 and 1 minimums the card face applies, so the two
                        // can differ. The first three stats show two decimals and the last two
                        // whole numbers.
                        for (int x=1; x<6 ; x++)
                        {

                            string ButtonString = "Button" + CardButtons[x] + "p1";
                            GameObject Button = GameObject.Find(ButtonString);
                            Text[] ButtonText = Button.GetComponentsInChildren<Text>();

                            string statSelect = "card" + cardlocation + "cardstat" + x;
                            string stat = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[statSelect];
                            double cardstatDouble = double.Parse(stat);
                            cardstatDouble = cardstatDouble / 10 * cardlevel;

                            ButtonText[0].text = CardButtonsN[x];

                     
                            if (x <=3)
                            {
                                ButtonText[1].text = string.Format("{0:n}", cardstatDouble);
                            }
                            else
                            {
                                ButtonText[1].text = string.Format("{0:n0}", cardstatDouble);
                            }
                            // Text 2 holds the plain name, such as "Wingspan", which matches the
                            // names oneStatComparisson tests.
                            ButtonText[2].text = CardButtons[x];


                            UnityEngine.UI.Image[] ButtonImage = Button.GetComponentsInChildren<UnityEngine.UI.Image>();
                            // Image 0 is shown and the outline Image 1 switched off so the
                            // highlight cycle starts from a clean state; the Button and
                            // CardButtonSelect components are enabled so the buttons respond.
                            ButtonImage[0].enabled = true;
                            ButtonImage[1].enabled = false;

                            UnityEngine.UI.Button ButtonBTN = Button.GetComponent<Button>();
                            ButtonBTN.enabled = true;

                            CardButtonSelect cardButtonSelect = Button.GetComponent<CardButtonSelect>();
                            cardButtonSelect.enabled = true;
                        }

                        // Small preview cards: "CardButtonsPlayer1Card" shows player 1's card and
                        // "CardButtonsPlayer2Card" player 2's. For local player 1 these are the
                        // local and the opponent card.
                        GameObject CardsmallButton = GameObject.Find("CardButtonsPlayer1Card");
                        Text[] CardsmallButtontexts = CardsmallButton.GetComponentsInChildren<Text>();
                        UnityEngine.UI.Image[] CardsmallButtonimages = CardsmallButton.GetComponentsInChildren<UnityEngine.UI.Image>();

                        CardsmallButtonimages[0].color = Thiscardimages[0].color;
                        //colore
                        CardsmallButtonimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[Cardrarity];
                        CardsmallButtonimages[2].color = Thiscardimages[2].color;
                        CardsmallButtonimages[3].color = Thiscardimages[3].color;
                        //image
                        CardsmallButtonimages[4].sprite = Resources.Load<Sprite>("Images/" + Cardname);

                        CardsmallButtontexts[0].text = "Level " + cardlevel;
                        CardsmallButtontexts[1].text = Cardtitle;


                        GameObject CardsmallButtonOpponent = GameObject.Find("CardButtonsPlayer2Card");
                        Text[] CardsmallButtonOpponenttexts = CardsmallButtonOpponent.GetComponentsInChildren<Text>();
                        UnityEngine.UI.Image[] CardsmallButtonOpponentimages = CardsmallButtonOpponent.GetComponentsInChildren<UnityEngine.UI.Image>();

                        CardsmallButtonOpponentimages[0].color = Thiscardimages2[0].color;
                        //colore
                        CardsmallButtonOpponentimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[Cardrarity2];
                        CardsmallButtonOpponentimages[2].color = Thiscardimages2[2].color;
                        CardsmallButtonOpponentimages[3].color = Thiscardimages2[3].color;
                        //image
                        CardsmallButtonOpponentimages[4].sprite = Resources.Load<Sprite>("Images/" + Cardname2);

                        CardsmallButtonOpponenttexts[0].text = "Level " + cardlevel2;
                        CardsmallButtonOpponenttexts[1].text = Cardtitle2;

                   

                        //canvas
                        GameObject Canvas_playerbutton = GameObject.Find("Canvas_PlayerButtons");
                        Canvas CanvasPlayerbutton = Canvas_playerbutton.GetComponent<Canvas>();
                        // The button canvas is enabled here; hideButtonsOnCards disables it again
                        // when the round resolves.
                        CanvasPlayerbutton.enabled = true;

                        // Starts the highlight cycle in Update.
                        playerCardButtons = true;
                    }
                    else
                    {
                        // The opponent holds this round: Update polls the server, or in an AI
                        // match picks a stat at once.
                        checkOpponentsTurnTaken = true;
                    }

                }
                else
                {
                    // Player 2 holds the round; the banner shows player 2's name.
                    string player2name = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2name"];

                    //Changetext for results
                    CardCompareResulttexts[0].text = player2name + "'s \nTurn";
                    CardCompareResulttexts[1].text = string.Empty;

                    CardCompareResultCanvas.enabled = true;


                    // The local player is player 2 and holds this round. The buttons are built the
                    // same way, still named with "p1", and player 1's preview shows the opponent's
                    // card.
                    if (playerNumber == 2)
                    {
                        //show buttons
                        string[] CardButtons =
                     {
                         string.Empty, "Height", "Length", "Wingspan", "Weight", "Speed"
                     };
                        string[] CardButtonsN =
                       {
                            string.Empty, "Height(m)", "Length(m)", "Wingspan(m)", "Weight(kg)", "Speed(km/h)"
                        };
                        for (int x = 1; x < 6; x++)
                        {

                            // The same "p1" button objects are used here.
                            string ButtonString = "Button" + CardButtons[x] + "p1";
                            GameObject Button = GameObject.Find(ButtonString);
                            Text[] ButtonText = Button.GetComponentsInChildren<Text>();

                            // Button values come from cardlocation and cardlevel, the local
                            // player's card.
                            string statSelect = "card" + cardlocation + "cardstat" + x;
                            string stat = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[statSelect];
                            double cardstatDouble = double.Parse(stat);
                            cardstatDouble = cardstatDouble / 10 * cardlevel;

                            ButtonText[0].text = CardButtonsN[x];

                            if (x <= 3)
                            {
                                ButtonText[1].text = string.Format("{0:n}", cardstatDouble);
                            }
                            else
                            {
                                ButtonText[1].text = string.Format("{0:n0}", cardstatDouble);
                            }

                            ButtonText[2].text = CardButtons[x];


                            UnityEngine.UI.Image[] ButtonImage = Button.GetComponentsInChildren<UnityEngine.UI.Image>();
                            ButtonImage[0].enabled = true;
                            ButtonImage[1].enabled = false;

                            UnityEngine.UI.Button ButtonBTN = Button.GetComponent<Button>();
                            ButtonBTN.enabled = true;

                            CardButtonSelect cardButtonSelect = Button.GetComponent<CardButtonSelect>();
                            cardButtonSelect.enabled = true;
                        }

                        GameObject CardsmallButton = GameObject.Find("CardButtonsPlayer1Card");
                        Text[] CardsmallButtontexts = CardsmallButton.GetComponentsInChildren<Text>();
                        UnityEngine.UI.Image[] CardsmallButtonimages = CardsmallButton.GetComponentsInChildren<UnityEngine.UI.Image>();

                        // Player 1 is the opponent here, so its preview takes the opponent's card
                        // data.
                        CardsmallButtonimages[0].color = Thiscardimages2[0].color;
                        //colore
                        CardsmallButtonimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[Cardrarity2];
                        CardsmallButtonimages[2].color = Thiscardimages2[2].color;
                        CardsmallButtonimages[3].color = Thiscardimages2[3].color;
                        //image
                        CardsmallButtonimages[4].sprite = Resources.Load<Sprite>("Images/" + Cardname2);

                        CardsmallButtontexts[0].text = "Level " + cardlevel2;
                        CardsmallButtontexts[1].text = Cardtitle2;


                        GameObject CardsmallButtonOpponent = GameObject.Find("CardButtonsPlayer2Card");
                        Text[] CardsmallButtonOpponenttexts = CardsmallButtonOpponent.GetComponentsInChildren<Text>();
                        UnityEngine.UI.Image[] CardsmallButtonOpponentimages = CardsmallButtonOpponent.GetComponentsInChildren<UnityEngine.UI.Image>();

                        CardsmallButtonOpponentimages[0].color = Thiscardimages[0].color;
                        //colore
                        CardsmallButtonOpponentimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[Cardrarity];
                        CardsmallButtonOpponentimages[2].color = Thiscardimages[2].color;
                        CardsmallButtonOpponentimages[3].color = Thiscardimages[3].color;
                        //image
                        CardsmallButtonOpponentimages[4].sprite = Resources.Load<Sprite>("Images/" + Cardname);

                        CardsmallButtonOpponenttexts[0].text = "Level " + cardlevel;
                        CardsmallButtonOpponenttexts[1].text = Cardtitle;



                        //canvas
                        GameObject Canvas_playerbutton = GameObject.Find("Canvas_PlayerButtons");
                        Canvas CanvasPlayerbutton = Canvas_playerbutton.GetComponent<Canvas>();
                        CanvasPlayerbutton.enabled = true;

                        playerCardButtons = true;
                    }
                    else
                    {
                        checkOpponentsTurnTaken = true;
                    }

                }
            }
        }
    }

    /// <summary>
    /// Public entry for a manual stat choice. It stops the round countdown and the buttons, posts
    /// statSelected as "statselectedrecord", and playerCardStatChosenRecorded runs the comparison
    /// with whatever stat the server returns.
    /// </summary>
    public void playerEndsPlayersTurn()
    {

        // Clearing gameTurn first stops Update from timing out and picking a random stat while the
        // post is in flight.
        gameTurn = false;
        playerCardButtons = false;
        // Hides the button canvas; the buttons keep their enabled components until gameTurns
        // resets them.
        hideButtonsOnCards();


        //update server that player1 has selected
        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);

        form.AddField("gametype", "unranked");
        //players card stat selected
        form.AddField("updatetype", "statselectedrecord");
        form.AddField("turn", turn);
        form.AddField("statselected", statSelected);


        string url = "https://game-server.example/unityttdinobattleupdate.php";
        WWW w;
        w = new WWW(url, form);
        StartCoroutine(playerCardStatChosenRecorded(w));



    }

    /// <summary>
    /// Resolves a round without a manual choice, on timeout or on an AI opponent's round. It clears
    /// the round flags, picks a random stat and posts it like a manual choice.
    /// </summary>
    void endPlayerTurn()
    {

        gameTurn = false;
        playerCardButtons = false;
        hideButtonsOnCards();

        //randomly select stat
        System.Random stat = new System.Random();
        // Next(0, 5) returns 0 to 4, so each of the five stats is equally likely.
        int y =stat.Next(0, 5);

        string[] statChosen =
        {
            "Height", "Length", "Wingspan", "Weight", "Speed"
        };

        statSelected = statChosen[y];

        //update server that player2 has selected
        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);

        form.AddField("gametype", "unranked");
        //players card stat selected
        form.AddField("updatetype", "statselectedrecord");
        form.AddField("turn", turn);
        form.AddField("statselected", statSelected);


        string url = "https://game-server.example/unityttdinobattleupdate.php";
        WWW w;
        w = new WWW(url, form);
        // The reply is handled by opponentCardStatChosenRecorded, which runs the comparison with
        // the server's stat.
        StartCoroutine(opponentCardStatChosenRecorded(w));

    }

    /// <summary>
    /// One poll for the opponent's opening pick: posts "opponentselectchecker" with the current
    /// turn.
    /// </summary>
    void checkServerForOpponentSelect()
    {
      


        // Each call logs a line and starts a separate request coroutine.
        Debug.Log("cardOpponentSelect check server for opponents select");
        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);

        form.AddField("gametype", "unranked");

        form.AddField("updatetype", "opponentselectchecker");
        form.AddField("turn", turn);

        string url = "https://game-server.example/unityttdinobattleupdate.php";
        WWW w;
        w = new WWW(url, form);
        StartCoroutine(serverCheckedForOpponentsSelect(w));
    }

    /// <summary>
    /// A reply of "0" means the opponent is still picking. The !cardOpponentSelect test drops
    /// replies that arrive after another poll, the timeout or the AI pick has ended the phase, so a
    /// late reply does not run firstCardSelected again. A network error reloads BattleLoader.
    /// </summary>
    IEnumerator serverCheckedForOpponentsSelect(WWW p)
    {

        yield return p;

        if (p.error == null)
        {
            if (p.text == "0" || !cardOpponentSelect)
            {
                //do nothing player still selecting, or another poll has shown the card
            }
            else
            {
                //card has been selected
                cardOpponentSelect = false;

                // Any reply other than "0" is taken as the opponent's slot and stored where
                // firstCardSelected reads it.
                string HasOpponentSelectedCard = "p" + opponentNumber + "cselected";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[HasOpponentSelectedCard] = p.text;

                firstCardSelected();
            }
        }
        else
        {
            SceneManager.LoadScene("BattleLoader");
        }
    }

    /// <summary>
    /// One poll for the opponent's stat choice: posts "opponentplayedchecker" with the current
    /// turn.
    /// </summary>
    void checkServerForOpponentTurn()
    {
       

        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);

        form.AddField("gametype", "unranked");

        form.AddField("updatetype", "opponentplayedchecker");
        form.AddField("turn", turn);

        string url = "https://game-server.example/unityttdinobattleupdate.php";
        WWW w;
        w = new WWW(url, form);
        StartCoroutine(serverCheckedForOpponentsTurn(w));
    }

    /// <summary>
    /// A reply of "blank" means no stat has been chosen yet. The !gameTurn test drops replies that
    /// arrive after another poll or the timeout has resolved the round. Otherwise the reply becomes
    /// the stat, the buttons are hidden and the comparison runs.
    /// </summary>
    IEnumerator serverCheckedForOpponentsTurn(WWW p)
    {

        yield return p;

        if (p.error == null)
        {
            Debug.Log(p.text);
            if (p.text == "blank" || !gameTurn)
            {
                //do nothing player still selecting, or another poll has played the stat
            }
            else
            {
                //stat has been selected
                gameTurn = false;
                // gameTurn was cleared just above, so later poll replies and the round timeout are
                // ignored.
                hideButtonsOnCards();

                statSelected = p.text;
                StartCoroutine(oneStatComparisson());
            }
        }
        else
        {
            Debug.Log("serverCheckedForOpponentsTurn failed");
            SceneManager.LoadScene("BattleLoader");
        }
    }

    /// <summary>
    /// The reply from a manual stat post replaces statSelected, and the comparison runs on that
    /// value; a network error logs and reloads BattleLoader.
    /// </summary>
    IEnumerator playerCardStatChosenRecorded(WWW p)
    {

        yield return p;

        if (p.error == null)
        {

            statSelected = p.text;
            StartCoroutine(oneStatComparisson());
        }
        else
        {
            Debug.Log("playerCardStatChosenRecorded failed");
            SceneManager.LoadScene("BattleLoader");
        }
    }

    /// <summary>
    /// Same handling after endPlayerTurn's random pick: the server's reply becomes the stat and the
    /// comparison runs; a network error reloads BattleLoader.
    /// </summary>
    IEnumerator opponentCardStatChosenRecorded(WWW p)
    {

        yield return p;

        if (p.error == null)
        {

            statSelected = p.text;
            StartCoroutine(oneStatComparisson());
        }
        else
        {
            SceneManager.LoadScene("BattleLoader");
        }
    }


    /// <summary>
    /// Resolves one round. It hides the turn banner, flips the opponent card open and compares only
    /// the stat named in statSelected. It then scores it, clears the table and posts the round
    /// result with who controls the next round; roundWinnerRecorded then advances or ends the
    /// match.
    /// </summary>
    IEnumerator oneStatComparisson()
    {

        //just in-case revert canvasResult too false again
        GameObject Canvas_CardCompareResult = GameObject.Find("Canvas_CardCompareResult");
        // The result canvas that carried the turn banner is disabled before the animation starts.
        Text[] CardCompareResulttexts = Canvas_CardCompareResult.GetComponentsInChildren<Text>();
        Canvas canvas_Result = Canvas_CardCompareResult.GetComponent<Canvas>();
        canvas_Result.enabled = false;

        //slowly shrink card player
        string CardCompareOpponentCardString = "CardComparePlayer" + opponentNumber + "Card";
        // Same accelerating flip as the opening comparison, but the card back hidden is
        // OpponentCardCompareCardBackImage, cached in Start.
        GameObject CardCompareOpponentCard = GameObject.Find(CardCompareOpponentCardString);

        startTime = Time.time;


        while (CardCompareOpponentCard.transform.localScale.x > 0.005f)
        {

            elapsedTime = Time.time - startTime;

            CardCompareOpponentCard.transform.localScale -= new Vector3(0.85f, 0f, 0f) * elapsedTime * 0.25f;

            if (CardCompareOpponentCard.transform.localScale.x < 0.005f)
            {
                OpponentCardCompareCardBackImage.enabled = false;
            }

            yield return new WaitForSeconds(0.05f);
        }

        //now slowly reveal the new card
        while (CardCompareOpponentCard.transform.localScale.x < 0.85f)
        {
            elapsedTime = Time.time - startTime;

            // Each growth step adds 0.85 × elapsed × 0.25 to X; the step that passes 0.85 is
            // clamped to (0.85, 0.85, 1).
            CardCompareOpponentCard.transform.localScale += new Vector3(0.85f, 0f, 0f) * elapsedTime * 0.25f;

            if (CardCompareOpponentCard.transform.localScale.x > 0.85f)
            {
                CardCompareOpponentCard.transform.localScale = new Vector3(0.85f, 0.85f, 1f);
            }

            yield return new WaitForSeconds(0.05f);
        }


        //player 1s CARD
        GameObject player1card = GameObject.Find("CardComparePlayer1Card");
        Text[] player1cardtexts = player1card.GetComponentsInChildren<Text>();
        UnityEngine.UI.Image[] player1cardimages = player1card.GetComponentsInChildren<UnityEngine.UI.Image>();
        Transform[] player1cardtransforms = player1card.GetComponentsInChildren<Transform>();

        //player 2s CARD
        GameObject player2card = GameObject.Find("CardComparePlayer2Card");
        Text[] player2cardtexts = player2card.GetComponentsInChildren<Text>();
        UnityEngine.UI.Image[] player2cardimages = player2card.GetComponentsInChildren<UnityEngine.UI.Image>();
        Transform[] player2cardtransforms = player2card.GetComponentsInChildren<Transform>();

        //CardCompareTable
        GameObject CardCompareTable = GameObject.Find("CardCompareTable");
        Text[] CardCompareTabletexts = CardCompareTable.GetComponentsInChildren<Text>();



        // A one-second pause after the card is revealed, before the stat highlights begin.
        yield return new WaitForSeconds(1f);


        // roundwinner is 1 or 2 for the higher value and 3 for a tie; Start replays the "3" code
        // as a point for both. If statSelected matches none of the five names, it stays 0 and the
        // stat values posted stay "0".
        int roundwinner = 0;

        //show attacking cards stats
        //show the card name
        string p1cn = player1cardtexts[12].text;
        // p1cn and p2cn take Text 12 of each side, the card numbers that gameTurns put there.
        string p1cs = "0";

        //show the card name
        string p2cn = player2cardtexts[12].text;
        string p2cs = "0";

        // Each stat branch runs the opening comparison's highlight sequence with 0.5-second
        // pauses, and only the table cells for that stat are used.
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


            // The values are parsed from the rounded card texts, so a close pair can tie, as in
            // the opening comparison.
            double p1height = double.Parse(player1cardtexts[3].text);
            double p2height = double.Parse(player2cardtexts[3].text);

            // The parsed values are printed back with ToString, so a shown "1,234.50" is sent as
            // "1234.5" in a culture that uses comma groups and point decimals.
            p1cs = p1height.ToString();
            p2cs = p2height.ToString();

            // A tie gives both a point and roundwinner 3.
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

        // Length: card Text 4–5, table cells 3–5.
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

        // Wingspan: card Text 6–7, table cells 6–8.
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

        // Weight: card Text 8–9, table cells 9–11, compared as whole numbers.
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

        // Speed: card Text 10–11, table cells 12–14, compared as whole numbers.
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


        // A half-second pause, then the pips are repainted with the new scores.
        yield return new WaitForSeconds(0.5f);


        updateScore();

        yield return new WaitForSeconds(1f);

        //make all table texts empty
        CardCompareTabletexts[0].text = string.Empty;
        // The table is cleared and reset to black, normal weight, ready for the next round.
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


        //update server with round results and who controls the next turn
        int nextturnnumber = turn + 1;
        // The next controller is read ahead from playerorder so it goes into the round post; turn
        // + 1 must stay within the 40-entry table.
        int nextturncontrol = playerorder[nextturnnumber];

        // matchloglength is raised locally so it counts this round's entry; Start uses it to find
        // the latest round when resuming.
        int k = GameObject.Find("Main Library").GetComponent<TheLibrary>().matchloglength;
        k++;
        GameObject.Find("Main Library").GetComponent<TheLibrary>().matchloglength = k;

        WWWForm form = new WWWForm();

        form.AddField("ID", SceneDataShare.userID);

        form.AddField("gametype", "unranked");

        // "round results" sends both card numbers, both stat values, the next controller and
        // roundwinner for this turn.
        form.AddField("updatetype", "round results");
        form.AddField("turn", turn);
        form.AddField("p1cn", p1cn);
        form.AddField("p1cs", p1cs);
        form.AddField("p2cn", p2cn);
        form.AddField("p2cs", p2cs);

        form.AddField("nextturncontrol", nextturncontrol);
        form.AddField("roundwinner", roundwinner);

        string url = "https://game-server.example/unityttdinobattleupdate.php";
        WWW w;
        w = new WWW(url, form);
        StartCoroutine(roundWinnerRecorded(w));

    }

    /// <summary>
    /// After a successful round post, a score of exactly 14 for either player ends the match;
    /// otherwise turn advances, turnstart and startTime are reset and gameTurns sets up the next
    /// round. Scores rise by at most one per round, so 14 is reached exactly and not passed.
    /// GameOver works the winner out from both scores, so a 14–14 tie still ends as a draw. A
    /// network error reloads BattleLoader.
    /// </summary>
    IEnumerator roundWinnerRecorded(WWW p)
    {

        yield return p;

        if (p.error == null)
        {

            if (Player1Score == 14)
            {
                GameOver();
            }

            else if (Player2Score == 14)
            {
                GameOver();
            }
            else
            {
                turn = turn + 1;
                System.DateTime dateTimeNow = System.DateTime.Now;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().turnstart = dateTimeNow;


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
    /// Counts the occupied slots in both decks, "p1c…" and "p2c…", by player number rather than
    /// local or opponent. It works out each player's remaining rounds, then either ends the match
    /// or awards the remaining cards as points.
    /// </summary>
    void aPlayerRanOutOfCards()
    {


        //update scores WHILE SHOWING FINAL ROUND


        int searchcard = 0;
        int cardlocation = 0;

        // Scans all 30 slots without an early stop; int.Parse needs every slot key to be present
        // and numeric.
        for (int x = 1; x < 31; x++)
        {
            string checkfield = "p1c" + x;
            string haveacard = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[checkfield];
            cardlocation = int.Parse(haveacard);
            if (cardlocation > 0)
            {
                searchcard++;
            }

        }

        // Remaining rounds = occupied − 2 − turn. A player without this round's card has fewer
        // than turn + 3 occupied slots, giving 0 or less; a player who has it gets at least 1.
        // Example at turn 8: 10 occupied gives 0, 12 occupied gives 2.
        searchcard = searchcard - 2;
        player1cardsleft = searchcard - turn;

        searchcard = 0;
        cardlocation = 0;


        for (int x = 1; x < 31; x++)
        {
            string checkfield = "p2c" + x;
            string haveacard = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[checkfield];
            cardlocation = int.Parse(haveacard);
            if (cardlocation > 0)
            {
                searchcard++;
            }

        }

        searchcard = searchcard - 2;
        player2cardsleft = searchcard - turn;

        //game over scenario
        if ((player1cardsleft == 0) && (player2cardsleft == 0))
        {
            // Both decks ran out on the same round, so no extra points are given.
            GameOver();
        }
        else
        {
            if (player1cardsleft > 0)
            {
                //give points until game is won/lost
                int playerNeededPoints = Player1Score + player1cardsleft;

                // The check is whether the player with cards can still reach the other score.
                // Example: player 1 on 5 with 2 cards left against player 2 on 7 gives 5 + 2 ≥ 7,
                // so points are awarded; against 8 the match ends at once.
                if (playerNeededPoints >= Player2Score)
                {
                    //rise player1
                    StartCoroutine(addPointsToPlayerWithCardsLeft());

                }
                else
                {
                    //player1 loses with highest score!
                    GameOver();
                }

            }
            if (player2cardsleft > 0)
            {
                //give points until game is won/lost
                int playerNeededPoints = Player2Score + player2cardsleft;
                if (playerNeededPoints >= Player1Score)
                {
                    //rise player2
                    StartCoroutine(addPointsToPlayerWithCardsLeft());

                }
                else
                {
                    //player2 loses with highest score!
                    GameOver();
                }
            }
        }


    }

    /// <summary>
    /// Shows "&lt;name&gt; Has N cards left" and, for each remaining card, adds one point (capped
    /// at 14) with pauses: about 1.5 s per card that scores and 1 s once capped. Then it calls
    /// GameOver. Example: 2 cards from 12 points reaches 14 after about 3 seconds.
    /// </summary>
    IEnumerator addPointsToPlayerWithCardsLeft()
    {

        string player1name = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p1name"];
        string player2name = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["p2name"];

        // A zero-second wait yields once, so the rest runs on a later frame.
        yield return new WaitForSeconds(0f);

        if (player1cardsleft > 0)
        {
            //Changetext for results
            GameObject GameObjectCardCompareResult;
            GameObjectCardCompareResult = GameObject.Find("Canvas_CardCompareResult");
            Text[] CardCompareResulttexts = GameObjectCardCompareResult.GetComponentsInChildren<Text>();

            //changetext
            CardCompareResulttexts[0].text = player1name + "\nHas " + player1cardsleft + " cards left";
            CardCompareResulttexts[1].text = string.Empty;
            // Result Text 2 is cleared too, so this canvas must have at least three Text children.
            CardCompareResulttexts[2].text = string.Empty;

            Canvas CardCompareResultCanvas;
            CardCompareResultCanvas = GameObjectCardCompareResult.GetComponent<Canvas>();
            CardCompareResultCanvas.enabled = true;

            int t1p1lc = player1cardsleft;
            for (int i = 0; i < player1cardsleft; i++)
            {
                // The cap stops the pips from going past 14, but the count still runs through
                // every remaining card.
                if (Player1Score < 14)
                {
                    Player1Score = Player1Score + 1;
                    updateScore();
                    yield return new WaitForSeconds(0.5f);
                }
                yield return new WaitForSeconds(0.5f);
                t1p1lc--;
                // The shown count drops by one per card, reaching 0 when the loop ends.
                CardCompareResulttexts[0].text = player1name + "\nHas " + t1p1lc + " cards left";
                yield return new WaitForSeconds(0.5f);
            }
        }
        if (player2cardsleft > 0)
        {
            //Changetext for results
            GameObject GameObjectCardCompareResult;
            GameObjectCardCompareResult = GameObject.Find("Canvas_CardCompareResult");
            Text[] CardCompareResulttexts = GameObjectCardCompareResult.GetComponentsInChildren<Text>();

            //changetext
            CardCompareResulttexts[0].text = player2name + "\nHas " + player2cardsleft + " cards left";
            CardCompareResulttexts[1].text = string.Empty;
            CardCompareResulttexts[2].text = string.Empty;

            Canvas CardCompareResultCanvas;
            CardCompareResultCanvas = GameObjectCardCompareResult.GetComponent<Canvas>();
            CardCompareResultCanvas.enabled = true;

            int t1p1lc2 = player2cardsleft;
            for (int i = 0; i < player2cardsleft; i++)
            {
                if (Player2Score < 14)
                {
                    Player2Score = Player2Score + 1;
                    updateScore();
                    yield return new WaitForSeconds(0.5f);
                }
                yield return new WaitForSeconds(0.5f);
                t1p1lc2--;
                CardCompareResulttexts[0].text = player2name + "\nHas " + t1p1lc2 + " cards left";
                yield return new WaitForSeconds(0.5f);
            }
        }
        GameOver();
    }
    /// <summary>
    /// Settles GameWinner from the scores, with 3 for a tie, and swaps the result canvas for the
    /// final-result canvas. It then either offers the rewarded video, leaving the post to
    /// watchVideo or skipVideoOption, or posts the winner straight away.
    /// </summary>
    void GameOver()
    {

        gameoverCounter = gameoverCounter + 1;
        // Example: 14–12 gives 1, 13–14 gives 2, 14–14 gives 3.
        GameWinner = Player1Score == Player2Score ? 3 : Player1Score > Player2Score ? 1 : 2;
        Debug.Log(gameoverCounter);
        GameObject GameObjectCardCompareFinalResult;
        Canvas CardCompareCanvas;
        GameObjectCardCompareFinalResult = GameObject.Find("Canvas_CardCompareResult");
        CardCompareCanvas = GameObjectCardCompareFinalResult.GetComponent<Canvas>();
        CardCompareCanvas.enabled = false;

        GameObject GameObjectCardCompareFinalResultC;
        Canvas CardCompareCanvasC;
        GameObjectCardCompareFinalResultC = GameObject.Find("Canvas_CardCompareFinalResult");
        CardCompareCanvasC = GameObjectCardCompareFinalResultC.GetComponent<Canvas>();
        CardCompareCanvasC.enabled = true;



        //end game and update server

        if (Advertisement.IsReady("rewardedVideo"))
        {
            // With an ad ready only the video canvas is shown; nothing is posted until one of the
            // public video methods runs.
            GameObject GameObjectVideo;
            Canvas CanvasVideo;
            GameObjectVideo = GameObject.Find("canvas_video");
            CanvasVideo = GameObjectVideo.GetComponent<Canvas>();
            CanvasVideo.enabled = true;

        }
        else
        {
            

            // No ad is ready, so the winner is posted without the videowatched field.
            WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
            form.AddField("winner", GameWinner);


        string url = "https://game-server.example/unityttdinobattleover.php";
        WWW w;
        w = new WWW(url, form);
        StartCoroutine(recordGameWinner(w));

        }
    }

    /// <summary>
    /// Shows the "rewardedVideo" placement; HandleShowResult receives the outcome and makes the
    /// end-of-match post.
    /// </summary>
    public void watchVideo(){

     ShowOptions options = new ShowOptions();
     options.resultCallback = HandleShowResult;
     Advertisement.Show ("rewardedVideo", options);

    }

    /// <summary>
    /// Declining the video posts the winner without the videowatched field, the same as the no-ad
    /// path in GameOver.
    /// </summary>
    public void skipVideoOption(){


                //fill in rewards
        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("winner", GameWinner);

        string url = "https://game-server.example/unityttdinobattleover.php";
        WWW w;
        w = new WWW(url, form);
        StartCoroutine(recordGameWinner(w));
    }

    /// <summary>
    /// Finished sets videowatched and posts "videowatched". Skipped and Failed post "notwatched"
    /// and leave the flag false, so only a finished video triples the reward.
    /// </summary>
    private void HandleShowResult (ShowResult result) {

     //video completed - Offer a reward to the player
     if (result == ShowResult.Finished) {
         // The flag is set before the post so recordGameWinner sees it when it computes the
         // reward.
         videowatched = true;
         //fill in rewards
         WWWForm form = new WWWForm();
                form.AddField("ID", SceneDataShare.userID);
                form.AddField("winner", GameWinner);
                form.AddField("videowatched", "videowatched");
                string url = "https://game-server.example/unityttdinobattleover.php";
                WWW w;
                w = new WWW(url, form);
                StartCoroutine(recordGameWinner(w));

     }

     //video was skipped - Do NOT reward the player
     else if (result == ShowResult.Skipped) {

         WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("winner", GameWinner);
        form.AddField("videowatched", "notwatched");

        string url = "https://game-server.example/unityttdinobattleover.php";
        WWW w;
        w = new WWW(url, form);
        StartCoroutine(recordGameWinner(w));
     

     }

     //there was an error in displaying - Do NOT reward the player
     else if (result == ShowResult.Failed) {

         WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("winner", GameWinner);
        form.AddField("videowatched", "notwatched");

        string url = "https://game-server.example/unityttdinobattleoverai.php";
        WWW w;
        w = new WWW(url, form);
        StartCoroutine(recordGameWinner(w));

     }

 }

    /// <summary>
    /// gameOver is set before the wait, so clicking to leave works even while the post is pending.
    /// On success the outcome text, reward and library counters are updated and the Main scene
    /// loads after 12 seconds; a network error loads BattleLoader.
    /// </summary>
    IEnumerator recordGameWinner(WWW p)
    {
            gameOver = true;

        yield return p;

        // On success the library's unrankedAIMatch is reset to "blank", so a later Start of this
        // scene reads "blank" rather than "yes".
        if (p.error == null)
        {
            //avoid loop
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedAIMatch"] = "blank";


            GameObject GameObjectGameWinner;
            GameObjectGameWinner = GameObject.Find("GameWinner");
            Text textGameWinner = GameObjectGameWinner.GetComponentInChildren<Text>();

            // The outcome is shown from the local player's side: the scores together with
            // playerNumber choose VICTORY or DEFEAT, each as a coloured rich-text label, and
            // GameWinner is recomputed the same way as in GameOver.
            if (Player1Score == Player2Score)
            {
                textGameWinner.text = "<color=#001CFFFF>DRAW</color>";
                GameWinner = 3;

            }
            else if (Player1Score > Player2Score)
            {
                if (playerNumber == 1)
                {
                    textGameWinner.text = "<color=#24942DFF>VICTORY</color>";
                }
                else
                {
                    textGameWinner.text = "<color=#FF0000FF>DEFEAT</color>";
                }
                GameWinner = 1;

            }
            else
            {
                if (playerNumber == 2)
                {
                    textGameWinner.text = "<color=#24942DFF>VICTORY</color>";
                }
                else
                {
                    textGameWinner.text = "<color=#FF0000FF>DEFEAT</color>";
                }
                GameWinner = 2;

            }

            //hide video if active
            GameObject GameObjectVideo;
            Canvas CanvasVideo;
            GameObjectVideo = GameObject.Find("canvas_video");
            CanvasVideo = GameObjectVideo.GetComponent<Canvas>();
            // The video canvas is hidden whether or not it was shown.
            CanvasVideo.enabled = false;

            //show chest
            GameObject GameObjectchest;
            GameObjectchest = GameObject.Find("chest");
            Image ChestImage = GameObjectchest.GetComponent<Image>();
            // The chest hidden in Start becomes visible with the reward text.
            ChestImage.enabled = true;

            //get reward text
            GameObject GameObjectRewardText;
            GameObjectRewardText = GameObject.Find("RewardText");
            Text textRewardText = GameObjectRewardText.GetComponent<Text>();


            GameObject GameObjectCoinsWin;
            GameObject GameObjectCoinsLose;
            GameObjectCoinsWin = GameObject.Find("Coins6secs");
            GameObjectCoinsLose = GameObject.Find("Coins3secs");

            double winAmount = 100;
            double loseAmount = 50;

            // double.Parse throws if "playervip" is absent or not a number.
            double playervip = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playervip"]);

            // Both rewards add the same bonus, floor(100 / 10 × vip). Example: vip 2 gives win 120
            // and lose 70; vip 1.55 gives floor(15.5) = 15 and a win of 115.
            double winReward = System.Math.Floor((winAmount/10)*playervip) + winAmount ;
            double loseReward = System.Math.Floor((winAmount/10)*playervip) + loseAmount ;


            // A finished video triples both: at vip 2, 360 and 210.
            if (videowatched)
            {
                //triple the prize
                winReward = winReward * 3;
                loseReward = loseReward * 3;
            }


            // A draw pays the win reward and counts as both played and won today, but plays the
            // Coins3secs effect.
            if (Player1Score == Player2Score)
            {

                //draw
                GameObjectCoinsLose.GetComponent<ParticleSystem>().Play();
               
                // The reward is added to the library's "coinsowned" by parsing, adding and writing
                // back the text.
                textRewardText.text = "You received " + winReward + " Coins";

                //add reward to eliment wallett
                double eliment = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
                eliment = eliment + winReward;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = eliment.ToString();

                //used for daily rewards
                int playedtoday = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedplayedtoday"]);
                // The daily counters are kept as numeric text in the library and raised by one.
                playedtoday = playedtoday + 1;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedplayedtoday"] = playedtoday.ToString();

                int wontoday = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedwontoday"]);
                wontoday = wontoday + 1;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedwontoday"] = wontoday.ToString();

                //always add to db just in-case player dosent press next
                int dpp = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"]);
                // dailyplayedpvp only goes from 0 to 1; any other value is left as it is.
                if (dpp == 0)
                {
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"] = "1";
                }

            }
            else if (Player1Score > Player2Score)
            {
                // Player 1 won, so the reward depends on whether the local player is player 1.
                if (playerNumber == 1)
                {
                    //win
                    GameObjectCoinsWin.GetComponent<ParticleSystem>().Play();
                    textRewardText.text = "You received " + winReward + " Coins";

                    //add reward to eliment wallett
                    double eliment = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
                    eliment = eliment + winReward;
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = eliment.ToString();

                    //used for daily rewards
                    int playedtoday = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedplayedtoday"]);
                    playedtoday = playedtoday + 1;
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedplayedtoday"] = playedtoday.ToString();

                    int wontoday = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedwontoday"]);
                    wontoday = wontoday + 1;
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedwontoday"] = wontoday.ToString();

                    //always add to db just in-case player dosent press next
                    int dpp = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"]);
                    if (dpp == 0)
                    {
                        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"] = "1";
                    }
                }
                else
                {
                    //lose
                    GameObjectCoinsLose.GetComponent<ParticleSystem>().Play();
                    // Loss branch: the lose reward is added and only the played-today counter
                    // rises.
                    textRewardText.text = "You received " + loseReward + " Coins";

                    //add reward to eliment wallett
                    double eliment = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
                    eliment = eliment + loseReward;
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = eliment.ToString();

                    //used for daily rewards
                    int playedtoday = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedplayedtoday"]);
                    playedtoday = playedtoday + 1;
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedplayedtoday"] = playedtoday.ToString();

                    //always add to db just in-case player dosent press next
                    int dpp = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"]);
                    if (dpp == 0)
                    {
                        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"] = "1";
                    }
                }

            }
            else
            {
                // Player 2 won, so the reward depends on whether the local player is player 2.
                if (playerNumber == 2)
                {
                    //win
                    GameObjectCoinsWin.GetComponent<ParticleSystem>().Play();
                    textRewardText.text = "You received " + winReward + " Coins";

                    //add reward to eliment wallett
                    double eliment = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
                    eliment = eliment + winReward;
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = eliment.ToString();


                    //used for daily rewards
                    int playedtoday = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedplayedtoday"]);
                    playedtoday = playedtoday + 1;
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedplayedtoday"] = playedtoday.ToString();

                    int wontoday = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedwontoday"]);
                    wontoday = wontoday + 1;
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedwontoday"] = wontoday.ToString();

                    //always add to db just in-case player dosent press next
                    int dpp = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"]);
                    if (dpp == 0)
                    {
                        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"] = "1";
                    }
                }
                else
                {
                    //lose
                    GameObjectCoinsLose.GetComponent<ParticleSystem>().Play();
                    textRewardText.text = "You received " + loseReward + " Coins";

                    //add reward to eliment wallett
                    double eliment = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
                    eliment = eliment + loseReward;
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = eliment.ToString();

                    //used for daily rewards
                    int playedtoday = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedplayedtoday"]);
                    playedtoday = playedtoday + 1;
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedplayedtoday"] = playedtoday.ToString();

                    //always add to db just in-case player dosent press next
                    int dpp = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"]);
                    if (dpp == 0)
                    {
                        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"] = "1";
                    }

                }

            }


            // Twelve seconds on the reward screen, unless a click loads Main sooner.
            yield return new WaitForSeconds(12f);

            SceneManager.LoadScene("Main");

        }
        else
        {
            //database error return to loading main menu
            SceneManager.LoadScene("BattleLoader");
        }
    }

    /// <summary>
    /// Repaints 14 pips per side. All pips first take the "blank" colour, then the first
    /// Player1Score of "p1score1…14" turn orange and the first Player2Score of "p2score1…14" turn
    /// blue. Example: 3–5 paints p1score1–3 and p2score1–5.
    /// </summary>
    void updateScore()
    {
        //player1 updatescore
        for (int i = 1; i <= 14; i++)
        {
            string p1currentscore = "p1score" + i;
            GameObject p1currentscoreobject = GameObject.Find(p1currentscore);
            UnityEngine.UI.Image p1cs = p1currentscoreobject.GetComponent<Image>();
            p1cs.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blank"];
        }

        for (int i = 1; i <= 14; i++)
        {
            string p2currentscore = "p2score" + i;
            GameObject p2currentscoreobject = GameObject.Find(p2currentscore);
            UnityEngine.UI.Image p2cs = p2currentscoreobject.GetComponent<Image>();
            p2cs.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blank"];
        }


        // The loops read pips 1 to the score, so scores must stay within 0 to 14; the 14-point end
        // and the cap in the run-out scoring keep them there.
        for (int i = 1; i <= Player1Score; i++)
        {

            string p1currentscore = "p1score" + i;
            GameObject p1currentscoreobject = GameObject.Find(p1currentscore);
            UnityEngine.UI.Image p1cs = p1currentscoreobject.GetComponent<Image>();
            p1cs.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["orange"];

        }

        for (int i = 1; i <= Player2Score; i++)
        {

            string p2currentscore = "p2score" + i;
            GameObject p2currentscoreobject = GameObject.Find(p2currentscore);
            UnityEngine.UI.Image p2cs = p2currentscoreobject.GetComponent<Image>();
            p2cs.color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
        }

    }

    /// <summary>
    /// Public; it disables only the button canvas, and the buttons keep their enabled components
    /// until gameTurns sets them again.
    /// </summary>
    public void hideButtonsOnCards()
    {


        //canvas
        GameObject Canvas_playerbutton = GameObject.Find("Canvas_PlayerButtons");
        Canvas CanvasPlayerbutton = Canvas_playerbutton.GetComponent<Canvas>();
        CanvasPlayerbutton.enabled = false;
    }


    /// <summary>
    /// Sets cardsneeded from the library's "need{rarity}{n}" keys. The nested checks overwrite each
    /// other and end at the key for the card's level, 1 to 9. Level 10 or more gives 0, and a level
    /// below 1 or a rarity other than white, green, blue, purple or orange leaves it at 1. Example:
    /// green at level 4 reads "needgreen4".
    /// </summary>
    void cardlevelcalc(int cardNumber, int cardLevel)
    {

        string checkfield = "card" + cardNumber;

        double cardcount = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[checkfield]);


        //find out cards required for this level
        string rarityC = "card" + cardNumber + "cardrarity";
        // The rarity name stored for the card selects which set of need keys is read.
        string playerlevelrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[rarityC];

        cardsneeded = 1;
        // White: each level from 1 to 9 reads its own needwhite key; level 10 or more gives 0.
        if (playerlevelrarity == "white")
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

        // Green follows the same steps with the needgreen keys.
        if (playerlevelrarity == "green")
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




        // Blue follows the same steps with the needblue keys.
        if (playerlevelrarity == "blue")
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

        // Purple follows the same steps with the needpurple keys.
        if (playerlevelrarity == "purple")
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

        // Orange follows the same steps with the needorange keys.
        if (playerlevelrarity == "orange")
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
    /// Returns the text after the first occurrence of index, cut at the next '|' if there is one.
    /// Example: data "a:1|b:2" with index "b:" gives "2", and with index "a:" gives "1".
    /// </summary>
    string GetDataValue(string data, string index)
    {
        // The start is the match position plus the length of index, so the marker itself is left
        // out of the result.
        string value = data.Substring(data.IndexOf(index) + index.Length);
        if (value.Contains("|"))
            value = value.Remove(value.IndexOf("|"));
        return value;
    }
}
