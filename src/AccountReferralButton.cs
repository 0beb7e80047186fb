/*
 * Click handler on each referral panel. It passes the panel's referral id to the Account component
 * on the Main Camera, which then starts the claim.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AccountReferralButton : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler{

	public void OnPointerDown(PointerEventData eventData) {}

	public void OnPointerClick (PointerEventData eventData) {
		Debug.Log("referral button clicked");
		Text[] textDisplays = (Text[])gameObject.GetComponentsInChildren<Text>();

		string referralid = textDisplays[2].text;
		// The id must be stored first, because ClaimForReferral posts whatever
		// referralbuttonnumber holds.
		GameObject.Find("Main Camera").GetComponent<Account>().referralbuttonnumber = referralid;
		GameObject.Find("Main Camera").GetComponent<Account>().ClaimForReferral();

	}

	public void OnPointerUp(PointerEventData eventData) {}

	public void clickMe () {
		
	}
}
