/*
 * Grows the object named "BattleLogButton" by 0.1 on x and y while the pointer is over this
 * script's object, and shrinks it back on exit. The down, click and up handlers do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MouseOverResizer : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler {
public void OnPointerDown(PointerEventData eventData)
  {
  }
    public void OnPointerClick(PointerEventData eventData)
  {
  }
 public void OnPointerUp(PointerEventData eventData)
 {
 }
 public void OnPointerEnter(PointerEventData eventData){
  GameObject battlelogenlarge = GameObject.Find("BattleLogButton");
		Transform ThePosition =battlelogenlarge.transform;
		// Adding and then subtracting the same step returns the scale to its start, for example 1
		// to 1.1 and back to 1, as long as each enter is paired with an exit.
		ThePosition.localScale+=new Vector3(0.1f, 0.1f, 0f);
 }
 public void OnPointerExit(PointerEventData eventData){
  GameObject battlelogensmall = GameObject.Find("BattleLogButton");
		Transform ThePosition =battlelogensmall.transform;
		ThePosition.localScale-=new Vector3(0.1f, 0.1f, 0f);
 }
}
