/*
 * Runs a ranked matchmaking screen. On scene start it looks up four tier buttons and shows or
 * hides them based on the player's vip level, which it reads from the "Main Library" object's
 * TheLibrary component. It also checks the 30 deck slots and posts a leaderboard request whose
 * reply fills four top-ten tables. Each queue button handler is a toggle: one press joins its
 * gametype's queue and shows a random fact card, and the next press cancels. While the Queued flag
 * is set, Update polls the queue endpoint every two seconds and redraws a mm:ss timer every frame.
 * Server replies are split on ';', only the first segment is parsed as "key:value|" pairs through
 * GetDataValue, and a "matchmade" status clears Queued and loads the BattleLoader scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Every object looked up by name with GameObject.Find must exist in the active scene when the code
/// that looks it up runs. Find returns null for a missing name, and the next member access on it
/// throws a NullReferenceException.
/// </summary>
public class Ranked : MonoBehaviour {

	/// <summary>
	/// Set true by a join click and set false by a cancel click, by rankedmatchcancel, or by a
	/// "matchmade" or "cancelled" reply. Update only polls and draws the timer while it is true,
	/// and each queue handler reads it to choose between joining and cancelling.
	/// </summary>
	private bool Queued;

    /////////////////new var/////////////////
    // for time.time
    private float nextActionTime;
    /// <summary>
    /// Seconds between queue polls. nextActionTime is pushed forward by this amount each time a
    /// poll is sent, so polls fall about 2 s apart after the join.
    /// </summary>
    private int period = 2;

    // for time between each second of showing
    private float nextTime;
    /// <summary>
    /// Step added to nextTime each time the elapsed queue time passes it. The timer text is
    /// computed straight from elapsedTime, not from nextTime.
    /// </summary>
    private int interval = 1;

    //starttime
    private float startTime;

    /// <summary>
    /// Seconds since startTime. It is recomputed every frame while queued and turned into the mm:ss
    /// label.
    /// </summary>
    private float elapsedTime;
    /////////////////new var/////////////////

    //////////////// BUTTONS ////////////////
    private Button Button0;
    private Button ButtonX;
    private Button Button1_5;
    private Button Button6_10;
    /// <summary>
    /// Each tier's Image is switched together with its Button and label, so a hidden tier shows no
    /// background, no text and takes no clicks.
    /// </summary>
    private Image Image0;
    private Image ImageX;
    private Image Image1_5;
    private Image Image6_10;

    /// <summary>
    /// Receives the 30-card warning when a queue button is pressed while FullDeck is false.
    /// </summary>
    private Text Rankedtext;
    private Text Button0text;
    private Text ButtonXtext;
    private Text Button1_5text;
    private Text Button6_10text;

    /// <summary>
    /// Timer label and its title. Both are blanked in Start and only written by Update while
    /// queued.
    /// </summary>
    private GameObject TimeQueuedTime;
    private Text TimeQueuedTimetext;
    private GameObject TimeQueuedTitle;
    private Text TimeQueuedTitletext;


    GameObject RankedtextObject;

    /// <summary>
    /// Parsed once in Start from the library's "playervip" string. ResetQueueButtons compares it
    /// against 0 and 5 to choose which tier buttons are live. int.Parse throws if the string is not
    /// a whole number, which stops Start at that point.
    /// </summary>
    int playervip;
    /// <summary>
    /// Written by queued, queuedCheck and leaderboardFetch. Each one splits a reply into it and
    /// reads it with no yield in between. Coroutines run on the main thread, so one reply cannot
    /// replace another's while it is being parsed.
    /// </summary>
    string[] playerDetails; // player details is split into ;

    /// <summary>
    /// Starts true and can only be turned false, by cardsInDeckCount during Start. Every queue
    /// handler refuses to queue while it is false.
    /// </summary>
    bool FullDeck = true;

    // Use this for initialization
    void Start()
    {
        // Order matters in Start. All four tiers' Button, Image and Text references and playervip
        // must be set before ResetQueueButtons runs, because it dereferences every one of them.
        // The deck check runs here, before any click can reach a queue handler that reads
        // FullDeck.
        RankedtextObject = GameObject.Find("Ranked");
        Rankedtext = RankedtextObject.GetComponent<Text>();

        // Buttons setup
        GameObject Buttondefault0Obj = GameObject.Find("Button0");
        Image0 = Buttondefault0Obj.GetComponent<Image>();
        Button0 = Buttondefault0Obj.GetComponent<Button>();
        // GetComponentInChildren also searches the button object itself, so the label is the first
        // Text found in that button's hierarchy.
        Button0text = Buttondefault0Obj.GetComponentInChildren<Text>();

        GameObject ButtondefaultXObj = GameObject.Find("Buttonx");
        ImageX = ButtondefaultXObj.GetComponent<Image>();
        ButtonX = ButtondefaultXObj.GetComponent<Button>();
        ButtonXtext = ButtondefaultXObj.GetComponentInChildren<Text>();

        GameObject Button1_5Obj = GameObject.Find("Button1_5");
        Image1_5 = Button1_5Obj.GetComponent<Image>();
        Button1_5 = Button1_5Obj.GetComponent<Button>();
        Button1_5text = Button1_5Obj.GetComponentInChildren<Text>();

        GameObject Button6_10Obj = GameObject.Find("Button6_10");
        Image6_10 = Button6_10Obj.GetComponent<Image>();
        Button6_10 = Button6_10Obj.GetComponent<Button>();
        Button6_10text = Button6_10Obj.GetComponentInChildren<Text>();

        // set buttons based on level
        playervip = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playervip"]);
        // Example: playervip 3 leaves ButtonX and Button1_5 clickable and hides Button0 and
        // Button6_10.
        ResetQueueButtons();

        // show time queued
        TimeQueuedTime = GameObject.Find("TimeQueuedTime");
        TimeQueuedTimetext = TimeQueuedTime.GetComponent<Text>();
        // Stays blank until the first queued frame, when Update writes the mm:ss text and the
        // "Time Queued" title.
        TimeQueuedTimetext.text = string.Empty;

        TimeQueuedTitle = GameObject.Find("TimeQueuedTitle");
        TimeQueuedTitletext = TimeQueuedTitle.GetComponent<Text>();
        TimeQueuedTitletext.text = string.Empty;

        // check if deck is 30 cards
        cardsInDeckCount();

        // LEADERBOARDS FETCH on ranked page display
        WWWForm form3 = new WWWForm();
        // The reply is parsed by the leaderboardFetch coroutine. Start returns before the request
        // finishes, so the leaderboard tables keep their scene contents until the reply arrives.
        form3.AddField("ID", SceneDataShare.userID);
        string url = "https://game-server.example/unityttdinofetchleaderboard.php";
        WWW w = new WWW(url, form3);
        StartCoroutine(leaderboardFetch(w));
    }


    /// <summary>
    /// Does nothing unless Queued is true. Two clocks run from the join click: polling is scheduled
    /// from nextActionTime, and the displayed timer is measured from startTime.
    /// </summary>
    void Update()
    {
        // show player time every 1 second while queued
        if (Queued)
        {
            // check if server has matched player yet every 2 seconds
            if (Time.time > nextActionTime)
            {
                // Logs the scheduled time of the poll about to be sent, before it is pushed
                // forward.
                Debug.Log("queued time: " + nextActionTime);

                // Adding period, instead of setting Time.time + period, keeps polls on a fixed
                // grid from the join time. After a long frame, polls fire on consecutive frames
                // until nextActionTime has caught up with Time.time.
                nextActionTime += period;

                WWWForm form = new WWWForm();
                form.AddField("ID", SceneDataShare.userID);
                // Polls always send gametype "ranked" and queuetype "checking", whichever tier
                // button queued the player. A new queuedCheck coroutine starts for every poll, so
                // slow replies can leave several requests outstanding at once.
                form.AddField("gametype", "ranked");
                form.AddField("queuetype", "checking");

                var url = "https://game-server.example/unityttdinoqueue.php";
                WWW w = new WWW(url, form);
                StartCoroutine(queuedCheck(w));
            }

            // find elapsed time ie current time - starttime
            elapsedTime = Time.time - startTime;

            // nextTime only moves forward by interval here. The text built below does not read it.
            if (elapsedTime >= nextTime)
            {
                nextTime += interval;
            }

            int seconds = 0;
            string display = string.Empty;
            // Under a minute, the floor of the seconds is padded to two digits. Example: 7.9 s
            // gives 7 and the label "00:07".
            if (elapsedTime < 60)
            {
                seconds = Convert.ToInt32(Math.Floor(elapsedTime));
                string second = seconds.ToString("D2");
                display = "00:" + second;
            }
            else
            {
                // From a minute on: 75.4 s gives minutes 1, remainder 15.4 and seconds 15, shown
                // as "01:15". D2 pads but never truncates, so 100 minutes or more shows three
                // minute digits.
                int minutes = Convert.ToInt32(Math.Floor(elapsedTime / 60));
                float remainder = elapsedTime - (minutes * 60);
                seconds = Convert.ToInt32(Math.Floor(remainder));
                string second = seconds.ToString("D2");
                string minute = minutes.ToString("D2");
                display = minute + ":" + second;
            }


            // Both labels are rewritten every frame while queued. Nothing here clears them when
            // Queued becomes false, so the last time stays on screen.
            TimeQueuedTimetext.text = display;
            TimeQueuedTitletext.text = "Time Queued";
        }

    }


    /// <summary>
    /// Click handler for the tier-0 queue. If FullDeck is false it only shows the warning. If the
    /// player is already queued, it hides the fact canvas and posts "cancel" for gametype
    /// "ranked0". Otherwise it shows a random fact card, starts both timers and posts "queue".
    /// Replies to both posts go to the queued coroutine. The other three tier handlers repeat this
    /// flow with their own gametype string.
    /// </summary>
    public void ranked_match_queue0()
    {

        if (FullDeck)
        {
            // if already queued, player is clicking cancel
            if (Queued)
            {
                // Cleared before the request is sent, so Update stops polling on the next frame
                // whatever the server answers.
                Queued = false;

                GameObject canvasFactsObj = GameObject.Find("Canvas_Facts");
                Canvas c = canvasFactsObj.GetComponent<Canvas>();
                // Hiding the canvas removes the fact card that was shown when the player joined.
                c.enabled = false;

                WWWForm form = new WWWForm();
                form.AddField("ID", SceneDataShare.userID);
                form.AddField("gametype", "ranked0");
                form.AddField("queuetype", "cancel");

                var url = "https://game-server.example/unityttdinoqueue.php";
                WWW w = new WWW(url, form);
                StartCoroutine(queued(w));


            } // player is insterted into queue
            else
            {

                //next part, stop moving in ranked
                Queued = true;

                // refresh fact
                GameObject canvasFactsObj = GameObject.Find("Canvas_Facts");
                Canvas c = canvasFactsObj.GetComponent<Canvas>();
                // The fact canvas stays visible until a cancel click, rankedmatchcancel, or a
                // scene change.
                c.enabled = true;

                // randomly pick a fact Type 1 and assign to fact
                int factcount = GameObject.Find("Main Library").GetComponent<TheLibrary>().factsDict.Count;
                factcount = factcount / 2; // note that factsdict includes id's so 1 fact need to divide 1 by 2
                factcount = factcount + 1; // this is becuase random will random integers from value 1 minus value 2. We want random to reach the last fact so we add 1

                System.Random ran = new System.Random();
                int num = ran.Next(1, factcount); // num does not reach last value in range e.g. num = would represent a number between 1 and 10 inclusive

                // Worked example: a factsDict with 20 entries gives factcount 10, then 11, so num
                // is 1 to 10. The keys built here then run from "FactInfo1"/"FactID1" to
                // "FactInfo10"/"FactID10".
                string factInfo = ("FactInfo" + num);
                string factID = ("FactID" + num);
                // The FactID entry holds a card id, which is used to build that card's name and
                // title keys in the library strings. For example, id 42 gives "card42cardname" and
                // "card42cardtitle".
                string cardID = GameObject.Find("Main Library").GetComponent<TheLibrary>().factsDict[factID];
                string cardName = ("card" + cardID + "cardname");
                string factNumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardName]; // this is the image name
                string factTitle = ("card" + cardID + "cardtitle");

                GameObject DinoFacttextObj = GameObject.Find("DinoFacts");
                // Relies on hierarchy order: the first Text under DinoFacts gets the fact text,
                // and the second gets the card title from the strings dictionary.
                Text[] DinoFacttext = DinoFacttextObj.GetComponentsInChildren<Text>();
                DinoFacttext[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().factsDict[factInfo];
                // The fact text comes from factsDict, while the title comes from the card entries
                // in the strings dictionary.
                DinoFacttext[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[factTitle];

                GameObject DinoImageObj = GameObject.Find("DinoImage");
                Image DinoImageImage = DinoImageObj.GetComponent<Image>();
                // Resources.Load returns null when no sprite exists at that path, and the Image's
                // sprite is then set to null.
                DinoImageImage.sprite = Resources.Load<Sprite>("Images/" + factNumber);


                // dinoFactTimeStart
                DateTime now = System.DateTime.Now;
                // turnstart gets the wall-clock DateTime.Now, while the queue timer below uses
                // Time.time. They are separate clocks, and only Time.time drives this screen.
                GameObject.Find("Main Library").GetComponent<TheLibrary>().turnstart = now;


                // starttime starting
                startTime = Time.time;
                // Setting nextActionTime to the current time makes Update send its first poll on
                // the next frame. Update needs Time.time to be strictly greater, and Time.time
                // does not change within a frame.
                nextActionTime = Time.time;

                WWWForm form = new WWWForm();
                form.AddField("ID", SceneDataShare.userID);
                form.AddField("gametype", "ranked0");
                form.AddField("queuetype", "queue");

                var url = "https://game-server.example/unityttdinoqueue.php";
                WWW w = new WWW(url, form);
                // Queued is already true before this request returns, so polling and the timer
                // start whether or not the join succeeds. A request error leaves the player queued
                // locally.
                StartCoroutine(queued(w));

            }

        }


        else
        {
            // Shown instead of queueing when any of the 30 deck slots held "0" at scene start.
            Rankedtext.text = "You need 30 cards in your deck to play ranked matches";
        }

    }


    /// <summary>
    /// Same toggle as ranked_match_queue0, but with gametype "rankedX". It also logs the fact count
    /// before and after halving and the chosen fact number. ResetQueueButtons leaves this tier's
    /// button clickable at every vip level.
    /// </summary>
    public void ranked_match_queueX()
    {

        if (FullDeck)
        {
            // if already queued, player is clicking cancel
            if (Queued)
            {
                Queued = false;

                GameObject canvasFactsObj = GameObject.Find("Canvas_Facts");
                Canvas c = canvasFactsObj.GetComponent<Canvas>();
                c.enabled = false;

                WWWForm form = new WWWForm();
                form.AddField("ID", SceneDataShare.userID);
                form.AddField("gametype", "rankedX");
                form.AddField("queuetype", "cancel");

                var url = "https://game-server.example/unityttdinoqueue.php";
                WWW w = new WWW(url, form);
                StartCoroutine(queued(w));


            } // player is insterted into queue
            else
            {
                // turn queue

                //next part, stop moving in ranked
                Queued = true;

                // refresh fact
                GameObject canvasFactsObj = GameObject.Find("Canvas_Facts");
                Canvas c = canvasFactsObj.GetComponent<Canvas>();
                c.enabled = true;

                // randomly pick a fact Type 1 and assign to fact
                int factcount = GameObject.Find("Main Library").GetComponent<TheLibrary>().factsDict.Count;
                Debug.Log(factcount);
                factcount = factcount / 2; // note that factsdict includes id's so 1 fact need to divide 1 by 2
                Debug.Log(factcount);
                factcount = factcount + 1; // this is becuase random will random integers from value 1 minus value 2. We want random to reach the last fact so we add 1

                System.Random ran = new System.Random();
                int num = ran.Next(1, factcount); // num does not reach last value in range e.g. num = would represent a number between 1 and 10 inclusive
                Debug.Log(num);

                string factInfo = ("FactInfo" + num);
                string factID = ("FactID" + num);
                string cardID = GameObject.Find("Main Library").GetComponent<TheLibrary>().factsDict[factID];
                string cardName = ("card" + cardID + "cardname");
                string factNumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardName]; // this is the image name
                string factTitle = ("card" + cardID + "cardtitle");

                GameObject DinoFacttextObj = GameObject.Find("DinoFacts");
                Text[] DinoFacttext = DinoFacttextObj.GetComponentsInChildren<Text>();
                DinoFacttext[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().factsDict[factInfo];
                DinoFacttext[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[factTitle];

                GameObject DinoImageObj = GameObject.Find("DinoImage");
                Image DinoImageImage = DinoImageObj.GetComponent<Image>();
                DinoImageImage.sprite = Resources.Load<Sprite>("Images/" + factNumber);


                // dinoFactTimeStart
                DateTime now = System.DateTime.Now;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().turnstart = now;

                // starttime starting
                startTime = Time.time;
                nextActionTime = Time.time;

                WWWForm form = new WWWForm();
                form.AddField("ID", SceneDataShare.userID);
                form.AddField("gametype", "rankedX");
                form.AddField("queuetype", "queue");

                var url = "https://game-server.example/unityttdinoqueue.php";
                WWW w = new WWW(url, form);
                StartCoroutine(queued(w));

            }

        }

        else
        {
            Rankedtext.text = "You need 30 cards in your deck to play ranked matches";
        }


    }


    /// <summary>
    /// Same toggle with gametype "ranked1_5". ResetQueueButtons only makes this button clickable
    /// when playervip is from 1 to 5.
    /// </summary>
    public void ranked_match_queue1_5()
    {

        if (FullDeck)
        {
            // if already queued, player is clicking cancel
            if (Queued)
            {
                Queued = false;

                GameObject canvasFactsObj = GameObject.Find("Canvas_Facts");
                Canvas c = canvasFactsObj.GetComponent<Canvas>();
                c.enabled = false;

                WWWForm form = new WWWForm();
                form.AddField("ID", SceneDataShare.userID);
                form.AddField("gametype", "ranked1_5");
                form.AddField("queuetype", "cancel");

                var url = "https://game-server.example/unityttdinoqueue.php";
                WWW w = new WWW(url, form);
                StartCoroutine(queued(w));


            } // player is insterted into queue
            else
            {
                // turn queue

                //next part, stop moving in ranked
                Queued = true;

                // refresh fact
                GameObject canvasFactsObj = GameObject.Find("Canvas_Facts");
                Canvas c = canvasFactsObj.GetComponent<Canvas>();
                c.enabled = true;

                // randomly pick a fact Type 1 and assign to fact
                int factcount = GameObject.Find("Main Library").GetComponent<TheLibrary>().factsDict.Count;
                Debug.Log(factcount);
                factcount = factcount / 2; // note that factsdict includes id's so 1 fact need to divide 1 by 2
                Debug.Log(factcount);
                factcount = factcount + 1; // this is becuase random will random integers from value 1 minus value 2. We want random to reach the last fact so we add 1

                System.Random ran = new System.Random();
                int num = ran.Next(1, factcount); // num does not reach last value in range e.g. num = would represent a number between 1 and 10 inclusive
                Debug.Log(num);

                string factInfo = ("FactInfo" + num);
                string factID = ("FactID" + num);
                string cardID = GameObject.Find("Main Library").GetComponent<TheLibrary>().factsDict[factID];
                string cardName = ("card" + cardID + "cardname");
                string factNumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardName]; // this is the image name
                string factTitle = ("card" + cardID + "cardtitle");

                GameObject DinoFacttextObj = GameObject.Find("DinoFacts");
                Text[] DinoFacttext = DinoFacttextObj.GetComponentsInChildren<Text>();
                DinoFacttext[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().factsDict[factInfo];
                DinoFacttext[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[factTitle];

                GameObject DinoImageObj = GameObject.Find("DinoImage");
                Image DinoImageImage = DinoImageObj.GetComponent<Image>();
                DinoImageImage.sprite = Resources.Load<Sprite>("Images/" + factNumber);


                // dinoFactTimeStart
                DateTime now = System.DateTime.Now;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().turnstart = now;

                // starttime starting
                startTime = Time.time;
                nextActionTime = Time.time;

                WWWForm form = new WWWForm();
                form.AddField("ID", SceneDataShare.userID);
                form.AddField("gametype", "ranked1_5");
                form.AddField("queuetype", "queue");

                var url = "https://game-server.example/unityttdinoqueue.php";
                WWW w = new WWW(url, form);
                StartCoroutine(queued(w));

            }

        }

        else
        {
            Rankedtext.text = "You need 30 cards in your deck to play ranked matches";
        }

    }


    /// <summary>
    /// Same toggle with gametype "ranked6_10". ResetQueueButtons only makes this button clickable
    /// when playervip is above 5.
    /// </summary>
    public void ranked_match_queue6_10()
    {

        if (FullDeck)
        {
            // if already queued, player is clicking cancel
            if (Queued)
            {
                Queued = false;

                GameObject canvasFactsObj = GameObject.Find("Canvas_Facts");
                Canvas c = canvasFactsObj.GetComponent<Canvas>();
                c.enabled = false;

                WWWForm form = new WWWForm();
                form.AddField("ID", SceneDataShare.userID);
                form.AddField("gametype", "ranked6_10");
                form.AddField("queuetype", "cancel");

                var url = "https://game-server.example/unityttdinoqueue.php";
                WWW w = new WWW(url, form);
                StartCoroutine(queued(w));


            } // player is insterted into queue
            else
            {
                // turn queue

                //next part, stop moving in ranked
                Queued = true;

                // refresh fact
                GameObject canvasFactsObj = GameObject.Find("Canvas_Facts");
                Canvas c = canvasFactsObj.GetComponent<Canvas>();
                c.enabled = true;

                // randomly pick a fact Type 1 and assign to fact
                int factcount = GameObject.Find("Main Library").GetComponent<TheLibrary>().factsDict.Count;
                Debug.Log(factcount);
                factcount = factcount / 2; // note that factsdict includes id's so 1 fact need to divide 1 by 2
                Debug.Log(factcount);
                factcount = factcount + 1; // this is becuase random will random integers from value 1 minus value 2. We want random to reach the last fact so we add 1

                System.Random ran = new System.Random();
                int num = ran.Next(1, factcount); // num does not reach last value in range e.g. num = would represent a number between 1 and 10 inclusive
                Debug.Log(num);

                string factInfo = ("FactInfo" + num);
                string factID = ("FactID" + num);
                string cardID = GameObject.Find("Main Library").GetComponent<TheLibrary>().factsDict[factID];
                string cardName = ("card" + cardID + "cardname");
                string factNumber = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardName]; // this is the image name
                string factTitle = ("card" + cardID + "cardtitle");

                GameObject DinoFacttextObj = GameObject.Find("DinoFacts");
                Text[] DinoFacttext = DinoFacttextObj.GetComponentsInChildren<Text>();
                DinoFacttext[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().factsDict[factInfo];
                DinoFacttext[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[factTitle];

                GameObject DinoImageObj = GameObject.Find("DinoImage");
                Image DinoImageImage = DinoImageObj.GetComponent<Image>();
                DinoImageImage.sprite = Resources.Load<Sprite>("Images/" + factNumber);


                // dinoFactTimeStart
                DateTime now = System.DateTime.Now;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().turnstart = now;

                // starttime starting
                startTime = Time.time;
                nextActionTime = Time.time;

                WWWForm form = new WWWForm();
                form.AddField("ID", SceneDataShare.userID);
                form.AddField("gametype", "ranked6_10");
                form.AddField("queuetype", "queue");

                var url = "https://game-server.example/unityttdinoqueue.php";
                WWW w = new WWW(url, form);
                StartCoroutine(queued(w));

            }

        }

        else
        {
            Rankedtext.text = "You need 30 cards in your deck to play ranked matches";
        }

    }

    /// <summary>
    /// Cancel with no checks: it clears Queued and hides the fact canvas without reading FullDeck
    /// or the current queue state. It always posts gametype "ranked6_10" with queuetype "cancel".
    /// The reply goes to queued, so a "cancelled" answer reapplies the vip button layout.
    /// </summary>
    public void rankedmatchcancel()
    {
        Queued = false;

        GameObject canvasFactsObj = GameObject.Find("Canvas_Facts");
        Canvas c = canvasFactsObj.GetComponent<Canvas>();
        c.enabled = false;

        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("gametype", "ranked6_10");
        form.AddField("queuetype", "cancel");

        var url = "https://game-server.example/unityttdinoqueue.php";
        WWW w = new WWW(url, form);
        StartCoroutine(queued(w));
    }

    /// <summary>
    /// Starts from the tier-0 layout, with Button0 and ButtonX shown and the other two hidden with
    /// empty labels. Each higher vip threshold then overrides the layout in turn. playervip 0 or
    /// below keeps the tier-0 layout, and 1 to 5 swaps Button0 for Button1_5. Example: playervip 7
    /// runs both blocks, and the second hides the Button1_5 the first had shown, leaving ButtonX
    /// and Button6_10. ButtonX is shown at every level.
    /// </summary>
    private void ResetQueueButtons()
    {

        Button0.interactable = true;
        Button0text.text = "Queue";
        Image0.enabled = true;

        ButtonX.interactable = true;
        ButtonXtext.text = "Queue";
        ImageX.enabled = true;

        // Hidden tiers get an empty label and a disabled Image as well as interactable false, so
        // they neither show nor respond.
        Button1_5.interactable = false;
        Button1_5text.text = string.Empty;
        Image1_5.enabled = false;

        Button6_10.interactable = false;
        Button6_10text.text = string.Empty;
        Image6_10.enabled = false;


        // lvl 1
        if (playervip > 0)
        {
            // Reached for any playervip of 1 or more, including values the next block also
            // handles.
            Button0.interactable = false;
            Button0text.text = string.Empty;
            Image0.enabled = false;

            Button1_5.interactable = true;
            Button1_5text.text = "Queue";
            Image1_5.enabled = true;
        }

        // lvl3
        if (playervip > 5)
        {
            // Runs after the block above, so its hiding of Button1_5 wins for playervip above 5.
            Button1_5.interactable = false;
            Button1_5text.text = string.Empty;
            Image1_5.enabled = false;

            Button6_10.interactable = true;
            Button6_10text.text = "Queue";
            Image6_10.enabled = true;

        }



    }


    /// <summary>
    /// Handles replies to queue and cancel posts. "matchmade" clears Queued and loads BattleLoader,
    /// and "cancelled" clears Queued and reapplies the vip button layout. Any other status is
    /// treated as a waiting reply and must carry a "count:" value. On a request error nothing
    /// changes, so Queued keeps the value the click set.
    /// </summary>
    private IEnumerator queued(WWW Z)
    {
        yield return Z;

        Debug.Log("Time.time: " + Time.time);

        Debug.Log("y.text: " + Z.text);

        if (Z.error == null)
        {
            // Only element 0 of the split is read. Anything after the first ';' is ignored.
            playerDetails = Z.text.Split(';');

            // Example: a first segment "queue:matchmade|" gives "matchmade" here. The trailing '|'
            // is cut off by GetDataValue.
            string queued = GetDataValue(playerDetails[0], "queue:");
            if (queued == "matchmade")
            {
                Queued = false;

                // Queued is cleared first, so Update sends no further polls from this screen
                // before the scene change.
                SceneManager.LoadScene("BattleLoader");
            }
            else if (queued == "cancelled")
            {
                Queued = false;

                // Restores the tier buttons for the player's vip level.
                ResetQueueButtons();
            }
            else
            {

                // show count of people queued
                Debug.Log(GetDataValue(playerDetails[0], "count:"));
                // int.Parse throws on a count that is not a whole number. That ends this coroutine
                // before the label is updated.
                int queuenum = int.Parse(GetDataValue(playerDetails[0], "count:"));


                GameObject queuenumberobj = GameObject.Find("queuenumber");
                Text queuenumnbertext = queuenumberobj.GetComponent<Text>();
                // The n0 format adds group separators and no decimals. For example, 1234 shows as
                // "1,234" under a culture that groups with commas.
                queuenumnbertext.text = string.Format("{0:n0}", queuenum);

            }


        }

    }

    /// <summary>
    /// Handles the two-second poll replies. Unlike queued, it has no "cancelled" branch: any status
    /// other than "matchmade" must come with a parsable "count:" value. On a request error the
    /// reply is dropped, and the next scheduled poll tries again while Queued stays true.
    /// </summary>
    private IEnumerator queuedCheck(WWW Z)
    {
        yield return Z;

        if (Z.error == null)
        {
            // Shares playerDetails with the other reply handlers. The split and all reads happen
            // in the same step.
            playerDetails = Z.text.Split(';');

            string queued = GetDataValue(playerDetails[0], "queue:");
            if (queued == "matchmade")
            {
                Queued = false;

                SceneManager.LoadScene("BattleLoader");
            }
            else
            {

                // show count of people queued
                Debug.Log(GetDataValue(playerDetails[0], "count:"));
                // Same count parsing and display as in queued, so the waiting count updates on
                // every successful poll.
                int queuenum = int.Parse(GetDataValue(playerDetails[0], "count:"));


                GameObject queuenumberobj = GameObject.Find("queuenumber");
                Text queuenumnbertext = queuenumberobj.GetComponent<Text>();
                queuenumnbertext.text = string.Format("{0:n0}", queuenum);

            }


        }

    }





    /// <summary>
    /// Checks the library strings "deck1" through "deck30". Any slot holding "0" clears FullDeck.
    /// It never sets FullDeck back to true, and it runs only once, from Start.
    /// </summary>
    void cardsInDeckCount()
    {

        for (int i = 1; i <= 30; i++)
        {
            string strDeck = "deck" + i;
            // The comparison is with the exact text "0". Only that value marks an empty slot here.
            if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[strDeck] == "0")
            {
                FullDeck = false;
            }
        }
    }


    /// <summary>
    /// Toggles the leaderboard canvas and keeps the button label in step with it. Hiding the canvas
    /// sets the label to "Show Leaderboards", and showing it sets "Close Leaderboards". The label
    /// is the first Text found in the LeaderBoards button's hierarchy.
    /// </summary>
    public void showLeaderboards()
    {
        GameObject ShowLeaderboardsObj = GameObject.Find("LeaderBoards");
        Button ShowLeaderboards = ShowLeaderboardsObj.GetComponent<Button>();
        Text ShowLeaderboardsText = ShowLeaderboards.GetComponentInChildren<Text>();

        GameObject canvasLeaderboardObj = GameObject.Find("Canvas_Leaderboards");
        Canvas c = canvasLeaderboardObj.GetComponent<Canvas>();


        // The canvas's own enabled flag is the only state read, so the label follows whatever
        // state the canvas is in when clicked.
        if (c.enabled)
        {
            c.enabled = false;
            ShowLeaderboardsText.text = "Show Leaderboards";
        }
        else
        {
            c.enabled = true;
            ShowLeaderboardsText.text = "Close Leaderboards";
        }

    }



    /// <summary>
    /// Waits for the leaderboard post sent in Start. It copies each ladder's player score and
    /// position, plus ten names and ten scores per ladder, into the library strings. It then fills
    /// four 20-cell tables and highlights the player's row. A request error skips all of this, so
    /// the tables keep their scene contents.
    /// </summary>
    private IEnumerator leaderboardFetch(WWW w)
    {
        yield return w;

        if (w.error == null)
        {

            // Every value comes from the first segment, and each library key is the reply key
            // without its trailing colon. The exception is the four position values, which are
            // read from "playerranked<tier>position:" and stored as
            // "playerladderranked<tier>position". The table code below reads those stored names.
            playerDetails = w.text.Split(';');

            // Scores
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderranked0score"] = GetDataValue(playerDetails[0], "playerladderranked0score:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderrankedXscore"] = GetDataValue(playerDetails[0], "playerladderrankedXscore:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderranked1_5score"] = GetDataValue(playerDetails[0], "playerladderranked1_5score:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderranked6_10score"] = GetDataValue(playerDetails[0], "playerladderranked6_10score:");

            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderranked0position"] = GetDataValue(playerDetails[0], "playerranked0position:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderrankedXposition"] = GetDataValue(playerDetails[0], "playerrankedXposition:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderranked1_5position"] = GetDataValue(playerDetails[0], "playerranked1_5position:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderranked6_10position"] = GetDataValue(playerDetails[0], "playerranked6_10position:");


            ////////////////////////////////////// new format mode///////////////////////////////////////////
            // names
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked0_1"] = GetDataValue(playerDetails[0], "nameladderranked0_1:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked0_2"] = GetDataValue(playerDetails[0], "nameladderranked0_2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked0_3"] = GetDataValue(playerDetails[0], "nameladderranked0_3:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked0_4"] = GetDataValue(playerDetails[0], "nameladderranked0_4:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked0_5"] = GetDataValue(playerDetails[0], "nameladderranked0_5:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked0_6"] = GetDataValue(playerDetails[0], "nameladderranked0_6:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked0_7"] = GetDataValue(playerDetails[0], "nameladderranked0_7:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked0_8"] = GetDataValue(playerDetails[0], "nameladderranked0_8:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked0_9"] = GetDataValue(playerDetails[0], "nameladderranked0_9:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked0_10"] = GetDataValue(playerDetails[0], "nameladderranked0_10:");

            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderrankedX_1"] = GetDataValue(playerDetails[0], "nameladderrankedX_1:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderrankedX_2"] = GetDataValue(playerDetails[0], "nameladderrankedX_2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderrankedX_3"] = GetDataValue(playerDetails[0], "nameladderrankedX_3:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderrankedX_4"] = GetDataValue(playerDetails[0], "nameladderrankedX_4:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderrankedX_5"] = GetDataValue(playerDetails[0], "nameladderrankedX_5:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderrankedX_6"] = GetDataValue(playerDetails[0], "nameladderrankedX_6:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderrankedX_7"] = GetDataValue(playerDetails[0], "nameladderrankedX_7:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderrankedX_8"] = GetDataValue(playerDetails[0], "nameladderrankedX_8:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderrankedX_9"] = GetDataValue(playerDetails[0], "nameladderrankedX_9:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderrankedX_10"] = GetDataValue(playerDetails[0], "nameladderrankedX_10:");

            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked1_5_1"] = GetDataValue(playerDetails[0], "nameladderranked1_5_1:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked1_5_2"] = GetDataValue(playerDetails[0], "nameladderranked1_5_2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked1_5_3"] = GetDataValue(playerDetails[0], "nameladderranked1_5_3:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked1_5_4"] = GetDataValue(playerDetails[0], "nameladderranked1_5_4:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked1_5_5"] = GetDataValue(playerDetails[0], "nameladderranked1_5_5:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked1_5_6"] = GetDataValue(playerDetails[0], "nameladderranked1_5_6:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked1_5_7"] = GetDataValue(playerDetails[0], "nameladderranked1_5_7:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked1_5_8"] = GetDataValue(playerDetails[0], "nameladderranked1_5_8:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked1_5_9"] = GetDataValue(playerDetails[0], "nameladderranked1_5_9:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked1_5_10"] = GetDataValue(playerDetails[0], "nameladderranked1_5_10:");

            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked6_10_1"] = GetDataValue(playerDetails[0], "nameladderranked6_10_1:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked6_10_2"] = GetDataValue(playerDetails[0], "nameladderranked6_10_2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked6_10_3"] = GetDataValue(playerDetails[0], "nameladderranked6_10_3:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked6_10_4"] = GetDataValue(playerDetails[0], "nameladderranked6_10_4:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked6_10_5"] = GetDataValue(playerDetails[0], "nameladderranked6_10_5:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked6_10_6"] = GetDataValue(playerDetails[0], "nameladderranked6_10_6:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked6_10_7"] = GetDataValue(playerDetails[0], "nameladderranked6_10_7:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked6_10_8"] = GetDataValue(playerDetails[0], "nameladderranked6_10_8:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked6_10_9"] = GetDataValue(playerDetails[0], "nameladderranked6_10_9:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["nameladderranked6_10_10"] = GetDataValue(playerDetails[0], "nameladderranked6_10_10:");

            // scores
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked0_1"] = GetDataValue(playerDetails[0], "scoreladderranked0_1:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked0_2"] = GetDataValue(playerDetails[0], "scoreladderranked0_2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked0_3"] = GetDataValue(playerDetails[0], "scoreladderranked0_3:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked0_4"] = GetDataValue(playerDetails[0], "scoreladderranked0_4:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked0_5"] = GetDataValue(playerDetails[0], "scoreladderranked0_5:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked0_6"] = GetDataValue(playerDetails[0], "scoreladderranked0_6:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked0_7"] = GetDataValue(playerDetails[0], "scoreladderranked0_7:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked0_8"] = GetDataValue(playerDetails[0], "scoreladderranked0_8:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked0_9"] = GetDataValue(playerDetails[0], "scoreladderranked0_9:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked0_10"] = GetDataValue(playerDetails[0], "scoreladderranked0_10:");

            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderrankedX_1"] = GetDataValue(playerDetails[0], "scoreladderrankedX_1:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderrankedX_2"] = GetDataValue(playerDetails[0], "scoreladderrankedX_2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderrankedX_3"] = GetDataValue(playerDetails[0], "scoreladderrankedX_3:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderrankedX_4"] = GetDataValue(playerDetails[0], "scoreladderrankedX_4:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderrankedX_5"] = GetDataValue(playerDetails[0], "scoreladderrankedX_5:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderrankedX_6"] = GetDataValue(playerDetails[0], "scoreladderrankedX_6:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderrankedX_7"] = GetDataValue(playerDetails[0], "scoreladderrankedX_7:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderrankedX_8"] = GetDataValue(playerDetails[0], "scoreladderrankedX_8:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderrankedX_9"] = GetDataValue(playerDetails[0], "scoreladderrankedX_9:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderrankedX_10"] = GetDataValue(playerDetails[0], "scoreladderrankedX_10:");

            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked1_5_1"] = GetDataValue(playerDetails[0], "scoreladderranked1_5_1:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked1_5_2"] = GetDataValue(playerDetails[0], "scoreladderranked1_5_2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked1_5_3"] = GetDataValue(playerDetails[0], "scoreladderranked1_5_3:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked1_5_4"] = GetDataValue(playerDetails[0], "scoreladderranked1_5_4:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked1_5_5"] = GetDataValue(playerDetails[0], "scoreladderranked1_5_5:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked1_5_6"] = GetDataValue(playerDetails[0], "scoreladderranked1_5_6:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked1_5_7"] = GetDataValue(playerDetails[0], "scoreladderranked1_5_7:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked1_5_8"] = GetDataValue(playerDetails[0], "scoreladderranked1_5_8:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked1_5_9"] = GetDataValue(playerDetails[0], "scoreladderranked1_5_9:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked1_5_10"] = GetDataValue(playerDetails[0], "scoreladderranked1_5_10:");

            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked6_10_1"] = GetDataValue(playerDetails[0], "scoreladderranked6_10_1:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked6_10_2"] = GetDataValue(playerDetails[0], "scoreladderranked6_10_2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked6_10_3"] = GetDataValue(playerDetails[0], "scoreladderranked6_10_3:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked6_10_4"] = GetDataValue(playerDetails[0], "scoreladderranked6_10_4:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked6_10_5"] = GetDataValue(playerDetails[0], "scoreladderranked6_10_5:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked6_10_6"] = GetDataValue(playerDetails[0], "scoreladderranked6_10_6:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked6_10_7"] = GetDataValue(playerDetails[0], "scoreladderranked6_10_7:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked6_10_8"] = GetDataValue(playerDetails[0], "scoreladderranked6_10_8:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked6_10_9"] = GetDataValue(playerDetails[0], "scoreladderranked6_10_9:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["scoreladderranked6_10_10"] = GetDataValue(playerDetails[0], "scoreladderranked6_10_10:");

            // assign values
            GameObject ranked0obj = GameObject.Find("ranked0");
            // GetComponentsInChildren returns Text components in hierarchy order, including any on
            // the ranked0 object itself. The loops below need at least 20 of them, alternating
            // name and score cells for ranks 1 to 10.
            Text[] ranked0text = ranked0obj.GetComponentsInChildren<Text>();

            GameObject rankedXobj = GameObject.Find("rankedX");
            Text[] rankedXtext = rankedXobj.GetComponentsInChildren<Text>();

            GameObject ranked1_5obj = GameObject.Find("ranked1_5");
            Text[] ranked1_5text = ranked1_5obj.GetComponentsInChildren<Text>();

            GameObject ranked6_10obj = GameObject.Find("ranked6_10");
            Text[] ranked6_10text = ranked6_10obj.GetComponentsInChildren<Text>();

            // x is the rank. Even i writes the name for rank x, and odd i writes the score for
            // rank x and then advances x, so cells 0 and 1 are rank 1 and cells 18 and 19 are rank
            // 10. Every cell is reset to black, normal style before the player's row is
            // highlighted.
            int x = 1;
            for (int i = 0; i < 20; i++)
            {
                if (i % 2 == 0)
                {
                    string namestr = "nameladderranked0_" + x;
                    ranked0text[i].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[namestr];
                    ranked0text[i].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                    ranked0text[i].fontStyle = FontStyle.Normal;
                }
                else
                {
                    string scorestr = "scoreladderranked0_" + x;
                    ranked0text[i].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[scorestr];
                    ranked0text[i].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                    ranked0text[i].fontStyle = FontStyle.Normal;
                    x++;
                }

            }


            // "n/a" means the player has no position on this ladder, so nothing is highlighted.
            // Any other value must parse as an int.
            if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderranked0position"] == "n/a")
            {
            }
            else
            {
                int rankedpos = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderranked0position"]);

                if (rankedpos > 10)
                {
                    // Outside the top ten, the rank-10 cells 18 and 19 are overwritten with the
                    // player's display name and own score in blue bold, replacing that row's
                    // entry.
                    ranked0text[18].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"];
                    ranked0text[19].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderranked0score"];
                    ranked0text[18].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
                    ranked0text[19].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
                    ranked0text[18].fontStyle = FontStyle.Bold;
                    ranked0text[19].fontStyle = FontStyle.Bold;
                }
                else
                {
                    // Inside the top ten, the player's existing row is recoloured without changing
                    // its text. For example, position 3 gives cells 4 and 5, and position 10 gives
                    // cells 18 and 19.
                    int a = (rankedpos - 1) * 2;
                    int b = (rankedpos - 1) * 2 + 1;

                    ranked0text[a].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
                    ranked0text[b].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
                    ranked0text[a].fontStyle = FontStyle.Bold;
                    ranked0text[b].fontStyle = FontStyle.Bold;
                }
            }



            ///////////////////rankedX/////////////////////////
            x = 1;
            // Same fill and highlight as the tier-0 table, using the rankedX keys and rankedXtext
            // cells.
            for (int i = 0; i < 20; i++)
            {

                if (i % 2 == 0)
                {
                    string namestr = "nameladderrankedX_" + x;
                    rankedXtext[i].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[namestr];
                    rankedXtext[i].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                    rankedXtext[i].fontStyle = FontStyle.Normal;
                }
                else
                {
                    string scorestr = "scoreladderrankedX_" + x;
                    rankedXtext[i].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[scorestr];
                    rankedXtext[i].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                    rankedXtext[i].fontStyle = FontStyle.Normal;
                    x++;
                }

            }


            // Same "n/a" rule and int parse as the tier-0 ladder, using the rankedX position.
            if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderrankedXposition"] == "n/a")
            {
            }
            else
            {
                int rankedpos = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderrankedXposition"]);

                if (rankedpos > 10)
                {
                    rankedXtext[18].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"];
                    rankedXtext[19].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderrankedXscore"];
                    rankedXtext[18].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
                    rankedXtext[19].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
                    rankedXtext[18].fontStyle = FontStyle.Bold;
                    rankedXtext[19].fontStyle = FontStyle.Bold;
                }
                else
                {
                    int a = (rankedpos - 1) * 2;
                    int b = (rankedpos - 1) * 2 + 1;

                    rankedXtext[a].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
                    rankedXtext[b].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
                    rankedXtext[a].fontStyle = FontStyle.Bold;
                    rankedXtext[b].fontStyle = FontStyle.Bold;
                }
            }


            /////////////ranked1_5///////////////////
            x = 1;
            // Same fill and highlight, using the ranked1_5 keys and ranked1_5text cells.
            for (int i = 0; i < 20; i++)
            {

                if (i % 2 == 0)
                {
                    string namestr = "nameladderranked1_5_" + x;
                    ranked1_5text[i].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[namestr];
                    ranked1_5text[i].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                    ranked1_5text[i].fontStyle = FontStyle.Normal;
                }
                else
                {
                    string scorestr = "scoreladderranked1_5_" + x;
                    ranked1_5text[i].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[scorestr];
                    ranked1_5text[i].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                    ranked1_5text[i].fontStyle = FontStyle.Normal;
                    x++;
                }

            }

            if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderranked1_5position"] == "n/a")
            {
            }
            else
            {
                int rankedpos = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderranked1_5position"]);

                if (rankedpos > 10)
                {
                    ranked1_5text[18].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"];
                    ranked1_5text[19].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderranked1_5score"];
                    ranked1_5text[18].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
                    ranked1_5text[19].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
                    ranked1_5text[18].fontStyle = FontStyle.Bold;
                    ranked1_5text[19].fontStyle = FontStyle.Bold;
                }
                else
                {
                    int a = (rankedpos - 1) * 2;
                    int b = (rankedpos - 1) * 2 + 1;

                    ranked1_5text[a].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
                    ranked1_5text[b].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
                    ranked1_5text[a].fontStyle = FontStyle.Bold;
                    ranked1_5text[b].fontStyle = FontStyle.Bold;
                }
            }

            /////////////////ranked6_10//////////////////
            x = 1;
            // Same fill and highlight, using the ranked6_10 keys and ranked6_10text cells.
            for (int i = 0; i < 20; i++)
            {

                if (i % 2 == 0)
                {
                    string namestr = "nameladderranked6_10_" + x;
                    ranked6_10text[i].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[namestr];
                    ranked6_10text[i].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                    ranked6_10text[i].fontStyle = FontStyle.Normal;
                }
                else
                {
                    string scorestr = "scoreladderranked6_10_" + x;
                    ranked6_10text[i].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[scorestr];
                    ranked6_10text[i].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["black"];
                    ranked6_10text[i].fontStyle = FontStyle.Normal;
                    x++;
                }

            }

            if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderranked6_10position"] == "n/a")
            {
            }
            else
            {
                int rankedpos = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderranked6_10position"]);

                if (rankedpos > 10)
                {
                    ranked6_10text[18].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"];
                    ranked6_10text[19].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playerladderranked6_10score"];
                    ranked6_10text[18].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
                    ranked6_10text[19].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
                    ranked6_10text[18].fontStyle = FontStyle.Bold;
                    ranked6_10text[19].fontStyle = FontStyle.Bold;
                }
                else
                {
                    int a = (rankedpos - 1) * 2;
                    int b = (rankedpos - 1) * 2 + 1;

                    ranked6_10text[a].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
                    ranked6_10text[b].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors["blue"];
                    ranked6_10text[a].fontStyle = FontStyle.Bold;
                    ranked6_10text[b].fontStyle = FontStyle.Bold;
                }
            }

            ////////////////////////////////////// new format mode///////////////////////////////////////////

        }
    }

    /// <summary>
    /// Returns the text after the first occurrence of index, up to but not including the next '|',
    /// or to the end of data when no '|' follows. Example: data "queue:matchmade|count:3|" with
    /// index "count:" gives "3|" and then "3". The trailing colon in every key keeps
    /// "nameladderranked0_1:" from matching inside "nameladderranked0_10:".
    /// </summary>
    private string GetDataValue(string data, string index)
    {
        string value = data.Substring(data.IndexOf(index) + index.Length);
        // Only the first '|' after the key matters. Everything from it onward, including later
        // pairs, is dropped.
        if (value.Contains("|"))
            value = value.Remove(value.IndexOf("|"));
        return value;
    }

}
