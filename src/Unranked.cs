/*
 * Runs the unranked matchmaking screen. Start checks that the deck has at least 10 cards; only
 * then will unranked_match_queue join the server queue, or leave it on a second call. While
 * queued, Update polls the queue endpoint every two seconds and redraws the elapsed-time display.
 * When the elapsed time reaches offerAI, it asks for an AI match. The coroutines read the replies,
 * load BattleLoader when a match is made, and otherwise update the queue count. back() cancels the
 * queue and returns to Main once the server answers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class Unranked : MonoBehaviour
{
    /// <summary>
    /// Game time at which the next poll is due. Update advances it by period after each request.
    /// </summary>
    private float nextActionTime;
    private int period = 2;
    private int interval = 1;
	
	/// <summary>
	/// Elapsed queue seconds at which an AI match is next requested. Queuing sets it to 30, and
	/// each request adds 60, giving 30, 90, 150 and so on.
	/// </summary>
	private float offerAI;
	private string[] playerDetails;
	bool Queued;
	GameObject Button_Play_Unranked;
	Text buttontext;
    GameObject TimeQueuedTime;
    Text TimeQueuedTimetext;	
    GameObject TimeQueuedTitle;
    Text TimeQueuedTitletext;
	private float nextTime;
	private float startTime;
	private float elapsedTime;
	private float displayTime;
	
    /// <summary>
    /// Defaults to true and is set by cardsInDeckCount during Start. It is what allows
    /// unranked_match_queue to queue at all.
    /// </summary>
    bool SufficientDeck = true;
    Text UnRankedtext;
    GameObject UnRankedtextObject;

	/// <summary>
	/// Counts AI requests that did not succeed. Update adds 30 seconds to the displayed queue time
	/// for each one.
	/// </summary>
	private float stillQueued;

	/// <summary>
	/// The UnrankedText, Button_Play_Unranked, TimeQueuedTime and TimeQueuedTitle objects must all
	/// exist and be active when the scene starts. Both time labels start out empty.
	/// </summary>
	void Start()
	{
        UnRankedtextObject = GameObject.Find("UnrankedText");
        UnRankedtext = UnRankedtextObject.GetComponent<Text>();

        cardsInDeckCount();
		Button_Play_Unranked = GameObject.Find("Button_Play_Unranked");
		buttontext = Button_Play_Unranked.GetComponentInChildren<Text>();
        TimeQueuedTime = GameObject.Find("TimeQueuedTime");
        TimeQueuedTimetext = TimeQueuedTime.GetComponent<Text>();
        TimeQueuedTimetext.text = string.Empty;
        TimeQueuedTitle = GameObject.Find("TimeQueuedTitle");
        TimeQueuedTitletext = TimeQueuedTitle.GetComponent<Text>();
        TimeQueuedTitletext.text = string.Empty;
	}
    /// <summary>
    /// Counts filled slots among the library keys deck1 to deck30, where a value of "0" means an
    /// empty slot. Ten or more filled slots allow queuing; nine or fewer show the warning message
    /// when the player tries to queue.
    /// </summary>
    void cardsInDeckCount()
    {
        int counting = 0;
        for (int y = 1; y <= 30; y++)
        {
            string numbering = "deck" + y;

            if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[numbering] == "0")
            {
                continue;
            }
            else
            {

                counting++;

            }
           
        }
        if (counting >= 10)
        {
            // Game will be sufficient to start a match
            SufficientDeck = true;

        }
        else
        {
            // Game will not be sufficient to start a match
            SufficientDeck = false; 
        }
       
        Debug.Log(SufficientDeck);
    }

	void Update()
	{
		if(Queued)
		{
			if (Time.time > nextActionTime ) {
				// Adding period, rather than resetting to Time.time, keeps the polls on a fixed
				// two-second grid measured from the moment of queuing.
				nextActionTime += period;
				WWWForm form = new WWWForm();
				form.AddField("ID", SceneDataShare.userID);
				form.AddField("gametype", "unranked");
				form.AddField("queuetype","checking");
				
				string addplayerData = "https://dinogame.example/unityttdinoqueue.php";
				
				WWW www = new WWW(addplayerData, form);
				StartCoroutine(queuedCheck(www));
			}
			
			
			// The time is measured from startTime, which unranked_match_queue sets each time the
			// player queues.
			elapsedTime = Time.time - startTime; // time elapsed in seconds
			
			displayTime = Time.time - startTime; // time elapsed in seconds
			if(elapsedTime >= nextTime)
			{
				nextTime += interval; // count 1 second
			}
			// For example, after two failed AI requests and 5 seconds in the current queue,
			// displayTime is 5 + 30 × 2 = 65, which is shown as "01:05".
			if(stillQueued > 0f)
			{
				displayTime += 30 * stillQueued;
				Debug.Log(stillQueued);
			}
			
			Debug.Log(displayTime);
			int displaySeconds = 0;
            string displayQueueTime = string.Empty;

			// Under a minute, only the seconds are shown, padded to two digits: 7.9 seconds
			// becomes "00:07".
			if(displayTime < 60f)
			{
				displaySeconds = System.Convert.ToInt32(Math.Floor(displayTime));
				String displaySecondsS = displaySeconds.ToString("D2");
				displayQueueTime = "00:" + displaySecondsS;
			}
			else
			{
			// At 125.7 seconds the minutes are 2 and the remainder 5.7 is floored to 5, giving
			// "02:05".
			int displayMinutes = System.Convert.ToInt32(Math.Floor(displayTime/60));
			float holder2 = displayTime - displayMinutes*60;
			displaySeconds =System.Convert.ToInt32(Math.Floor(holder2));
			String displaySecondsS = displaySeconds.ToString("D2");
			String displayMinutesS = displayMinutes.ToString("D2");
			displayQueueTime = displayMinutesS + ":" + displaySecondsS;
					
			}
            TimeQueuedTimetext.text = displayQueueTime;
            TimeQueuedTitletext.text = "Time Queued";

            // The AI match is requested automatically once elapsedTime passes offerAI. Bumping
            // offerAI first stops a second request on the following frames.
            if (elapsedTime >= offerAI)
            {
                offerAI += 60;

                AIyes();
            }
		}
	}

    /// <summary>
    /// Toggles the queue. When already queued, it hides the facts canvas and sends a cancel.
    /// Otherwise it shows a random dinosaur fact, resets the timers and sends a queue request. Both
    /// replies go to queued().
    /// </summary>
    public void unranked_match_queue()
    {

		if(SufficientDeck)
		{
			if(Queued)
			{
				Queued = false;
                Canvas FactsCanvas = GameObject.Find("Canvas_Facts").GetComponent<Canvas>();
                FactsCanvas.enabled = false;
                WWWForm form = new WWWForm();
				form.AddField("ID", SceneDataShare.userID);
                form.AddField("gametype", "unranked");
                form.AddField("queuetype", "cancel");
				
				string addplayerData = "https://dinogame.example/unityttdinoqueue.php";
				
				WWW www = new WWW(addplayerData, form);
				StartCoroutine(queued(www));
				
			}
			else
			{
				
				Queued = true;
				Canvas FactsCanvas = GameObject.Find("Canvas_Facts").GetComponent<Canvas>();
				FactsCanvas.enabled = true;
				DateTime starttime = DateTime.Now;
				
				GameObject.Find("Main Library").GetComponent<TheLibrary>().turnstart = starttime;
				
					// Restarting startTime resets elapsedTime to zero. offerAI is reset to 30
					// alongside it a few lines below.
					startTime = Time.time;
				// The count is halved because each fact uses two keys, FactInfoN and FactIDN. With
				// 20 entries, factamount becomes 11, and since Next excludes its upper bound,
				// rnd.Next(1, 11) picks a fact from 1 to 10.
				int factamount = GameObject.Find("Main Library").GetComponent<TheLibrary>().factsDict.Count;
                factamount /= 2;
                factamount++;

				System.Random rnd = new System.Random();
				int factnumber = rnd.Next(1, factamount);


				string factnamehold = ("FactInfo" + factnumber.ToString());
				
				
				string factnumberholder = ("FactID" + factnumber.ToString());
				// The FactID value is a card number. It builds the library keys for that card's
				// image name and title, for example card7cardname and card7cardtitle.
				string factnumberholder1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().factsDict[factnumberholder];
				string factcardholder = ("card" + factnumberholder1 + "cardname");
		    	string factcardname1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[factcardholder];
			    string cardtitleholder = ("card" + factnumberholder1 + "cardtitle");		
				
				GameObject dinoFacts = GameObject.Find("DinoFacts");
				// The first Text under DinoFacts receives the fact text and the second receives
				// the card title, so DinoFacts needs at least two Text children in that order.
				Text[] qualitytext = dinoFacts.GetComponentsInChildren<Text>();
				qualitytext[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().factsDict[factnamehold];
            	qualitytext[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtitleholder];
			
				GameObject dinoImage = GameObject.Find("DinoImage");
            	Image dinoImg = dinoImage.GetComponent<Image>();
            	dinoImg.sprite = Resources.Load<Sprite>("Images/" + factcardname1);
				
				// Setting the poll time to now makes Update send its first status check on the
				// next frame.
				nextActionTime = Time.time;
				offerAI = 30;
				
				WWWForm form = new WWWForm();
				form.AddField("ID", SceneDataShare.userID);
				form.AddField("gametype", "unranked");
				form.AddField("queuetype", "queue");
				
				string addplayerData = "https://dinogame.example/unityttdinoqueue.php";
				
				WWW www = new WWW(addplayerData, form);
				StartCoroutine(queued(www));
				
			}
		}
		else
		{
            UnRankedtext.text = "You need 10 or more cards in your deck to play unranked matches";
        }

	}
	/// <summary>
	/// Handles replies to queue and cancel requests. "matchmade" loads the battle, "cancelled"
	/// stops, and any other state shows the queue count.
	/// </summary>
	IEnumerator queued(WWW littlewww)
	{
		yield return littlewww;
		
		if (littlewww.error == null)
		{
			playerDetails = littlewww.text.Split(';');
			string state = GetDataValue(playerDetails[0], "queue:");
            if (state == "matchmade")
			{
				
                
				Queued = false;
                SceneManager.LoadScene("BattleLoader");
				
                yield break;
			}
			else 
			if (state == "cancelled")
			{
				
				yield break;
			}
			else
			{
				int gameCount = int.Parse(GetDataValue(playerDetails[0], "count:"));
				
				GameObject queuenumber = GameObject.Find("queuenumber");
				Text queuenum = queuenumber.GetComponent<Text>();
				
				// The n0 format adds group separators for the current culture; in en-US, 1234
				// becomes "1,234".
				queuenum.text = String.Format("{0:n0}", gameCount);
			}
			
		}
	}
	/// <summary>
	/// Handles the periodic status polls. Unlike queued, it has no "cancelled" case, so every state
	/// other than "matchmade" is parsed for a count.
	/// </summary>
	IEnumerator queuedCheck(WWW littlewww)
	{
		yield return littlewww;
		if (littlewww.error == null)
		{
			playerDetails = littlewww.text.Split(';');
			string state = GetDataValue(playerDetails[0], "queue:");
			if (state == "matchmade")
			{
				
                Queued = false;
                SceneManager.LoadScene("BattleLoader");
                yield break;
			}
			else
			{
				int gameCount = int.Parse(GetDataValue(playerDetails[0], "count:"));
				
				GameObject queuenumber = GameObject.Find("queuenumber");
				Text queuenum = queuenumber.GetComponent<Text>();
				
				queuenum.text = String.Format("{0:n0}", gameCount);
			}
		}		
	}

    //calls up the ai option prompt

    void AIoption()
    {

        Canvas AICanvas = GameObject.Find("Canvas_AI").GetComponent<Canvas>();
        AICanvas.enabled = true;
    }

    //function to start an ai match
    public void AIyes()
    {
       Debug.Log("yes");

		Queued = false;
		WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("gametype", "unranked");

		string addplayerData = "https://dinogame.example/unityttdinoaimatch.php";

        WWW www = new WWW(addplayerData, form);
        StartCoroutine(aiMatch(www));

    }
    /// <summary>
    /// The reply must be exactly "successful" to start an AI battle. The unrankedAIMatch library
    /// flag is set to "yes" before BattleLoader is loaded.
    /// </summary>
    IEnumerator aiMatch(WWW todaywww){
        yield return todaywww;
        Debug.Log(todaywww.text);
        if (todaywww.error == null)
        {
            if (todaywww.text == "successful")
            {

                Queued = false;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedAIMatch"] = "yes";
                SceneManager.LoadScene("BattleLoader");
            }
            else
            {
                // AIyes has already set Queued to false, so unranked_match_queue takes its queue
                // branch. This re-queues the player and restarts startTime and offerAI, while
                // stillQueued keeps the displayed time from going backwards.
                stillQueued++;
                unranked_match_queue();
            }
        }
        else
        {
            // The request failed, so polling and the offer timer carry on in the current queue.
            nextActionTime = Time.time;
            Queued = true;
        }

    }

    //function for leaving the ai prompt and continuing to wait for an actual match
    public void AIno()
    {
        Canvas AICanvas = GameObject.Find("Canvas_AI").GetComponent<Canvas>();
        AICanvas.enabled = false;
    }

	/// <summary>
	/// Stops polling and clears the queue display straight away. The Main scene only loads after
	/// the cancel request succeeds.
	/// </summary>
	public void back()
	{
		Queued = false;
		buttontext.text = "PLAY";
        TimeQueuedTimetext.text = string.Empty;
        TimeQueuedTitletext.text = string.Empty;

		WWWForm form = new WWWForm();
		form.AddField("ID", SceneDataShare.userID);
		form.AddField("gametype", "unranked");
		form.AddField("queuetype","cancel");
		
		string addplayerData = "https://dinogame.example/unityttdinoqueue.php";
		
		WWW www = new WWW(addplayerData, form);
		StartCoroutine(leaving(www));
		
		
	}
	
	IEnumerator leaving(WWW littlewww)
	{
		yield return littlewww;
		
		if (littlewww.error == null)
		{
			SceneManager.LoadScene ("Main");
		
		}
	}
	/// <summary>
	/// Returns the text after the marker up to the next '|'. For example, "queue:waiting|count:42"
	/// with the marker "count:" gives "42", and with "queue:" it gives "waiting".
	/// </summary>
	string GetDataValue(string data, string index)
	{
		string value = data.Substring(data.IndexOf(index) + index.Length);
		if (value.Contains("|")) value = value.Remove(value.IndexOf("|"));
		return value;
	}
}
