/*
 * Drives a slide-in navigation panel shared by several scenes, along with the scene changes its
 * buttons trigger. toggleMenu sets a target x, and Update eases the panel toward it, changing the
 * toggle label when it arrives; in the Shop scene the coin digit graphics are swapped while the
 * menu is open. Each navigation method loads its scene directly, except in the Deck scene, where
 * it first posts the thirty deck slots to the server and lets saveData load the stored
 * destination. Deck size comes from the strings table of TheLibrary on "Main Library", and at
 * least six filled slots are needed to leave Deck after saving and, unless justregistered is "3",
 * to start practice.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.Advertisements;

public class SlideMenuToggle : MonoBehaviour {

    public string menuOption;
    public bool menuVisible;
    /// <summary>
    /// True while the panel is sliding; Update moves the panel only when this is set.
    /// </summary>
    bool menuMove;
    /// <summary>
    /// Recomputed by cardsInDeckCount; it gates practice and the scene load after a save.
    /// </summary>
    bool SufficientDeck = true;
    bool FullDeck = true;
    /// <summary>
    /// finalPosition is the slide target, and startTime is when the current slide began; the
    /// per-frame step grows with the time since then.
    /// </summary>
    Vector3 finalPosition;
    float startTime;
    float elapsedTime;
    GameObject Menu;
    /// <summary>
    /// Holds the destination across the asynchronous save so saveData knows which scene to load, or
    /// "Exit" to quit.
    /// </summary>
    string sceneToGoTo;
    Image SlidingMenuBackground_Image;
    // Use this for initialization
    void Start () {
        // Counts the deck before any button can call practice, which reads SufficientDeck.
        cardsInDeckCount();
        Advertisement.Initialize("YOUR_GAME_ID", false);
        GameObject BackgroundMenu = GameObject.Find("SlidingMenuBackground");
        SlidingMenuBackground_Image = BackgroundMenu.GetComponent<Image>();
        // The background behind the panel is shown only while the menu is open; toggleMenu
        // switches it on and off.
        SlidingMenuBackground_Image.enabled = false;
        string thevar = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
        // Any justregistered value other than "0" makes every Button under SlidingMenuPanel
        // non-interactable.
        if (thevar == "0")
        {
        }
        else
        {
            Menu = GameObject.Find("SlidingMenuPanel");
            Button[] buttons = Menu.GetComponentsInChildren<Button>();
            int count = System.Linq.Enumerable.Count(buttons);
            for (int y = 0; y < count; y++)
            {
                buttons[y].interactable = false;
            }
        }
    }

    private void cardsInDeckCount()
    {
        int thecount = 0;
        // Slots are keyed "deck1" to "deck30", and "0" marks an empty slot.
        for (int y = 1; y <= 30; y++)
        {
            string c = "deck" + y;
            string deck = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[c];
            if (deck == "0")
            {
                FullDeck = false;
            }
            else
            {
                thecount = thecount + 1;
            }
        }
        // For example, 5 filled slots give false, while 6 or more give true.
        if (thecount >= 6)
        {
            SufficientDeck = true;
        }
        else
        {
            SufficientDeck = false;
        }
    }

    void Update()
    {
        if (menuMove == true)
        {
            if (menuVisible == true)
            {
                //menu moves to right
                float distance = finalPosition.x - Menu.transform.position.x;
                elapsedTime = Time.time - startTime;
                // MoveTowards never passes finalPosition, and the step grows with elapsed time.
                // With 97 units left after 0.5 s, the step is 0.5 × 97 × 0.75 ≈ 36 units that
                // frame, and it shrinks as the remaining distance does.
                Menu.transform.position = Vector3.MoveTowards(Menu.transform.position, finalPosition, elapsedTime * distance * 0.75f);
                distance = finalPosition.x - Menu.transform.position.x;
                // Stops once within 5 units of the target rather than exactly on it, then rewrites
                // the Text under the "Toggle" object.
                if (distance < 5f)
                {
                    menuMove = false;
                    GameObject Button = GameObject.Find("Toggle");
                    Text Button_Text = Button.GetComponentInChildren<Text>();
                    Button_Text.text = "<";
                }
            }
            else
            {
                //menu moves to left
                float distance = Menu.transform.position.x - finalPosition.x;
                elapsedTime = Time.time - startTime;
                Menu.transform.position = Vector3.MoveTowards(Menu.transform.position, finalPosition, elapsedTime * distance * 0.75f);
                // Mirrors the opening branch with the distance measured leftward; on arrival the
                // label becomes ">".
                distance = Menu.transform.position.x - finalPosition.x;
                if (distance < 5f)
                {
                    menuMove = false;
                    GameObject Button = GameObject.Find("Toggle");
                    Text Button_Text = Button.GetComponentInChildren<Text>();
                    Button_Text.text = ">";
                }
            }
        }
    }

    public void toggleMenu()
    {
        int theDistance = 91;
        // The slide width ends up as 97 units, or 426 in the Deck scene.
        theDistance = 97;
        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;
        if (sceneName == "Deck")
        {
            theDistance = 286;
            theDistance = 426;
        }
        // Targets are relative to the current position; toggling during a slide measures the end
        // point from the pending target instead.
        Menu = GameObject.Find("SlidingMenuPanel");
        float baseX = menuMove ? finalPosition.x : Menu.transform.position.x;
        startTime = Time.time;
        if (menuVisible == true)
        {
            //close the menu
            if (sceneName == "Shop")
            {
                // Closing the menu in the Shop switches the coin graphics back to their sprite
                // renderers; opening it switches them to the UI images through turnOffCoins.
                turnOnCoins();
            }
            SlidingMenuBackground_Image.enabled = false;
            menuVisible = false;
            float endPosition = baseX - theDistance;
            // Closing moves left from baseX by the slide width, and opening moves right by the
            // same amount. Only x changes, while y and z come from the panel's current position.
            finalPosition = new Vector3(endPosition, Menu.transform.position.y, Menu.transform.position.z);
            menuMove = true;
        }
        else
        {
            //open the menu
            if (sceneName == "Shop")
            {
                turnOffCoins();
            }
            SlidingMenuBackground_Image.enabled = true;
            menuVisible = true;
            float endPosition = baseX + theDistance;
            finalPosition = new Vector3(endPosition, Menu.transform.position.y, Menu.transform.position.z);
            menuMove = true;
        }
    }

    void turnOffCoins()
    {
        // For Coins_n (n from 1 to 5), Images 2 through n+1 are enabled and SpriteRenderers 0
        // through n-1 are disabled. The indices follow GetComponentsInChildren order, so
        // reordering the children changes which objects are switched.
        GameObject coin_front = GameObject.Find("Coins_1");
        Image[] spot1_image = coin_front.GetComponentsInChildren<Image>();
        spot1_image[2].enabled = true;//turns on the 0 coin front
        SpriteRenderer[] spot1_spriterenderer = coin_front.GetComponentsInChildren<SpriteRenderer>();
        spot1_spriterenderer[0].enabled = false;//turnes off the 0 coin back

        GameObject coin_tens = GameObject.Find("Coins_2");
        Image[] spot2_image = coin_tens.GetComponentsInChildren<Image>();
        spot2_image[2].enabled = true;//turns on the 0 coin front
        spot2_image[3].enabled = true;//turns on the 0 coin front
        SpriteRenderer[] spot2_spriterenderer = coin_tens.GetComponentsInChildren<SpriteRenderer>();
        spot2_spriterenderer[0].enabled = false;//turnes off the 0 coin back
        spot2_spriterenderer[1].enabled = false;//turnes off the 0 coin back

        GameObject coin_hundreds = GameObject.Find("Coins_3");
        Image[] spot3_image = coin_hundreds.GetComponentsInChildren<Image>();
        spot3_image[2].enabled = true;//turns on the 0 coin front
        spot3_image[3].enabled = true;//turns on the 0 coin front
        spot3_image[4].enabled = true;//turns on the 0 coin front
        SpriteRenderer[] spot3_spriterenderer = coin_hundreds.GetComponentsInChildren<SpriteRenderer>();
        spot3_spriterenderer[0].enabled = false;//turnes off the 0 coin back
        spot3_spriterenderer[1].enabled = false;//turnes off the 0 coin back
        spot3_spriterenderer[2].enabled = false;//turnes off the 0 coin back

        GameObject coin_thousands = GameObject.Find("Coins_4");
        Image[] spot4_image = coin_thousands.GetComponentsInChildren<Image>();
        spot4_image[2].enabled = true;//turns on the 0 coin front
        spot4_image[3].enabled = true;//turns on the 0 coin front
        spot4_image[4].enabled = true;//turns on the 0 coin front
        spot4_image[5].enabled = true;//turns on the 0 coin front
        SpriteRenderer[] spot4_spriterenderer = coin_thousands.GetComponentsInChildren<SpriteRenderer>();
        spot4_spriterenderer[0].enabled = false;//turnes off the 0 coin back
        spot4_spriterenderer[1].enabled = false;//turnes off the 0 coin back
        spot4_spriterenderer[2].enabled = false;//turnes off the 0 coin back
        spot4_spriterenderer[3].enabled = false;//turnes off the 0 coin back

        GameObject coin_tenthousands = GameObject.Find("Coins_5");
        Image[] spot5_image = coin_tenthousands.GetComponentsInChildren<Image>();
        spot5_image[2].enabled = true;//turns on the 0 coin front
        spot5_image[3].enabled = true;//turns on the 0 coin front
        spot5_image[4].enabled = true;//turns on the 0 coin front
        spot5_image[5].enabled = true;//turns on the 0 coin front
        spot5_image[6].enabled = true;//turns on the 0 coin front
        SpriteRenderer[] spot5_spriterenderer = coin_tenthousands.GetComponentsInChildren<SpriteRenderer>();
        spot5_spriterenderer[0].enabled = false;//turnes off the 0 coin back
        spot5_spriterenderer[1].enabled = false;//turnes off the 0 coin back
        spot5_spriterenderer[2].enabled = false;//turnes off the 0 coin back
        spot5_spriterenderer[3].enabled = false;//turnes off the 0 coin back
        spot5_spriterenderer[4].enabled = false;//turnes off the 0 coin back
    }

    void turnOnCoins()
    {
        // Reverses turnOffCoins over the same indices.
        GameObject coin_front = GameObject.Find("Coins_1");
        Image[] spot1_image = coin_front.GetComponentsInChildren<Image>();
        spot1_image[2].enabled = false;//front of the coin 0
        SpriteRenderer[] spot1_spriterenderer = coin_front.GetComponentsInChildren<SpriteRenderer>();
        spot1_spriterenderer[0].enabled = true;//back of the coin 0

        GameObject coin_tens = GameObject.Find("Coins_2");
        Image[] spot2_image = coin_tens.GetComponentsInChildren<Image>();
        spot2_image[2].enabled = false;//front of the 0
        spot2_image[3].enabled = false;//front of the 1
        SpriteRenderer[] spot2_spriterenderer = coin_tens.GetComponentsInChildren<SpriteRenderer>();
        spot2_spriterenderer[0].enabled = true;//back of the 0
        spot2_spriterenderer[1].enabled = true;//back of the 1

        GameObject coin_hundreds = GameObject.Find("Coins_3");
        Image[] spot3_image = coin_hundreds.GetComponentsInChildren<Image>();
        spot3_image[2].enabled = false;//front of the 0
        spot3_image[3].enabled = false;//front of the 0
        spot3_image[4].enabled = false;//front of the 0
        SpriteRenderer[] spot3_spriterenderer = coin_hundreds.GetComponentsInChildren<SpriteRenderer>();
        spot3_spriterenderer[0].enabled = true;//back of the 0
        spot3_spriterenderer[1].enabled = true;//back of the 0
        spot3_spriterenderer[2].enabled = true;//back of the 0

        GameObject coin_thousands = GameObject.Find("Coins_4");
        Image[] spot4_image = coin_thousands.GetComponentsInChildren<Image>();
        spot4_image[2].enabled = false;//front of the 0
        spot4_image[3].enabled = false;//front of the 0
        spot4_image[4].enabled = false;//front of the 0
        spot4_image[5].enabled = false;//front of the 0
        SpriteRenderer[] spot4_spriterenderer = coin_thousands.GetComponentsInChildren<SpriteRenderer>();
        spot4_spriterenderer[0].enabled = true;//back of the 0
        spot4_spriterenderer[1].enabled = true;//back of the 0
        spot4_spriterenderer[2].enabled = true;//back of the 0
        spot4_spriterenderer[3].enabled = true;//back of the 0

        GameObject coin_tenthousands = GameObject.Find("Coins_5");
        Image[] spot5_image = coin_tenthousands.GetComponentsInChildren<Image>();
        spot5_image[2].enabled = false;//front of the 0
        spot5_image[3].enabled = false;//front of the 0
        spot5_image[4].enabled = false;//front of the 0
        spot5_image[5].enabled = false;//front of the 0
        spot5_image[6].enabled = false;//front of the 0
        SpriteRenderer[] spot5_spriterenderer = coin_tenthousands.GetComponentsInChildren<SpriteRenderer>();
        spot5_spriterenderer[0].enabled = true;//back of the 0
        spot5_spriterenderer[1].enabled = true;//back of the 0
        spot5_spriterenderer[2].enabled = true;//back of the 0
        spot5_spriterenderer[3].enabled = true;//back of the 0
        spot5_spriterenderer[4].enabled = true;//back of the 0
    }

    public void mainmenu()
    {
        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;
        // In the Deck scene, leaving waits on deckSave so the edited deck reaches the server
        // first; elsewhere the scene loads at once. The navigation methods below follow the same
        // pattern.
        if (sceneName == "Deck")
        {
            sceneToGoTo = "Main";
            deckSave();
        }
        else
        {
            SceneManager.LoadScene("Main");
        }
    }
    public void collection()
    {
        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;
        if (sceneName == "Deck")
        {
            sceneToGoTo = "Collection";
            deckSave();
        }
        else
        {
            SceneManager.LoadScene("Collection");
        }
    }

    public void deck()
    {
        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;
        if (sceneName == "Deck")
        {
            sceneToGoTo = "Deck";
            deckSave();
        }
        else
        {
            SceneManager.LoadScene("Deck");
        }
    }
    public void practice()
    {
        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;
        Debug.Log(sceneName);
        if (sceneName == "Deck")
        {
            // Match type is written before the save so it is already in the library when
            // BattleLoaderAI loads, but saveData still loads only if SufficientDeck holds.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["matchtype"] = "practiceainotutorial";
            sceneToGoTo = "BattleLoaderAI";
            deckSave();
        }
        else
        {
            string thevar = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
            // A justregistered value of "3" skips the deck-size check. Otherwise, a deck with
            // fewer than six cards makes this call do nothing.
            if (thevar == "3")
            {
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["matchtype"] = "practiceai";
                SceneManager.LoadScene("BattleLoaderAI");
            }
            else
            {
                if (SufficientDeck)
                {
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["matchtype"] = "practiceainotutorial";
                    SceneManager.LoadScene("BattleLoaderAI");
                }
            }
        }
    }
    public void unranked()
    {
        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;
        if (sceneName == "Deck")
        {
            sceneToGoTo = "Unranked";
            deckSave();
        }
        else
        {
            SceneManager.LoadScene("Unranked");
        }
        
    }
    public void ranked()
    {
        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;
        if (sceneName == "Deck")
        {
            sceneToGoTo = "Ranked";
            deckSave();
        }
        else
        {
            SceneManager.LoadScene("Ranked");
        }
    }
    public void dailyplay()
    {
        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;
        if (sceneName == "Deck")
        {
            sceneToGoTo = "DailyPlay";
            deckSave();
        }
        else
        {
            SceneManager.LoadScene("DailyPlay");
        }
    }

    public void dailyquests()
    {
        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;
        if (sceneName == "Deck")
        {
            sceneToGoTo = "DailyQuests";
            deckSave();
        }
        else
        {
            SceneManager.LoadScene("DailyQuests");
        }
    }

    public void shop()
    {
        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;
        if (sceneName == "Deck")
        {
            sceneToGoTo = "Shop";
            deckSave();
        }
        else
        {
            SceneManager.LoadScene("Shop");
        }
    }

    public void account()
    {
        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;
        if (sceneName == "Deck")
        {
            sceneToGoTo = "Account";
            deckSave();
        }
        else
        {
            SceneManager.LoadScene("Account");
        }
    }

    public void exit()
    {
        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;
        if (sceneName == "Deck")
        {
            // "Exit" is a marker, not a scene: saveData quits on it instead of loading.
            sceneToGoTo = "Exit";
            deckSave();
        }
        else
        {
            Application.Quit();
        }
    }

    private void deckSave()
    {
        WWWForm form = new WWWForm();
        // Sends ID from SceneDataShare.userID and deck1 to deck30 straight from the library, so
        // every slot goes out, including "0" empties.
        form.AddField("ID", SceneDataShare.userID);
        for (int t = 1; t <= 30; t++)
        {
            string a = "deck" + t;
            form.AddField(a, GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[a]);
        }
        string url = "https://decks.example/unityttdinosavedeck.php";
        // Constructing WWW with a form starts a POST immediately; the coroutine only waits for it
        // to finish.
        WWW w = new WWW(url, form);
        StartCoroutine(saveData(w));
    }

    IEnumerator saveData(WWW w)
    {
        // Suspends until the request completes.
        yield return w;
        if (w.error == null)
        {
            if (sceneToGoTo == "Exit")
            {
                Application.Quit();
            }
            else
            {
                // Recounts so the edits made in Deck decide whether leaving is allowed; with fewer
                // than six cards nothing loads and the player stays in Deck.
                cardsInDeckCount();
                if (SufficientDeck)
                {
                    SceneManager.LoadScene(sceneToGoTo);
                }                
            }
        }
        else
        {
            // Any request error sends the player to the title screen, and sceneToGoTo is ignored.
            SceneManager.LoadScene("Titlescreen");
        }
    }

}
