using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Loading-scene controller for a practice match against the computer. It shows a tip, deals the
/// player's deck and a deck for the computer into TheLibrary, then opens the practice battle scene
/// that matches the match type. The match itself runs on the client, so nothing is requested here.
/// </summary>
public class BattleLoaderAI : MonoBehaviour
{
    private GameObject loadingscreen;
    private Text loadingText;

    private string matchtypename;

    /// <summary>
    /// The same loading tips as BattleLoader, with Unity rich-text color tags.
    /// </summary>
    public string[] Descriptions = { "There are 5 ranks of dinosaurs; <color=#81807FFF>common</color>, <color=#24942DFF>uncommon</color>, <color=#1D77FFFF>rare</color>, <color=#960FD0FF>epic</color> and <color=#F0831EFF>legendary</color>.",
        "If the selection round is a draw, a random player gets to go first in the next round."};

    void Start()
    {
        loadingscreen = GameObject.Find("SceneLoader");
        loadingText = loadingscreen.GetComponentInChildren<Text>();
        string loadText = Descriptions[UnityEngine.Random.Range(0, Descriptions.Length)];
        loadingText.text = loadText;

        TheLibrary library = GameObject.Find("Main Library").GetComponent<TheLibrary>();

        // The player's deck, slot by slot: "p1c1".."p1c30" hold the card numbers of "deck1".."deck30",
        // "0" for an empty slot.
        int deckcount = 0;
        for (int i = 1; i < 31; i++)
        {
            library.strings["p1c" + i] = library.strings["deck" + i];
            if (int.Parse(library.strings["deck" + i]) > 0)
            {
                deckcount++;
            }
        }

        // The computer's deck: as many cards as the player's, drawn without repeats from the active
        // cards of the catalogue. Each is played at the level the account has for that card
        // ("AIlevel"+slot), so the two decks are of the same strength.
        List<int> catalogue = new List<int>();
        for (int n = 1; n < 80; n++)
        {
            if (library.strings["card" + n + "cardactive"] == "1")
            {
                catalogue.Add(n);
            }
        }
        for (int i = 1; i < 31; i++)
        {
            if (i <= deckcount && catalogue.Count > 0)
            {
                int pick = UnityEngine.Random.Range(0, catalogue.Count);
                int cardnumber = catalogue[pick];
                catalogue.RemoveAt(pick);
                library.strings["AIcard" + i] = cardnumber.ToString();
                library.strings["AIlevel" + i] = library.strings["level" + cardnumber];
            }
            else
            {
                library.strings["AIcard" + i] = "0";
                library.strings["AIlevel" + i] = "0";
            }
        }

        // No opening card is chosen yet on either side; a value left by a PvP match would skip the
        // choice.
        library.strings["p1cselected"] = "0";
        library.strings["p2cselected"] = "0";

        // "practiceai" opens "battlepracticeai" (the tutorial match), "practiceainotutorial" opens
        // "battlepracticeainotutorial".
        matchtypename = "battle" + library.strings["matchtype"];
        SceneManager.LoadScene(matchtypename);
    }
}
