/*
 * Drives the account screen. On start it fills the gem, coin and referral-code labels from the
 * library's shared dictionaries, shows or hides the canvas for entering a referrer, and builds one
 * panel per referral entry. Each button handler posts a form with the user ID to a server script
 * and starts a coroutine that waits for the reply. Only an exact reply text changes state. On
 * success the coroutines rewrite the library's coin string and the coin label, so those
 * dictionaries are the state shared with other screens. ClaimForReferral needs
 * referralbuttonnumber to be set before it is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Account : MonoBehaviour {

	/// <summary>
	/// Reward amount as text. It is read once in Start and parsed again by each success handler
	/// that adds it to the coin total.
	/// </summary>
	private string referralreward;
	/// <summary>
	/// Id of the referral panel whose button was clicked last. AccountReferralButton sets it just
	/// before calling ClaimForReferral.
	/// </summary>
	public string referralbuttonnumber;

	private bool showCredits;

	// Use this for initialization
	void Start () {
		GameObject newTextObj = GameObject.Find("GemsText");
		Text newText = newTextObj.GetComponent<Text>();
		newText.text = string.Format("{0:n0}",GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["gems"]);

		GameObject newTextObj2 = GameObject.Find("CoinsText");
		Text newText2 = newTextObj2.GetComponent<Text>();
		newText2.text = string.Format("{0:n0}",GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);

		GameObject newTextObj3 = GameObject.Find("RAFcode");
		Text newText3 = newTextObj3.GetComponent<Text>();
		newText3.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["hash"];

		// This one value is the reward shown in the message below, shown in every referral panel,
		// and credited when a referrer is accepted.
		referralreward = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["shopcost2:"];
		
		// Parsed so the message can print it with group separators, for example 2500 shown as
		// "2,500" under an English culture.
		double refreward = double.Parse(referralreward);
		
		GameObject newTextObj4 = GameObject.Find("content");
		Text newText4 = newTextObj4.GetComponent<Text>();
		newText4.text = "Share your referral code with friends.\nWhen they enter your code you both receive "+string.Format("{0:n0}",refreward)+" coins.";

		MyReferrer();
		// ReferralUpdate reads referralreward, so it has to run after that field is assigned
		// above.
		ReferralUpdate();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// A stored referrer of "0" means none has been recorded, so the input canvas is shown. Any
	/// other value hides it.
	/// </summary>
	private void MyReferrer(){
		string gotReferrer = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["referrer"];
		if (gotReferrer == "0") {
			GameObject referrer = GameObject.Find("Canvas_Refefferer");
			Canvas refer = referrer.GetComponent<Canvas>();
			refer.enabled = true;	
		} else {
			GameObject referrer = GameObject.Find("Canvas_Refefferer");
			Canvas refer = referrer.GetComponent<Canvas>();
			refer.enabled = false;	
		}

		
	}

	/// <summary>
	/// Entering the player's own code is refused locally by writing a message into the input box.
	/// Any other code is posted, and submitReferrer handles the reply.
	/// </summary>
	public void SubmitReferrerInfo () {

		GameObject referrerinput = GameObject.Find("MyReferrer");
		string referrerstring = referrerinput.GetComponent<InputField>().text;

		if (referrerstring == GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["hash"]) {
			referrerinput.GetComponent<InputField>().text = "You cannot refer yourself";	
		} else {




       	WWWForm AddData = new WWWForm ();
		AddData.AddField ("ID", SceneDataShare.userID);
		AddData.AddField("Type","submitreferrer");
		AddData.AddField ("Value", referrerstring);
		string url = "https://games.example/unityttdinoreferrals.php";
		WWW www = new WWW (url, AddData);
		StartCoroutine (submitReferrer (www));
		}
	}

	/// <summary>
	/// Yields until the request finishes. Only a reply of exactly "success" with no error marks the
	/// referrer as set, hides the canvas and credits one reward.
	/// </summary>
	IEnumerator submitReferrer(WWW w) {
		yield return w;
		Debug.Log(w.text);
		if (w.error == null && w.text == "success") {
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["referrer"] = "1";			
			
			GameObject referrer = GameObject.Find("Canvas_Refefferer");
			Canvas refer = referrer.GetComponent<Canvas>();
			refer.enabled = false;
			
			// Coins are held as a string, so they are parsed, increased and written back. For
			// example, "1200" plus a reward of 300 is stored as "1500".
			double newcoins = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
			double referrewardshow = double.Parse(referralreward);
			newcoins = newcoins + referrewardshow;
			
			

			
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = newcoins.ToString();	
			
			GameObject newTextObj = GameObject.Find("CoinsText");
			Text newText = newTextObj.GetComponent<Text>();
			newText.text = string.Format("{0:n0}",GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
		}
	}

	/// <summary>
	/// Builds the panels from the flat referralDict. Its entries are keyed by a 1-based position
	/// plus a trailing colon, such as "referralid1:" and "refercollected1:". A count of 0 builds
	/// nothing.
	/// </summary>
	private void ReferralUpdate() {
		int refcount = Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().referralDict["referralcount"]);

		if (refcount > 0) {

			for (int lv = 1; lv <= refcount; lv++) {
								
				string referralid = "referralid" + lv + ":";
				string referraldisplayid = "referraldisplay" + lv + ":";
				string refercollectedid = "refercollected" + lv + ":";
			
				string referral_id = GameObject.Find("Main Library").GetComponent<TheLibrary>().referralDict[referralid];
				string referraldisplay = GameObject.Find("Main Library").GetComponent<TheLibrary>().referralDict[referraldisplayid];
				string refercollected = GameObject.Find("Main Library").GetComponent<TheLibrary>().referralDict[refercollectedid];

				double refreward = double.Parse(referralreward);
		
				GameObject viewcontent = GameObject.Find("VirLayout");
			
				// Each panel comes from the Resources prefab. It is named "referral" plus its id
				// so that ClaimReferral can find it again with GameObject.Find.
				GameObject referralpanel = (GameObject)Instantiate(Resources.Load("Referral"));	
					
				referralpanel.name = "referral" + referral_id;
				referralpanel.transform.SetParent(viewcontent.transform, false);
					
				Text[] texts = referralpanel.GetComponentsInChildren<Text>();	
					
				// The prefab's Text order matters: slot 0 holds the display name, slot 1 the
				// reward and slot 2 the id. AccountReferralButton reads the id back from slot 2.
				texts[0].text = referraldisplay;
				texts[1].text = string.Format("{0:n0}",refreward);
				texts[2].text = referral_id;
					
				Button lvbutton = referralpanel.GetComponentInChildren<Button>();

				// A collected flag other than "0" disables both the button and its click handler,
				// so this panel can't start another claim.
				if (refercollected == "0") {
					lvbutton.interactable = true;
				} else {
					lvbutton.interactable = false;
					AccountReferralButton lev = referralpanel.GetComponentInChildren <AccountReferralButton>();
					lev.enabled = false;
				}	


			}
		}
	}

	/// <summary>
	/// Posts a claim for the referral whose id was stored in referralbuttonnumber.
	/// </summary>
	public void ClaimForReferral () {

		WWWForm AddData = new WWWForm ();
		AddData.AddField ("ID", SceneDataShare.userID);
		AddData.AddField("Type","claimreferral");
		AddData.AddField("referralid", referralbuttonnumber);

		Debug.Log(referralbuttonnumber);
		string url = "https://games.example/unityttdinoreferrals.php";
		WWW www = new WWW (url, AddData);
		StartCoroutine (ClaimReferral (www));
	}

	IEnumerator ClaimReferral(WWW w) {
		yield return w;
		if (w.error == null && w.text == "success") {
			double newcoins = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
			double referrewardshow = double.Parse(referralreward);
			// A successful claim credits the reward plus 500. With 1000 owned and a reward of 250,
			// the new total is 1750.
			newcoins = newcoins + referrewardshow + 500;

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = newcoins.ToString();	
			
			GameObject newTextObj = GameObject.Find("CoinsText");
			Text newText = newTextObj.GetComponent<Text>();
			newText.text = string.Format("{0:n0}",GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
		
			// The collected flags are kept by list position, so find the position of this referral id.
			string refercollectedid = "";
			// Scans every position and keeps the last match. The count is parsed again on each
			// pass.
			for (int lv = 1; lv <= Int32.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().referralDict["referralcount"]); lv++) {
				if (GameObject.Find("Main Library").GetComponent<TheLibrary>().referralDict["referralid" + lv + ":"] == referralbuttonnumber) {
					refercollectedid = "refercollected" + lv + ":";
				}
			}
				

			// Setting the flag keeps the dictionary in step with the button that is disabled
			// below.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().referralDict[refercollectedid] = "1";
			
			// Depends on the panel name given in ReferralUpdate.
			string referrerstring = "referral" + referralbuttonnumber;

			GameObject referrer = GameObject.Find(referrerstring);
			Button lvbutton = referrer.GetComponentInChildren<Button>();
			lvbutton.interactable = false;
			AccountReferralButton lev = referrer.GetComponentInChildren <AccountReferralButton>();
			lev.enabled = false;

		}
	}

	/// <summary>
	/// Sends the text of the redeem input. ClaimPromo compares the reply with three exact strings
	/// and writes the matching message back into that same input.
	/// </summary>
	public void ClaimPromoCode() {
		
		GameObject promocode = GameObject.Find("MyRedeemCode");
		string promocodetext = promocode.GetComponent<InputField>().text;


		WWWForm AddData = new WWWForm();
		AddData.AddField("id", SceneDataShare.userID);
		AddData.AddField("promocode",promocodetext);
		string url = "https://games.example/unityttdinoprmosubmitted.php";
		WWW www = new WWW(url,AddData);
		StartCoroutine(ClaimPromo(www));
	}

	IEnumerator ClaimPromo(WWW w) {
		yield return w;
		// A request error leaves everything unchanged, and so does a reply that matches none of
		// the three texts.
		if (w.error == null) {
			if (w.text == "5,000 Coins Added") {
			
				double newcoins = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
				double referrewardshow = double.Parse(referralreward);
				// This branch adds a fixed 5000 to the parsed total, so "200" becomes "5200".
				newcoins = newcoins + 5000;
			
			
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"] = newcoins.ToString();	
			
				GameObject newTextObj = GameObject.Find("CoinsText");
				Text newText = newTextObj.GetComponent<Text>();
				newText.text = string.Format("{0:n0}",GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);

				GameObject promocode = GameObject.Find("MyRedeemCode");
				promocode.GetComponent<InputField>().text = "5,000 Coins Added";
			
			} else if (w.text == "Promo already redeemed") {
				GameObject promocode = GameObject.Find("MyRedeemCode");
				promocode.GetComponent<InputField>().text = "Promo already redeemed";
			
			} else if (w.text == "Invalid Code") {
				GameObject promocode = GameObject.Find("MyRedeemCode");
				promocode.GetComponent<InputField>().text = "Invalid Code";
			}
		


		
		}
	}

	/// <summary>
	/// Asks the server to replay the tutorial for this user.
	/// </summary>
	public void RepeatTutorial() {

		WWWForm AddData = new WWWForm();
		AddData.AddField("ID", SceneDataShare.userID);
		AddData.AddField("justregistered","repeatTutorial");
		string url = "https://games.example/unityttdinojustregistered.php";
		WWW www = new WWW(url,AddData);
		StartCoroutine(repeatingTutorial(www));
	}

	/// <summary>
	/// Checks only the error field before it sets the library flag to "11" and loads the Main
	/// scene.
	/// </summary>
	IEnumerator repeatingTutorial(WWW w) {
		yield return w;
		if (w.error == null) {
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"] = "11";
			SceneManager.LoadScene("Main");

		}
	}
}
