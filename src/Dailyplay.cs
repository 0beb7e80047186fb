/*
 * Runs a 28-day daily-play calendar whose slots are scene objects named "Daily1" to "Daily28". The
 * current day comes from "dailyplayednumber" and a today flag from "dailyplayedpvp", both held in
 * TheLibrary. updateButtons disables every slot and clears the labels of past days. It then
 * enables only the current day's button, and only when the flag is exactly 1. ClaimDailyPlay posts
 * the user ID, and updateServer treats the reply as a card id: it bumps both counters locally and
 * starts populateCards. populateCards fills the awarded-card display from library data, plays a
 * flip animation and adds copies to the player's card count. It refreshes the buttons and then
 * holds the result for up to 12 seconds, and Update lets a click dismiss it early.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DailyPlay : MonoBehaviour
{
    /// <summary>
    /// Set from the server reply in updateServer and read by populateCards.
    /// </summary>
    private int cardid;

    private float startTime;
    private float elapsedTime;
    /// <summary>
    /// Scales how much the card's width changes on each animation step.
    /// </summary>
    private float growFactor = 0.25f;
    private GameObject NewCardFX;
    private ParticleSystem[] particles;
    /// <summary>
    /// While true, a click in Update hides the award display.
    /// </summary>
    private bool cardwasawarded = false;


    // Start is called before the first frame update
    void Start()
    {
        cardwasawarded = false;
        NewCardFX = GameObject.Find("CardFX");
        // The particle systems are cached before CardFX is deactivated, because GameObject.Find
        // only finds active objects.
        particles = NewCardFX.GetComponentsInChildren<ParticleSystem>();
        NewCardFX.SetActive(false);
        updateButtons();

    }

    private void updateButtons()
    {
        // Disables all 28 buttons first, so that at most one is enabled when the second loop ends.
        for (int i = 1; i <= 28; i++)
        {
            string checkdaily = "Daily" + i;
            GameObject seedaily = GameObject.Find(checkdaily);
            Button button1 = seedaily.GetComponentInChildren<Button>();
            button1.GetComponent<Button>().interactable = false;
        }
        int daily = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayednumber"]);
        int playedtoday = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"]);
        for (int i = 1; i <= 28; i++)
        {
            // For example, with daily at 3, the labels of Daily1 and Daily2 are cleared. Daily3's
            // button is enabled only if playedtoday is 1.
            if (daily > i)
            {
                string checkdaily = "Daily" + i;
                GameObject seedaily = GameObject.Find(checkdaily);
                Text text1 = seedaily.GetComponentInChildren<Text>();
                text1.GetComponent<Text>().text = string.Empty;
            }
            // playedtoday must equal exactly 1. A claim raises it to 2, so the refresh inside
            // populateCards turns today's button off again.
            if (daily == i && playedtoday == 1)
            {
                string checkdaily = "Daily" + i;
                GameObject enablebutton = GameObject.Find(checkdaily);
                Button button1 = enablebutton.GetComponentInChildren<Button>();
                button1.GetComponent<Button>().interactable = true;
            }
        }
    }

    public void ClaimDailyPlay()
    {
        WWWForm form = new WWWForm();
        form.AddField("ID", SceneDataShare.userID);
        string url = "https://game.example/unityttdinoclaimdailyplay.php";
        WWW w = new WWW(url, form);
        StartCoroutine(updateServer(w));
    }

    IEnumerator updateServer(WWW w)
    {
        yield return w;

        if (w.error == null)
        {

            // A "failed" reply changes nothing, and the button stays enabled.
            if (w.text == "failed")
            {

            }
            else
            {
                // For example, counters of 3 and 1 become 4 and 2. Both are updated before the
                // card is shown.
                int daily = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayednumber"]);
                daily++;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayednumber"] = daily.ToString();
                int playedtoday = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"]);
                playedtoday++;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dailyplayedpvp"] = playedtoday.ToString();
                // Any reply other than "failed" is taken as a card id. Text that is not a number
                // makes int.Parse throw before givecards runs.
                cardid = int.Parse(w.text);
                givecards();
            }
        }
        else
        {
            // On a network error the player is sent back to the title screen.
            SceneManager.LoadScene("Titlescreen");
        }
    }

    private void givecards()
    {
        StartCoroutine(populateCards());
    }

    IEnumerator populateCards()
    {
        // Waits one frame before reading the library and building the display.
        yield return 0;
        int playervip = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playervip"]);
        // A VIP level of 2 gives 3 copies, shown as "x3".
        int numberofcardsreceived = playervip + 1;
        string cardnumber = cardid.ToString();
        string name = "card" + cardnumber.ToString() + "cardname";
        string cardimagename = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[name];
        string title = "card" + cardnumber.ToString() + "cardtitle";
        string cardtitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[title];
        string rarity = "card" + cardnumber.ToString() + "cardrarity";
        string cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[rarity];
        // The level key is "level" plus the id, not the "card" prefix used by the other keys.
        string level = "level" + cardnumber.ToString();
        string cardlevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[level];
        string active = "card" + cardnumber.ToString() + "cardactive";
        string cardactive = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[active];
        string text1 = "card" + cardnumber.ToString() + "cardtext1";
        string cardtext1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[text1];
        string text2 = "card" + cardnumber.ToString() + "cardtext2";
        string cardtext2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[text2];
        string text3 = "card" + cardnumber.ToString() + "cardtext3";
        string cardtext3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[text3];
        string text4 = "card" + cardnumber.ToString() + "cardtext4";
        string cardtext4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[text4];
        string stat1 = "card" + cardnumber.ToString() + "cardstat1";
        string cardstat1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat1];
        string stat2 = "card" + cardnumber.ToString() + "cardstat2";
        string cardstat2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat2];
        string stat3 = "card" + cardnumber.ToString() + "cardstat3";
        string cardstat3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat3];
        string stat4 = "card" + cardnumber.ToString() + "cardstat4";
        string cardstat4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat4];
        string stat5 = "card" + cardnumber.ToString() + "cardstat5";
        string cardstat5 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat5];
        //Card Count
        string cardCount = "card" + cardnumber.ToString();
        // The key "card" plus the id holds how many copies the player owns, stored as a number
        // string.
        double cardcount = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardCount]);

        int cardLevel = int.Parse(cardlevel);
        double cardstat1_int = double.Parse(cardstat1);
        double cardstat2_int = double.Parse(cardstat2);
        double cardstat3_int = double.Parse(cardstat3);
        double cardstat4_int = double.Parse(cardstat4);
        double cardstat5_int = double.Parse(cardstat5);
        // Each shown stat is the base value divided by 10 and then multiplied by the level. For
        // example, a base of 40 at level 3 gives 12.
        cardstat1_int = (cardstat1_int / 10) * cardLevel;
        cardstat2_int = (cardstat2_int / 10) * cardLevel;
        cardstat3_int = (cardstat3_int / 10) * cardLevel;
        cardstat4_int = (cardstat4_int / 10) * cardLevel;
        cardstat5_int = (cardstat5_int / 10) * cardLevel;

        Color cardcolor = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];

        //display card : CardAwarded
        string gameobjectname = "CardAwarded";
        GameObject cardawarded = GameObject.Find(gameobjectname);
        // Which label or image each index reaches depends on the child order under CardAwarded.
        // Reordering those children changes what each numbered slot shows.
        Image[] newImage = cardawarded.GetComponentsInChildren<Image>();
        Text[] newText = cardawarded.GetComponentsInChildren<Text>();
        newText[0].text = "Level " + cardlevel;
        newText[1].text = cardtitle;
        // The first three stats use "n" (two decimals, so 12 becomes "12.00"), while the last two
        // use "n0" (no decimals). Separators follow the current culture.
        newText[3].text = string.Format("{0:n}", cardstat1_int);
        newText[5].text = string.Format("{0:n}", cardstat2_int);
        newText[7].text = string.Format("{0:n}", cardstat3_int);
        newText[9].text = string.Format("{0:n0}", cardstat4_int);
        newText[11].text = string.Format("{0:n0}", cardstat5_int);
        newText[12].text = cardnumber.ToString();
        newText[13].text = "x" + numberofcardsreceived;

        newImage[0].color = newImage[0].color;
        newImage[1].color = cardcolor;
        newImage[2].color = newImage[2].color;
        newImage[3].color = newImage[3].color;
        string imagelocation = "Images/" + cardimagename;
        newImage[4].sprite = Resources.Load<Sprite>(imagelocation);
        // Each rarity has its own card back, loaded from "Images/cardback" plus the rarity string.
        newImage[5].sprite = Resources.Load<Sprite>("Images/cardback" + cardrarity);

        Debug.Log(cardrarity);

        ParticleSystem[] NewCardFXparticles = particles;

        // main returns a module whose property setters write to the particle system, so tinting
        // these three copies changes the live effects. At least three particle systems must sit
        // under CardFX.
        var settings1 = NewCardFXparticles[0].main;
        settings1.startColor = cardcolor;
        var settings2 = NewCardFXparticles[1].main;
        settings2.startColor = cardcolor;
        var settings3 = NewCardFXparticles[2].main;
        settings3.startColor = cardcolor;

        GameObject Canvas_Result_Good = GameObject.Find("Canvas_Result_Good");
        Canvas Canvas_Result_Goodcanvas = Canvas_Result_Good.GetComponent<Canvas>();
        Canvas_Result_Goodcanvas.enabled = true;
        GameObject Canvas_CardAward = GameObject.Find("Canvas_CardAward");
        Canvas Canvas_CardAwardcanvas = Canvas_CardAward.GetComponent<Canvas>();
        Canvas_CardAwardcanvas.enabled = true;

        startTime = Time.time;

        // Shrinks the card's width every 0.05 seconds by 0.75 × elapsed time × 0.25. The step
        // grows as time passes: after 0.4 seconds it is 0.075. Hiding image 5, the back, at
        // near-zero width makes the card show its front when it widens again.
        while (cardawarded.transform.localScale.x > 0.005f)
        {
            elapsedTime = Time.time - startTime;
            cardawarded.transform.localScale -= new Vector3(0.75f, 0f, 0f) * elapsedTime * growFactor;
            if (cardawarded.transform.localScale.x < 0.005f)
            {
                newImage[5].enabled = false;
            }

            yield return new WaitForSeconds(0.05f);
        }


        // Elapsed time is still measured from the first startTime, so widening is faster than
        // shrinking was. The final clamp also sets the height to 0.75.
        while (cardawarded.transform.localScale.x < 0.75f)
        {
            //Speed at which the card expands 0.75f
            elapsedTime = Time.time - startTime;
            cardawarded.transform.localScale += new Vector3(0.75f, 0f, 0f) * elapsedTime * growFactor;
            if (cardawarded.transform.localScale.x > 0.75f)
            {
                cardawarded.transform.localScale = new Vector3(0.75f, 0.75f, 1);
            }
            yield return new WaitForSeconds(0.05f);
        }

        NewCardFX.SetActive(true);
        startTime = Time.time;

        // The count is saved only after the flip finishes, raised by the VIP-based number of
        // copies.
        cardcount += numberofcardsreceived;
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardCount] = cardcount.ToString();

        // After 2 seconds the buttons are redrawn with the new counters. Only then is click
        // dismissal allowed, and after 12 more seconds the display hides itself.
        yield return new WaitForSeconds(2.0f);
        updateButtons();
        cardwasawarded = true;
        yield return new WaitForSeconds(12.0f);
        cardwasawarded = false;
        NewCardFX.SetActive(false);
        Canvas_Result_Goodcanvas.enabled = false;
        Canvas_CardAwardcanvas.enabled = false;


    }

    // Update is called once per frame
    void Update()
    {
        // A click only hides the effects and canvases. The flag stays true until the coroutine
        // clears it, so later clicks just hide them again.
        if (cardwasawarded)
        {
            if (Input.GetMouseButtonDown(0))
            {
                NewCardFX.SetActive(false);
                GameObject Canvas_Result_Good = GameObject.Find("Canvas_Result_Good");
                Canvas Canvas_Result_Goodcanvas = Canvas_Result_Good.GetComponent<Canvas>();
                Canvas_Result_Goodcanvas.enabled = false;
                GameObject Canvas_CardAward = GameObject.Find("Canvas_CardAward");
                Canvas Canvas_CardAwardcanvas = Canvas_CardAward.GetComponent<Canvas>();
                Canvas_CardAwardcanvas.enabled = false;
            }

        }

    }
}
