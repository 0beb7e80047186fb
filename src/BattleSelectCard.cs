/*
 * Scales a card up and down as the pointer hovers over it and presses it, and records the clicked
 * card's label as the current player's pick. Each handler changes the x and y scale by 0.1, so
 * from a base of 1, hovering gives 1.1, pressing 1.0, releasing 1.1 and leaving 1.0. A click turns
 * off this component on the three card objects, then writes the label into the shared strings
 * table held by "Main Library".
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BattleSelectCard : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        GameObject current = GameObject.Find(this.name);
        Transform current_transform = current.transform;
        current_transform.localScale -= new Vector3(0.1f, 0.1f, 0.0f);
    }

    public void OnPointerClick(PointerEventData eventData)
    {

        // Disable selecting more cards after player selects
        GameObject child_script1 = GameObject.Find("CardSelect1");
        BattleSelectCard main_script1 = child_script1.GetComponent<BattleSelectCard>();
        main_script1.enabled = false;

        GameObject child_script2 = GameObject.Find("CardSelect2");
        BattleSelectCard main_script2 = child_script2.GetComponent<BattleSelectCard>();
        main_script2.enabled = false;

        GameObject child_script3 = GameObject.Find("CardSelect3");
        BattleSelectCard main_script3 = child_script3.GetComponent<BattleSelectCard>();
        main_script3.enabled = false;

        GameObject current = GameObject.Find(eventData.pointerPress.gameObject.name);

        // Hardcoded for text shown on the cards
        Text[] cardpicked_text = current.GetComponentsInChildren<Text>();

        // Index 12 is the thirteenth Text found in depth-first child order, so the card needs at
        // least thirteen Text children or this throws.
        string selected_name = cardpicked_text[12].text;

        // Set current player's selected card -- eg "p1cselected" : selected_name

        string player_number = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playernumber"];
        string selected_string = "p" + player_number + "cselected";

        // Overwrites any earlier pick stored under the same player key.
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[selected_string] = selected_name;

        eventData.Reset();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        GameObject current = GameObject.Find(this.name);
        Transform current_transform = current.transform;
        // Undoes the shrink from the press, so a held card returns to its hover size.
        current_transform.localScale += new Vector3(0.1f, 0.1f, 0.0f);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        GameObject current = GameObject.Find(this.name);
        Transform current_transform = current.transform;
        current_transform.localScale += new Vector3(0.1f, 0.1f, 0.0f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {


        GameObject current = GameObject.Find(this.name);
        Transform current_transform = current.transform;
        // Undoes the enlargement from entering, returning the card to its base size.
        current_transform.localScale -= new Vector3(0.1f, 0.1f, 0.0f);
    }
}
