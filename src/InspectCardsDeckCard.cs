/*
 * When a deck card is clicked, this reads the card's number from the card's own Text children. It
 * stores that number and the card's level on the Deck component of the "Main Camera" object, shows
 * the "Canvas_Card_Details" canvas, and fills the "CardInspect" panel with the card's level,
 * title, rarity color, sprite and five level-scaled stats. Every value comes from the strings and
 * colors lookups of TheLibrary on "Main Library", keyed by strings built from the card number,
 * such as "card7cardname". cardlevelcalc then sets cardsneeded from keys chosen by rarity and
 * level. Scene objects are found by name on every click, and panel slots are picked by the order
 * of child components.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Unity's event system calls the three pointer handlers when the object this component sits on
/// receives pointer input, which needs an EventSystem in the scene and a raycast target on the
/// object.
/// </summary>
public class InspectCardsDeckCard : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler {
    /// <summary>
    /// Text components of the "CardInspect" panel in hierarchy order, fetched again on each click;
    /// the index used decides which label is written.
    /// </summary>
    UnityEngine.UI.Text[] cardtexts;
    /// <summary>
    /// Image components of the "CardInspect" panel in hierarchy order; index 1 takes the rarity
    /// color and index 4 the card sprite.
    /// </summary>
    UnityEngine.UI.Image[] cardimages;
    /// <summary>
    /// Set by cardlevelcalc from the card's rarity and level: 1 when no rarity branch applies, and
    /// 0 once the level reaches 10.
    /// </summary>
    int cardsneeded;
    GameObject gameObjectClicked;

    /// <summary>
    /// Left empty, so pressing on the card does nothing by itself; the work happens in
    /// OnPointerClick.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData) {
    }

    public void OnPointerClick(PointerEventData eventData) {
        // pointerPress is the object the event system recorded as pressed; its name is only
        // logged.
        Debug.Log("Card clicked was: " + eventData.pointerPress.name);
        GameObject gameObjectClicked = gameObject;
        // GetComponentsInChildren returns the Text on this object and on its active descendants in
        // hierarchy order, so the position of the card number depends on the layout of the card
        // object.
        Text[] textfinder = gameObjectClicked.GetComponentsInChildren<Text>();
        // Index 12 is the thirteenth Text; a card with fewer Text components throws
        // IndexOutOfRangeException here, before the Deck or any panel is changed.
        string cardnumber = textfinder[12].text;
        Debug.Log("Card cardnumber was: " + cardnumber);
        string cardnumbertransfer = cardnumber;
        // Deck receives the raw string before it is parsed, so a value like "007" reaches Deck
        // unchanged while the lookups below use 7.
        GameObject.Find("Main Camera").GetComponent<Deck>().cardselected = cardnumbertransfer;
        // GameObject.Find only returns active objects, so the details canvas object must stay
        // active; it is shown by enabling its Canvas component rather than by activating the
        // object.
        GameObject cardclicked = GameObject.Find("Canvas_Card_Details");
        Canvas cardoptions = cardclicked.GetComponent<Canvas>();
        cardoptions.enabled = true;
        // int.Parse throws FormatException on text that is not an integer, which ends the handler
        // after the canvas has already been enabled. Leading zeros are dropped, so "007" builds
        // keys such as "card7cardname".
        int cardnumberint = int.Parse(cardnumber);
        string cardstringname = "card" + cardnumberint + "cardname";
        // Each lookup below repeats GameObject.Find and GetComponent for "Main Library". The keys
        // follow the pattern "card" + number + field name.
        string cardname = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstringname];
        string boostertitlestring = "card" + cardnumberint + "cardtitle";
        string boostertitle = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[boostertitlestring];
        string rarityboostervariable = "card" + cardnumberint + "cardrarity";
        string boosterrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[rarityboostervariable];
        // The level key has no "card" prefix, so card 7's level is read from "level7".
        string cardlevelstring = "level" + cardnumberint;
        string cardlevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardlevelstring];
        string cardactivestring = "card" + cardnumberint + "cardactive"; 
        string cardactivebool = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardactivestring];
        string cardstringtext1 = "card" + cardnumberint + "cardtext1";
        string cardtext1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstringtext1];
        string cardstringtext2 = "card" + cardnumberint + "cardtext2";
        string cardtext2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstringtext2];
        string cardstringtext3 = "card" + cardnumberint + "cardtext3";
        string cardtext3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstringtext3];
        string cardstringtext4 = "card" + cardnumberint + "cardtext4";
        string cardtext4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstringtext4];
        string cardstringcardstat1 = "card" + cardnumberint + "cardstat1";
        string cardstat1 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstringcardstat1];
        string cardstringcardstat2 = "card" + cardnumberint + "cardstat2";
        string cardstat2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstringcardstat2];
        string cardstringcardstat3 = "card" + cardnumberint + "cardstat3";
        string cardstat3 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstringcardstat3];
        string cardstringcardstat4 = "card" + cardnumberint + "cardstat4";
        string cardstat4 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstringcardstat4];
        string cardstringcardstat5 = "card" + cardnumberint + "cardstat5";
        string cardstat5 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardstringcardstat5];
        string cardcountnameString = "card" + cardnumberint;
        // The value under "card" + number is parsed as a double; text that is not a number throws
        // FormatException here.
        double cardcount = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardcountnameString]);
        // The level must be an integer string. It is stored on Deck and passed to cardlevelcalc
        // before the inspect panel is touched, so a parse failure inside cardlevelcalc leaves the
        // panel showing whatever it showed before.
        int cardlevelint = int.Parse(cardlevel);
        int cardlevelassigner1 = cardlevelint;
        GameObject.Find("Main Camera").GetComponent<Deck>().cardselectedlevel = cardlevelassigner1;
        cardlevelcalc(cardnumberint, cardlevelint);


        // "CardInspect" must be active to be found. Its Text and Image arrays are fetched on each
        // click and kept in the fields.
        GameObject g_cardinspect = GameObject.Find("CardInspect");
        cardtexts = g_cardinspect.GetComponentsInChildren<UnityEngine.UI.Text>();
        cardimages = g_cardinspect.GetComponentsInChildren<UnityEngine.UI.Image>();
        cardimages[0].color = cardimages[0].color;
        // The rarity string, for example "green", is also the key into the library's colors
        // lookup, so each rarity value used by a card needs a matching color entry.
        cardimages[1].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[boosterrarity];
        cardimages[2].color = cardimages[2].color;
        cardimages[3].color = cardimages[3].color;
        // Resources.Load searches Resources folders for "Images/" plus the card name and returns
        // null when no sprite matches, which leaves the image without a sprite.
        cardimages[4].sprite = Resources.Load<Sprite>("Images/" + cardname);
        // double.Parse uses the current culture, so the decimal separator in stored stats must
        // match it.
        double cardstat1Double = double.Parse(cardstat1);
        double cardstat2Double = double.Parse(cardstat2);
        double cardstat3Double = double.Parse(cardstat3);
        double cardstat4Double = double.Parse(cardstat4);
        double cardstat5Double = double.Parse(cardstat5);
        // Stats 1 and 2 are raised to at least 0.1 before scaling. Stat 3 is raised only when it
        // is positive, so a zero stat 3 stays zero and shows as 0.00.
        if (cardstat1Double < 0.1)
        {
            cardstat1Double = 0.1;
        }
        if (cardstat2Double < 0.1)
        {
            cardstat2Double = 0.1;
        }
        if (cardstat3Double > 0 && cardstat3Double < 0.1)
        {
            cardstat3Double = 0.1;
        }
        // Scaling divides by 10 and multiplies by the level, so at level 10 the stored value is
        // shown unchanged. For example, 2.5 at level 4 gives 2.5 / 10 * 4 = 1.0, and a floored 0.1
        // at level 1 becomes 0.01.
        cardstat1Double = cardstat1Double / 10 * cardlevelint;

        cardstat2Double = cardstat2Double / 10 * cardlevelint;

        cardstat3Double = cardstat3Double / 10 * cardlevelint;

        cardstat4Double = cardstat4Double / 10 * cardlevelint;
        cardstat5Double = cardstat5Double / 10 * cardlevelint;

        // Stats 4 and 5 are floored after scaling rather than before, so they never show less than
        // 1. For example, a stored 5 at level 1 scales to 0.5 and is raised to 1.
        if (cardstat4Double < 1)
        {
            cardstat4Double = 1;
        }
        if (cardstat5Double < 1)
        {
            cardstat5Double = 1;
        }

        // The level label shows the raw level string from the library, not the parsed integer.
        cardtexts[0].text = "Level " + cardlevel;
        cardtexts[1].text = boostertitle;
        // "{0:n}" gives two decimals with group separators, so 1234.5 becomes "1,234.50" under an
        // English culture. Stats 4 and 5 use "{0:n0}" and are rounded to whole numbers. Text slots
        // 2, 4, 6, 8 and 10 are not written here.
        cardtexts[3].text = string.Format("{0:n}", cardstat1Double);
        cardtexts[5].text = string.Format("{0:n}", cardstat2Double);
        cardtexts[7].text = string.Format("{0:n}", cardstat3Double);
        cardtexts[9].text = string.Format("{0:n0}", cardstat4Double);
        cardtexts[11].text = string.Format("{0:n0}", cardstat5Double);
        // Slot 12 of the inspect panel gets the parsed number, the same slot index from which the
        // card's own number was read, so "007" on the card is written here as "7".
        cardtexts[12].text = cardnumberint.ToString();

        eventData.Reset();
    }
    /// <summary>
    /// Sets cardsneeded from the card's rarity and level by reading "need" + rarity + step keys,
    /// where the step is the level capped at 9; level 10 and above gives 0. Each nested check
    /// overwrites the previous value, so only the deepest key reached counts. For example, a green
    /// card at level 3 reads needgreen1, needgreen2 and needgreen3, and ends with needgreen3's
    /// value.
    /// </summary>
    void cardlevelcalc(int cardNumber, int cardLevel)
    {
        string cardcountnameString = "card" + cardNumber;
        // The card's count entry is parsed here as in OnPointerClick; a non-numeric entry throws
        // FormatException.
        double cardcount = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardcountnameString]);

        string rarityboostervariable = "card" + cardNumber + "cardrarity";
        // The rarity is read again from the library rather than passed in by the caller.
        string boosterrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[rarityboostervariable];

        // This default stays when the rarity matches none of the five names below or the level is
        // below 1, which includes zero and negative levels.
        cardsneeded = 1;

        //cardlevels
        if (boosterrarity == "white" && cardLevel >= 1)
        {
            // White branch. Each int.Parse throws FormatException if the stored need value is not
            // an integer, and the exception propagates out of OnPointerClick.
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
                                                // At level 10 or higher the need is 0, but the white
                                                // values for steps 1 to 9 are still parsed on the
                                                // way, so each of them must be valid.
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
        // Green branch, built the same way with needgreen keys. The rarity checks are separate
        // ifs, but the names differ, so at most one branch runs. The comparison is case-sensitive,
        // so "Green" matches no branch and cardsneeded stays 1.
        if (boosterrarity == "green" && cardLevel >= 1)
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
                                                // Same level-10 cutoff as the white branch.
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
        // Blue branch, reading needblue1 to needblue9.
        if (boosterrarity == "blue" && cardLevel >= 1)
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
        // Purple branch, reading needpurple1 to needpurple9.
        if (boosterrarity == "purple" && cardLevel >= 1)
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
        // Orange branch, the last check; after it the method returns with cardsneeded holding its
        // final value.
        if (boosterrarity == "orange" && cardLevel >= 1)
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
    /// <summary>
    /// Empty like OnPointerDown, so releasing the pointer triggers nothing here.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {

    }
}
