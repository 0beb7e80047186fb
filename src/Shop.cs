/*
 * Runs a card game's shop screen. It fills the item, cash and VIP panels from the string table on
 * the object named "Main Library", posts purchases to the game server, and reveals the cards it
 * awards one slot at a time. A pack purchase runs confirmPurchasePack, then getData, then
 * populateCards, which starts a chain where animateCardsAwarded and animateSparkles start each
 * other, keeping the live handle in co and the slot in currentCard. Update lets a click stop that
 * chain and show the cards in two stages. A parallel tutorial chain serves accounts whose
 * justregistered value is "2" or "5" and reports back to the server before loading another scene.
 * Start must run first, because most methods use the components it caches.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
	/// <summary>
	/// Handle of the coroutine currently running in a reveal chain. Each link overwrites it when it
	/// starts the next one, so Update's StopCoroutine(co) always halts whichever step is live at
	/// the moment of the click.
	/// </summary>
	private Coroutine co;
	/// <summary>
	/// Shop item number as a string, set from outside this class since it is public. Methods splice
	/// it into library keys, e.g. "7" gives "shoptitle7:" and "shopcost7:", and int.Parse it to
	/// choose branches, so it must hold digits before ShopItemSelected, a pack purchase or
	/// itemBought runs.
	/// </summary>
	public string buttonClicked;
	/// <summary>
	/// Reply of the pack purchase split on ';'; only element 0 is read, through GetDataValue.
	/// </summary>
	private string[] playerDetails;
	/// <summary>
	/// Rich-text opening tags written by getColor and read right after each call; the caller
	/// appends the matching "&lt;/b&gt;&lt;/color&gt;" itself.
	/// </summary>
	private string color;
	/// <summary>
	/// Cached in Start together with its sprite renderer and animator; ShopItemSelected shows this
	/// sprite instead of the body image for items numbered above 10.
	/// </summary>
	private GameObject ShopSelectImage;
	private SpriteRenderer ShopSelectImageSprite;
	private Animator ShopSelectImageAnimator;
	/// <summary>
	/// Price icon of the item overlay. ShopItemSelected gives it a coin or diamond animation by
	/// item number, and purchasePack hides it while the confirm panel is open.
	/// </summary>
	private GameObject ShopSelectCurrency;
	private SpriteRenderer ShopSelectCurrencySprite;
	private Animator ShopSelectCurrencyAnimator;
	/// <summary>
	/// Price icon of the tutorial overlay; purchasePack and TutorialPurchasePack hide it along with
	/// the shop icon.
	/// </summary>
	private GameObject TutorialSelectCurrency;
	private SpriteRenderer TutorialSelectCurrencySprite;
	private Animator TutorialSelectCurrencyAnimator;
	/// <summary>
	/// Public, so assigned outside this class. Their sprite renderers are hidden while cards are
	/// revealed and shown again when a reveal ends, by animation or by skipping.
	/// </summary>
	public GameObject CoinsInShop;
	public GameObject GemsInShop;
	/// <summary>
	/// Time.time when the current card's flip began; elapsedTime is measured from it and sets the
	/// size of each flip step.
	/// </summary>
	private float startTime;
	private float elapsedTime;
	private GameObject BigCard;
	private GameObject BackgroundCard;
	private Vector3 targetLocation;
	private Vector3 nextPosition;
	private bool growCard;
	/// <summary>
	/// Slot, 1 to 6, being revealed. Shared by the award and sparkle coroutines of both chains;
	/// populateCards and tutorialCards set it to 1 before a chain starts and the sparkle coroutines
	/// advance it.
	/// </summary>
	private int currentCard;
	/// <summary>
	/// Effect objects for slots 1 to 6. Start caches them before deactivating them, because
	/// GameObject.Find cannot locate inactive objects, so these fields are the only way back to
	/// them.
	/// </summary>
	private GameObject NewCardFX1;
	private GameObject NewCardFX2;
	private GameObject NewCardFX3;
	private GameObject NewCardFX4;
	private GameObject NewCardFX5;
	private GameObject NewCardFX6;
	private ParticleSystem[] particles;
	/// <summary>
	/// Value of the "image:" field in the purchase reply; populateCards picks the card-back sprite
	/// from the words it contains.
	/// </summary>
	private string cardpackimagename;
	/// <summary>
	/// Player's VIP level as stored text, "0" to "10", and the colour name for it; both are set by
	/// updateVIPstatus and read by ShowVIP.
	/// </summary>
	private string playervip;
	private string vipcolor;
	/// <summary>
	/// Next level, its colour name and its threshold text, set by updateVIPstatus when the level is
	/// not "10" and read again by ShowVIP, so updateVIPstatus must have run before ShowVIP.
	/// </summary>
	private double nextviplevel;
	private string nextvipcolor;
	private string viptarget;
	/// <summary>
	/// Stage flags for skipping the tutorial reveal: One while slots 1 to 3 animate, Two while 4 to
	/// 6 animate or once 1 to 3 have been shown at once, Three once 4 to 6 have been shown at once.
	/// Update reads them on each click.
	/// </summary>
	private bool givingTutorialCardsOne;
	private bool givingTutorialCardsTwo;
	private bool givingTutorialCardsThree;
	/// <summary>
	/// The same three stage flags for the reveal of a purchased pack.
	/// </summary>
	private bool givingCardsOne;
	private bool givingCardsTwo;
	private bool givingCardsThree;
	private bool inputEnabled=true;
	private float nextActionTime;
	public float period=1.0f;
	/// <summary>
	/// Multiplier on each flip step; with the 0.75 base it gives a step of 0.1875 times the elapsed
	/// seconds.
	/// </summary>
	private float growFactor=0.25f;
	void Start()
	{
		// Every access looks up the object named "Main Library" again, so the scene must contain
		// it with a TheLibrary component or the call throws. The values "2" and "5" both open the
		// tutorial pack panel; tutorialCards later uses the value to pick pack keys 1 to 6 or 7 to
		// 12.
		string justregistered=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
		if (justregistered=="2")
		{
			TutorialPack();
		}
		if (justregistered=="5")
		{
			TutorialPack();
		}
		// Runs before the components below are cached; it uses only objects it looks up itself, so
		// this order does not matter to it.
		updateVIPstatus();
		GameObject gemstext=GameObject.Find("GemsText");
		Text gemstextComponent=gemstext.GetComponent<Text>();
		// Puts the stored gem and coin values into the header texts; later balance changes rewrite
		// these same Text components.
		gemstextComponent.text=string.Format("{0:n0}",GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["gems"]);
		GameObject coinstext=GameObject.Find("CoinsText");
		Text coinstextComponent=coinstext.GetComponent<Text>();
		coinstextComponent.text=string.Format("{0:n0}",GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
		// Hides all six card slot canvases; populateCards and the sparkle coroutine turn them on
		// slot by slot.
		for (int canvases=1;canvases<=6;canvases++)
		{
			string packCardCanvasName="Canvas_"+canvases;
			GameObject hiddenCardCanvas3=GameObject.Find(packCardCanvasName);
			Canvas hiddenCanvasCanvas3=hiddenCardCanvas3.GetComponent<Canvas>();
			hiddenCanvasCanvas3.enabled=false;
		}
		// Each effect must be found while still active, since GameObject.Find skips inactive
		// objects; the field keeps the reference for SetActive(true) during the reveal.
		NewCardFX1=GameObject.Find("CardFX1");
		NewCardFX1.SetActive(false);
		NewCardFX2=GameObject.Find("CardFX2");
		NewCardFX2.SetActive(false);
		NewCardFX3=GameObject.Find("CardFX3");
		NewCardFX3.SetActive(false);
		NewCardFX4=GameObject.Find("CardFX4");
		NewCardFX4.SetActive(false);
		NewCardFX5=GameObject.Find("CardFX5");
		NewCardFX5.SetActive(false);
		NewCardFX6=GameObject.Find("CardFX6");
		NewCardFX6.SetActive(false);
		ShopSelectImage=GameObject.Find("ShopSelectImage");
		ShopSelectImageSprite=ShopSelectImage.GetComponent<SpriteRenderer>();
		ShopSelectImageAnimator=ShopSelectImage.GetComponent<Animator>();
		ShopSelectCurrency=GameObject.Find("ShopSelectCurrency");
		ShopSelectCurrencySprite=ShopSelectCurrency.GetComponent<SpriteRenderer>();
		ShopSelectCurrencyAnimator=ShopSelectCurrency.GetComponent<Animator>();
		TutorialSelectCurrency=GameObject.Find("TutorialSelectCurrency");
		TutorialSelectCurrencySprite=TutorialSelectCurrency.GetComponent<SpriteRenderer>();
		TutorialSelectCurrencyAnimator=TutorialSelectCurrency.GetComponent<Animator>();
		// The reveal backdrop starts hidden; populateCards shows it and the end of a reveal hides
		// it again.
		GameObject hiddenCardCanvas=GameObject.Find("Canvas_Result_Good");
		Canvas hiddenCanvasCanvas=hiddenCardCanvas.GetComponent<Canvas>();
		hiddenCanvasCanvas.enabled=false;
		// closeShopItem uses ShopSelectImageSprite and ShopSelectCurrencySprite, so it must come
		// after they are cached; it leaves both item overlays closed and the shop tiles in their
		// default look.
		closeShopItem();
	}
	void Update()
	{
		// The checks run Three, Two, One so a single click advances exactly one stage:
		// instantCardsOne sets givingCardsTwo, but the Two check for this frame has already
		// passed. Each branch clears its own flag before acting.
		if (Input.GetMouseButtonDown(0))
		{
			// Stage three stops no coroutine, because the flag is only set by
			// instantTutorialCardsTwo, which runs after the chain was already stopped.
			if (givingTutorialCardsThree)
			{
				givingTutorialCardsThree=false;
				inputEnabled=false;
				instantTutorialCardsThree();
			}
			if (givingTutorialCardsTwo)
			{
				givingTutorialCardsTwo=false;
				inputEnabled=false;
				// Stopping the live link ends the automatic reveal, since each link starts the
				// next only at its end.
				StopCoroutine(co);
				instantTutorialCardsTwo();
			}
			if (givingTutorialCardsOne)
			{
				givingTutorialCardsOne=false;
				inputEnabled=false;
				StopCoroutine(co);
				instantTutorialCardsOne();
			}
			// Same staging as the tutorial branches above, for a purchased pack.
			if (givingCardsThree)
			{
				givingCardsThree=false;
				inputEnabled=false;
				instantCardsThree();
			}
			if (givingCardsTwo)
			{
				givingCardsTwo=false;
				inputEnabled=false;
				StopCoroutine(co);
				instantCardsTwo();
			}
			if (givingCardsOne)
			{
				givingCardsOne=false;
				inputEnabled=false;
				StopCoroutine(co);
				instantCardsOne();
			}
		}
	}
	public void ShopItemSelected()
	{
		// For tile Coins_N, N sprite renderers from index 0 are hidden and N images from index 2
		// are shown; closeShopItem and closeVIP make the reverse change. The indices follow each
		// tile's child order, so reordering children changes which parts switch.
		GameObject Coins_1Object=GameObject.Find("Coins_1");
		Image[] Coins_1Images=Coins_1Object.GetComponentsInChildren<Image>();
		Coins_1Images[2].enabled=true;
		SpriteRenderer[] Coins_1Sprites=Coins_1Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_1Sprites[0].enabled=false;
		GameObject Coins_2Object=GameObject.Find("Coins_2");
		Image[] Coins_2Images=Coins_2Object.GetComponentsInChildren<Image>();
		Coins_2Images[2].enabled=true;
		Coins_2Images[3].enabled=true;
		SpriteRenderer[] Coins_2Sprites=Coins_2Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_2Sprites[0].enabled=false;
		Coins_2Sprites[1].enabled=false;
		GameObject Coins_3Object=GameObject.Find("Coins_3");
		Image[] Coins_3Images=Coins_3Object.GetComponentsInChildren<Image>();
		Coins_3Images[2].enabled=true;
		Coins_3Images[3].enabled=true;
		Coins_3Images[4].enabled=true;
		SpriteRenderer[] Coins_3Sprites=Coins_3Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_3Sprites[0].enabled=false;
		Coins_3Sprites[1].enabled=false;
		Coins_3Sprites[2].enabled=false;
		GameObject Coins_4Object=GameObject.Find("Coins_4");
		Image[] Coins_4Images=Coins_4Object.GetComponentsInChildren<Image>();
		Coins_4Images[2].enabled=true;
		Coins_4Images[3].enabled=true;
		Coins_4Images[4].enabled=true;
		Coins_4Images[5].enabled=true;
		SpriteRenderer[] Coins_4Sprites=Coins_4Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_4Sprites[0].enabled=false;
		Coins_4Sprites[1].enabled=false;
		Coins_4Sprites[2].enabled=false;
		Coins_4Sprites[3].enabled=false;
		GameObject Coins_5Object=GameObject.Find("Coins_5");
		Image[] Coins_5Images=Coins_5Object.GetComponentsInChildren<Image>();
		Coins_5Images[2].enabled=true;
		Coins_5Images[3].enabled=true;
		Coins_5Images[4].enabled=true;
		Coins_5Images[5].enabled=true;
		Coins_5Images[6].enabled=true;
		SpriteRenderer[] Coins_5Sprites=Coins_5Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_5Sprites[0].enabled=false;
		Coins_5Sprites[1].enabled=false;
		Coins_5Sprites[2].enabled=false;
		Coins_5Sprites[3].enabled=false;
		Coins_5Sprites[4].enabled=false;
		// Body children are addressed by index: Text 0 is the title, 1 to 3 the contents lines and
		// 4 the price; Image 4 is the pack art.
		GameObject ShopSelectBodyObject=GameObject.Find("ShopSelectBody");
		Image[] ShopSelectBodyImages=ShopSelectBodyObject.GetComponentsInChildren<Image>();
		Text[] ShopSelectBodyTexts=ShopSelectBodyObject.GetComponentsInChildren<Text>();
		string thistitle="shoptitle"+buttonClicked+":";
		// The title key has a trailing colon, e.g. item "3" reads "shoptitle3:"; the same pattern
		// holds for every shop key below.
		ShopSelectBodyTexts[0].text=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thistitle];
		// Items 1 to 10 are card packs with art loaded from Resources/Images by the name in
		// "shopimagenameN:"; items above 10 hide that image and show the cached sprite instead.
		// Both branches parse buttonClicked, which throws if it is not a number.
		if (int.Parse(buttonClicked)<=10)
		{
			string imageNameCheck="shopimagename"+buttonClicked+":";
			string imageNameHere=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[imageNameCheck];
			ShopSelectBodyImages[4].sprite=Resources.Load<Sprite>("Images/"+imageNameHere);
			ShopSelectBodyImages[4].enabled=true;
			ShopSelectImageSprite.enabled=false;
		}
		if (int.Parse(buttonClicked)>10)
		{
			ShopSelectBodyImages[4].enabled=false;
			ShopSelectImageSprite.enabled=true;
		}
		string quantityOne="shopquantityone"+buttonClicked+":";
		string amountOne=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[quantityOne];
		string typeOne="shoptypeone"+buttonClicked+":";
		string typeOneText=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[typeOne];
		// Pack lines get a rarity colour, e.g. type "Rare" and amount "1500" give
		// "<color=#1D77FFFF><b>1,500 Rare Cards</b></color>" in an English culture; items above 10
		// get bold plain text without the word Cards.
		if (int.Parse(buttonClicked)<=10)
		{
			getColor(typeOneText);
			ShopSelectBodyTexts[1].text=color+string.Format("{0:n0}",double.Parse(amountOne))+" "+typeOneText+" Cards</b></color>";
		}
		else
		{
			ShopSelectBodyTexts[1].text="<b>"+string.Format("{0:n0}",double.Parse(amountOne))+" "+typeOneText+"</b>";
		}
		string quantityTwo="shopquantitytwo"+buttonClicked+":";
		string amountTwo=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[quantityTwo];
		string typeTwo="shoptypetwo"+buttonClicked+":";
		string typeTwoText=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[typeTwo];
		// The type "blank" empties the second line; any other value parses its amount as a number,
		// so a non-numeric amount throws here.
		if (typeTwoText=="blank")
		{
			ShopSelectBodyTexts[2].text=string.Empty;
		}
		else
		{
			getColor(typeTwoText);
			ShopSelectBodyTexts[2].text=color+string.Format("{0:n0}",double.Parse(amountTwo))+" "+typeTwoText+" Cards</b></color>";
		}
		string quantityThree="shopquantitythree"+buttonClicked+":";
		string amountThree=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[quantityThree];
		string typeThree="shoptypethree"+buttonClicked+":";
		string typeThreeText=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[typeThree];
		if (typeThreeText=="blank")
		{
			ShopSelectBodyTexts[3].text=string.Empty;
		}
		else
		{
			getColor(typeThreeText);
			ShopSelectBodyTexts[3].text=color+string.Format("{0:n0}",double.Parse(amountThree))+" "+typeThreeText+" Cards</b></color>";
		}
		string packprice="shopcost"+buttonClicked+":";
		// The price is shown exactly as stored, without number formatting.
		ShopSelectBodyTexts[4].text=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[packprice];
		// Items 1 to 5 show the gold animation at scale 0.1, items 6 to 10 the diamond animation
		// at scale 1. Above 10 neither branch runs and the icon keeps its previous state, which
		// closeShopItem leaves disabled.
		if (int.Parse(buttonClicked)<=5)
		{
			ShopSelectCurrencySprite.enabled=true;
			ShopSelectCurrencyAnimator.runtimeAnimatorController=Resources.Load("coins/gold10",typeof(RuntimeAnimatorController))as RuntimeAnimatorController;
			ShopSelectCurrency.transform.localScale=new Vector3(0.1f,0.1f,0);
		}
		if (int.Parse(buttonClicked)>5&&int.Parse(buttonClicked)<=10)
		{
			ShopSelectCurrencySprite.enabled=true;
			ShopSelectCurrencyAnimator.runtimeAnimatorController=Resources.Load("diamond/0007",typeof(RuntimeAnimatorController))as RuntimeAnimatorController;
			ShopSelectCurrency.transform.localScale=Vector3.one;
		}
		GameObject hiddenCardCanvas=GameObject.Find("Canvas_ShopView");
		Canvas hiddenCanvasCanvas=hiddenCardCanvas.GetComponent<Canvas>();
		// Both the canvas and its first child image are switched on; closeShopItem turns both off
		// again.
		hiddenCanvasCanvas.enabled=true;
		Image hiddenCanvasImage=hiddenCardCanvas.GetComponentInChildren<Image>();
		hiddenCanvasImage.enabled=true;
	}
	public void ShopCashSelected()
	{
		// Applies the same tile swap as ShopItemSelected, then opens the cash view; closeShopItem
		// or coinsUpdated hides it again.
		GameObject Coins_1Object=GameObject.Find("Coins_1");
		Image[] Coins_1Images=Coins_1Object.GetComponentsInChildren<Image>();
		Coins_1Images[2].enabled=true;
		SpriteRenderer[] Coins_1Sprites=Coins_1Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_1Sprites[0].enabled=false;
		GameObject Coins_2Object=GameObject.Find("Coins_2");
		Image[] Coins_2Images=Coins_2Object.GetComponentsInChildren<Image>();
		Coins_2Images[2].enabled=true;
		Coins_2Images[3].enabled=true;
		SpriteRenderer[] Coins_2Sprites=Coins_2Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_2Sprites[0].enabled=false;
		Coins_2Sprites[1].enabled=false;
		GameObject Coins_3Object=GameObject.Find("Coins_3");
		Image[] Coins_3Images=Coins_3Object.GetComponentsInChildren<Image>();
		Coins_3Images[2].enabled=true;
		Coins_3Images[3].enabled=true;
		Coins_3Images[4].enabled=true;
		SpriteRenderer[] Coins_3Sprites=Coins_3Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_3Sprites[0].enabled=false;
		Coins_3Sprites[1].enabled=false;
		Coins_3Sprites[2].enabled=false;
		GameObject Coins_4Object=GameObject.Find("Coins_4");
		Image[] Coins_4Images=Coins_4Object.GetComponentsInChildren<Image>();
		Coins_4Images[2].enabled=true;
		Coins_4Images[3].enabled=true;
		Coins_4Images[4].enabled=true;
		Coins_4Images[5].enabled=true;
		SpriteRenderer[] Coins_4Sprites=Coins_4Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_4Sprites[0].enabled=false;
		Coins_4Sprites[1].enabled=false;
		Coins_4Sprites[2].enabled=false;
		Coins_4Sprites[3].enabled=false;
		GameObject Coins_5Object=GameObject.Find("Coins_5");
		Image[] Coins_5Images=Coins_5Object.GetComponentsInChildren<Image>();
		Coins_5Images[2].enabled=true;
		Coins_5Images[3].enabled=true;
		Coins_5Images[4].enabled=true;
		Coins_5Images[5].enabled=true;
		Coins_5Images[6].enabled=true;
		SpriteRenderer[] Coins_5Sprites=Coins_5Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_5Sprites[0].enabled=false;
		Coins_5Sprites[1].enabled=false;
		Coins_5Sprites[2].enabled=false;
		Coins_5Sprites[3].enabled=false;
		Coins_5Sprites[4].enabled=false;
		GameObject hiddenCardCanvas=GameObject.Find("Canvas_CashView");
		Canvas hiddenCanvasCanvas=hiddenCardCanvas.GetComponent<Canvas>();
		hiddenCanvasCanvas.enabled=true;
		Image hiddenCanvasImage=hiddenCardCanvas.GetComponentInChildren<Image>();
		hiddenCanvasImage.enabled=true;
	}
	private void getColor(string rarity)
	{
		// Sets color for the five known rarities; any other string leaves color as the previous
		// call set it, so that colour is reused in the line being built.
		if (rarity=="Common")
		{
			color="<color=#81807FFF><b>";
		}
		if (rarity=="Uncommon")
		{
			color="<color=#24942DFF><b>";
		}
		if (rarity=="Rare")
		{
			color="<color=#1D77FFFF><b>";
		}
		if (rarity=="Epic")
		{
			color="<color=#960FD0FF><b>";
		}
		if (rarity=="Legendary")
		{
			color="<color=#F0831EFF><b>";
		}
	}
	public void closeShopItem()
	{
		// Closes both the cash and item overlays, so one method undoes either ShopItemSelected or
		// ShopCashSelected; with nothing open it just re-applies the default state.
		GameObject hiddenCardCanvas=GameObject.Find("Canvas_CashView");
		Canvas hiddenCanvasCanvas=hiddenCardCanvas.GetComponent<Canvas>();
		hiddenCanvasCanvas.enabled=false;
		Image hiddenCanvasImage=hiddenCardCanvas.GetComponentInChildren<Image>();
		hiddenCanvasImage.enabled=false;
		GameObject hiddenCardCanvas2=GameObject.Find("Canvas_ShopView");
		Canvas hiddenCanvasCanvas2=hiddenCardCanvas2.GetComponent<Canvas>();
		hiddenCanvasCanvas2.enabled=false;
		Image hiddenCanvasImage2=hiddenCardCanvas2.GetComponentInChildren<Image>();
		hiddenCanvasImage2.enabled=false;
		GameObject ShopSelectBodyObject=GameObject.Find("ShopSelectBody");
		Image[] ShopSelectBodyImages=ShopSelectBodyObject.GetComponentsInChildren<Image>();
		Text[] ShopSelectBodyTexts=ShopSelectBodyObject.GetComponentsInChildren<Text>();
		// Disabling both icons here is what leaves them hidden for items above 10 on the next
		// ShopItemSelected.
		ShopSelectImageSprite.enabled=false;
		ShopSelectCurrencySprite.enabled=false;
		// Reverses the tile swap: images from index 2 off, the N sprite renderers of tile Coins_N
		// back on.
		GameObject Coins_1Object=GameObject.Find("Coins_1");
		Image[] Coins_1Images=Coins_1Object.GetComponentsInChildren<Image>();
		Coins_1Images[2].enabled=false;
		SpriteRenderer[] Coins_1Sprites=Coins_1Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_1Sprites[0].enabled=true;
		GameObject Coins_2Object=GameObject.Find("Coins_2");
		Image[] Coins_2Images=Coins_2Object.GetComponentsInChildren<Image>();
		Coins_2Images[2].enabled=false;
		Coins_2Images[3].enabled=false;
		SpriteRenderer[] Coins_2Sprites=Coins_2Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_2Sprites[0].enabled=true;
		Coins_2Sprites[1].enabled=true;
		GameObject Coins_3Object=GameObject.Find("Coins_3");
		Image[] Coins_3Images=Coins_3Object.GetComponentsInChildren<Image>();
		Coins_3Images[2].enabled=false;
		Coins_3Images[3].enabled=false;
		Coins_3Images[4].enabled=false;
		SpriteRenderer[] Coins_3Sprites=Coins_3Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_3Sprites[0].enabled=true;
		Coins_3Sprites[1].enabled=true;
		Coins_3Sprites[2].enabled=true;
		GameObject Coins_4Object=GameObject.Find("Coins_4");
		Image[] Coins_4Images=Coins_4Object.GetComponentsInChildren<Image>();
		Coins_4Images[2].enabled=false;
		Coins_4Images[3].enabled=false;
		Coins_4Images[4].enabled=false;
		Coins_4Images[5].enabled=false;
		SpriteRenderer[] Coins_4Sprites=Coins_4Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_4Sprites[0].enabled=true;
		Coins_4Sprites[1].enabled=true;
		Coins_4Sprites[2].enabled=true;
		Coins_4Sprites[3].enabled=true;
		GameObject Coins_5Object=GameObject.Find("Coins_5");
		Image[] Coins_5Images=Coins_5Object.GetComponentsInChildren<Image>();
		Coins_5Images[2].enabled=false;
		Coins_5Images[3].enabled=false;
		Coins_5Images[4].enabled=false;
		Coins_5Images[5].enabled=false;
		Coins_5Images[6].enabled=false;
		SpriteRenderer[] Coins_5Sprites=Coins_5Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_5Sprites[0].enabled=true;
		Coins_5Sprites[1].enabled=true;
		Coins_5Sprites[2].enabled=true;
		Coins_5Sprites[3].enabled=true;
		Coins_5Sprites[4].enabled=true;
	}
	public void purchasePack()
	{
		// Hides both price icons while the confirmation panel is open; cancelPurchasePack brings
		// back only the shop icon.
		ShopSelectCurrencySprite.enabled=false;
		TutorialSelectCurrencySprite.enabled=false;
		GameObject PackConfirmCanvas=GameObject.Find("Canvas_PackConfirm");
		Canvas PackConfirmCanvasCanvas=PackConfirmCanvas.GetComponent<Canvas>();
		PackConfirmCanvasCanvas.enabled=true;
	}
	public void cancelPurchasePack()
	{
		// Also called by getData on failure and at the end of every reveal, to close the confirm
		// panel and restore the shop icon.
		ShopSelectCurrencySprite.enabled=true;
		GameObject PackConfirmCanvas=GameObject.Find("Canvas_PackConfirm");
		Canvas PackConfirmCanvasCanvas=PackConfirmCanvas.GetComponent<Canvas>();
		PackConfirmCanvasCanvas.enabled=false;
	}
	public void confirmPurchasePack()
	{		
		// Sends the user ID and the item number as form fields; the server decides the result and
		// the cards. The confirm panel stays open until getData closes it.
		WWWForm form=new WWWForm();
		form.AddField("ID",SceneDataShare.userID);		
		form.AddField("ShopSelection",buttonClicked);
		string urlLink="https://game-server.example/unityttdinopurchasepack.php";
		WWW www=new WWW(urlLink, form);
		StartCoroutine(getData(www));
	}
	private IEnumerator getData(WWW w)
	{
		// Yielding a WWW suspends the coroutine until the request finishes.
		yield return w;
		// On a network error nothing changes and the confirm panel stays open.
		if (w.error==null)
		{			
			// The reply is read as "key:value" pairs separated by '|' in the part before the first
			// ';', e.g. "reason:coinpack|card1:14|amount1:3".
			playerDetails=w.text.Split(';');
			string result=GetDataValue(playerDetails[0],"result:");
			string reason=GetDataValue(playerDetails[0],"reason:");		
			cardpackimagename=GetDataValue(playerDetails[0],"image:");
			// Only "failed" counts as a failure; any other result goes down the success path.
			if (result=="failed")
			{
				cancelPurchasePack();
				GameObject hiddenCardCanvas=GameObject.Find("Canvas_Result_Bad");
				Canvas resultbadCanvas=hiddenCardCanvas.GetComponent<Canvas>();
				resultbadCanvas.enabled=true;
				Text[] resultbadCardImage=hiddenCardCanvas.GetComponentsInChildren<Text>();
				// The second Text under the failure canvas receives the server's reason.
				resultbadCardImage[1].text=reason;
			}
			else
			{
				// Only the reasons "coinpack" and "gempack" change a balance. It is lowered
				// locally by the shop price for buttonClicked, e.g. 1200 coins and price 500 leave
				// 700.
				if (reason=="coinpack")
				{
					double coinsowned=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
					string shopprice="shopcost"+buttonClicked+":";
					double packprice=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[shopprice]);
					double newcoins=coinsowned-packprice;
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]=(newcoins).ToString();
					GameObject coinsTextObject=GameObject.Find("CoinsText");
					Text coinsText=coinsTextObject.GetComponent<Text>();
					coinsText.text=(newcoins).ToString();
				}
				if (reason=="gempack")
				{
					double gemsowned=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["gems"]);
					string shopprice="shopcost"+buttonClicked+":";
					double packprice=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[shopprice]);
					double newgems=gemsowned-packprice;
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["gems"]=(newgems).ToString();
					GameObject gemsTextObject=GameObject.Find("GemsText");
					Text gemsText=gemsTextObject.GetComponent<Text>();
					gemsText.text=(newgems).ToString();
				}
				// The six slots are copied into the library so populateCards and the reveal chain
				// can read them by key; a slot whose card is "blank" is empty.
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["packcard1"]=GetDataValue(playerDetails[0],"card1:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["packamount1"]=GetDataValue(playerDetails[0],"amount1:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["packcard2"]=GetDataValue(playerDetails[0],"card2:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["packamount2"]=GetDataValue(playerDetails[0],"amount2:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["packcard3"]=GetDataValue(playerDetails[0],"card3:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["packamount3"]=GetDataValue(playerDetails[0],"amount3:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["packcard4"]=GetDataValue(playerDetails[0],"card4:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["packamount4"]=GetDataValue(playerDetails[0],"amount4:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["packcard5"]=GetDataValue(playerDetails[0],"card5:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["packamount5"]=GetDataValue(playerDetails[0],"amount5:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["packcard6"]=GetDataValue(playerDetails[0],"card6:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["packamount6"]=GetDataValue(playerDetails[0],"amount6:");
				// Adds each awarded amount to the owned count kept under "card" plus the id, e.g.
				// packcard2 "14" and packamount2 "3" turn "card14" from "2" into "5". An empty
				// slot builds "cardblank" and is skipped; both counts must parse as int.
				for (int i=1;i<=6;i++)
				{
					string cardnumber="packcard"+i;
					string packcardid="card"+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardnumber];
					if (packcardid=="cardblank")
					{
						continue;
					}
					int originalAmount=int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[packcardid]);
					string amount="packamount"+i;
					int addedAmount=int.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[amount]);
					int newamount=originalAmount+addedAmount;
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[packcardid]=(newamount).ToString();
				}
				// The header coin and gem sprites stay hidden for the whole reveal; the end of
				// animateSparkles or instantCardsThree shows them again.
				SpriteRenderer CoinsCost=CoinsInShop.GetComponent<SpriteRenderer>();
				SpriteRenderer GemsCost=GemsInShop.GetComponent<SpriteRenderer>();
				CoinsCost.enabled=false;
				GemsCost.enabled=false;
				// The handle is stored so a click can stop this first link before it hands off.
				co=StartCoroutine(populateCards());
			}
		}
	}
	private IEnumerator populateCards()
	{
		// Waits one frame before filling the slots.
		yield return 0;
		for (int i=1;i<=6;i++)
		{
			string cardnumber="packcard"+i;
			string cardamount="packamount"+i;
			// Slots that are "blank" or have amount "0" are skipped here and never shown; the
			// reveal chain passes over them with the same test.
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardnumber]=="blank")
			{
				continue;
			}
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardamount]=="0")
			{
				continue;
			}
			// Every definition key is built from the card id, e.g. id "14" reads "card14cardname",
			// "card14cardrarity" and "level14"; a missing key throws from the dictionary.
			string realcardnumber=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardnumber];
			string gamecardname="card"+realcardnumber+"cardname";
			string cardname=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardname];
			string gamecardtitle="card"+realcardnumber+"cardtitle";
			string cardtitle=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardtitle];
			string gamecardrarity="card"+realcardnumber+"cardrarity";
			string cardrarity=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardrarity];
			string gamecardlevel="level"+realcardnumber;
			string cardlevel=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardlevel];
			string gamecardactive="card"+realcardnumber+"cardactive";
			string cardactive=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardactive];
			string gamecardtext1="card"+realcardnumber+"cardtext1";
			string cardtext1=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardtext1];
			string gamecardtext2="card"+realcardnumber+"cardtext2";
			string cardtext2=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardtext2];
			string gamecardtext3="card"+realcardnumber+"cardtext3";
			string cardtext3=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardtext3];
			string gamecardtext4="card"+realcardnumber+"cardtext4";
			string cardtext4=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardtext4];
			string gamecardstat1="card"+realcardnumber+"cardstat1";
			string cardstat1=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardstat1];
			string gamecardstat2="card"+realcardnumber+"cardstat2";
			string cardstat2=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardstat2];
			string gamecardstat3="card"+realcardnumber+"cardstat3";
			string cardstat3=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardstat3];
			string gamecardstat4="card"+realcardnumber+"cardstat4";
			string cardstat4=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardstat4];
			string gamecardstat5="card"+realcardnumber+"cardstat5";
			string cardstat5=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardstat5];
			string ownnumberofthiscard="card"+realcardnumber;
			double numberofthiscard=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ownnumberofthiscard]);
			int level=int.Parse(cardlevel);
			double cardvalue1=double.Parse(cardstat1);
			double cardvalue2=double.Parse(cardstat2);
			double cardvalue3=double.Parse(cardstat3);
			double cardvalue4=double.Parse(cardstat4);
			double cardvalue5=double.Parse(cardstat5);
			// Stats scale with level as stat/10*level, so stat 50 at level 3 gives 15, shown as
			// "15.00" by {0:n}; stats four and five use {0:n0} and show no decimals.
			cardvalue1=(cardvalue1/10)*level;
			cardvalue2=(cardvalue2/10)*level;
			cardvalue3=(cardvalue3/10)*level;
			cardvalue4=(cardvalue4/10)*level;
			cardvalue5=(cardvalue5/10)*level;
			// The rarity string must be a key of the library's colour table; the colour tints the
			// frame image and this slot's particles.
			Color thisCardsColor=GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];
			string UI_ele="CardAwarded"+i;
			GameObject cardawarded=GameObject.Find(UI_ele);
			Image[] newImage=cardawarded.GetComponentsInChildren<Image>();
			Text[] newText=cardawarded.GetComponentsInChildren<Text>();
			// Text children are addressed by order; only indices 0, 1, 3, 5, 7, 9, 11, 12 and 13
			// are written, the last showing the amount as e.g. "x3".
			newText[0].text="Level "+cardlevel;
			newText[1].text=cardtitle;
			newText[3].text=string.Format("{0:n}",cardvalue1);
			newText[5].text=string.Format("{0:n}",cardvalue2);
			newText[7].text=string.Format("{0:n}",cardvalue3);
			newText[9].text=string.Format("{0:n0}",cardvalue4);
			newText[11].text=string.Format("{0:n0}",cardvalue5);
			newText[12].text=realcardnumber.ToString();
			newText[13].text="x"+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardamount];
			newImage[0].color=newImage[0].color;
			newImage[1].color=thisCardsColor;
			newImage[2].color=newImage[2].color;
			newImage[3].color=newImage[3].color;
			// Image 4 receives the card art and Image 5 the card back, which the flip hides at its
			// midpoint.
			string destination="Images/"+cardname;
			newImage[4].sprite=Resources.Load<Sprite>(destination);
			// The checks run in order and the last match wins; a name containing none of the four
			// words keeps the white back, e.g. "epicpack" gives cardbackpurple.
			string backofcardname="cardbackwhite";
			if (cardpackimagename.Contains("legendary"))
			{
				backofcardname="cardbackelite";
			}
			if (cardpackimagename.Contains("epic"))
			{
				backofcardname="cardbackpurple";
			}
			if (cardpackimagename.Contains("rare"))
			{
				backofcardname="cardbacknormal";
			}
			if (cardpackimagename.Contains("uncommon"))
			{
				backofcardname="cardbackgreen";
			}
			newImage[5].sprite=Resources.Load<Sprite>("Images/"+backofcardname);	
			// GetComponentsInChildren(true) includes inactive objects, which is needed because the
			// effects were deactivated in Start. The first three particle systems take the rarity
			// colour.
			if (i==1)
			{
				ParticleSystem[] NewCardFXHere=NewCardFX1.GetComponentsInChildren<ParticleSystem>(true);
				var newCardFXParticleMain=NewCardFXHere[0].main;
				newCardFXParticleMain.startColor=thisCardsColor;
				var newCardFXParticleMain2=NewCardFXHere[1].main;
				newCardFXParticleMain2.startColor=thisCardsColor;
				var newCardFXParticleMain3=NewCardFXHere[2].main;
				newCardFXParticleMain3.startColor=thisCardsColor;
			}
			if (i==2)
			{
				ParticleSystem[] NewCardFXHere=NewCardFX2.GetComponentsInChildren<ParticleSystem>(true);
				var newCardFXParticleMain=NewCardFXHere[0].main;
				newCardFXParticleMain.startColor=thisCardsColor;
				var newCardFXParticleMain2=NewCardFXHere[1].main;
				newCardFXParticleMain2.startColor=thisCardsColor;
				var newCardFXParticleMain3=NewCardFXHere[2].main;
				newCardFXParticleMain3.startColor=thisCardsColor;
			}
			if (i==3)
			{
				ParticleSystem[] NewCardFXHere=NewCardFX3.GetComponentsInChildren<ParticleSystem>(true);
				var newCardFXParticleMain=NewCardFXHere[0].main;
				newCardFXParticleMain.startColor=thisCardsColor;
				var newCardFXParticleMain2=NewCardFXHere[1].main;
				newCardFXParticleMain2.startColor=thisCardsColor;
				var newCardFXParticleMain3=NewCardFXHere[2].main;
				newCardFXParticleMain3.startColor=thisCardsColor;
			}
			if (i==4)
			{
				ParticleSystem[] NewCardFXHere=NewCardFX4.GetComponentsInChildren<ParticleSystem>(true);
				var newCardFXParticleMain=NewCardFXHere[0].main;
				newCardFXParticleMain.startColor=thisCardsColor;
				var newCardFXParticleMain2=NewCardFXHere[1].main;
				newCardFXParticleMain2.startColor=thisCardsColor;
				var newCardFXParticleMain3=NewCardFXHere[2].main;
				newCardFXParticleMain3.startColor=thisCardsColor;
			}
			if (i==5)
			{
				ParticleSystem[] NewCardFXHere=NewCardFX5.GetComponentsInChildren<ParticleSystem>(true);
				var newCardFXParticleMain=NewCardFXHere[0].main;
				newCardFXParticleMain.startColor=thisCardsColor;
				var newCardFXParticleMain2=NewCardFXHere[1].main;
				newCardFXParticleMain2.startColor=thisCardsColor;
				var newCardFXParticleMain3=NewCardFXHere[2].main;
				newCardFXParticleMain3.startColor=thisCardsColor;
			}
			if (i==6)
			{
				ParticleSystem[] NewCardFXHere=NewCardFX6.GetComponentsInChildren<ParticleSystem>(true);
				var newCardFXParticleMain=NewCardFXHere[0].main;
				newCardFXParticleMain.startColor=thisCardsColor;
				var newCardFXParticleMain2=NewCardFXHere[1].main;
				newCardFXParticleMain2.startColor=thisCardsColor;
				var newCardFXParticleMain3=NewCardFXHere[2].main;
				newCardFXParticleMain3.startColor=thisCardsColor;
			}
		}	
		// currentCard must be 1 before the chain starts, because animateCardsAwarded reads it for
		// its first slot.
		currentCard=1;
		// Only the filled slots of the first row, 1 to 3, are shown now; animateSparkles swaps to
		// 4 to 6 after slot 3.
		for (int canvases=1;canvases<=3;canvases++)
		{
			string thiscardnumber="packcard"+canvases;
			string thiscardamount="packamount"+canvases;
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscardnumber]=="blank")
			{
				continue;
			}
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscardamount]=="0")
			{
				continue;
			}
			string packCardCanvasName="Canvas_"+canvases;
			GameObject packCardCanvas=GameObject.Find(packCardCanvasName);
			Canvas packCardCanvasCanvas=packCardCanvas.GetComponent<Canvas>();
			packCardCanvasCanvas.enabled=true;
		}
		GameObject Canvas_Result_Good=GameObject.Find("Canvas_Result_Good");
		Canvas Canvas_Result_Goodcanvas=Canvas_Result_Good.GetComponent<Canvas>();
		Canvas_Result_Goodcanvas.enabled=true;
		// co now holds the first link of the chain.
		co=StartCoroutine(animateCardsAwarded());
	}	
	/// <summary>
	/// Flips card currentCard, then hands off to animateSparkles, which moves to the next card. The
	/// two coroutines call each other until card 6. Empty slots skip the flip and go on after a
	/// frame, so each stored handle is still running when a click stops it.
	/// </summary>
	IEnumerator animateCardsAwarded()
	{
		// Decides which skip stage Update runs on a click: slots 1 to 3 use stage one, slots 4 to
		// 6 stage two.
		givingCardsOne=currentCard<=3;
		givingCardsTwo=currentCard>3;
		int i=currentCard;
		string prizecardnumber="packcard"+i;
		if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[prizecardnumber]=="blank")
		{
			yield return 0;
			co=StartCoroutine(animateSparkles());
		}
		else
		{
			string prizepackamount="packamount"+i;
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[prizepackamount]=="0")
			{
				yield return 0;
				co=StartCoroutine(animateSparkles());
			}
			else
			{
				string gameobjectname="CardAwarded"+i;
				GameObject cardawarded=GameObject.Find(gameobjectname);
				Image[] newImage=cardawarded.GetComponentsInChildren<Image>();
				Text[] newText=cardawarded.GetComponentsInChildren<Text>();
				startTime=Time.time;
				// Shrinks x by 0.75*elapsed*0.25 every 0.05 s, so the flip speeds up: about 0.009
				// after 0.05 s, 0.019 after 0.1 s, reaching zero from 0.75 after roughly 13 steps.
				while (cardawarded.transform.localScale.x>0.005f)
				{
					elapsedTime=Time.time-startTime;
					cardawarded.transform.localScale-=(new Vector3(0.75f,0,0)*elapsedTime)*growFactor;
					// Hiding the back when the width nears zero lets the face show as the card
					// widens again. x can end below zero here, and the next loop grows from there.
					if (cardawarded.transform.localScale.x<0.005f)
					{
						newImage[5].enabled=false;
					}
					yield return new WaitForSeconds(0.05f);
				}
				// startTime is not reset, so elapsed keeps rising and the card widens faster than
				// it shrank; the last step is clamped to the rest scale (0.75, 0.75, 1).
				while (cardawarded.transform.localScale.x<0.75f)
				{
					elapsedTime=Time.time-startTime;
					cardawarded.transform.localScale+=(new Vector3(0.75f,0,0)*elapsedTime)*growFactor;
					if (cardawarded.transform.localScale.x>0.75f)
					{
						cardawarded.transform.localScale=new Vector3(0.75f,0.75f,1f);
					}
					yield return new WaitForSeconds(0.05f);
				}
				// Turns on this slot's effect; animateSparkles turns it off after 1.5 s.
				if (currentCard==1)
				{
					NewCardFX1.SetActive(true);
				}
				if (currentCard==2)
				{
					NewCardFX2.SetActive(true);
				}
				if (currentCard==3)
				{
					NewCardFX3.SetActive(true);
				}
				if (currentCard==4)
				{
					NewCardFX4.SetActive(true);
				}
				if (currentCard==5)
				{
					NewCardFX5.SetActive(true);
				}
				if (currentCard==6)
				{
					NewCardFX6.SetActive(true);
				}
				startTime=Time.time;
				co=StartCoroutine(animateSparkles());
			}
		}
	}
	/// <summary>
	/// Holds a shown card's effect for 1.5 s and then turns it off. Empty slots continue after a
	/// frame. The effect is found by name, which works only because it was just set active.
	/// </summary>
	IEnumerator animateSparkles()
	{
		string currentCardcardnumber="packcard"+currentCard;
		if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[currentCardcardnumber]=="blank")
		{
			yield return 0;
		}
		else
		{
			string prizepackamount="packamount"+currentCard;
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[prizepackamount]=="0")
			{
				yield return 0;
			}
			else
			{
				// Holds the effect on screen before switching it off and moving on.
				yield return new WaitForSeconds(1.5f);
				string fxFinder="CardFX"+currentCard;
				GameObject NewCardFXany=GameObject.Find(fxFinder);
				NewCardFXany.SetActive(false);
			}
		}
		// After slot 6 the else branch ends the reveal; otherwise the next slot starts.
		if (currentCard<6)
		{
			// After slot 3 the first row is hidden and the filled slots of 4 to 6 are shown.
			if (currentCard==3)
			{
				for (int canvases=1;canvases<=3;canvases++)
				{
					string packCardCanvasName="Canvas_"+canvases;
					GameObject packCardCanvas=GameObject.Find(packCardCanvasName);
					Canvas packCardCanvasCanvas=packCardCanvas.GetComponent<Canvas>();
					packCardCanvasCanvas.enabled=false;
				}
				for (int canvases=4;canvases<=6;canvases++)
				{
					string thiscardnumber="packcard"+canvases;
					if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscardnumber]=="blank")
					{
						continue;
					}
					string thiscardamount="packamount"+canvases;
					if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscardamount]=="0")
					{
						continue;
					}
					string packCardCanvasName="Canvas_"+canvases;
					GameObject packCardCanvas=GameObject.Find(packCardCanvasName);
					Canvas packCardCanvasCanvas=packCardCanvas.GetComponent<Canvas>();
					packCardCanvasCanvas.enabled=true;
				}
			}
			// Advances before starting the next link, which reads currentCard for its slot.
			currentCard=currentCard+1;
			co=StartCoroutine(animateCardsAwarded());
		}
		else
		{
			// Resets for the next pack: all slot canvases hidden, every packcardN set to "blank"
			// so later checks treat the slots as empty, and each card back re-enabled so the next
			// flip starts face down. packamountN keep their values.
			for (int canvases=1;canvases<=6;canvases++)
			{
				string packCardCanvasName="Canvas_"+canvases;
				GameObject packCardCanvas=GameObject.Find(packCardCanvasName);
				Canvas packCardCanvasCanvas=packCardCanvas.GetComponent<Canvas>();
				packCardCanvasCanvas.enabled=false;
				string thiscard="packcard"+canvases;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscard]="blank";
				string cardnumber="CardAwarded"+canvases;
				GameObject cardawarded=GameObject.Find(cardnumber);
				Image[] newImage=cardawarded.GetComponentsInChildren<Image>();
				newImage[5].enabled=true;
			}
			GameObject Canvas_Result_Good=GameObject.Find("Canvas_Result_Good");
			Canvas Canvas_Result_Goodcanvas=Canvas_Result_Good.GetComponent<Canvas>();
			Canvas_Result_Goodcanvas.enabled=false;
			SpriteRenderer Coins2=CoinsInShop.GetComponent<SpriteRenderer>();
			SpriteRenderer Gems2=GemsInShop.GetComponent<SpriteRenderer>();
			Coins2.enabled=true;
			Gems2.enabled=true;
			// Clears the stage flags so clicks no longer trigger skips; cancelPurchasePack then
			// closes the confirm panel and restores the price icon.
			givingCardsOne=false;
			givingCardsTwo=false;
			inputEnabled=true;
			cancelPurchasePack();
		}
	}
	void instantCardsOne()
	{
		// Shows the filled slots 1 to 3 face up at once: back hidden, scale set to the rest value,
		// effect on. Slots 4 to 6 stay hidden until the next click.
		givingCardsOne=false;
		for (int i=1;i<4;i++)
		{
			string thiscardnumber="packcard"+i;
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscardnumber]=="blank")
			{
				continue;
			}
			string thiscardamount="packamount"+i;
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscardamount]=="0")
			{
				continue;
			}
			string UI_ele="CardAwarded"+i;
			GameObject cardawarded=GameObject.Find(UI_ele);
			Image[] newImage=cardawarded.GetComponentsInChildren<Image>();
			Text[] newText=cardawarded.GetComponentsInChildren<Text>();
			newImage[5].enabled=false;
			cardawarded.transform.localScale=new Vector3(0.75f,0.75f,1f);	
			if (i==1)
			{
				NewCardFX1.SetActive(true);
			}
			if (i==2)
			{
				NewCardFX2.SetActive(true);
			}
			if (i==3)
			{
				NewCardFX3.SetActive(true);
			}
			if (i==4)
			{
				NewCardFX4.SetActive(true);
			}
			if (i==5)
			{
				NewCardFX5.SetActive(true);
			}
			if (i==6)
			{
				NewCardFX6.SetActive(true);
			}
		}	
		// Arms stage two, so the next click runs instantCardsTwo through Update.
		givingCardsTwo=true;
		inputEnabled=true;
	}
	void instantCardsTwo()
	{
		// Switches to the second row: hides row one and every effect, then shows filled slots 4 to
		// 6 with backs hidden and their effects on.
		for (int canvases=1;canvases<4;canvases++)
		{
			string packCardCanvasName="Canvas_"+canvases;
			GameObject packCardCanvas=GameObject.Find(packCardCanvasName);
			Canvas packCardCanvasCanvas=packCardCanvas.GetComponent<Canvas>();
			packCardCanvasCanvas.enabled=false;
		}
		NewCardFX1.SetActive(false);
		NewCardFX2.SetActive(false);
		NewCardFX3.SetActive(false);
		NewCardFX4.SetActive(false);
		NewCardFX5.SetActive(false);
		NewCardFX6.SetActive(false);
		for (int canvases=4;canvases<=6;canvases++)
		{
			string thiscardnumber="packcard"+canvases;
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscardnumber]=="blank")
			{
				continue;
			}
			string thiscardamount="packamount"+canvases;
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscardamount]=="0")
			{
				continue;
			}
			string packCardCanvasName="Canvas_"+canvases;
			GameObject packCardCanvas=GameObject.Find(packCardCanvasName);
			Canvas packCardCanvasCanvas=packCardCanvas.GetComponent<Canvas>();
			packCardCanvasCanvas.enabled=true;
			string UI_ele="CardAwarded"+canvases;
			GameObject cardawarded=GameObject.Find(UI_ele);
			Image[] newImage=cardawarded.GetComponentsInChildren<Image>();
			Text[] newText=cardawarded.GetComponentsInChildren<Text>();
			newImage[5].enabled=false;
			if (canvases==1)
			{
				NewCardFX1.SetActive(true);
			}
			if (canvases==2)
			{
				NewCardFX2.SetActive(true);
			}
			if (canvases==3)
			{
				NewCardFX3.SetActive(true);
			}
			if (canvases==4)
			{
				NewCardFX4.SetActive(true);
			}
			if (canvases==5)
			{
				NewCardFX5.SetActive(true);
			}
			if (canvases==6)
			{
				NewCardFX6.SetActive(true);
			}
		}	
		// Arms stage three, so the next click runs instantCardsThree.
		givingCardsThree=true;
		inputEnabled=true;
	}
	void instantCardsThree()
	{
		// Ends a skipped reveal with the same reset as the end of animateSparkles, and also
		// switches off every effect, since those from instantCardsTwo are still on.
		for (int canvases=1;canvases<=6;canvases++)
		{
			string packCardCanvasName="Canvas_"+canvases;
			GameObject packCardCanvas=GameObject.Find(packCardCanvasName);
			Canvas packCardCanvasCanvas=packCardCanvas.GetComponent<Canvas>();
			packCardCanvasCanvas.enabled=false;
			string thiscard="packcard"+canvases;
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscard]="blank";
			string cardnumber="CardAwarded"+canvases;
			GameObject cardawarded=GameObject.Find(cardnumber);
			Image[] newImage=cardawarded.GetComponentsInChildren<Image>();
			newImage[5].enabled=true;
		}
		NewCardFX1.SetActive(false);
		NewCardFX2.SetActive(false);
		NewCardFX3.SetActive(false);
		NewCardFX4.SetActive(false);
		NewCardFX5.SetActive(false);
		NewCardFX6.SetActive(false);
		GameObject Canvas_Result_Good=GameObject.Find("Canvas_Result_Good");
		Canvas Canvas_Result_Goodcanvas=Canvas_Result_Good.GetComponent<Canvas>();
		Canvas_Result_Goodcanvas.enabled=false;
		SpriteRenderer Coins2=CoinsInShop.GetComponent<SpriteRenderer>();
		SpriteRenderer Gems2=GemsInShop.GetComponent<SpriteRenderer>();
		Coins2.enabled=true;
		Gems2.enabled=true;
		// Closes the confirm panel and restores the price icon, as at the end of the animated
		// reveal.
		cancelPurchasePack();
	}
	public void closeResultBadCanvas()
	{
		// Closes the failure panel that getData opens; the confirm panel was already closed there.
		GameObject ResultBadCanvasObject=GameObject.Find("Canvas_Result_Bad");
		Canvas ResultBadCanvas2=ResultBadCanvasObject.GetComponent<Canvas>();
		ResultBadCanvas2.enabled=false;
	}
	public void purchaseCoins()
	{
		// Opens the web shop in the system browser and shows the refresh panel; coinsUpdated hides
		// that panel once the balance has been fetched again.
		Application.OpenURL("http://game-server.example/shop.php");
		GameObject CoinRefresh=GameObject.Find("Canvas_CoinRefresh");
		Canvas CoinRefreshCanvas2=CoinRefresh.GetComponent<Canvas>();
		CoinRefreshCanvas2.enabled=true;
	}
	public void cancelPurchaseCoins()
	{
		// Hides all five coin confirm panels whichever one is open.
		for (int i=1;i<=5;i++)
		{
			string CoinConfirm="Canvas_CoinConfirm"+i;
			GameObject PackConfirmCanvas=GameObject.Find(CoinConfirm);
			Canvas PackConfirmCanvasCanvas=PackConfirmCanvas.GetComponent<Canvas>();
			PackConfirmCanvasCanvas.enabled=false;
		}
	}
	public void coins1()
	{
		// Each of coins1 to coins5 posts the fixed selection 11 to 15 and hands the reply to
		// itemBought.
		WWWForm form=new WWWForm();
		form.AddField("ID",SceneDataShare.userID);
		form.AddField("ShopSelection","11");
		string urlLink="https://game-server.example/unityttdinopurchasecoins.php";
		WWW www=new WWW(urlLink, form);
		StartCoroutine(itemBought(www));
	}
	public void coins2()
	{
		WWWForm form=new WWWForm();
		form.AddField("ID",SceneDataShare.userID);
		form.AddField("ShopSelection","12");
		string urlLink="https://game-server.example/unityttdinopurchasecoins.php";
		WWW www=new WWW(urlLink, form);
		StartCoroutine(itemBought(www));
	}
	public void coins3()
	{
		WWWForm form=new WWWForm();
		form.AddField("ID",SceneDataShare.userID);
		form.AddField("ShopSelection","13");
		string urlLink="https://game-server.example/unityttdinopurchasecoins.php";
		WWW www=new WWW(urlLink, form);
		StartCoroutine(itemBought(www));
	}
	public void coins4()
	{
		WWWForm form=new WWWForm();
		form.AddField("ID",SceneDataShare.userID);
		form.AddField("ShopSelection","14");
		string urlLink="https://game-server.example/unityttdinopurchasecoins.php";
		WWW www=new WWW(urlLink, form);
		StartCoroutine(itemBought(www));
	}
	public void coins5()
	{
		WWWForm form=new WWWForm();
		form.AddField("ID",SceneDataShare.userID);
		form.AddField("ShopSelection","15");
		string urlLink="https://game-server.example/unityttdinopurchasecoins.php";
		WWW www=new WWW(urlLink, form);
		StartCoroutine(itemBought(www));
	}
	private IEnumerator itemBought(WWW w)
	{
		// Suspends until the request finishes; on a network error nothing changes.
		yield return w;
		if (w.error==null)
		{		
			Debug.Log(w.text);
			// Only the exact reply "Purchase Success" updates anything; every reply is logged.
			if (w.text=="Purchase Success")
			{
				Debug.Log("Purchase Success");
				// The credited amount comes from buttonClicked, not from the 11 to 15 the coins
				// method sent, so buttonClicked must already name the matching item.
				string itemTitle="shopquantityone"+buttonClicked+":";
				double newcoinstotal=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemTitle]);
				double oldcoins=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
				double purchasedcoins=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["purchasedcoins"]);
				// The amount is added both to the lifetime purchase total, which decides the VIP
				// level, and to the spendable balance.
				purchasedcoins+=newcoinstotal;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["purchasedcoins"]=(purchasedcoins).ToString();
				oldcoins+=newcoinstotal;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]=(oldcoins).ToString();
				GameObject coinsTextObject=GameObject.Find("CoinsText");
				Text coinsText=coinsTextObject.GetComponent<Text>();
				coinsText.text=string.Format("{0:n0}",GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
				// The nested tests give the highest level whose threshold is reached, stopping at
				// the first one missed; with vip1 = 100 and vip2 = 500, a total of 300 gives level
				// 1. A total below vip1 gives 0.
				double newvip=0;
				if (purchasedcoins>=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip1"]))
				{
					newvip=1;
					if (purchasedcoins>=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip2"]))
					{
						newvip=2;
						if (purchasedcoins>=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip3"]))
						{
							newvip=3;
							if (purchasedcoins>=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip4"]))
							{
								newvip=4;
								if (purchasedcoins>=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip5"]))
								{
									newvip=5;
									if (purchasedcoins>=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip6"]))
									{
										newvip=6;
										if (purchasedcoins>=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip7"]))
										{
											newvip=7;
											if (purchasedcoins>=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip8"]))
											{
												newvip=8;
												if (purchasedcoins>=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip9"]))
												{
													newvip=9;
													if (purchasedcoins>=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip10"]))
													{
														newvip=10;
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
				// Stored as text, e.g. "3", which is the form updateVIPstatus compares against; it
				// then redraws the VIP header from the new total.
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playervip"]=newvip.ToString();
				updateVIPstatus();
			}
		}
	}
	private string GetDataValue(string data,string index)
	{
		// Returns the text after the first occurrence of index up to the next '|' or the end, e.g.
		// data "reason:coinpack|image:x" with index "reason:" gives "coinpack". When index is
		// absent, IndexOf returns -1 and the slice starts at position index.Length - 1 of data.
		string value=data.Substring(data.IndexOf(index)+index.Length);
		if (value.Contains("|"))
		{
			// Remove drops the '|' and everything after it, so the value itself cannot contain a
			// '|'.
			value=value.Remove(value.IndexOf("|"));
		}
		return value;
	}
	void updateVIPstatus()
	{
		// Rebuilds the VIP header from the stored level and purchase total and sets the fields
		// ShowVIP reads; both VIP panels are closed first.
		GameObject vipMax=GameObject.Find("Canvas_VIPmax");
		Canvas vipMaxCanvas=vipMax.GetComponent<Canvas>();
		vipMaxCanvas.enabled=false;
		GameObject vipLevelShopCanvas=GameObject.Find("Canvas_vipLevel");
		Canvas vipLevelShopCanvasCanvas=vipLevelShopCanvas.GetComponent<Canvas>();
		vipLevelShopCanvasCanvas.enabled=false;
		playervip=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["playervip"];
		// Colour names: 0 white, 1 to 4 green, 5 to 7 blue, 8 and 9 purple, 10 orange; any other
		// value keeps white. The names are keys of the library's colour table.
		vipcolor="white";
		if (playervip=="0")
		{
			vipcolor="white";
		}
		if (playervip=="1")
		{
			vipcolor="green";
		}
		if (playervip=="2")
		{
			vipcolor="green";
		}
		if (playervip=="3")
		{
			vipcolor="green";
		}
		if (playervip=="4")
		{
			vipcolor="green";
		}
		if (playervip=="5")
		{
			vipcolor="blue";
		}
		if (playervip=="6")
		{
			vipcolor="blue";
		}
		if (playervip=="7")
		{
			vipcolor="blue";
		}
		if (playervip=="8")
		{
			vipcolor="purple";
		}
		if (playervip=="9")
		{
			vipcolor="purple";
		}
		// Level 10 has no next level, so it shows the max-level text and image and leaves the
		// next-level fields as they were.
		if (playervip=="10")
		{
			vipcolor="orange";
			GameObject vipMaxText=GameObject.Find("VIPmaxtext");
			Text vipMaxTextText=vipMaxText.GetComponent<Text>();
			vipMaxTextText.enabled=true;
			GameObject vipMaxImage=GameObject.Find("VIPmaximage");
			Image vipMaxImageImage=vipMaxImage.GetComponent<Image>();
			vipMaxImageImage.enabled=true;
		}
		else
		{
			GameObject vipbuttoncurrent=GameObject.Find("VIPbuttoncurrent");
			Text vipbuttoncurrentText=vipbuttoncurrent.GetComponentInChildren<Text>();
			vipbuttoncurrentText.text="VIP "+playervip;
			Image vipbuttoncurrentImage=vipbuttoncurrent.GetComponent<Image>();
			vipbuttoncurrentImage.color=GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[vipcolor];
			// The next level is the parsed level plus one, e.g. "3" gives 4, shown as "VIP 4". The
			// threshold starts at vip1, which is what level 0 keeps since no case matches next
			// level 1.
			nextviplevel=double.Parse(playervip)+1;
			nextvipcolor="white";
			viptarget=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip1"];
			if (nextviplevel==2)
			{
				nextvipcolor="green";
				viptarget=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip2"];
			}
			if (nextviplevel==3)
			{
				nextvipcolor="green";
				viptarget=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip3"];
			}
			if (nextviplevel==4)
			{
				nextvipcolor="green";
				viptarget=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip4"];
			}
			if (nextviplevel==5)
			{
				nextvipcolor="blue";
				viptarget=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip5"];
			}
			if (nextviplevel==6)
			{
				nextvipcolor="blue";
				viptarget=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip6"];
			}
			if (nextviplevel==7)
			{
				nextvipcolor="blue";
				viptarget=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip7"];
			}
			if (nextviplevel==8)
			{
				nextvipcolor="purple";
				viptarget=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip8"];
			}
			if (nextviplevel==9)
			{
				nextvipcolor="purple";
				viptarget=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip9"];
			}
			if (nextviplevel==10)
			{
				nextvipcolor="orange";
				viptarget=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["vip10"];
			}		
			// Both the threshold and the stored total must parse as numbers or this throws.
			double targetvalue=double.Parse(viptarget);
			double progressvalue=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["purchasedcoins"]);
			// Gold still needed, e.g. target 1000 and total 250 give "Recharge 750 Gold to acquire
			// VIP 4".
			double recharge=targetvalue-progressvalue;
			GameObject vipbuttontarget=GameObject.Find("VIPbuttontarget");
			Text vipbuttontargetText=vipbuttontarget.GetComponentInChildren<Text>();
			vipbuttontargetText.text="VIP "+nextviplevel;
			Image vipbuttontargetImage=vipbuttontarget.GetComponent<Image>();
			vipbuttontargetImage.color=GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[nextvipcolor];
			GameObject vipbuttontargettext=GameObject.Find("VIPtexttarget");
			Text vipbuttontargetText2=vipbuttontargettext.GetComponentInChildren<Text>();
			vipbuttontargetText2.text=string.Format("{0:n0}",targetvalue);
			GameObject vipbuttonprogress=GameObject.Find("VIPtextprogress");
			Text vipbuttonprogressText=vipbuttonprogress.GetComponentInChildren<Text>();
			vipbuttonprogressText.text=string.Format("{0:n0}",progressvalue);
			GameObject rechargemoney=GameObject.Find("RechargeText");
			Text rechargemoneyText=rechargemoney.GetComponentInChildren<Text>();
			rechargemoneyText.text="Recharge "+string.Format("{0:n0}",recharge)+" Gold to acquire VIP "+nextviplevel;
			// The progress bar is 790 units wide when full, so target 1000 and total 250 give
			// 197.5. A target of zero gives an infinite or NaN width.
			float range=790/(float)targetvalue*(float)progressvalue;
			GameObject vipprogress=GameObject.Find("VIPprogress");
			RectTransform vipprogressRect=vipprogress.GetComponent<RectTransform>();
			vipprogressRect.sizeDelta=new Vector2(range,vipprogressRect.sizeDelta.y);
		}
	}
	public void ShowVIP()
	{
		// Applies the same tile swap as ShopItemSelected, then opens either the max panel at level
		// 10 or the comparison panel filled from the fields updateVIPstatus set.
		GameObject Coins_1Object=GameObject.Find("Coins_1");
		Image[] Coins_1Images=Coins_1Object.GetComponentsInChildren<Image>();
		Coins_1Images[2].enabled=true;
		SpriteRenderer[] Coins_1Sprites=Coins_1Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_1Sprites[0].enabled=false;
		GameObject Coins_2Object=GameObject.Find("Coins_2");
		Image[] Coins_2Images=Coins_2Object.GetComponentsInChildren<Image>();
		Coins_2Images[2].enabled=true;
		Coins_2Images[3].enabled=true;
		SpriteRenderer[] Coins_2Sprites=Coins_2Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_2Sprites[0].enabled=false;
		Coins_2Sprites[1].enabled=false;
		GameObject Coins_3Object=GameObject.Find("Coins_3");
		Image[] Coins_3Images=Coins_3Object.GetComponentsInChildren<Image>();
		Coins_3Images[2].enabled=true;
		Coins_3Images[3].enabled=true;
		Coins_3Images[4].enabled=true;
		SpriteRenderer[] Coins_3Sprites=Coins_3Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_3Sprites[0].enabled=false;
		Coins_3Sprites[1].enabled=false;
		Coins_3Sprites[2].enabled=false;
		GameObject Coins_4Object=GameObject.Find("Coins_4");
		Image[] Coins_4Images=Coins_4Object.GetComponentsInChildren<Image>();
		Coins_4Images[2].enabled=true;
		Coins_4Images[3].enabled=true;
		Coins_4Images[4].enabled=true;
		Coins_4Images[5].enabled=true;
		SpriteRenderer[] Coins_4Sprites=Coins_4Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_4Sprites[0].enabled=false;
		Coins_4Sprites[1].enabled=false;
		Coins_4Sprites[2].enabled=false;
		Coins_4Sprites[3].enabled=false;
		GameObject Coins_5Object=GameObject.Find("Coins_5");
		Image[] Coins_5Images=Coins_5Object.GetComponentsInChildren<Image>();
		Coins_5Images[2].enabled=true;
		Coins_5Images[3].enabled=true;
		Coins_5Images[4].enabled=true;
		Coins_5Images[5].enabled=true;
		Coins_5Images[6].enabled=true;
		SpriteRenderer[] Coins_5Sprites=Coins_5Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_5Sprites[0].enabled=false;
		Coins_5Sprites[1].enabled=false;
		Coins_5Sprites[2].enabled=false;
		Coins_5Sprites[3].enabled=false;
		Coins_5Sprites[4].enabled=false;
		if (playervip=="10")
		{
			GameObject vipMax=GameObject.Find("Canvas_VIPmax");
			Canvas vipMaxCanvas=vipMax.GetComponent<Canvas>();
			vipMaxCanvas.enabled=true;
		}
		else
		{
			// Texts 0, 2, 4 and 6 of each side are written and coloured; the images and the other
			// texts keep their layout values.
			GameObject vipCurrent=GameObject.Find("VIP_current");
			Image[] vipCurrentImages=vipCurrent.GetComponentsInChildren<Image>();
			Text[] vipCurrentTexts=vipCurrent.GetComponentsInChildren<Text>();
			vipCurrentImages[0].color=GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[vipcolor];
			vipCurrentTexts[0].color=GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[vipcolor];
			vipCurrentTexts[0].text="VIP "+playervip;
			vipCurrentTexts[2].color=GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[vipcolor];
			// The bonus lines are built by appending digits to the level text, e.g. level "3"
			// gives "+ 30%", "+ 3" and "+ 300"; the target side does the same with the next level.
			vipCurrentTexts[2].text="+ "+playervip+"0%";
			vipCurrentTexts[4].color=GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[vipcolor];
			vipCurrentTexts[4].text="+ "+playervip;
			vipCurrentTexts[6].color=GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[vipcolor];
			vipCurrentTexts[6].text="+ "+playervip+"00";
			GameObject vipTarget=GameObject.Find("VIP_target");
			Image[] vipTargetImages=vipTarget.GetComponentsInChildren<Image>();
			Text[] vipTargetTexts=vipTarget.GetComponentsInChildren<Text>();
			vipTargetImages[0].color=GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[nextvipcolor];
			vipTargetTexts[0].color=GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[nextvipcolor];
			vipTargetTexts[0].text="VIP "+nextviplevel;
			vipTargetTexts[2].color=GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[nextvipcolor];
			vipTargetTexts[2].text="+ "+nextviplevel+"0%";
			vipTargetTexts[4].color=GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[nextvipcolor];
			vipTargetTexts[4].text="+ "+nextviplevel;
			vipTargetTexts[6].color=GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[nextvipcolor];
			vipTargetTexts[6].text="+ "+nextviplevel+"00";
			GameObject vipLevelShopCanvas=GameObject.Find("Canvas_vipLevel");
			Canvas vipLevelShopCanvasCanvas=vipLevelShopCanvas.GetComponent<Canvas>();
			vipLevelShopCanvasCanvas.enabled=true;			
		}
	}
	public void closeVIP()
	{
		// Closes both VIP panels and reverses the tile swap made by ShowVIP.
		GameObject vipMax=GameObject.Find("Canvas_VIPmax");
		Canvas vipMaxCanvas=vipMax.GetComponent<Canvas>();
		vipMaxCanvas.enabled=false;
		GameObject vipLevelShopCanvas=GameObject.Find("Canvas_vipLevel");
		Canvas vipLevelShopCanvasCanvas=vipLevelShopCanvas.GetComponent<Canvas>();
		vipLevelShopCanvasCanvas.enabled=false;
		GameObject Coins_1Object=GameObject.Find("Coins_1");
		Image[] Coins_1Images=Coins_1Object.GetComponentsInChildren<Image>();
		Coins_1Images[2].enabled=false;
		SpriteRenderer[] Coins_1Sprites=Coins_1Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_1Sprites[0].enabled=true;
		GameObject Coins_2Object=GameObject.Find("Coins_2");
		Image[] Coins_2Images=Coins_2Object.GetComponentsInChildren<Image>();
		Coins_2Images[2].enabled=false;
		Coins_2Images[3].enabled=false;
		SpriteRenderer[] Coins_2Sprites=Coins_2Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_2Sprites[0].enabled=true;
		Coins_2Sprites[1].enabled=true;
		GameObject Coins_3Object=GameObject.Find("Coins_3");
		Image[] Coins_3Images=Coins_3Object.GetComponentsInChildren<Image>();
		Coins_3Images[2].enabled=false;
		Coins_3Images[3].enabled=false;
		Coins_3Images[4].enabled=false;
		SpriteRenderer[] Coins_3Sprites=Coins_3Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_3Sprites[0].enabled=true;
		Coins_3Sprites[1].enabled=true;
		Coins_3Sprites[2].enabled=true;
		GameObject Coins_4Object=GameObject.Find("Coins_4");
		Image[] Coins_4Images=Coins_4Object.GetComponentsInChildren<Image>();
		Coins_4Images[2].enabled=false;
		Coins_4Images[3].enabled=false;
		Coins_4Images[4].enabled=false;
		Coins_4Images[5].enabled=false;
		SpriteRenderer[] Coins_4Sprites=Coins_4Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_4Sprites[0].enabled=true;
		Coins_4Sprites[1].enabled=true;
		Coins_4Sprites[2].enabled=true;
		Coins_4Sprites[3].enabled=true;
		GameObject Coins_5Object=GameObject.Find("Coins_5");
		Image[] Coins_5Images=Coins_5Object.GetComponentsInChildren<Image>();
		Coins_5Images[2].enabled=false;
		Coins_5Images[3].enabled=false;
		Coins_5Images[4].enabled=false;
		Coins_5Images[5].enabled=false;
		Coins_5Images[6].enabled=false;
		SpriteRenderer[] Coins_5Sprites=Coins_5Object.GetComponentsInChildren<SpriteRenderer>();
		Coins_5Sprites[0].enabled=true;
		Coins_5Sprites[1].enabled=true;
		Coins_5Sprites[2].enabled=true;
		Coins_5Sprites[3].enabled=true;
		Coins_5Sprites[4].enabled=true;	
	}
	private void TutorialPack()
	{
		// Opens the tutorial pack panel; Start calls this when justregistered is "2" or "5".
		GameObject TutorialPackObject=GameObject.Find("Canvas_TutorialPack");
		Canvas TutorialPackCanvas=TutorialPackObject.GetComponent<Canvas>();
		TutorialPackCanvas.enabled=true;
	}
	public void TutorialShowPack()
	{
		// Fills the tutorial view from shop item 1's entries with the same line rules as
		// ShopItemSelected, e.g. the title key is "shoptitle1:".
		GameObject ShopSelectBodyObject=GameObject.Find("TutorialSelectBody");
		Image[] ShopSelectBodyImages=ShopSelectBodyObject.GetComponentsInChildren<Image>();
		Text[] ShopSelectBodyTexts=ShopSelectBodyObject.GetComponentsInChildren<Text>();
		string thistitle="shoptitle"+1+":";
		ShopSelectBodyTexts[0].text=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thistitle];		
		string imageNameCheck="shopimagename"+1+":";
		string imageNameHere=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[imageNameCheck];
		ShopSelectBodyImages[4].sprite=Resources.Load<Sprite>("Images/"+imageNameHere);
		ShopSelectBodyImages[4].enabled=true;
		// Disables the shop overlay's sprite, not a tutorial one; the tutorial body uses its own
		// Image 4 for the pack art.
		ShopSelectImageSprite.enabled=false;
		string quantityOne="shopquantityone"+1+":";
		string amountOne=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[quantityOne];
		string typeOne="shoptypeone"+1+":";
		string typeOneText=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[typeOne];
		getColor(typeOneText);
		ShopSelectBodyTexts[1].text=color+string.Format("{0:n0}",double.Parse(amountOne))+" "+typeOneText+" Cards</b></color>";
		string quantityTwo="shopquantitytwo"+1+":";
		string amountTwo=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[quantityTwo];
		string typeTwo="shoptypetwo"+1+":";
		string typeTwoText=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[typeTwo];
		if (typeTwoText=="blank")
		{
			ShopSelectBodyTexts[2].text=string.Empty;
		}
		else
		{
			getColor(typeTwoText);
			ShopSelectBodyTexts[2].text=color+string.Format("{0:n0}",double.Parse(amountTwo))+" "+typeTwoText+" Cards</b></color>";
		}
		string quantityThree="shopquantitythree"+1+":";
		string amountThree=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[quantityThree];
		string typeThree="shoptypethree"+1+":";
		string typeThreeText=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[typeThree];
		if (typeThreeText=="blank")
		{
			ShopSelectBodyTexts[3].text=string.Empty;
		}
		else
		{
			getColor(typeThreeText);
			ShopSelectBodyTexts[3].text=color+string.Format("{0:n0}",double.Parse(amountThree))+" "+typeThreeText+" Cards</b></color>";
		}
		string packprice="shopcost"+1+":";
		// Parsed and shown with {0:0}, so a stored "500" stays "500" and any fraction is rounded
		// away.
		double price=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[packprice]);
		ShopSelectBodyTexts[4].text=string.Format("{0:0}",price);
		TutorialSelectCurrencySprite.enabled=true;
		// The tutorial pack is always priced with the gold animation at scale 0.1, like shop items
		// 1 to 5.
		TutorialSelectCurrencyAnimator.runtimeAnimatorController=Resources.Load("coins/gold10",typeof(RuntimeAnimatorController))as RuntimeAnimatorController;
		TutorialSelectCurrency.transform.localScale=new Vector3(0.1f,0.1f,0);
		GameObject hiddenCardCanvas=GameObject.Find("Canvas_TutorialShopView");
		Canvas hiddenCanvasCanvas=hiddenCardCanvas.GetComponent<Canvas>();
		hiddenCanvasCanvas.enabled=true;
	}
	public void TutorialPurchasePack()
	{
		// Hides both price icons while the tutorial confirm panel is open.
		ShopSelectCurrencySprite.enabled=false;
		TutorialSelectCurrencySprite.enabled=false;
		GameObject PackConfirmCanvas=GameObject.Find("Canvas_TutorialConfirm");
		Canvas PackConfirmCanvasCanvas=PackConfirmCanvas.GetComponent<Canvas>();
		PackConfirmCanvasCanvas.enabled=true;
	}
	public void TutorialConfirmPurchasePack()
	{
		// Closes the three tutorial panels, lowers the coin balance locally by item 1's price,
		// e.g. 1000 minus 500 leaves 500, hides the header sprites and starts the tutorial reveal.
		// No request is sent here; the server is told when the reveal ends.
		GameObject PackConfirmCanvas=GameObject.Find("Canvas_TutorialConfirm");
		Canvas PackConfirmCanvasCanvas=PackConfirmCanvas.GetComponent<Canvas>();
		PackConfirmCanvasCanvas.enabled=false;
		GameObject hiddenCardCanvas=GameObject.Find("Canvas_TutorialShopView");
		Canvas hiddenCanvasCanvas=hiddenCardCanvas.GetComponent<Canvas>();
		hiddenCanvasCanvas.enabled=false;
		GameObject TutorialPackObject=GameObject.Find("Canvas_TutorialPack");
		Canvas TutorialPackCanvas=TutorialPackObject.GetComponent<Canvas>();
		TutorialPackCanvas.enabled=false;
		double coinsowned=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
		string shopprice="shopcost"+1+":";
		double packprice=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[shopprice]);
		double newcoins=coinsowned-packprice;
		GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]=(newcoins).ToString();
		GameObject coinsTextObject=GameObject.Find("CoinsText");
		Text coinsText=coinsTextObject.GetComponent<Text>();
		coinsText.text=(newcoins).ToString();
		SpriteRenderer CoinsCost=CoinsInShop.GetComponent<SpriteRenderer>();
		SpriteRenderer GemsCost=GemsInShop.GetComponent<SpriteRenderer>();
		CoinsCost.enabled=false;
		GemsCost.enabled=false;
		// The handle is stored so a click can stop this first link.
		co=StartCoroutine(tutorialCards());
	}
	private IEnumerator tutorialCards()
	{
		// Waits one frame before filling the slots.
		yield return 0;
		for (int i=1;i<=6;i++)
		{
			// With justregistered "5" the second tutorial pack is read, so slot i maps to key i+6,
			// e.g. slot 2 reads "tutorialpackcard8"; otherwise slots read keys 1 to 6. The UI
			// objects are always tutorialCardAwarded1 to 6.
			int nombre=i;
			string justregistered=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
			if (justregistered=="5")
			{
				nombre=i+6;
			}
			string cardnumber="tutorialpackcard"+nombre;
			string cardamount="tutorialpackamount"+nombre;
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardnumber]=="blank")
			{
				continue;
			}
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardamount]=="0")
			{
				continue;
			}
			string realcardnumber=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardnumber];
			string gamecardname="card"+realcardnumber+"cardname";
			string cardname=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardname];
			string gamecardtitle="card"+realcardnumber+"cardtitle";
			string cardtitle=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardtitle];
			string gamecardrarity="card"+realcardnumber+"cardrarity";
			string cardrarity=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardrarity];
			string gamecardlevel="level"+realcardnumber;
			string cardlevel=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardlevel];
			string gamecardactive="card"+realcardnumber+"cardactive";
			string cardactive=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardactive];
			string gamecardtext1="card"+realcardnumber+"cardtext1";
			string cardtext1=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardtext1];
			string gamecardtext2="card"+realcardnumber+"cardtext2";
			string cardtext2=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardtext2];
			string gamecardtext3="card"+realcardnumber+"cardtext3";
			string cardtext3=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardtext3];
			string gamecardtext4="card"+realcardnumber+"cardtext4";
			string cardtext4=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardtext4];
			string gamecardstat1="card"+realcardnumber+"cardstat1";
			string cardstat1=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardstat1];
			string gamecardstat2="card"+realcardnumber+"cardstat2";
			string cardstat2=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardstat2];
			string gamecardstat3="card"+realcardnumber+"cardstat3";
			string cardstat3=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardstat3];
			string gamecardstat4="card"+realcardnumber+"cardstat4";
			string cardstat4=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardstat4];
			string gamecardstat5="card"+realcardnumber+"cardstat5";
			string cardstat5=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[gamecardstat5];
			string ownnumberofthiscard="card"+realcardnumber;
			double numberofthiscard=double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[ownnumberofthiscard]);
			int level=int.Parse(cardlevel);
			double cardvalue1=double.Parse(cardstat1);
			double cardvalue2=double.Parse(cardstat2);
			double cardvalue3=double.Parse(cardstat3);
			double cardvalue4=double.Parse(cardstat4);
			double cardvalue5=double.Parse(cardstat5);
			// Same level scaling as populateCards: stat 50 at level 3 gives 15.
			cardvalue1=(cardvalue1/10)*level;
			cardvalue2=(cardvalue2/10)*level;
			cardvalue3=(cardvalue3/10)*level;
			cardvalue4=(cardvalue4/10)*level;
			cardvalue5=(cardvalue5/10)*level;
			Color thisCardsColor=GameObject.Find("Main Library").GetComponent<TheLibrary>().colors[cardrarity];
			string UI_ele="tutorialCardAwarded"+i;
			GameObject cardawarded=GameObject.Find(UI_ele);
			Image[] newImage=cardawarded.GetComponentsInChildren<Image>();
			Text[] newText=cardawarded.GetComponentsInChildren<Text>();
			newText[0].text="Level "+cardlevel;
			newText[1].text=cardtitle;
			newText[3].text=string.Format("{0:n}",cardvalue1);
			newText[5].text=string.Format("{0:n}",cardvalue2);
			newText[7].text=string.Format("{0:n}",cardvalue3);
			newText[9].text=string.Format("{0:n0}",cardvalue4);
			newText[11].text=string.Format("{0:n0}",cardvalue5);
			newText[12].text=realcardnumber.ToString();
			newText[13].text="x"+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[cardamount];
			newImage[0].color=newImage[0].color;
			newImage[1].color=thisCardsColor;
			newImage[2].color=newImage[2].color;
			newImage[3].color=newImage[3].color;
			string destination="Images/"+cardname;
			newImage[4].sprite=Resources.Load<Sprite>(destination);
			// Tutorial cards always use the white back, whatever the pack.
			string backofcardname="cardbackwhite";
			newImage[5].sprite=Resources.Load<Sprite>("Images/"+backofcardname);	
			if (i==1)
			{
				ParticleSystem[] NewCardFXHere=NewCardFX1.GetComponentsInChildren<ParticleSystem>(true);
				var newCardFXParticleMain=NewCardFXHere[0].main;
				newCardFXParticleMain.startColor=thisCardsColor;
				var newCardFXParticleMain2=NewCardFXHere[1].main;
				newCardFXParticleMain2.startColor=thisCardsColor;
				var newCardFXParticleMain3=NewCardFXHere[2].main;
				newCardFXParticleMain3.startColor=thisCardsColor;
			}
			if (i==2)
			{
				ParticleSystem[] NewCardFXHere=NewCardFX2.GetComponentsInChildren<ParticleSystem>(true);
				var newCardFXParticleMain=NewCardFXHere[0].main;
				newCardFXParticleMain.startColor=thisCardsColor;
				var newCardFXParticleMain2=NewCardFXHere[1].main;
				newCardFXParticleMain2.startColor=thisCardsColor;
				var newCardFXParticleMain3=NewCardFXHere[2].main;
				newCardFXParticleMain3.startColor=thisCardsColor;
			}
			if (i==3)
			{
				ParticleSystem[] NewCardFXHere=NewCardFX3.GetComponentsInChildren<ParticleSystem>(true);
				var newCardFXParticleMain=NewCardFXHere[0].main;
				newCardFXParticleMain.startColor=thisCardsColor;
				var newCardFXParticleMain2=NewCardFXHere[1].main;
				newCardFXParticleMain2.startColor=thisCardsColor;
				var newCardFXParticleMain3=NewCardFXHere[2].main;
				newCardFXParticleMain3.startColor=thisCardsColor;
			}
			if (i==4)
			{
				ParticleSystem[] NewCardFXHere=NewCardFX4.GetComponentsInChildren<ParticleSystem>(true);
				var newCardFXParticleMain=NewCardFXHere[0].main;
				newCardFXParticleMain.startColor=thisCardsColor;
				var newCardFXParticleMain2=NewCardFXHere[1].main;
				newCardFXParticleMain2.startColor=thisCardsColor;
				var newCardFXParticleMain3=NewCardFXHere[2].main;
				newCardFXParticleMain3.startColor=thisCardsColor;
			}
			if (i==5)
			{
				ParticleSystem[] NewCardFXHere=NewCardFX5.GetComponentsInChildren<ParticleSystem>(true);
				var newCardFXParticleMain=NewCardFXHere[0].main;
				newCardFXParticleMain.startColor=thisCardsColor;
				var newCardFXParticleMain2=NewCardFXHere[1].main;
				newCardFXParticleMain2.startColor=thisCardsColor;
				var newCardFXParticleMain3=NewCardFXHere[2].main;
				newCardFXParticleMain3.startColor=thisCardsColor;
			}
			if (i==6)
			{
				ParticleSystem[] NewCardFXHere=NewCardFX6.GetComponentsInChildren<ParticleSystem>(true);
				var newCardFXParticleMain=NewCardFXHere[0].main;
				newCardFXParticleMain.startColor=thisCardsColor;
				var newCardFXParticleMain2=NewCardFXHere[1].main;
				newCardFXParticleMain2.startColor=thisCardsColor;
				var newCardFXParticleMain3=NewCardFXHere[2].main;
				newCardFXParticleMain3.startColor=thisCardsColor;
			}
		}
		// currentCard must be 1 before the chain starts, because tutorialCardsAwarded reads it for
		// its first slot.
		currentCard=1;
		// Shows the filled slots of the first tutorial row, using the same key offset as above.
		for (int canvases=1;canvases<=3;canvases++)
		{
			int nombre=canvases;
			string justregistered=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
			if (justregistered=="5")
			{
				nombre=canvases+6;
			}
			string thiscardnumber="tutorialpackcard"+nombre;
			string thiscardamount="tutorialpackamount"+nombre;
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscardnumber]=="blank")
			{
				continue;
			}
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscardamount]=="0")
			{
				continue;
			}
			string packCardCanvasName="Canvas_tutorial"+canvases;
			GameObject packCardCanvas=GameObject.Find(packCardCanvasName);
			Canvas packCardCanvasCanvas=packCardCanvas.GetComponent<Canvas>();
			packCardCanvasCanvas.enabled=true;
		}
		// Opens the tutorial reveal backdrop, which is not closed in this class; the scene change
		// after the server reply leaves it.
		GameObject Canvas_TutorialGetCard=GameObject.Find("Canvas_TutorialGetCards");
		Canvas Canvas_TutorialGetCardCanvas=Canvas_TutorialGetCard.GetComponent<Canvas>();
		Canvas_TutorialGetCardCanvas.enabled=true;
		givingTutorialCardsOne=true;
		co=StartCoroutine(tutorialCardsAwarded());
	}	
	IEnumerator tutorialCardsAwarded()
	{
		// Tutorial counterpart of animateCardsAwarded: same stage flags and flip timing, but it
		// reads the offset tutorial keys and the tutorialCardAwarded objects.
		givingTutorialCardsOne=currentCard<=3;
		givingTutorialCardsTwo=currentCard>3;
		int i=currentCard;
		int nombre=i;
		string justregistered=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
		if (justregistered=="5")
		{
			nombre=i+6;
		}
		string prizecardnumber="tutorialpackcard"+nombre;
		if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[prizecardnumber]=="blank")
		{
			yield return 0;
			co=StartCoroutine(tutorialSparkles());
		}
		else
		{
			string prizepackamount="tutorialpackamount"+nombre;
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[prizepackamount]=="0")
			{
				yield return 0;
				co=StartCoroutine(tutorialSparkles());
			}
			else
			{
				string gameobjectname="tutorialCardAwarded"+i;
				GameObject cardawarded=GameObject.Find(gameobjectname);
				Image[] newImage=cardawarded.GetComponentsInChildren<Image>();
				Text[] newText=cardawarded.GetComponentsInChildren<Text>();
				startTime=Time.time;
				// Same accelerating shrink as animateCardsAwarded, about 13 steps from 0.75; the
				// back is hidden near zero width.
				while (cardawarded.transform.localScale.x>0.005f)
				{
					elapsedTime=Time.time-startTime;
					cardawarded.transform.localScale-=(new Vector3(0.75f,0,0)*elapsedTime)*growFactor;
					if (cardawarded.transform.localScale.x<0.005f)
					{
						newImage[5].enabled=false;
					}
					yield return new WaitForSeconds(0.05f);
				}
				// Grows back with elapsed still rising from the same startTime, clamped to the
				// rest scale (0.75, 0.75, 1).
				while (cardawarded.transform.localScale.x<0.75f)
				{
					elapsedTime=Time.time-startTime;
					cardawarded.transform.localScale+=(new Vector3(0.75f,0,0)*elapsedTime)*growFactor;
					if (cardawarded.transform.localScale.x>0.75f)
					{
						cardawarded.transform.localScale=new Vector3(0.75f,0.75f,1f);
					}
					yield return new WaitForSeconds(0.05f);
				}
				if (currentCard==1)
				{
					NewCardFX1.SetActive(true);
				}
				if (currentCard==2)
				{
					NewCardFX2.SetActive(true);
				}
				if (currentCard==3)
				{
					NewCardFX3.SetActive(true);
				}
				if (currentCard==4)
				{
					NewCardFX4.SetActive(true);
				}
				if (currentCard==5)
				{
					NewCardFX5.SetActive(true);
				}
				if (currentCard==6)
				{
					NewCardFX6.SetActive(true);
				}
				startTime=Time.time;
				// Hands off to tutorialSparkles, which holds the effect and moves to the next
				// slot.
				co=StartCoroutine(tutorialSparkles());
			}
		}
	}
	IEnumerator tutorialSparkles()
	{
		// Tutorial counterpart of animateSparkles: same 1.5 s hold and row swap with
		// Canvas_tutorial1 to 6. After slot 6 it reports the finished pack instead of resetting
		// the slots.
		int i=currentCard;
		int nombre=i;
		string justregistered=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
		if (justregistered=="5")
		{
			nombre=i+6;
		}
		string currentCardcardnumber="tutorialpackcard"+nombre;
		if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[currentCardcardnumber]=="blank")
		{
			yield return 0;
		}
		else
		{
			string prizepackamount="tutorialpackamount"+nombre;
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[prizepackamount]=="0")
			{
				yield return 0;
			}
			else
			{
				yield return new WaitForSeconds(1.5f);
				// Found by name, which works because tutorialCardsAwarded has just set this effect
				// active.
				string fxFinder="CardFX"+currentCard;
				GameObject NewCardFXany=GameObject.Find(fxFinder);
				NewCardFXany.SetActive(false);
			}
		}
		if (currentCard<6)
		{
			if (currentCard==3)
			{
				for (int canvases=1;canvases<=3;canvases++)
				{
					string packCardCanvasName="Canvas_tutorial"+canvases;
					GameObject packCardCanvas=GameObject.Find(packCardCanvasName);
					Canvas packCardCanvasCanvas=packCardCanvas.GetComponent<Canvas>();
					packCardCanvasCanvas.enabled=false;
				}
				for (int canvases=4;canvases<=6;canvases++)
				{
					// nombre is reused for the second row with the same offset, e.g. canvas 4
					// reads key 10 when justregistered is "5".
					nombre=canvases;
					if (justregistered=="5")
					{
						nombre=canvases+6;
					}
					string thiscardnumber="tutorialpackcard"+nombre;
					if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscardnumber]=="blank")
					{
						continue;
					}
					string thiscardamount="tutorialpackamount"+nombre;
					if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscardamount]=="0")
					{
						continue;
					}
					string packCardCanvasName="Canvas_tutorial"+canvases;
					GameObject packCardCanvas=GameObject.Find(packCardCanvasName);
					Canvas packCardCanvasCanvas=packCardCanvas.GetComponent<Canvas>();
					packCardCanvasCanvas.enabled=true;
				}
			}
			currentCard=currentCard+1;
			co=StartCoroutine(tutorialCardsAwarded());
		}
		else
		{
			// Reports "firstpack" when justregistered is "2" and "secondpack" when it is "5"; with
			// neither value no request is sent and nothing further happens.
			WWWForm form=new WWWForm();
			form.AddField("ID",SceneDataShare.userID);
			if (justregistered=="2")
			{
				form.AddField("justregistered","firstpack");
				string urlLink="https://game-server.example/unityttdinojustregistered.php";
				WWW www=new WWW(urlLink, form);
				StartCoroutine(firstPackReceived(www));
			}
			if (justregistered=="5")
			{
				form.AddField("justregistered","secondpack");
				string urlLink="https://game-server.example/unityttdinojustregistered.php";
				WWW www=new WWW(urlLink, form);
				StartCoroutine(secondPackReceived(www));
			}
		}
	}
	void instantTutorialCardsOne()
	{
		// Skip stage one of the tutorial: shows the filled slots 1 to 3 face up with effects on,
		// then arms stage two.
		givingTutorialCardsOne=false;
		for (int i=1;i<4;i++)
		{
			int nombre=i;
			string justregistered=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
			if (justregistered=="5")
			{
				nombre=i+6;
			}
			string thiscardnumber="tutorialpackcard"+nombre;
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscardnumber]=="blank")
			{
				continue;
			}
			string thiscardamount="tutorialpackamount"+nombre;
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscardamount]=="0")
			{
				continue;
			}
			string UI_ele="tutorialCardAwarded"+i;
			GameObject cardawarded=GameObject.Find(UI_ele);
			Image[] newImage=cardawarded.GetComponentsInChildren<Image>();
			Text[] newText=cardawarded.GetComponentsInChildren<Text>();
			newImage[5].enabled=false;
			cardawarded.transform.localScale=new Vector3(0.75f,0.75f,1f);	
			if (i==1)
			{
				NewCardFX1.SetActive(true);
			}
			if (i==2)
			{
				NewCardFX2.SetActive(true);
			}
			if (i==3)
			{
				NewCardFX3.SetActive(true);
			}
			if (i==4)
			{
				NewCardFX4.SetActive(true);
			}
			if (i==5)
			{
				NewCardFX5.SetActive(true);
			}
			if (i==6)
			{
				NewCardFX6.SetActive(true);
			}
		}	
		givingTutorialCardsTwo=true;
		inputEnabled=true;
	}
	void instantTutorialCardsTwo()
	{
		// Skip stage two of the tutorial: hides row one, shows filled slots 4 to 6 with backs
		// hidden and effects on, then arms stage three.
		Debug.Log("insta 2 loaded");
		string justregistered=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
		for (int canvases=1;canvases<4;canvases++)
		{
			string packCardCanvasName="Canvas_tutorial"+canvases;
			GameObject packCardCanvas=GameObject.Find(packCardCanvasName);
			Canvas packCardCanvasCanvas=packCardCanvas.GetComponent<Canvas>();
			packCardCanvasCanvas.enabled=false;
		}
		for (int canvases=4;canvases<=6;canvases++)
		{
			int nombre=canvases;
			if (justregistered=="5")
			{
				nombre=canvases+6;
			}
			string thiscardnumber="tutorialpackcard"+nombre;
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscardnumber]=="blank")
			{
				continue;
			}
			string thiscardamount="tutorialpackamount"+nombre;
			if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[thiscardamount]=="0")
			{
				continue;
			}
			string packCardCanvasName="Canvas_tutorial"+canvases;
			GameObject packCardCanvas=GameObject.Find(packCardCanvasName);
			Canvas packCardCanvasCanvas=packCardCanvas.GetComponent<Canvas>();
			packCardCanvasCanvas.enabled=true;
			string UI_ele="tutorialCardAwarded"+canvases;
			GameObject cardawarded=GameObject.Find(UI_ele);
			Image[] newImage=cardawarded.GetComponentsInChildren<Image>();
			Text[] newText=cardawarded.GetComponentsInChildren<Text>();
			newImage[5].enabled=false;
			if (canvases==1)
			{
				NewCardFX1.SetActive(true);
			}
			if (canvases==2)
			{
				NewCardFX2.SetActive(true);
			}
			if (canvases==3)
			{
				NewCardFX3.SetActive(true);
			}
			if (canvases==4)
			{
				NewCardFX4.SetActive(true);
			}
			if (canvases==5)
			{
				NewCardFX5.SetActive(true);
			}
			if (canvases==6)
			{
				NewCardFX6.SetActive(true);
			}
		}	
		givingTutorialCardsThree=true;
		inputEnabled=true;
	}
	void instantTutorialCardsThree()
	{
		// Sends the same report as the end of tutorialSparkles, so a skipped tutorial reveal ends
		// the same way and the reply handler loads the next scene.
		string justregistered=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
		WWWForm form=new WWWForm();
		form.AddField("ID",SceneDataShare.userID);
		if (justregistered=="2")
		{
			form.AddField("justregistered","firstpack");
			string urlLink="https://game-server.example/unityttdinojustregistered.php";
			WWW www=new WWW(urlLink, form);
			StartCoroutine(firstPackReceived(www));
		}
		if (justregistered=="5")
		{
			form.AddField("justregistered","secondpack");
			string urlLink="https://game-server.example/unityttdinojustregistered.php";
			WWW www=new WWW(urlLink, form);
			StartCoroutine(secondPackReceived(www));
		}
	}
	IEnumerator firstPackReceived(WWW w)
	{
		yield return w;
		// On a network error nothing happens and the reveal stays on screen.
		if (w.error==null)
		{
			// Any reply other than "success" loads the scene named Titlescreen.
			if (w.text=="success")
			{
				// Marks the first tutorial pack as done, which also stops Start from opening the
				// tutorial panel again.
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"]="3";
				// The six first-pack cards become deck slots 1 to 6 in order, "blank" entries
				// included.
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck1"]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard1"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck2"]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard2"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck3"]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard3"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck4"]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard4"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck5"]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard5"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["deck6"]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard6"];
				// Each count is set to the awarded amount, replacing the old count rather than
				// adding to it as getData does, e.g. "card14" becomes "3" whatever it held.
				string awardedcard="card"+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard1"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[awardedcard]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount1"];
				awardedcard="card"+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard2"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[awardedcard]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount2"];
				awardedcard="card"+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard3"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[awardedcard]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount3"];
				awardedcard="card"+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard4"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[awardedcard]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount4"];
				awardedcard="card"+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard5"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[awardedcard]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount5"];
				awardedcard="card"+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard6"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[awardedcard]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount6"];
				// Loads the scene named Main after the library has been updated.
				SceneManager.LoadScene("Main");
			}
			else
			{
				SceneManager.LoadScene("Titlescreen");
			}
		}
	}
	IEnumerator secondPackReceived(WWW x)
	{
		yield return x;
		if (x.error==null)
		{
			// Any reply other than "success" loads the scene named Titlescreen.
			if (x.text=="success")
			{
				// Marks the second tutorial pack as done and sets the counts of the cards under
				// keys 7 to 12, replacing earlier counts; the deck is left as it was.
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"]="6";
				string awardedcard="card"+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard7"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[awardedcard]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount7"];
				awardedcard="card"+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard8"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[awardedcard]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount8"];
				awardedcard="card"+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard9"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[awardedcard]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount9"];
				awardedcard="card"+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard10"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[awardedcard]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount10"];
				awardedcard="card"+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard11"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[awardedcard]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount11"];
				awardedcard="card"+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackcard12"];
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[awardedcard]=GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tutorialpackamount12"];
				SceneManager.LoadScene("Main");
			}
			else
			{
				SceneManager.LoadScene("Titlescreen");
			}
		}
	}
	public void coinsUpdater()
	{
		// Asks the server for the current coin balance; coinsUpdated closes the refresh panel that
		// purchaseCoins opened.
		WWWForm form=new WWWForm();
		form.AddField("ID",SceneDataShare.userID);
		string urlLink="https://game-server.example/unityttdinocoinsupdate.php";
		WWW www=new WWW(urlLink, form);
		StartCoroutine(coinsUpdated(www));
	}
	private IEnumerator coinsUpdated(WWW w)
	{
		// Suspends until the request finishes; on a network error the refresh panel stays open.
		yield return w;
		if (w.error==null)
		{	
			Debug.Log(w.text);
			// The reply body is stored as the balance without checking it is a number; later
			// double.Parse calls on "coinsowned" throw if it is not.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]=w.text;
			GameObject coinsTextObject=GameObject.Find("CoinsText");
			Text coinsText=coinsTextObject.GetComponent<Text>();
			coinsText.text=string.Format("{0:n0}",GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinsowned"]);
			// Closes the refresh panel and the cash view, returning to the shop tiles.
			GameObject hiddenCardCanvas=GameObject.Find("Canvas_CoinRefresh");
			Canvas hiddenCanvasCanvas=hiddenCardCanvas.GetComponent<Canvas>();
			hiddenCanvasCanvas.enabled=false;
			GameObject hiddenCardCanvas3=GameObject.Find("Canvas_CashView");
			Canvas hiddenCanvasCanvas3=hiddenCardCanvas3.GetComponent<Canvas>();
			hiddenCanvasCanvas3.enabled=false;
		}
	}
}
