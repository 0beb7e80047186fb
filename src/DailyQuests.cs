/*
 * Shows progress on four daily quests (ranked and unranked games played, ranked and unranked games
 * won) and lets the player claim a coin reward for each one. Progress counters and claimed flags
 * are read as strings from the TheLibrary component on the "Main Library" object. updateQuests
 * writes the progress labels and enables one canvas per quest: the "1" canvas when the goal is met
 * but not yet claimed, or the "2" canvas once it has been claimed. Each claim method posts the
 * user ID and a quest key to the server, and the updateServer coroutine handles the reply. A reply
 * that names a quest marks it claimed locally, adds coins, plays the reward overlay and sets
 * animation. It then redraws after 12 seconds, or sooner if a click reloads the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DailyQuests : MonoBehaviour
{

    /// <summary>
    /// Set while a reward is shown. Then any click reloads the scene, which cuts the 12-second
    /// wait and rebuilds the quests.
    /// </summary>
    bool animation;

    // Start is called before the first frame update
    void Start()
    {
        // Builds the quest panel once on load. Later redraws come from updateServer after a
        // reward, or from a scene reload that runs Start again.
        updateQuests();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (animation == true)
            {
                // Loading the scene again creates a new instance whose Start redraws the quests.
                SceneManager.LoadScene("DailyQuests");
            }
        }
    }

    /// <summary>
    /// Resets the reward overlay and then redraws every quest from the library values. Clearing
    /// animation here makes clicks stop reloading the scene once the reward display is over.
    /// </summary>
    private void updateQuests()
    {
        GameObject coins = GameObject.Find("Coins6secs");
        coins.GetComponent<ParticleSystem>().Stop();
        GameObject Canvas_CardCompareFinalResult = GameObject.Find("Canvas_CardCompareFinalResult");
        Canvas canvas = Canvas_CardCompareFinalResult.GetComponent<Canvas>();
        canvas.enabled = false;
        animation = false;

        // Each value is a string in the library dictionary. int.Parse throws if a key is missing
        // or its text is not a whole number, and that stops the rest of the redraw.
        int rankedPlayed = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedplayedtoday"]);
        int unrankedPlayed = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedplayedtoday"]);
        int rankedWon = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedwontoday"]);
        int unrankedWon = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedwontoday"]);
        int rankedPlayedClaimed = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedplayedclaimed"]);
        int unrankedPlayedClaimed = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedplayedclaimed"]);
        int rankedWonClaimed = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedwonclaimed"]);
        int unrankedWonClaimed = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedwonclaimed"]);

        GameObject checkquestname = null;
        Text uitext = null;

        // Counts are shown as they are, with no clamp, so six ranked games display as "6/5
        // Played". The goals are 5 games played and 2 wins.
        checkquestname = GameObject.Find("RankedPlayed");
        uitext = checkquestname.GetComponent<Text>();
        uitext.text = rankedPlayed.ToString() + "/5 Played";
        checkquestname = GameObject.Find("UnrankedPlayed");
        uitext = checkquestname.GetComponent<Text>();
        uitext.text = unrankedPlayed.ToString() + "/5 Played";
        checkquestname = GameObject.Find("RankedWon");
        uitext = checkquestname.GetComponent<Text>();
        uitext.text = rankedWon.ToString() + "/2 Wins";
        checkquestname = GameObject.Find("UnrankedWon");
        uitext = checkquestname.GetComponent<Text>();
        uitext.text = unrankedWon.ToString() + "/2 Wins";


        // A claimed flag of 0 means not yet claimed, and any other value counts as claimed. For
        // example, rankedPlayed 4 with the flag at 0 enables no canvas, and rankedPlayed 5 enables
        // Canvas_rankedplayed1. Any nonzero flag enables Canvas_rankedplayed2 whatever the count
        // is. This method only ever enables canvases, so any canvas that should stay hidden
        // depends on its state in the scene.
        if (rankedPlayedClaimed == 0)
        {
            if (rankedPlayed >= 5)
            {
                GameObject enablebutton = null;
                Canvas uicanvas = null;
                enablebutton = GameObject.Find("Canvas_rankedplayed1");
                uicanvas = enablebutton.GetComponent<Canvas>();
                uicanvas.enabled = true;
            }
        }
        else
        {
            GameObject enablebutton = null;
            Canvas uicanvas = null;
            enablebutton = GameObject.Find("Canvas_rankedplayed2");
            uicanvas = enablebutton.GetComponent<Canvas>();
            uicanvas.enabled = true;
        }
        // Same pattern for unranked games played, with a goal of 5.
        if (unrankedPlayedClaimed == 0)
        {
            if (unrankedPlayed >= 5)
            {
                GameObject enablebutton = null;
                Canvas uicanvas = null;
                enablebutton = GameObject.Find("Canvas_unrankedplayed1");
                uicanvas = enablebutton.GetComponent<Canvas>();
                uicanvas.enabled = true;
            }
        }
        else
        {
            GameObject enablebutton = null;
            Canvas uicanvas = null;
            enablebutton = GameObject.Find("Canvas_unrankedplayed2");
            uicanvas = enablebutton.GetComponent<Canvas>();
            uicanvas.enabled = true;
        }
        // Same pattern for ranked wins, with a goal of 2.
        if (rankedWonClaimed == 0)
        {
            if (rankedWon >= 2)
            {
                GameObject enablebutton = null;
                Canvas uicanvas = null;
                enablebutton = GameObject.Find("Canvas_rankedwon1");
                uicanvas = enablebutton.GetComponent<Canvas>();
                uicanvas.enabled = true;
            }
        }
        else
        {
            GameObject enablebutton = null;
            Canvas uicanvas = null;
            enablebutton = GameObject.Find("Canvas_rankedwon2");
            uicanvas = enablebutton.GetComponent<Canvas>();
            uicanvas.enabled = true;
        }
        // Same pattern for unranked wins, with a goal of 2.
        if (unrankedWonClaimed == 0)
        {
            if (unrankedWon >= 2)
            {
                GameObject enablebutton = null;
                Canvas uicanvas = null;
                enablebutton = GameObject.Find("Canvas_unrankedwon1");
                uicanvas = enablebutton.GetComponent<Canvas>();
                uicanvas.enabled = true;
            }
        }
        else
        {
            GameObject enablebutton = null;
            Canvas uicanvas = null;
            enablebutton = GameObject.Find("Canvas_unrankedwon2");
            uicanvas = enablebutton.GetComponent<Canvas>();
            uicanvas.enabled = true;
        }
    }

    /// <summary>
    /// Sends the quest key "rankedPlayed". Nothing changes locally until the server replies with
    /// that same key.
    /// </summary>
    public void claimRankedPlayed()
    {
        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("questClaim", "rankedPlayed");
        string url = "https://game.example/unityttdinoclaimquest.php";
        WWW w = new WWW(url, form);
        // Runs as a coroutine so the request can finish over later frames without blocking the
        // game.
        StartCoroutine(updateServer(w));
    }

    public void claimUnrankedPlayed()
    {
        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("questClaim", "unrankedPlayed");
        string url = "https://game.example/unityttdinoclaimquest.php";
        WWW w = new WWW(url, form);
        StartCoroutine(updateServer(w));
    }

    public void claimRankedWon()
    {
        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("questClaim", "rankedWon");
        string url = "https://game.example/unityttdinoclaimquest.php";
        WWW w = new WWW(url, form);
        StartCoroutine(updateServer(w));
    }

    public void claimUnrankedWon()
    {
        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        form.AddField("questClaim", "unrankedWon");
        string url = "https://game.example/unityttdinoclaimquest.php";
        WWW w = new WWW(url, form);
        StartCoroutine(updateServer(w));
    }

    IEnumerator updateServer(WWW w)
    {
        // Yielding a WWW resumes this coroutine once the download has finished.
        yield return w;

        // A network error falls through without any message, and the panel stays as it is.
        if (w.error == null)
        {

            // A "failed" reply does nothing. Any other text that matches none of the four keys is
            // ignored in the same way.
            if (w.text == "failed")
            {

            }
            else if (w.text == "rankedPlayed")
            {
                // Setting the flag locally lets the later redraw show the claimed canvas without
                // asking the server again.
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedplayedclaimed"] = "1";

                // Coins are kept as a string. For example, "2500" is parsed, raised by 1000 and
                // stored back as "3500".
                double coinsowned = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
                coinsowned += 1000;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = coinsowned.ToString();
                GameObject Canvas_CardCompareFinalResult = GameObject.Find("Canvas_CardCompareFinalResult");
                Canvas canvas = Canvas_CardCompareFinalResult.GetComponent<Canvas>();
                canvas.enabled = true;
                GameObject RewardText = GameObject.Find("RewardText");
                Text RewardTexttext = RewardText.GetComponent<Text>();
                RewardTexttext.text = "You received 1,000 Coins";
                GameObject coins = GameObject.Find("Coins6secs");
                coins.GetComponent<ParticleSystem>().Play();
                // Clicks during the following 12-second wait will reload the scene.
                animation = true;
                yield return new WaitForSeconds(12.0f);
                // The redraw hides the overlay, stops the coins and shows this quest as claimed.
                updateQuests();
            }
            else if (w.text == "unrankedPlayed")
            {
                // The unranked-played reward works the same way but adds 750 coins.
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedplayedclaimed"] = "1";

                double coinsowned = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
                coinsowned += 750;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = coinsowned.ToString();
                GameObject Canvas_CardCompareFinalResult = GameObject.Find("Canvas_CardCompareFinalResult");
                Canvas canvas = Canvas_CardCompareFinalResult.GetComponent<Canvas>();
                canvas.enabled = true;
                GameObject RewardText = GameObject.Find("RewardText");
                Text RewardTexttext = RewardText.GetComponent<Text>();
                RewardTexttext.text = "You received 750 Coins";
                GameObject coins = GameObject.Find("Coins6secs");
                coins.GetComponent<ParticleSystem>().Play();
                animation = true;
                yield return new WaitForSeconds(12.0f);
                updateQuests();
            }
            else if (w.text == "rankedWon")
            {
                // The ranked-won reward adds 500 coins.
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["rankedwonclaimed"] = "1";

                double coinsowned = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
                coinsowned += 500;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = coinsowned.ToString();
                GameObject Canvas_CardCompareFinalResult = GameObject.Find("Canvas_CardCompareFinalResult");
                Canvas canvas = Canvas_CardCompareFinalResult.GetComponent<Canvas>();
                canvas.enabled = true;
                GameObject RewardText = GameObject.Find("RewardText");
                Text RewardTexttext = RewardText.GetComponent<Text>();
                RewardTexttext.text = "You received 500 Coins";
                GameObject coins = GameObject.Find("Coins6secs");
                coins.GetComponent<ParticleSystem>().Play();
                animation = true;
                yield return new WaitForSeconds(12.0f);
                updateQuests();
            }
            else if (w.text == "unrankedWon")
            {
                // The unranked-won reward adds 250 coins.
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["unrankedwonclaimed"] = "1";

                double coinsowned = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
                coinsowned += 250;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = coinsowned.ToString();
                GameObject Canvas_CardCompareFinalResult = GameObject.Find("Canvas_CardCompareFinalResult");
                Canvas canvas = Canvas_CardCompareFinalResult.GetComponent<Canvas>();
                canvas.enabled = true;
                GameObject RewardText = GameObject.Find("RewardText");
                Text RewardTexttext = RewardText.GetComponent<Text>();
                RewardTexttext.text = "You received 250 Coins";
                GameObject coins = GameObject.Find("Coins6secs");
                coins.GetComponent<ParticleSystem>().Play();
                animation = true;
                yield return new WaitForSeconds(12.0f);
                updateQuests();
            }
        }
    }
}
