/*
 * Handles a click on a card in the collection. It hides the card-details canvas and, only while
 * the Collection component on "Main Camera" reports input as enabled, switches off the spark
 * particle effects. It then reads the card number from this object's texts, records the selection
 * and level on Collection, shows the upgrade canvas, and fills the "CardUpgrade" panel. The
 * panel's values come from the strings and colors held by TheLibrary on "Main Library", with stats
 * scaled by the card's level. cardlevelcalc sets cardsneeded from the card's rarity and level.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Every scene object is found by name at click time with GameObject.Find, which only returns
/// active objects. If any named object is inactive or missing, the following GetComponent or
/// indexing throws, and the rest of OnClick does not run.
/// </summary>
public class UpgradeCard : MonoBehaviour
{
    /// <summary>
    /// Filled on each qualifying click from the "CardUpgrade" hierarchy in hierarchy order. Indices
    /// 0, 1, 3, 5, 7, 9, 11 and 12 are written, so that panel needs at least 13 active Text
    /// components below it.
    /// </summary>
    Text[] cardtexts;
    /// <summary>
    /// Also filled from "CardUpgrade" in hierarchy order. Index 1 gets the rarity color and index 4
    /// gets the card sprite, so at least five active Image components are needed.
    /// </summary>
    Image[] cardimages;
    /// <summary>
    /// Set by cardlevelcalc on every click that gets past the input check, to 1, a parsed library
    /// value, or 0.
    /// </summary>
    int cardsneeded;
    private GameObject gameObjectClicked;

    void Start()
    {
        // Disabling the component stops Unity's per-frame callbacks on it. Public methods such as
        // OnClick can still be called directly or from a UI event.
        enabled = false;
    }
    public void OnClick()
    {
        // This runs before the input check, so the details canvas is hidden on every click, even
        // when the rest is skipped.
        GameObject go0 = GameObject.Find("Canvas_Card_Details");
        Canvas canvas0 = go0.GetComponent<Canvas>();
        canvas0.enabled = false;
        // Collection is looked up again each time it is needed below. Every use targets the same
        // component on "Main Camera".
        bool inputsenabled = GameObject.Find("Main Camera").GetComponent<Collection>().IsInputEnabled;
        if(inputsenabled == true)
        {
            // GetComponentsInChildren skips inactive children by default and returns the rest in
            // hierarchy order. Fixed indices 0 to 7 need at least eight active UIParticleSystem
            // components under each Sparks object, or an IndexOutOfRangeException stops the click
            // partway. Any components past the eighth are left enabled.
            GameObject particlego1 = GameObject.Find("Sparks1");
            UIParticleSystem[] uIParticleSystem1 = particlego1.GetComponentsInChildren<UIParticleSystem>();
            uIParticleSystem1[0].enabled = false;
            uIParticleSystem1[1].enabled = false;
            uIParticleSystem1[2].enabled = false;
            uIParticleSystem1[3].enabled = false;
            uIParticleSystem1[4].enabled = false;
            uIParticleSystem1[5].enabled = false;
            uIParticleSystem1[6].enabled = false;
            uIParticleSystem1[7].enabled = false;
            // Same eight-component pattern as Sparks1. Each group from Sparks2 to Sparks12 must
            // meet the same count.
            GameObject particlego2 = GameObject.Find("Sparks2");
            UIParticleSystem[] uIParticleSystem2 = particlego2.GetComponentsInChildren<UIParticleSystem>();
            uIParticleSystem2[0].enabled = false;
            uIParticleSystem2[1].enabled = false;
            uIParticleSystem2[2].enabled = false;
            uIParticleSystem2[3].enabled = false;
            uIParticleSystem2[4].enabled = false;
            uIParticleSystem2[5].enabled = false;
            uIParticleSystem2[6].enabled = false;
            uIParticleSystem2[7].enabled = false;
            GameObject particlego3 = GameObject.Find("Sparks3");
            UIParticleSystem[] uIParticleSystem3 = particlego3.GetComponentsInChildren<UIParticleSystem>();
            uIParticleSystem3[0].enabled = false;
            uIParticleSystem3[1].enabled = false;
            uIParticleSystem3[2].enabled = false;
            uIParticleSystem3[3].enabled = false;
            uIParticleSystem3[4].enabled = false;
            uIParticleSystem3[5].enabled = false;
            uIParticleSystem3[6].enabled = false;
            uIParticleSystem3[7].enabled = false;
            GameObject particlego4 = GameObject.Find("Sparks4");
            UIParticleSystem[] uIParticleSystem4 = particlego4.GetComponentsInChildren<UIParticleSystem>();
            uIParticleSystem4[0].enabled = false;
            uIParticleSystem4[1].enabled = false;
            uIParticleSystem4[2].enabled = false;
            uIParticleSystem4[3].enabled = false;
            uIParticleSystem4[4].enabled = false;
            uIParticleSystem4[5].enabled = false;
            uIParticleSystem4[6].enabled = false;
            uIParticleSystem4[7].enabled = false;
            GameObject particlego5 = GameObject.Find("Sparks5");
            UIParticleSystem[] uIParticleSystem5 = particlego5.GetComponentsInChildren<UIParticleSystem>();
            uIParticleSystem5[0].enabled = false;
            uIParticleSystem5[1].enabled = false;
            uIParticleSystem5[2].enabled = false;
            uIParticleSystem5[3].enabled = false;
            uIParticleSystem5[4].enabled = false;
            uIParticleSystem5[5].enabled = false;
            uIParticleSystem5[6].enabled = false;
            uIParticleSystem5[7].enabled = false;
            GameObject particlego6 = GameObject.Find("Sparks6");
            UIParticleSystem[] uIParticleSystem6 = particlego6.GetComponentsInChildren<UIParticleSystem>();
            uIParticleSystem6[0].enabled = false;
            uIParticleSystem6[1].enabled = false;
            uIParticleSystem6[2].enabled = false;
            uIParticleSystem6[3].enabled = false;
            uIParticleSystem6[4].enabled = false;
            uIParticleSystem6[5].enabled = false;
            uIParticleSystem6[6].enabled = false;
            uIParticleSystem6[7].enabled = false;
            GameObject particlego7 = GameObject.Find("Sparks7");
            UIParticleSystem[] uIParticleSystem7 = particlego7.GetComponentsInChildren<UIParticleSystem>();
            uIParticleSystem7[0].enabled = false;
            uIParticleSystem7[1].enabled = false;
            uIParticleSystem7[2].enabled = false;
            uIParticleSystem7[3].enabled = false;
            uIParticleSystem7[4].enabled = false;
            uIParticleSystem7[5].enabled = false;
            uIParticleSystem7[6].enabled = false;
            uIParticleSystem7[7].enabled = false;
            GameObject particlego8 = GameObject.Find("Sparks8");
            UIParticleSystem[] uIParticleSystem8 = particlego8.GetComponentsInChildren<UIParticleSystem>();
            uIParticleSystem8[0].enabled = false;
            uIParticleSystem8[1].enabled = false;
            uIParticleSystem8[2].enabled = false;
            uIParticleSystem8[3].enabled = false;
            uIParticleSystem8[4].enabled = false;
            uIParticleSystem8[5].enabled = false;
            uIParticleSystem8[6].enabled = false;
            uIParticleSystem8[7].enabled = false;
            GameObject particlego9 = GameObject.Find("Sparks9");
            UIParticleSystem[] uIParticleSystem9 = particlego9.GetComponentsInChildren<UIParticleSystem>();
            uIParticleSystem9[0].enabled = false;
            uIParticleSystem9[1].enabled = false;
            uIParticleSystem9[2].enabled = false;
            uIParticleSystem9[3].enabled = false;
            uIParticleSystem9[4].enabled = false;
            uIParticleSystem9[5].enabled = false;
            uIParticleSystem9[6].enabled = false;
            uIParticleSystem9[7].enabled = false;
            // Groups 10 to 12 follow the same pattern. All twelve groups are switched off before
            // any card data is read, so a failure later in OnClick still leaves the sparks off.
            GameObject particlego10 = GameObject.Find("Sparks10");
            UIParticleSystem[] uIParticleSystem10 = particlego10.GetComponentsInChildren<UIParticleSystem>();
            uIParticleSystem10[0].enabled = false;
            uIParticleSystem10[1].enabled = false;
            uIParticleSystem10[2].enabled = false;
            uIParticleSystem10[3].enabled = false;
            uIParticleSystem10[4].enabled = false;
            uIParticleSystem10[5].enabled = false;
            uIParticleSystem10[6].enabled = false;
            uIParticleSystem10[7].enabled = false;
            GameObject particlego11 = GameObject.Find("Sparks11");
            UIParticleSystem[] uIParticleSystem11 = particlego11.GetComponentsInChildren<UIParticleSystem>();
            uIParticleSystem11[0].enabled = false;
            uIParticleSystem11[1].enabled = false;
            uIParticleSystem11[2].enabled = false;
            uIParticleSystem11[3].enabled = false;
            uIParticleSystem11[4].enabled = false;
            uIParticleSystem11[5].enabled = false;
            uIParticleSystem11[6].enabled = false;
            uIParticleSystem11[7].enabled = false;
            GameObject particlego12 = GameObject.Find("Sparks12");
            UIParticleSystem[] uIParticleSystem12 = particlego12.GetComponentsInChildren<UIParticleSystem>();
            uIParticleSystem12[0].enabled = false;
            uIParticleSystem12[1].enabled = false;
            uIParticleSystem12[2].enabled = false;
            uIParticleSystem12[3].enabled = false;
            uIParticleSystem12[4].enabled = false;
            uIParticleSystem12[5].enabled = false;
            uIParticleSystem12[6].enabled = false;
            uIParticleSystem12[7].enabled = false;
            // The card number is taken from the second Text (index 1) in this card's own
            // hierarchy, including its own object. Reordering that hierarchy changes which text is
            // read.
            GameObject myObj = this.gameObject;
            Text[] textComponents = myObj.GetComponentsInChildren<Text>();
            string cardname = textComponents[1].text;
            string stringconvert = cardname;
            // cardselected is stored as the raw text before it is parsed. If the text is not an
            // integer, cardselected is already updated and the upgrade canvas already shown when
            // int.Parse throws below.
            GameObject.Find("Main Camera").GetComponent<Collection>().cardselected = stringconvert;

            GameObject go = GameObject.Find("Canvas_Card_Upgrade");
            Canvas canvas = go.GetComponent<Canvas>();
            canvas.enabled = true;

            // Example: a text of "7" gives cardNumber 7. That number then builds the keys
            // "card7cardname", "card7cardtitle", "level7", "card7" and so on.
            int cardNumber = int.Parse(stringconvert);
            GameObject.Find("Main Camera").GetComponent<Collection>().cardbeingupgraded = cardNumber;
            // Each lookup below indexes TheLibrary.strings with a key built from the card number.
            // Every one of these keys must be present for the card, including the active, text and
            // stat entries.
            string cardname2 = "card"+cardNumber+"cardname";
            string cardnamestring = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardname2];
            string cardtitle = "card"+cardNumber+"cardtitle";
            string cardtitlestring = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtitle];
            string cardrarity = "card"+cardNumber+"cardrarity";
            string cardraritystring = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardrarity];
            // The level key has no "card" prefix, e.g. "level7" rather than "card7level".
            string level = "level" + cardNumber;
            string levelstring = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[level];
            string cardactive = "card"+cardNumber+"cardactive";
            string cardactivestring = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardactive];
            string cardtext1 = "card"+cardNumber+"cardtext1";
            string cardtext1string = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext1];
            string cardtext2 = "card"+cardNumber+"cardtext2";
            string cardtext2string = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext2];
            string cardtext3 = "card"+cardNumber+"cardtext3";
            string cardtext3string = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext3];
            string cardtext4 = "card"+cardNumber+"cardtext4";
            string cardtext4string = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardtext4];
            string cardstat1 = "card"+cardNumber+"cardstat1";
            string cardstat1string = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat1];
            string cardstat2 = "card"+cardNumber+"cardstat2";
            string cardstat2string = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat2];
            string cardstat3 = "card"+cardNumber+"cardstat3";
            string cardstat3string = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat3];
            string cardstat4 = "card"+cardNumber+"cardstat4";
            string cardstat4string = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat4];
            string cardstat5 = "card"+cardNumber+"cardstat5";
            string cardstat5string = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstat5];
            string cardPartner = "card"+cardNumber;
            // The plain "card<N>" entry must parse as a number. cardlevelcalc reads and parses the
            // same key again as its first step.
            double cardPartnerInt = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardPartner]);
            // Level must be an integer string. The same value goes to Collection, to
            // cardlevelcalc, and to the stat scaling as a double.
            int cardlvl = int.Parse(levelstring);
            double cardLevel = cardlvl;
            GameObject.Find("Main Camera").GetComponent<Collection>().cardselectedlevel = cardlvl;
            // Runs before the panel is filled. Its parse failures would leave the panel showing
            // the previous card's values.
            cardlevelcalc(cardNumber,cardlvl);
            // "CardUpgrade" must be active for Find to locate it. The text and image arrays are
            // rebuilt on every click, so panel layout changes are picked up without restarting.
            GameObject CardUpgradeTexts = GameObject.Find("CardUpgrade");
            cardtexts = CardUpgradeTexts.GetComponentsInChildren<Text>();
            cardimages = CardUpgradeTexts.GetComponentsInChildren<Image>();
            cardimages[0].color = cardimages[0].color;
            // The rarity string, e.g. "blue", is used directly as a key into TheLibrary.colors.
            // Each rarity value that appears in the strings must therefore have a color entry.
            cardimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardraritystring];
            cardimages[2].color = cardimages[2].color;
            cardimages[3].color = cardimages[3].color;
            // The sprite is loaded from a Resources folder at "Images/<cardname>". Resources.Load
            // returns null when no sprite exists at that path, which leaves the image with no
            // sprite.
            cardimages[4].sprite = Resources.Load<Sprite>("Images/" + cardnamestring);
            // Each stat string must parse as a double under the current culture. A value such as
            // "1.5" parses differently where the comma is the decimal separator.
            double cardstat1num1 = double.Parse(cardstat1string);
            double cardstat2num1 = double.Parse(cardstat2string);
            double cardstat3num1 = double.Parse(cardstat3string);
            double cardstat4num1 = double.Parse(cardstat4string);
            double cardstat5num1 = double.Parse(cardstat5string);
            // Each stat is scaled as base / 10 * level. Example: a base of "50" at level 3 gives
            // 50 / 10 * 3 = 15. At level 0 every stat becomes 0.
            cardstat1num1 = (cardstat1num1/10)*cardLevel;
            cardstat2num1 = (cardstat2num1/10)*cardLevel;
            cardstat3num1 = (cardstat3num1/10)*cardLevel;
            cardstat4num1 = (cardstat4num1/10)*cardLevel;
            cardstat5num1 = (cardstat5num1/10)*cardLevel;
            // The title shows the raw level string, not the parsed number.
            cardtexts[0].text = "Level " + levelstring;
            cardtexts[1].text = cardtitlestring;
            // "{0:n}" uses group separators and two decimals in the current culture. Example: 15
            // shows as "15.00" under en-US. Stats 4 and 5 use "{0:n0}" with no decimals, so 1234.4
            // shows as "1,234". Text indices 2, 4, 6, 8 and 10 are not written here and keep
            // whatever they already hold.
            cardtexts[3].text = string.Format("{0:n}",cardstat1num1);
            cardtexts[5].text = string.Format("{0:n}",cardstat2num1);
            cardtexts[7].text = string.Format("{0:n}",cardstat3num1);
            cardtexts[9].text = string.Format("{0:n0}",cardstat4num1);
            cardtexts[11].text = string.Format("{0:n0}",cardstat5num1);
            // The card number is written back into the panel. Later code can then read which card
            // the panel shows from text index 12.
            cardtexts[12].text = cardNumber.ToString();
            // GetComponentInChildren returns the first active Button found under "CardUpgrade".
            // That one is made interactable again on each click, whatever state it was left in.
            Button UpgradeButton = CardUpgradeTexts.GetComponentInChildren<Button>();
            UpgradeButton.interactable = true;


        }
    }
    /// <summary>
    /// Sets cardsneeded from the card's rarity string and level. For each of the five known
    /// rarities, the nested checks overwrite cardsneeded at every threshold the level passes, so
    /// the deepest one wins. Level L from 1 to 9 yields need&lt;rarity&gt;&lt;L&gt;, level 10 or
    /// more yields 0, and level 0 or below keeps the default of 1. Example: green at level 4 parses
    /// needgreen1 through needgreen4 in turn and keeps needgreen4. Every lower key is therefore
    /// parsed too and must exist and be an integer.
    /// </summary>
    void cardlevelcalc(int cardNumber, int cardLevel)
    {
        string card = "card"+cardNumber;
        // This parse runs before any rarity check. A non-numeric "card<N>" entry throws here, and
        // cardsneeded keeps its value from the previous call.
        double cardcount = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[card]);
        string rarity = "card"+cardNumber+"cardrarity";
        // The rarity is compared by exact, case-sensitive equality. A value such as "White" or
        // "gold" matches no block and leaves cardsneeded at 1.
        string rarity2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[rarity];
        // This default covers an unknown rarity and a level below 1.
        cardsneeded = 1;

        // The five rarity blocks are separate ifs, but all compare the same string for equality,
        // so at most one of them runs.
        if(rarity2 == "white")
        {
            if(cardLevel >= 1)
            {
                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite1"]);
                if(cardLevel >= 2)
                {
                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite2"]);
                    if(cardLevel >= 3)
                    {
                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite3"]);
                        if(cardLevel >= 4)
                        {
                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite4"]);
                            if(cardLevel >= 5)
                            {
                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite5"]);
                                if(cardLevel >= 6)
                                {
                                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite6"]);
                                    if(cardLevel >= 7)
                                    {
                                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite7"]);
                                        if(cardLevel >= 8)
                                        {
                                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite8"]);
                                            if(cardLevel >= 9)
                                            {
                                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needwhite9"]);
                                                if(cardLevel >= 10)
                                                {
                                                    // At level 10 or more no library value is used, and
                                                    // the count needed becomes 0.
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
        // Same ladder as white, using keys needgreen1 to needgreen9.
        if(rarity2 == "green")
        {
            if(cardLevel >= 1)
            {
                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen1"]);
                if(cardLevel >= 2)
                {
                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen2"]);
                    if(cardLevel >= 3)
                    {
                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen3"]);
                        if(cardLevel >= 4)
                        {
                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen4"]);
                            if(cardLevel >= 5)
                            {
                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen5"]);
                                if(cardLevel >= 6)
                                {
                                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen6"]);
                                    if(cardLevel >= 7)
                                    {
                                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen7"]);
                                        if(cardLevel >= 8)
                                        {
                                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen8"]);
                                            if(cardLevel >= 9)
                                            {
                                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needgreen9"]);
                                                if(cardLevel >= 10)
                                                {
                                                    // Green cards at level 10 or above also need 0.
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
        // Same ladder, using keys needblue1 to needblue9.
        if(rarity2 == "blue")
        {
            if(cardLevel >= 1)
            {
                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue1"]);
                if(cardLevel >= 2)
                {
                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue2"]);
                    if(cardLevel >= 3)
                    {
                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue3"]);
                        if(cardLevel >= 4)
                        {
                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue4"]);
                            if(cardLevel >= 5)
                            {
                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue5"]);
                                if(cardLevel >= 6)
                                {
                                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue6"]);
                                    if(cardLevel >= 7)
                                    {
                                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue7"]);
                                        if(cardLevel >= 8)
                                        {
                                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue8"]);
                                            if(cardLevel >= 9)
                                            {
                                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needblue9"]);
                                                if(cardLevel >= 10)
                                                {
                                                    // Blue cards at level 10 or above need 0.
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
        // Same ladder, using keys needpurple1 to needpurple9.
        if(rarity2 == "purple")
        {
            if(cardLevel >= 1)
            {
                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple1"]);
                if(cardLevel >= 2)
                {
                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple2"]);
                    if(cardLevel >= 3)
                    {
                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple3"]);
                        if(cardLevel >= 4)
                        {
                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple4"]);
                            if(cardLevel >= 5)
                            {
                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple5"]);
                                if(cardLevel >= 6)
                                {
                                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple6"]);
                                    if(cardLevel >= 7)
                                    {
                                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple7"]);
                                        if(cardLevel >= 8)
                                        {
                                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple8"]);
                                            if(cardLevel >= 9)
                                            {
                                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needpurple9"]);
                                                if(cardLevel >= 10)
                                                {
                                                    // Purple cards at level 10 or above need 0.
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
        // Same ladder, using keys needorange1 to needorange9. This is the last rarity checked. Any
        // other rarity string leaves cardsneeded at the default of 1.
        if(rarity2 == "orange")
        {
            if(cardLevel >= 1)
            {
                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange1"]);
                if(cardLevel >= 2)
                {
                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange2"]);
                    if(cardLevel >= 3)
                    {
                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange3"]);
                        if(cardLevel >= 4)
                        {
                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange4"]);
                            if(cardLevel >= 5)
                            {
                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange5"]);
                                if(cardLevel >= 6)
                                {
                                    cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange6"]);
                                    if(cardLevel >= 7)
                                    {
                                        cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange7"]);
                                        if(cardLevel >= 8)
                                        {
                                            cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange8"]);
                                            if(cardLevel >= 9)
                                            {
                                                cardsneeded = int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["needorange9"]);
                                                if(cardLevel >= 10)
                                                {
                                                    // Orange cards at level 10 or above need 0, the same
                                                    // cap as every other rarity.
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
}
