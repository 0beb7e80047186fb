/*
 * Handles drops onto a deck box and keeps the boxes in step with the TheLibrary string table. A
 * card dragged from another deck slot is swapped with this box through the MovingDino object, and
 * both slot entries in the library are exchanged. A card dropped from the collection gets its
 * sprite here, and the card it displaces is freed. A short coroutine then marks the new card as in
 * use and writes its number, level and rarity colour. The card's ScrollRect.vertical flag serves
 * as its availability marker: false means in use.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

public class DropZone : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    private int cardlevel = 1;
    /// <summary>
    /// Shared with DelayCardChanges, which reuses it for the chosen card's images.
    /// </summary>
    Image[] newImage;
    /// <summary>
    /// Number shown in this box's second text; zero means the box was empty.
    /// </summary>
    double cardreplacednumber;
    /// <summary>
    /// Slot number read from this box's third text in OnDrop and read again later by
    /// DelayCardChanges. The coroutine therefore depends on OnDrop setting it first.
    /// </summary>
    double dropzone;

    /// <summary>
    /// Names of the deck slot objects. A dragged object with one of these names came from another
    /// deck box, not from the collection.
    /// </summary>
    string[] deckNumbers = { "deck1", "deck2","deck3", "deck4", "deck5", "deck6", "deck7", "deck8", "deck9",
    "deck10", "deck11", "deck12", "deck13", "deck14", "deck15", "deck16", "deck17", "deck18", "deck19", "deck20",
    "deck21", "deck22", "deck23", "deck24", "deck25", "deck26", "deck27", "deck28", "deck29", "deck30" };


    public void OnPointerEnter(PointerEventData eventData)
    {
        if (eventData.pointerDrag == null)
        {
            return;
        }

    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (eventData.pointerDrag == null)
        {
            return;
        }
    }

    public void OnDrop(PointerEventData eventData)
    {
        // Resolves the dragged object again by name, so it finds the first active object carrying
        // that name.
        GameObject objectdragged = GameObject.Find(eventData.pointerDrag.name);             //Identifies the object being dragged
     
        //If the object dropped on the apporpriate back panel
        if (deckNumbers.Contains((eventData.pointerDrag.name)))
        {
            if ((eventData.pointerDrag.name)=="ScrollViewHand")
            {
                return;
            }
            Text[] Swaptexts = gameObject.GetComponentsInChildren<Text>();                          
            // Example: a second text of "7" parses to 7. A value of 0 leaves the box as it is, and
            // anything else triggers the swap.
            cardreplacednumber = double.Parse((Swaptexts[1].text).ToString());             //Gets the card number of the card already in the box

            //If this is the first card onto the emoty panel then do nothing (card has already been added)
            if (cardreplacednumber == 0)
            { }
            else
            {
                DeckSwapCards();
            }
        }
        
        // Else the card has been dropped onto a blank card box
        else
        { 
            GameObject Vertical = GameObject.Find("VerticalLayoutCard");

        
            // Only the local y is zeroed, so the dragged object returns to its parent's line but
            // keeps its x.
            Vector3 temp = objectdragged.transform.localPosition;
            temp.y = 0;
            objectdragged.transform.localPosition = temp;

            if ((eventData.pointerDrag.name) == "ScrollViewHand")
            {
                return;
            }
            else
            {


                // Vertical stays true while the collection card is free. DelayCardChanges sets it
                // to false once the card is placed, so a card already in a deck is ignored here.
                bool active = objectdragged.GetComponent<ScrollRect>().vertical;         //Get back pannel for the selected card in the collection

                //If the card is already in use then do nothing
                if (active == true)
                {
                    Image[] newImage = gameObject.GetComponentsInChildren<Image>();         //Gets Images
                    // Loads the sprite stored in Resources under Images with the dragged object's
                    // name.
                    newImage[2].sprite = Resources.Load<Sprite>("Images/" + eventData.pointerDrag.name);
                    Text[] texts = gameObject.GetComponentsInChildren<Text>();              //Gets texts
                                                                                            

                    //Gets the card number
                    cardreplacednumber = double.Parse((texts[1].text).ToString());
                    dropzone = double.Parse((texts[2].text).ToString());


                // Stores the dragged card's name in the library so the coroutine can look it up
                // again after its delay.
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["cardchangevariable"] = eventData.pointerDrag.name;

                // The coroutine body runs at least a frame later. The rest of this method
                // therefore finishes first and frees the displaced card before the new one is
                // marked in use.
                StartCoroutine(DelayCardChanges());

                //If this is the first card onto the empty panel then enable inspecting it
                if (cardreplacednumber == 0)
                    {
                        
                        gameObject.GetComponent<InspectCardsDeck>().enabled = true;
                        
                    }
                    else
                    {
                        // A double of 7 formats as "7", so this key becomes "card7cardname".
                        string cardname = "card" + cardreplacednumber + "cardname";
                        string cardreplace = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardname];

                        //If the card removed already isnt present then do nothing!
                        if (GameObject.Find(cardreplace) == null)
                        { }
                        else
                        {
                            // Frees the displaced collection card: its availability flag comes
                            // back, images 3 and 4 return to white, and its in-use entry becomes
                            // "blank".
                            GameObject cardchange = GameObject.Find(cardreplace);
                            cardchange.GetComponent<ScrollRect>().vertical = true;
                            newImage = cardchange.GetComponentsInChildren<Image>();
                            newImage[3].color = new Color(1f, 1f, 1f);
                            newImage[4].color = new Color(1f, 1f, 1f);

                            string cardinuse = "card" + cardreplacednumber + "inuse";
                            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardinuse] = "blank";
                        }
                    }
                }
                else
                { 
                    
                }
             }
        }
    }

    IEnumerator DelayCardChanges()
    {
        // Resumes on the first frame after at least 0.01 seconds of scaled time have passed.
        yield return new WaitForSeconds(0.01f);

        string newcardchosen = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["cardchangevariable"];
        GameObject chosenCard = GameObject.Find(newcardchosen);
        // Marks the chosen card as in use and greys images 3 and 4. This reverses what OnDrop does
        // for a displaced card.
        chosenCard.GetComponent<ScrollRect>().vertical = false;
        newImage = chosenCard.GetComponentsInChildren<Image>();
        newImage[3].color = new Color(0.4f, 0.4f, 0.4f);
        newImage[4].color = new Color(0.2f, 0.2f, 0.2f);
        Text[] cardtext = chosenCard.GetComponentsInChildren<Text>();
        // The card's number is taken from its thirteenth Text component.
        string cardnumber = cardtext[12].text;
        string cardname = cardtext[1].text;


        // Example: if dropzone is 3, the key is "deck3", and it now holds the new card's number.
        string cardreplacedslot = "deck" + dropzone;
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardreplacedslot] = cardnumber;

        string cardinuse = "card" + cardnumber + "inuse";
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardinuse] = "inuse";


        //Get rarity name of card
        string rarity = "card" + cardnumber + "cardrarity";
        // The rarity name keys the library's colour table, which tints this box's first image.
        string cardrarity = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[rarity];
        //Gets correct rarity color
        Image[] cardimages = gameObject.GetComponentsInChildren<Image>();

        //Sets the correct color
        cardimages[0].color = GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];

              


        string level = "level" + cardnumber;
        // This local replaces the cardlevel field within the coroutine, so the text shows the
        // library's level string.
        string cardlevel = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[level];
             
        Text[] cardtexts = gameObject.GetComponentsInChildren<Text>();


        cardtexts[0].text = "Level " + cardlevel;
        cardtexts[1].text = cardnumber;
    
    }




   

    // Changes the decks screen
    private void DeckSwapCards()
    {
        Image[] Swapimages = GetComponentsInChildren<Image>();
        Text[] Swaptexts = GetComponentsInChildren<Text>();

       
        // These are cached before the next lines overwrite them with MovingDino's values. The
        // origin slot later receives the cached values.
        string name = Swaptexts[0].text;
        string num = Swaptexts[1].text;
        string slot = Swaptexts[2].text;
        Sprite image = Swapimages[2].sprite;
        Color color = Swapimages[0].color;

        GameObject thecard = GameObject.Find("MovingDino");
        Image[] thecardimage = thecard.GetComponentsInChildren<Image>();
        Text[] thecardtext = thecard.GetComponentsInChildren<Text>();

        // The slot label in the third text is not swapped, so each box keeps its own slot number.
        Swaptexts[0].text = thecardtext[0].text;
        Swaptexts[1].text = thecardtext[1].text;
        Swapimages[2].sprite = thecardimage[2].sprite;
        Swapimages[0].color = thecardimage[0].color;


        string text2 = thecardtext[2].text;
        // MovingDino's third text holds the slot number of the box the drag began in; for example,
        // "5" names the object "deck5".
        string findback = "deck" + text2;

        GameObject moveback = GameObject.Find(findback);
        Image[] moveimage = moveback.GetComponentsInChildren<Image>();
        Text[] movetext = moveback.GetComponentsInChildren<Text>();

        movetext[0].text = name;
        movetext[1].text = num;
        moveimage[2].sprite = image;
        moveimage[0].color = color;

        // The deck slots in the library swap too, since the deck save sends them.
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck" + slot] = Swaptexts[1].text;
        // Example: this box is slot 3 holding 7, and the dragged card came from slot 5 holding 12.
        // The library ends with deck3 as 12 and deck5 as 7.
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[findback] = num;
    }

}
