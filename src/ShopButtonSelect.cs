/*
 * Each click method reads the button's child Text label, stores it as buttonClicked on the Shop
 * component of the "Main Camera" object, and then calls that Shop's item or cash selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopButtonSelect : MonoBehaviour {

	public void ClickMe()
    {
        Text t = GetComponentInChildren<Text>();
        GameObject.Find("Main Camera").GetComponent<Shop>().buttonClicked = t.text;
        GameObject.Find("Main Camera").GetComponent<Shop>().ShopItemSelected();
    }
    public void CashVersionClickMe()
    {
        Text t = GetComponentInChildren<Text>();
        GameObject.Find("Main Camera").GetComponent<Shop>().buttonClicked = t.text;
        GameObject.Find("Main Camera").GetComponent<Shop>().ShopCashSelected();
    }
    public void CashVersionBigPic()
    {
        // Takes the second Text found in hierarchy order, so the label used must not be the first
        // Text under the button.
        Text[] t = GetComponentsInChildren<Text>();
        GameObject.Find("Main Camera").GetComponent<Shop>().buttonClicked = t[1].text;
        GameObject.Find("Main Camera").GetComponent<Shop>().ShopCashSelected();
    }
}
