/*
 * On click, takes the name of the object that received the press and looks up a scene object by
 * that name; the down and up handlers do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class CardSelected : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    private GameObject gameObjectClicked;


    public void OnPointerDown(PointerEventData eventData)
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        string nameOfSelectedObject= eventData.pointerPress.name;
        // GameObject.Find only searches active objects and returns the first match, so a duplicate
        // name can resolve to a different object than the one pressed.
        GameObject objSelected= GameObject.Find(nameOfSelectedObject);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }

}//end of script
