/*
 * Forwards a menu button click to the MainMenu on "Main Camera": the first child Text's label
 * becomes menuOption, so each label must exactly match a name that menuSelected checks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class MainMenuButtons : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler {
	
	public void OnPointerDown(PointerEventData eventData)
  {
	} 
  
  public void OnPointerClick(PointerEventData eventData)
  {
	Text txt = GetComponentInChildren<Text>();
	String myCallCode = txt.text;
	GameObject.Find("Main Camera").GetComponent<MainMenu>().menuOption=myCallCode;
	GameObject.Find("Main Camera").GetComponent<MainMenu>().menuSelected();
		eventData.Reset();
  }
 public void OnPointerUp(PointerEventData eventData)
 {
 }
}
