using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Draggable : MonoBehaviour
{
    /// <summary>
    /// The place the item started, read once in Start; EndDrag always moves the item back here.
    /// </summary>
    Vector2 position;

    void Start()
    {
        position = transform.position;
    }
    void Update()
    {
        
               
    }

    public void Dragging()
    {
        Image dropzoneitem = this.GetComponent<Image>();                                                //gets the image
        // Turned off so the dragged image does not block raycasts to the slot under the pointer.
        // EndDrag turns it back on.
        dropzoneitem.raycastTarget = false;

        string itemvalue = this.name + "itemvalue";                                                // sets name of item to get its value
        string value = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue];// Gets the value from the library

        // A value of "0" leaves the item in place, but raycasts stay off until EndDrag.
        if (value == "0")                                                                                   //if there is no value then do nothing
        {
        }
        else
        {
            transform.position = Input.mousePosition;                                                        //sets the position of the card to be on the mouse
            string itemtype = this.name + "type";                                                // sets name of item to get its type
            string type = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemtype];// Gets the type from the library
            // All three weapon types light up the single "Weapon" slot.
            if (type == "Axe" || type == "Sword" || type == "Staff")
                type = "Weapon";
            GameObject gg2 = GameObject.Find(type);                                                           //finds the correct equipmnt
            Image newimage = gg2.GetComponent<Image>();                                                  //get the image


            newimage.color = new Color32(111,249,0,255);
        }
    }

    public void EndDrag()
    {
        Image dropzoneitem = this.GetComponent<Image>();                                                //gets the image
        dropzoneitem.raycastTarget = true;
        transform.position = position;

        Canvas canvas = this.GetComponentInChildren<Canvas>();

        canvas.enabled = false;


        // Every slot is reset to white, whichever one was lit. Each name must match an object in
        // the scene, or Find returns null and the loop throws.
        string[] elements = { "Helm", "Chest", "Legs", "Shield", "Ring", "Belt", "Boots", "Weapon" };
        for (int i = 0, count = 8; i < count; i++)
        {

            GameObject gg1 = GameObject.Find(elements[i]);                                                           //gets the equipment slot

            Image yy = gg1.GetComponent<Image>();                                                  //get  the inage of the thing

            yy.color = new Color32(255, 255, 255, 255);
        }
    }
}
