/*
 * Runs a card collection screen. Start fills 79 card tiles from string values held in the
 * TheLibrary component on the "Main Library" object, and PageUP/PageDOWN show one of eight card
 * canvases at a time. The inspect handlers redraw one card's panel at a previewed level.
 * cardlevelcalc sets the shared cardsneeded field, and every caller reads that field right after
 * calling it. UpgradeTheCard stores start, end and step values for each stat in fields, then
 * starts upgradeSequence, which animates them, writes the new count and level back to the library,
 * and either steps the tutorial or posts to a server through updateServer. A tutorial_stage
 * counter, which only moves while IsInputEnabled is true, walks the scene through a scripted
 * series of canvases.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;
/// <summary>
/// Several methods reach an instance through GameObject.Find("Main
/// Camera").GetComponent&lt;Collection&gt;() rather than through this. The scene is therefore
/// expected to hold this component on the object named Main Camera. If it sits elsewhere, those
/// writes land on another instance, or Find returns null and the call throws.
/// </summary>
public class Collection : MonoBehaviour {
	/// <summary>
	/// Text components of whichever panel was drawn last: CardInspect or CardUpgrade.
	/// upgradeSequence writes animated values into indices 3, 5, 7, 9 and 11 of this array, so
	/// UpgradeTheCard must fill it before it starts the coroutine.
	/// </summary>
	private Text[] cardtexts;
	/// <summary>
	/// Image components of the panel drawn last. Start declares a local array with the same name
	/// inside its loop, so Start never touches this field.
	/// </summary>
	private Image[] cardimages;
	/// <summary>
	/// Grid tile RectTransforms, looked up again each time a tile bar is resized. Index 7 is the
	/// bar whose width shows owned copies.
	/// </summary>
	private RectTransform[] cardrects;
	/// <summary>
	/// Copies needed for the next level. Only cardlevelcalc writes it, and callers read it
	/// immediately afterwards. It stays 1 when the rarity matches none of the five known colours or
	/// the level is below 1. It is 0 at level 10 and above.
	/// </summary>
	private int cardsneeded;
	public Button pageDown;
	public Button pageUP;
	/// <summary>
	/// Card number held as a string. Both level preview handlers run int.Parse on it, so it must
	/// hold digits before either of them runs.
	/// </summary>
	public string cardselected;
	/// <summary>
	/// Level shown in the inspect panel. The up and down buttons step it independently of the level
	/// stored in the library.
	/// </summary>
	public int cardselectedlevel;
	/// <summary>
	/// Card number that UpgradeTheCard reads, and that upgradeSequence reads again when it writes
	/// back. Changing it while the coroutine runs would make the write-back hit a different card.
	/// </summary>
	public int cardbeingupgraded;
	/// <summary>
	/// One-based index of the visible Canvas_Cards_N canvas. It runs from 1 to 8 and starts at 1 in
	/// Start.
	/// </summary>
	private int pageNumber;
	/// <summary>
	/// Unscaled third stat of the card being upgraded. upgradeSequence animates the third stat only
	/// when this value is above zero.
	/// </summary>
	private double wingspan;
	/// <summary>
	/// Level after the upgrade. It is shown in bold in the panel header once the stat animation
	/// ends.
	/// </summary>
	private int cardupgradedlevel;
	/// <summary>
	/// Rarity string of the upgraded card, kept so upgradeSequence can look up the spark colour
	/// after the animation.
	/// </summary>
	private string cardupgradedrarity;
	/// <summary>
	/// Each _lower value starts at a stat scaled to the current level. upgradeSequence advances it
	/// in place, so during the animation it holds the value on screen.
	/// </summary>
	private double cardstat1_lower;
	private double cardstat2_lower;
	private double cardstat3_lower;
	private double cardstat4_lower;
	private double cardstat5_lower;
	/// <summary>
	/// Each _higher value is a stat scaled to the next level and is the animation's target.
	/// </summary>
	private double cardstat1_higher;
	private double cardstat2_higher;
	private double cardstat3_higher;
	private double cardstat4_higher;
	private double cardstat5_higher;
	/// <summary>
	/// Each _interval is one twentieth of higher minus lower, the amount added per tick.
	/// </summary>
	private double cardstat1_interval;
	private double cardstat2_interval;
	private double cardstat3_interval;
	private double cardstat4_interval;
	private double cardstat5_interval;


	/// <summary>
	/// Starts at 0. Each tutorial call adds one before acting, so the first call, made from Start,
	/// shows stage 1.
	/// </summary>
	private int tutorial_stage;

	/// <summary>
	/// UpgradeTheCard clears this, and it is set again when an upgrade completes or the server
	/// replies. While it is false, the tutorial counter does not move and both close handlers do
	/// nothing.
	/// </summary>
	public bool IsInputEnabled = true;
	/// <summary>
	/// Runs once, in three steps: the tutorial check, the page setup, then the loop that fills
	/// every grid tile.
	/// </summary>
	void Start () {
		// TUTORIAL
		string justregistered = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
		// A justregistered value of "4" runs the first-time tutorial and "12" runs the repeat
		// version. Any other value shows no tutorial. The two checks are separate ifs, but one
		// string matches at most one of them.
		if (justregistered == "4")
		{
			// This call moves tutorial_stage from 0 to 1, which only enables Canvas_Tutorial1.
			tutorialFirstTime();
		}
		if (justregistered == "12")
		{
			tutorialRepeat();
		}


		// set up pages
		pageNumber = 1;
		GameObject p = GameObject.Find ("Canvas_Deck");
		Canvas cans1 = p.GetComponent<Canvas>();
		cans1.enabled = false;
		cans1.enabled = true;
		// The deck opens on page 1, so only paging up is allowed at first.
		pageDown.interactable = false;
		pageUP.interactable = true;

		// Cards are numbered 1 to 79. Each tile is a scene object named cardN, and its upgrade
		// button is named ButtonN. Every value below is read from the library by a key built from
		// q.
		for (int q=1; q<80; q++)
		{
			// GET STRINGS FROM THE MAIN LIBRARY
			string cardimagestr = "card"+q+"cardname";
			string cardimage = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardimagestr];

			string cardtitlestr = "card"+q+"cardtitle";
			string cardtitle = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardtitlestr];

			string cardrarity = "card"+q+"cardrarity";
			string cardcolour = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardrarity];

			string cardlevelstr = "level"+q;
			string cardlevel = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardlevelstr];

			string cardstatusstr = "card"+q+"cardactive";
			string cardstatus = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstatusstr];

			string cardpoints1str = "card"+q+"cardtext1";
			string cardpoints1 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints1str];

			string cardpoints2str = "card"+q+"cardtext2";
			string cardpoints2 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints2str];

			string cardpoints3str = "card"+q+"cardtext3";
			string cardpoints3 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints3str];

			string cardpoints4str = "card"+q+"cardtext4";
			string cardpoints4 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints4str];

			string cardstat1str = "card"+q+"cardstat1";
			string cardstat1 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat1str];

			string cardstat2str = "card"+q+"cardstat2";
			string cardstat2 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat2str];

			string cardstat3str = "card"+q+"cardstat3";
			string cardstat3 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat3str];

			string cardstat4str = "card"+q+"cardstat4";
			string cardstat4 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat4str];

			string cardstat5str = "card"+q+"cardstat5";
			string cardstat5 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat5str];

			string cardnumberstr = "card"+q;
			// Owned copy count. double.Parse throws FormatException when the stored string is not
			// numeric.
			double cardcount = double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardnumberstr]);

			int cardlevelint = int.Parse(cardlevel);
			// This must run before the bar width is computed, because it sets cardsneeded for this
			// card and level.
			cardlevelcalc (q, cardlevelint); // calculate how many cards needed, works out the level

			string cardstr = "card"+q;
			GameObject cardobject2 = GameObject.Find (cardstr);
			// Indices into GetComponentsInChildren follow hierarchy order, parent first and then
			// depth-first. Reordering the tile's children therefore shifts every index used below.
			Image[] cardimages = cardobject2.GetComponentsInChildren<Image>();
			// Image 1 takes the colour stored in the library's colour table under the card's
			// rarity string.
			cardimages[1].color = GameObject.Find ("Main Library").GetComponent<TheLibrary>().colors[cardcolour];
			// Resources.Load returns null when nothing is found at Images/<name>, and that null is
			// assigned as the sprite.
			cardimages[3].sprite= Resources.Load<Sprite>("Images/"+cardimage);

			// An unowned card (count 0) shows its art tinted black as a silhouette. Owned cards
			// show the art untinted.
			if (cardcount == 0)
			{
				cardimages[3].color = new Color (0f, 0f, 0f, 1f);
			}
			else
			{
				cardimages[3].color = new Color (1f, 1f, 1f, 1f);
			}
			// Images 4 and 5 get the same fixed colours on every tile, whatever the card.
			cardimages[4].color = new Color32 (188, 193, 193, 255);
			cardimages[5].color = new Color32 (16, 218, 67, 255);

			// With 8 copies needed and 3 owned, the width is 115/8*3 = 43.125. The zero check
			// covers level 10, where cardsneeded is 0, and gives an empty bar instead of dividing
			// by zero.
			float newwidth = cardsneeded == 0 ? 0f : 115f/cardsneeded*(float)cardcount;
			if (newwidth >= 115f)
			{
				newwidth = 115f;
			}
			// This assigns the field, unlike the Image and Text arrays declared in this loop,
			// which are locals that hide the fields of the same names.
			cardrects = cardobject2.GetComponentsInChildren<RectTransform>();
			// Only the width of RectTransform 7 changes; its current height is kept.
			cardrects[7].sizeDelta = new Vector2 (newwidth, cardrects[7].sizeDelta.y);

			Text[] cardtexts = cardobject2.GetComponentsInChildren<Text>();
			cardtexts[0].text = "Level " + cardlevel;
			cardtexts[1].text = cardtitle;
			cardtexts[2].text = cardcount.ToString();
			cardtexts[3].text = "/";
			cardtexts[4].text = cardsneeded.ToString();
			cardtexts[5].text = q.ToString();
			cardtexts[7].text = q.ToString(); // so we know which card we are updating in the card inspector menu!

			// A full bar means enough copies for the next level, so image 6 and text 6 appear and
			// ButtonN becomes clickable. Because of the clamp, an exact count and a surplus both
			// reach 115. At level 10 the width is 0, so the button stays off.
			if (newwidth >= 115f)
			{
				cardimages[6].enabled = true;
				cardtexts[6].enabled = true;

				// un grey out the button
				string cardstr1 = "Button"+q;
				GameObject cardobject4 = GameObject.Find (cardstr1);
				Button cardbutton = cardobject4.GetComponent<Button>();
				cardbutton.interactable = true;
			}
			else
			{
				cardimages[6].enabled = false;
				cardtexts[6].enabled = false;

				// grey out the button
				string cardstr1 = "Button"+q;
				GameObject cardobject4 = GameObject.Find (cardstr1);
				Button cardbutton = cardobject4.GetComponent<Button>();
				cardbutton.interactable = false;
				// This disables the Button component as well as making it non-interactable. The
				// upgrade write-back in upgradeSequence turns both back on once a card becomes
				// ready.
				cardbutton.enabled = false;
			}

		}
	}

	/// <summary>
	/// Moves forward one page. Nothing here clamps pageNumber; the pageUP button being
	/// non-interactable at page 8 is what keeps it in range. Tutorial stage 4 calls this twice.
	/// </summary>
	public void PageUP()
	{
		pageNumber = pageNumber + 1;
		// Reaching page 8 turns off paging up. Any other page re-enables paging down, since the
		// deck is now past page 1.
		if (pageNumber == 8)
		{
			pageUP.interactable = false;
		}
		else
		{
			pageDown.interactable = true;
		}

		// All eight page canvases are hidden first, and then only the current one is shown.
		// Exactly one page ends up visible, whatever the state was before.
		for (int q=1; q<=8; q++)
		{
			string canvasnumberstrx = "Canvas_Cards_"+q;
			GameObject cardobjectx = GameObject.Find (canvasnumberstrx);
			Canvas cardsx = cardobjectx.GetComponent<Canvas>();
			cardsx.enabled = false;
		}
		string canvasnumberstr = "Canvas_Cards_"+pageNumber;
		GameObject cardobject = GameObject.Find (canvasnumberstr);
		Canvas cards = cardobject.GetComponent<Canvas>();
		cards.enabled = true;
	}

	/// <summary>
	/// Mirror of PageUP. It relies on the pageDown button being off at page 1 to keep pageNumber
	/// from reaching 0.
	/// </summary>
	public void PageDOWN()
	{
		pageNumber = pageNumber - 1;
		// Reaching page 1 turns off paging down. Any other page re-enables paging up, since the
		// deck is now below page 8.
		if (pageNumber == 1)
		{
			pageDown.interactable = false;
		}
		else
		{
			pageUP.interactable = true;
		}

		for (int q=1; q<=8; q++)
		{
			string canvasnumberstrx = "Canvas_Cards_"+q;
			GameObject cardobjectx = GameObject.Find (canvasnumberstrx);
			Canvas cardsx = cardobjectx.GetComponent<Canvas>();
			cardsx.enabled = false;
		}
		string canvasnumberstr = "Canvas_Cards_"+pageNumber;
		GameObject cardobject = GameObject.Find (canvasnumberstr);
		Canvas cards = cardobject.GetComponent<Canvas>();
		cards.enabled = true;
	}

	/// <summary>
	/// Public entry that advances the tutorial by one step. updateServer and upgradeSequence call
	/// it after an upgrade. It dispatches on the same justregistered values as Start.
	/// </summary>
	public void tutorial()
	{
		string justregistered = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
		if (justregistered == "4")
		{
			tutorialFirstTime();
		}
		if (justregistered == "12")
		{
			tutorialRepeat();
		}
	}

	/// <summary>
	/// Each call performs one tutorial step. The stage tests are separate ifs, but tutorial_stage
	/// holds one value per call, so exactly one block acts: stage 7 starts the upgrade, and any
	/// stage of 8 or more runs the final block.
	/// </summary>
	void tutorialFirstTime()
	{
		// While an upgrade is running, IsInputEnabled is false. A call made then does not move the
		// counter and runs the current stage's block again.
		if (IsInputEnabled)
		{
			tutorial_stage = tutorial_stage+1;
		}
		// Stage 1 only shows the first tutorial canvas. Each later stage hides the previous canvas
		// before showing its own.
		if (tutorial_stage == 1)
		{
			GameObject tutorial1 = GameObject.Find ("Canvas_Tutorial1");
			Canvas tutorial1Canvas = tutorial1.GetComponent<Canvas>();
			tutorial1Canvas.enabled = true;
		}
		if (tutorial_stage == 2)
		{
			GameObject tutorial1 = GameObject.Find ("Canvas_Tutorial1");
			Canvas tutorial1Canvas = tutorial1.GetComponent<Canvas>();
			tutorial1Canvas.enabled = false;
			GameObject tutorial2 = GameObject.Find ("Canvas_Tutorial2");
			Canvas tutorial2Canvas = tutorial2.GetComponent<Canvas>();
			tutorial2Canvas.enabled = true;
		}
		if (tutorial_stage == 3)
		{
			GameObject tutorial2 = GameObject.Find ("Canvas_Tutorial2");
			Canvas tutorial2Canvas = tutorial2.GetComponent<Canvas>();
			tutorial2Canvas.enabled = false;
			GameObject tutorial3 = GameObject.Find ("Canvas_Tutorial3");
			Canvas tutorial3Canvas = tutorial3.GetComponent<Canvas>();
			tutorial3Canvas.enabled = true;

			GameObject inspectcanvas = GameObject.Find ("Canvas_Card_Details");
			Canvas inspectcanvasCanvas = inspectcanvas.GetComponent<Canvas>();
			inspectcanvasCanvas.enabled = true;


			// Stage 3 opens the inspect panel filled with card 3 at its stored level and sets
			// cardselected, so the level preview buttons act on card 3.
			int q = 3;
			cardselected = "3";

			// GET STRINGS FROM THE MAIN LIBRARY
			string cardimagestr = "card"+q+"cardname";
			string cardimage = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardimagestr];

			string cardtitlestr = "card"+q+"cardtitle";
			string cardtitle = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardtitlestr];

			string cardrarity = "card"+q+"cardrarity";
			string cardcolour = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardrarity];

			string cardlevelstr = "level"+q;
			string cardlevel = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardlevelstr];

			string cardstatusstr = "card"+q+"cardactive";
			string cardstatus = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstatusstr];

			string cardpoints1str = "card"+q+"cardtext1";
			string cardpoints1 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints1str];

			string cardpoints2str = "card"+q+"cardtext2";
			string cardpoints2 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints2str];

			string cardpoints3str = "card"+q+"cardtext3";
			string cardpoints3 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints3str];

			string cardpoints4str = "card"+q+"cardtext4";
			string cardpoints4 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints4str];

			string cardstat1str = "card"+q+"cardstat1";
			string cardstat1 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat1str];

			string cardstat2str = "card"+q+"cardstat2";
			string cardstat2 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat2str];

			string cardstat3str = "card"+q+"cardstat3";
			string cardstat3 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat3str];

			string cardstat4str = "card"+q+"cardstat4";
			string cardstat4 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat4str];

			string cardstat5str = "card"+q+"cardstat5";
			string cardstat5 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat5str];

			string cardnumberstr = "card"+q;
			// Parsed for card 3 in the same way as the grid tiles. A non-numeric string throws
			// here before the panel is drawn.
			double cardcount = double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardnumberstr]);


			int cardlevelint = int.Parse(cardlevel);

			// for level up and down
			int stage = cardlevelint;
			// The stored level goes into the component found on Main Camera, expected to be this
			// one. The level preview buttons start counting from it.
			GameObject.Find ("Main Camera").GetComponent<Collection>().cardselectedlevel = stage;
			// Level 1 turns off the down button, and level 10 turns off the up button. Any other
			// level enables both. Comparing the ToString results gives the same outcome as
			// comparing the integers.
			if (stage.ToString() == "1")
			{
				GameObject GDC2 = GameObject.Find ("leveldown");
				UnityEngine.UI.Button GDC22 = GDC2.GetComponent<UnityEngine.UI.Button>();
				GDC22.interactable = false;

				GameObject GDC3 = GameObject.Find ("levelup");
				UnityEngine.UI.Button GDC33 = GDC3.GetComponent<UnityEngine.UI.Button>();
				GDC33.interactable = true;
			}
			else if (stage.ToString() == "10")
			{
				GameObject GDC2 = GameObject.Find ("leveldown");
				UnityEngine.UI.Button GDC22 = GDC2.GetComponent<UnityEngine.UI.Button>();
				GDC22.interactable = true;

				GameObject GDC3 = GameObject.Find ("levelup");
				UnityEngine.UI.Button GDC33 = GDC3.GetComponent<UnityEngine.UI.Button>();
				GDC33.interactable = false;
			}
			else
			{
				GameObject GDC2 = GameObject.Find ("leveldown");
				UnityEngine.UI.Button GDC22 = GDC2.GetComponent<UnityEngine.UI.Button>();
				GDC22.interactable = true;

				GameObject GDC3 = GameObject.Find ("levelup");
				UnityEngine.UI.Button GDC33 = GDC3.GetComponent<UnityEngine.UI.Button>();
				GDC33.interactable = true;
			}

			// Sets cardsneeded for card 3 at its stored level, as every other panel redraw does.
			cardlevelcalc (q, cardlevelint);

			GameObject inspectingcard = GameObject.Find ("CardInspect");
			// From here the cardtexts and cardimages fields point at the CardInspect panel,
			// replacing whichever panel they held before.
			cardtexts = inspectingcard.GetComponentsInChildren<Text>();
			cardimages = inspectingcard.GetComponentsInChildren<Image>();

			// Images 0, 2 and 3 are assigned their own colours and so stay as they were. Only
			// image 1 (rarity colour) and image 4 (art sprite) change.
			cardimages[0].color = cardimages[0].color;
			cardimages[1].color = GameObject.Find ("Main Library").GetComponent<TheLibrary>().colors[cardcolour];
			cardimages[2].color = cardimages[2].color;
			cardimages[3].color = cardimages[3].color; // to show white faceshape in one shot!
			cardimages[4].sprite= Resources.Load<Sprite>("Images/"+cardimage);


			// adjust the card stats by level
			double c1 = double.Parse(cardstat1);
			double c2 = double.Parse(cardstat2);
			double c3 = double.Parse(cardstat3);
			double c4 = double.Parse(cardstat4);
			double c5 = double.Parse(cardstat5);

			// Stats scale linearly with level: the stored value is the level-10 figure, and each
			// level adds a tenth of it. For example, a stored 50 at level 3 gives 50/10*3 = 15. No
			// floors are applied on this tutorial path.
			c1 = c1/10*cardlevelint;
			c2 = c2/10*cardlevelint;
			c3 = c3/10*cardlevelint;
			c4 = c4/10*cardlevelint;
			c5 = c5/10*cardlevelint;

			cardtexts[0].text = "Level " + cardlevel;
			cardtexts[1].text = cardtitle;
			// Stats 1 to 3 use the "n" format (two decimals with group separators in the current
			// culture). Stats 4 and 5 use "n0" (no decimals). In an English culture, 1234.5 shows
			// as 1,234.50 and as 1,235 respectively.
			cardtexts[3].text = string.Format("{0:n}", c1);
			cardtexts[5].text = string.Format("{0:n}", c2);
			cardtexts[7].text = string.Format("{0:n}", c3);
			cardtexts[9].text = string.Format("{0:n0}", c4);
			cardtexts[11].text = string.Format("{0:n0}", c5);
			// Text 12 records which card number the panel is showing.
			cardtexts[12].text = q.ToString();

		}
		// Stage 4 moves up two pages from the current pageNumber, which lands on page 3 if the
		// player has not paged. It then closes the inspect panel and switches to tutorial canvas
		// 4.
		if (tutorial_stage == 4)
		{
			PageUP ();
			PageUP ();
			GameObject inspectcanvas = GameObject.Find ("Canvas_Card_Details");
			Canvas inspectcanvasCanvas = inspectcanvas.GetComponent<Canvas>();
			inspectcanvasCanvas.enabled = false;

			GameObject tutorial3 = GameObject.Find ("Canvas_Tutorial3");
			Canvas tutorial3Canvas = tutorial3.GetComponent<Canvas>();
			tutorial3Canvas.enabled = false;
			GameObject tutorial4 = GameObject.Find ("Canvas_Tutorial4");
			Canvas tutorial4Canvas = tutorial4.GetComponent<Canvas>();
			tutorial4Canvas.enabled = true;
		}
		// Stage 5 only swaps tutorial canvas 4 for canvas 5.
		if (tutorial_stage == 5)
		{
			GameObject tutorial4 = GameObject.Find ("Canvas_Tutorial4");
			Canvas tutorial4Canvas = tutorial4.GetComponent<Canvas>();
			tutorial4Canvas.enabled = false;
			GameObject tutorial5 = GameObject.Find ("Canvas_Tutorial5");
			Canvas tutorial5Canvas = tutorial5.GetComponent<Canvas>();
			tutorial5Canvas.enabled = true;
		}
		// Stage 6 closes inspection and opens the upgrade panel for card 30.
		if (tutorial_stage == 6)
		{
			GameObject tutorial5 = GameObject.Find ("Canvas_Tutorial5");
			Canvas tutorial5Canvas = tutorial5.GetComponent<Canvas>();
			tutorial5Canvas.enabled = false;
			GameObject tutorial6 = GameObject.Find ("Canvas_Tutorial6");
			Canvas tutorial6Canvas = tutorial6.GetComponent<Canvas>();
			tutorial6Canvas.enabled = true;

			GameObject inspectcanvas = GameObject.Find ("Canvas_Card_Details");
			Canvas inspectcanvasCanvas = inspectcanvas.GetComponent<Canvas>();
			inspectcanvasCanvas.enabled = false;

			// Every UIParticleSystem at indices 0 to 7 under Sparks1 through Sparks12 is turned
			// off here, so the sparks that upgradeSequence turns on later start from off. Each
			// Sparks object needs at least eight such components, or the array index throws.
			GameObject Sparks1 = GameObject.Find ("Sparks1");
			UIParticleSystem[] sparks1 = Sparks1.GetComponentsInChildren<UIParticleSystem>();
			sparks1[0].enabled = false;
			sparks1[1].enabled = false;
			sparks1[2].enabled = false;
			sparks1[3].enabled = false;
			sparks1[4].enabled = false;
			sparks1[5].enabled = false;
			sparks1[6].enabled = false;
			sparks1[7].enabled = false;
			GameObject Sparks2 = GameObject.Find ("Sparks2");
			UIParticleSystem[] sparks2 = Sparks2.GetComponentsInChildren<UIParticleSystem>();
			sparks2[0].enabled = false;
			sparks2[1].enabled = false;
			sparks2[2].enabled = false;
			sparks2[3].enabled = false;
			sparks2[4].enabled = false;
			sparks2[5].enabled = false;
			sparks2[6].enabled = false;
			sparks2[7].enabled = false;
			GameObject Sparks3 = GameObject.Find ("Sparks3");
			UIParticleSystem[] sparks3 = Sparks3.GetComponentsInChildren<UIParticleSystem>();
			sparks3[0].enabled = false;
			sparks3[1].enabled = false;
			sparks3[2].enabled = false;
			sparks3[3].enabled = false;
			sparks3[4].enabled = false;
			sparks3[5].enabled = false;
			sparks3[6].enabled = false;
			sparks3[7].enabled = false;
			GameObject Sparks4 = GameObject.Find ("Sparks4");
			UIParticleSystem[] sparks4 = Sparks4.GetComponentsInChildren<UIParticleSystem>();
			sparks4[0].enabled = false;
			sparks4[1].enabled = false;
			sparks4[2].enabled = false;
			sparks4[3].enabled = false;
			sparks4[4].enabled = false;
			sparks4[5].enabled = false;
			sparks4[6].enabled = false;
			sparks4[7].enabled = false;
			GameObject Sparks5 = GameObject.Find ("Sparks5");
			UIParticleSystem[] sparks5 = Sparks5.GetComponentsInChildren<UIParticleSystem>();
			sparks5[0].enabled = false;
			sparks5[1].enabled = false;
			sparks5[2].enabled = false;
			sparks5[3].enabled = false;
			sparks5[4].enabled = false;
			sparks5[5].enabled = false;
			sparks5[6].enabled = false;
			sparks5[7].enabled = false;
			GameObject Sparks6 = GameObject.Find ("Sparks6");
			UIParticleSystem[] sparks6 = Sparks6.GetComponentsInChildren<UIParticleSystem>();
			sparks6[0].enabled = false;
			sparks6[1].enabled = false;
			sparks6[2].enabled = false;
			sparks6[3].enabled = false;
			sparks6[4].enabled = false;
			sparks6[5].enabled = false;
			sparks6[6].enabled = false;
			sparks6[7].enabled = false;
			GameObject Sparks7 = GameObject.Find ("Sparks7");
			UIParticleSystem[] sparks7 = Sparks7.GetComponentsInChildren<UIParticleSystem>();
			sparks7[0].enabled = false;
			sparks7[1].enabled = false;
			sparks7[2].enabled = false;
			sparks7[3].enabled = false;
			sparks7[4].enabled = false;
			sparks7[5].enabled = false;
			sparks7[6].enabled = false;
			sparks7[7].enabled = false;
			GameObject Sparks8 = GameObject.Find ("Sparks8");
			UIParticleSystem[] sparks8 = Sparks8.GetComponentsInChildren<UIParticleSystem>();
			sparks8[0].enabled = false;
			sparks8[1].enabled = false;
			sparks8[2].enabled = false;
			sparks8[3].enabled = false;
			sparks8[4].enabled = false;
			sparks8[5].enabled = false;
			sparks8[6].enabled = false;
			sparks8[7].enabled = false;
			GameObject Sparks9 = GameObject.Find ("Sparks9");
			UIParticleSystem[] sparks9 = Sparks9.GetComponentsInChildren<UIParticleSystem>();
			sparks9[0].enabled = false;
			sparks9[1].enabled = false;
			sparks9[2].enabled = false;
			sparks9[3].enabled = false;
			sparks9[4].enabled = false;
			sparks9[5].enabled = false;
			sparks9[6].enabled = false;
			sparks9[7].enabled = false;
			GameObject Sparks10 = GameObject.Find ("Sparks10");
			UIParticleSystem[] sparks10 = Sparks10.GetComponentsInChildren<UIParticleSystem>();
			sparks10[0].enabled = false;
			sparks10[1].enabled = false;
			sparks10[2].enabled = false;
			sparks10[3].enabled = false;
			sparks10[4].enabled = false;
			sparks10[5].enabled = false;
			sparks10[6].enabled = false;
			sparks10[7].enabled = false;
			GameObject Sparks11 = GameObject.Find ("Sparks11");
			UIParticleSystem[] sparks11 = Sparks11.GetComponentsInChildren<UIParticleSystem>();
			sparks11[0].enabled = false;
			sparks11[1].enabled = false;
			sparks11[2].enabled = false;
			sparks11[3].enabled = false;
			sparks11[4].enabled = false;
			sparks11[5].enabled = false;
			sparks11[6].enabled = false;
			sparks11[7].enabled = false;
			GameObject Sparks12 = GameObject.Find ("Sparks12");
			UIParticleSystem[] sparks12 = Sparks12.GetComponentsInChildren<UIParticleSystem>();
			sparks12[0].enabled = false;
			sparks12[1].enabled = false;
			sparks12[2].enabled = false;
			sparks12[3].enabled = false;
			sparks12[4].enabled = false;
			sparks12[5].enabled = false;
			sparks12[6].enabled = false;
			sparks12[7].enabled = false;

			// Card 30 becomes both the selected card and the card being upgraded, so the upgrade
			// at stage 7 acts on it.
			string cardnum = "30";
			GameObject.Find ("Main Camera").GetComponent<Collection>().cardselected = cardnum;

			GameObject upgradechoose = GameObject.Find ("Canvas_Card_Upgrade");
			Canvas upgradecanvas = upgradechoose.GetComponent<Canvas>();
			upgradecanvas.enabled = true;

			int q = 30;
			GameObject.Find ("Main Camera").GetComponent<Collection>().cardbeingupgraded = q;

			// GET STRINGS FROM THE MAIN LIBRARY
			string cardimagestr = "card"+q+"cardname";
			string cardimage = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardimagestr];

			string cardtitlestr = "card"+q+"cardtitle";
			string cardtitle = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardtitlestr];

			string cardrarity = "card"+q+"cardrarity";
			string cardcolour = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardrarity];

			string cardlevelstr = "level"+q;
			string cardlevel = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardlevelstr];

			string cardstatusstr = "card"+q+"cardactive";
			string cardstatus = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstatusstr];

			string cardpoints1str = "card"+q+"cardtext1";
			string cardpoints1 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints1str];

			string cardpoints2str = "card"+q+"cardtext2";
			string cardpoints2 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints2str];

			string cardpoints3str = "card"+q+"cardtext3";
			string cardpoints3 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints3str];

			string cardpoints4str = "card"+q+"cardtext4";
			string cardpoints4 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints4str];

			string cardstat1str = "card"+q+"cardstat1";
			string cardstat1 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat1str];

			string cardstat2str = "card"+q+"cardstat2";
			string cardstat2 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat2str];

			string cardstat3str = "card"+q+"cardstat3";
			string cardstat3 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat3str];

			string cardstat4str = "card"+q+"cardstat4";
			string cardstat4 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat4str];

			string cardstat5str = "card"+q+"cardstat5";
			string cardstat5 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat5str];

			string cardnumberstr = "card"+q;
			double cardcount = double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardnumberstr]);
			int cardlevelint = int.Parse(cardlevel);
			int stage = cardlevelint;
			// Stores card 30's level as the preview level. This is the same field the inspect
			// buttons step.
			GameObject.Find ("Main Camera").GetComponent<Collection>().cardselectedlevel = stage;
			cardlevelcalc (q, cardlevelint);

			// cardtexts now refers to the CardUpgrade panel. That is the array UpgradeTheCard
			// rewrites and upgradeSequence animates at the next stage.
			GameObject inspectingcard = GameObject.Find ("CardUpgrade");
			cardtexts = inspectingcard.GetComponentsInChildren<Text>();
			cardimages = inspectingcard.GetComponentsInChildren<Image>();

			cardimages[0].color = cardimages[0].color;
			cardimages[1].color = GameObject.Find ("Main Library").GetComponent<TheLibrary>().colors[cardcolour];
			cardimages[2].color = cardimages[2].color;
			cardimages[3].color = cardimages[3].color; // to show white faceshape in one shot!
			cardimages[4].sprite= Resources.Load<Sprite>("Images/"+cardimage);

			// adjust the card stats by level
			double c1 = double.Parse(cardstat1);
			double c2 = double.Parse(cardstat2);
			double c3 = double.Parse(cardstat3);
			double c4 = double.Parse(cardstat4);
			double c5 = double.Parse(cardstat5);

			// Same linear scaling as the inspect panel: the stored stat divided by ten, times the
			// level.
			c1 = c1/10*cardlevelint;
			c2 = c2/10*cardlevelint;
			c3 = c3/10*cardlevelint;
			c4 = c4/10*cardlevelint;
			c5 = c5/10*cardlevelint;

			cardtexts[0].text = "Level " + cardlevel;
			cardtexts[1].text = cardtitle;
			cardtexts[3].text = string.Format("{0:n}", c1);
			cardtexts[5].text = string.Format("{0:n}", c2);
			cardtexts[7].text = string.Format("{0:n}", c3);
			cardtexts[9].text = string.Format("{0:n0}", c4);
			cardtexts[11].text = string.Format("{0:n0}", c5);
			cardtexts[12].text = q.ToString();

		}
		// Stage 7 runs the real upgrade of cardbeingupgraded, which stage 6 set to 30. This
		// includes the animation and the writes to the library. The upgrade clears IsInputEnabled,
		// so this stage repeats until the upgrade finishes.
		if (tutorial_stage == 7)
		{
			UpgradeTheCard();
		}

		// The final stage runs only with input enabled, which here means after the upgrade has
		// finished. Setting justregistered to "5" makes Start and tutorial() match neither value
		// afterwards, which ends the first-time tutorial. Buttons 1 and 2 of SlidingMenuPanel
		// become usable again.
		if (tutorial_stage >= 8 && IsInputEnabled)
		{
			GameObject upgradechoose = GameObject.Find ("Canvas_Card_Upgrade");
			Canvas upgradecanvas = upgradechoose.GetComponent<Canvas>();
			upgradecanvas.enabled = false;
			GameObject tutorial6 = GameObject.Find ("Canvas_Tutorial6");
			Canvas tutorial6Canvas = tutorial6.GetComponent<Canvas>();
			tutorial6Canvas.enabled = false;
			GameObject tutorial7 = GameObject.Find ("Canvas_Tutorial7");
			Canvas tutorial7Canvas = tutorial7.GetComponent<Canvas>();
			tutorial7Canvas.enabled = true;

			// The value is written into the shared library dictionary, so other scenes that read
			// it see the change.
			GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["justregistered"] = "5";
			GameObject slidingmenupanel = GameObject.Find ("SlidingMenuPanel");
			Button[] buttons2 = slidingmenupanel.GetComponentsInChildren<Button>();
			int buttoncountmenu = buttons2.Count ();
			buttons2[1].interactable = true;
			buttons2[2].interactable = true;
		}
	}

	/// <summary>
	/// Follows the same stage sequence as tutorialFirstTime, with one difference: the final stage
	/// writes "13" instead of "5". While justregistered is "12", upgradeSequence also skips the
	/// server request and keeps the upgrade local.
	/// </summary>
	void tutorialRepeat()
	{
		// As in the first-time sequence, the counter only moves while input is enabled.
		if (IsInputEnabled)
		{
			tutorial_stage = tutorial_stage+1;
		}
		if (tutorial_stage == 1)
		{
			GameObject tutorial1 = GameObject.Find ("Canvas_Tutorial1");
			Canvas tutorial1Canvas = tutorial1.GetComponent<Canvas>();
			tutorial1Canvas.enabled = true;
		}
		if (tutorial_stage == 2)
		{
			GameObject tutorial1 = GameObject.Find ("Canvas_Tutorial1");
			Canvas tutorial1Canvas = tutorial1.GetComponent<Canvas>();
			tutorial1Canvas.enabled = false;
			GameObject tutorial2 = GameObject.Find ("Canvas_Tutorial2");
			Canvas tutorial2Canvas = tutorial2.GetComponent<Canvas>();
			tutorial2Canvas.enabled = true;
		}
		if (tutorial_stage == 3)
		{
			GameObject tutorial2 = GameObject.Find ("Canvas_Tutorial2");
			Canvas tutorial2Canvas = tutorial2.GetComponent<Canvas>();
			tutorial2Canvas.enabled = false;
			GameObject tutorial3 = GameObject.Find ("Canvas_Tutorial3");
			Canvas tutorial3Canvas = tutorial3.GetComponent<Canvas>();
			tutorial3Canvas.enabled = true;

			GameObject inspectcanvas = GameObject.Find ("Canvas_Card_Details");
			Canvas inspectcanvasCanvas = inspectcanvas.GetComponent<Canvas>();
			inspectcanvasCanvas.enabled = true;


			// Stage 3 again previews card 3, reading its stored level and values from the library.
			int q = 3;
			cardselected = "3";

			// GET STRINGS FROM THE MAIN LIBRARY
			string cardimagestr = "card"+q+"cardname";
			string cardimage = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardimagestr];

			string cardtitlestr = "card"+q+"cardtitle";
			string cardtitle = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardtitlestr];

			string cardrarity = "card"+q+"cardrarity";
			string cardcolour = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardrarity];

			string cardlevelstr = "level"+q;
			string cardlevel = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardlevelstr];

			string cardstatusstr = "card"+q+"cardactive";
			string cardstatus = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstatusstr];

			string cardpoints1str = "card"+q+"cardtext1";
			string cardpoints1 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints1str];

			string cardpoints2str = "card"+q+"cardtext2";
			string cardpoints2 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints2str];

			string cardpoints3str = "card"+q+"cardtext3";
			string cardpoints3 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints3str];

			string cardpoints4str = "card"+q+"cardtext4";
			string cardpoints4 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints4str];

			string cardstat1str = "card"+q+"cardstat1";
			string cardstat1 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat1str];

			string cardstat2str = "card"+q+"cardstat2";
			string cardstat2 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat2str];

			string cardstat3str = "card"+q+"cardstat3";
			string cardstat3 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat3str];

			string cardstat4str = "card"+q+"cardstat4";
			string cardstat4 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat4str];

			string cardstat5str = "card"+q+"cardstat5";
			string cardstat5 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat5str];

			string cardnumberstr = "card"+q;
			double cardcount = double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardnumberstr]);


			int cardlevelint = int.Parse(cardlevel);

			// for level up and down
			int stage = cardlevelint;
			GameObject.Find ("Main Camera").GetComponent<Collection>().cardselectedlevel = stage;
			// Level 1 turns off the down button and level 10 turns off the up button; other levels
			// enable both.
			if (stage.ToString() == "1")
			{
				GameObject GDC2 = GameObject.Find ("leveldown");
				UnityEngine.UI.Button GDC22 = GDC2.GetComponent<UnityEngine.UI.Button>();
				GDC22.interactable = false;

				GameObject GDC3 = GameObject.Find ("levelup");
				UnityEngine.UI.Button GDC33 = GDC3.GetComponent<UnityEngine.UI.Button>();
				GDC33.interactable = true;
			}
			else if (stage.ToString() == "10")
			{
				GameObject GDC2 = GameObject.Find ("leveldown");
				UnityEngine.UI.Button GDC22 = GDC2.GetComponent<UnityEngine.UI.Button>();
				GDC22.interactable = true;

				GameObject GDC3 = GameObject.Find ("levelup");
				UnityEngine.UI.Button GDC33 = GDC3.GetComponent<UnityEngine.UI.Button>();
				GDC33.interactable = false;
			}
			else
			{
				GameObject GDC2 = GameObject.Find ("leveldown");
				UnityEngine.UI.Button GDC22 = GDC2.GetComponent<UnityEngine.UI.Button>();
				GDC22.interactable = true;

				GameObject GDC3 = GameObject.Find ("levelup");
				UnityEngine.UI.Button GDC33 = GDC3.GetComponent<UnityEngine.UI.Button>();
				GDC33.interactable = true;
			}

			// Refreshes cardsneeded before the panel is drawn, the same as on the other display
			// paths.
			cardlevelcalc (q, cardlevelint);

			GameObject inspectingcard = GameObject.Find ("CardInspect");
			cardtexts = inspectingcard.GetComponentsInChildren<Text>();
			cardimages = inspectingcard.GetComponentsInChildren<Image>();

			cardimages[0].color = cardimages[0].color;
			cardimages[1].color = GameObject.Find ("Main Library").GetComponent<TheLibrary>().colors[cardcolour];
			cardimages[2].color = cardimages[2].color;
			cardimages[3].color = cardimages[3].color; // to show white faceshape in one shot!
			cardimages[4].sprite= Resources.Load<Sprite>("Images/"+cardimage);


			// adjust the card stats by level
			double c1 = double.Parse(cardstat1);
			double c2 = double.Parse(cardstat2);
			double c3 = double.Parse(cardstat3);
			double c4 = double.Parse(cardstat4);
			double c5 = double.Parse(cardstat5);

			// A tenth of the stored stat per level, with no floors applied.
			c1 = c1/10*cardlevelint;
			c2 = c2/10*cardlevelint;
			c3 = c3/10*cardlevelint;
			c4 = c4/10*cardlevelint;
			c5 = c5/10*cardlevelint;

			cardtexts[0].text = "Level " + cardlevel;
			cardtexts[1].text = cardtitle;
			cardtexts[3].text = string.Format("{0:n}", c1);
			cardtexts[5].text = string.Format("{0:n}", c2);
			cardtexts[7].text = string.Format("{0:n}", c3);
			cardtexts[9].text = string.Format("{0:n0}", c4);
			cardtexts[11].text = string.Format("{0:n0}", c5);
			cardtexts[12].text = q.ToString();

		}
		// Stage 4 goes up two pages, closes the inspect panel and switches to tutorial canvas 4.
		if (tutorial_stage == 4)
		{
			PageUP ();
			PageUP ();
			GameObject inspectcanvas = GameObject.Find ("Canvas_Card_Details");
			Canvas inspectcanvasCanvas = inspectcanvas.GetComponent<Canvas>();
			inspectcanvasCanvas.enabled = false;

			GameObject tutorial3 = GameObject.Find ("Canvas_Tutorial3");
			Canvas tutorial3Canvas = tutorial3.GetComponent<Canvas>();
			tutorial3Canvas.enabled = false;
			GameObject tutorial4 = GameObject.Find ("Canvas_Tutorial4");
			Canvas tutorial4Canvas = tutorial4.GetComponent<Canvas>();
			tutorial4Canvas.enabled = true;
		}
		if (tutorial_stage == 5)
		{
			GameObject tutorial4 = GameObject.Find ("Canvas_Tutorial4");
			Canvas tutorial4Canvas = tutorial4.GetComponent<Canvas>();
			tutorial4Canvas.enabled = false;
			GameObject tutorial5 = GameObject.Find ("Canvas_Tutorial5");
			Canvas tutorial5Canvas = tutorial5.GetComponent<Canvas>();
			tutorial5Canvas.enabled = true;
		}
		if (tutorial_stage == 6)
		{
			GameObject tutorial5 = GameObject.Find ("Canvas_Tutorial5");
			Canvas tutorial5Canvas = tutorial5.GetComponent<Canvas>();
			tutorial5Canvas.enabled = false;
			GameObject tutorial6 = GameObject.Find ("Canvas_Tutorial6");
			Canvas tutorial6Canvas = tutorial6.GetComponent<Canvas>();
			tutorial6Canvas.enabled = true;

			GameObject inspectcanvas = GameObject.Find ("Canvas_Card_Details");
			Canvas inspectcanvasCanvas = inspectcanvas.GetComponent<Canvas>();
			inspectcanvasCanvas.enabled = false;

			// Turns off the same 12 by 8 spark components that upgradeSequence turns on after the
			// animation.
			GameObject Sparks1 = GameObject.Find ("Sparks1");
			UIParticleSystem[] sparks1 = Sparks1.GetComponentsInChildren<UIParticleSystem>();
			sparks1[0].enabled = false;
			sparks1[1].enabled = false;
			sparks1[2].enabled = false;
			sparks1[3].enabled = false;
			sparks1[4].enabled = false;
			sparks1[5].enabled = false;
			sparks1[6].enabled = false;
			sparks1[7].enabled = false;
			GameObject Sparks2 = GameObject.Find ("Sparks2");
			UIParticleSystem[] sparks2 = Sparks2.GetComponentsInChildren<UIParticleSystem>();
			sparks2[0].enabled = false;
			sparks2[1].enabled = false;
			sparks2[2].enabled = false;
			sparks2[3].enabled = false;
			sparks2[4].enabled = false;
			sparks2[5].enabled = false;
			sparks2[6].enabled = false;
			sparks2[7].enabled = false;
			GameObject Sparks3 = GameObject.Find ("Sparks3");
			UIParticleSystem[] sparks3 = Sparks3.GetComponentsInChildren<UIParticleSystem>();
			sparks3[0].enabled = false;
			sparks3[1].enabled = false;
			sparks3[2].enabled = false;
			sparks3[3].enabled = false;
			sparks3[4].enabled = false;
			sparks3[5].enabled = false;
			sparks3[6].enabled = false;
			sparks3[7].enabled = false;
			GameObject Sparks4 = GameObject.Find ("Sparks4");
			UIParticleSystem[] sparks4 = Sparks4.GetComponentsInChildren<UIParticleSystem>();
			sparks4[0].enabled = false;
			sparks4[1].enabled = false;
			sparks4[2].enabled = false;
			sparks4[3].enabled = false;
			sparks4[4].enabled = false;
			sparks4[5].enabled = false;
			sparks4[6].enabled = false;
			sparks4[7].enabled = false;
			GameObject Sparks5 = GameObject.Find ("Sparks5");
			UIParticleSystem[] sparks5 = Sparks5.GetComponentsInChildren<UIParticleSystem>();
			sparks5[0].enabled = false;
			sparks5[1].enabled = false;
			sparks5[2].enabled = false;
			sparks5[3].enabled = false;
			sparks5[4].enabled = false;
			sparks5[5].enabled = false;
			sparks5[6].enabled = false;
			sparks5[7].enabled = false;
			GameObject Sparks6 = GameObject.Find ("Sparks6");
			UIParticleSystem[] sparks6 = Sparks6.GetComponentsInChildren<UIParticleSystem>();
			sparks6[0].enabled = false;
			sparks6[1].enabled = false;
			sparks6[2].enabled = false;
			sparks6[3].enabled = false;
			sparks6[4].enabled = false;
			sparks6[5].enabled = false;
			sparks6[6].enabled = false;
			sparks6[7].enabled = false;
			GameObject Sparks7 = GameObject.Find ("Sparks7");
			UIParticleSystem[] sparks7 = Sparks7.GetComponentsInChildren<UIParticleSystem>();
			sparks7[0].enabled = false;
			sparks7[1].enabled = false;
			sparks7[2].enabled = false;
			sparks7[3].enabled = false;
			sparks7[4].enabled = false;
			sparks7[5].enabled = false;
			sparks7[6].enabled = false;
			sparks7[7].enabled = false;
			GameObject Sparks8 = GameObject.Find ("Sparks8");
			UIParticleSystem[] sparks8 = Sparks8.GetComponentsInChildren<UIParticleSystem>();
			sparks8[0].enabled = false;
			sparks8[1].enabled = false;
			sparks8[2].enabled = false;
			sparks8[3].enabled = false;
			sparks8[4].enabled = false;
			sparks8[5].enabled = false;
			sparks8[6].enabled = false;
			sparks8[7].enabled = false;
			GameObject Sparks9 = GameObject.Find ("Sparks9");
			UIParticleSystem[] sparks9 = Sparks9.GetComponentsInChildren<UIParticleSystem>();
			sparks9[0].enabled = false;
			sparks9[1].enabled = false;
			sparks9[2].enabled = false;
			sparks9[3].enabled = false;
			sparks9[4].enabled = false;
			sparks9[5].enabled = false;
			sparks9[6].enabled = false;
			sparks9[7].enabled = false;
			GameObject Sparks10 = GameObject.Find ("Sparks10");
			UIParticleSystem[] sparks10 = Sparks10.GetComponentsInChildren<UIParticleSystem>();
			sparks10[0].enabled = false;
			sparks10[1].enabled = false;
			sparks10[2].enabled = false;
			sparks10[3].enabled = false;
			sparks10[4].enabled = false;
			sparks10[5].enabled = false;
			sparks10[6].enabled = false;
			sparks10[7].enabled = false;
			GameObject Sparks11 = GameObject.Find ("Sparks11");
			UIParticleSystem[] sparks11 = Sparks11.GetComponentsInChildren<UIParticleSystem>();
			sparks11[0].enabled = false;
			sparks11[1].enabled = false;
			sparks11[2].enabled = false;
			sparks11[3].enabled = false;
			sparks11[4].enabled = false;
			sparks11[5].enabled = false;
			sparks11[6].enabled = false;
			sparks11[7].enabled = false;
			GameObject Sparks12 = GameObject.Find ("Sparks12");
			UIParticleSystem[] sparks12 = Sparks12.GetComponentsInChildren<UIParticleSystem>();
			sparks12[0].enabled = false;
			sparks12[1].enabled = false;
			sparks12[2].enabled = false;
			sparks12[3].enabled = false;
			sparks12[4].enabled = false;
			sparks12[5].enabled = false;
			sparks12[6].enabled = false;
			sparks12[7].enabled = false;

			string cardnum = "30";
			GameObject.Find ("Main Camera").GetComponent<Collection>().cardselected = cardnum;

			GameObject upgradechoose = GameObject.Find ("Canvas_Card_Upgrade");
			Canvas upgradecanvas = upgradechoose.GetComponent<Canvas>();
			upgradecanvas.enabled = true;

			// Card 30 is the upgrade target in the repeat tutorial as well.
			int q = 30;
			GameObject.Find ("Main Camera").GetComponent<Collection>().cardbeingupgraded = q;

			// GET STRINGS FROM THE MAIN LIBRARY
			string cardimagestr = "card"+q+"cardname";
			string cardimage = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardimagestr];

			string cardtitlestr = "card"+q+"cardtitle";
			string cardtitle = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardtitlestr];

			string cardrarity = "card"+q+"cardrarity";
			string cardcolour = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardrarity];

			string cardlevelstr = "level"+q;
			string cardlevel = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardlevelstr];

			string cardstatusstr = "card"+q+"cardactive";
			string cardstatus = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstatusstr];

			string cardpoints1str = "card"+q+"cardtext1";
			string cardpoints1 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints1str];

			string cardpoints2str = "card"+q+"cardtext2";
			string cardpoints2 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints2str];

			string cardpoints3str = "card"+q+"cardtext3";
			string cardpoints3 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints3str];

			string cardpoints4str = "card"+q+"cardtext4";
			string cardpoints4 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints4str];

			string cardstat1str = "card"+q+"cardstat1";
			string cardstat1 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat1str];

			string cardstat2str = "card"+q+"cardstat2";
			string cardstat2 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat2str];

			string cardstat3str = "card"+q+"cardstat3";
			string cardstat3 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat3str];

			string cardstat4str = "card"+q+"cardstat4";
			string cardstat4 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat4str];

			string cardstat5str = "card"+q+"cardstat5";
			string cardstat5 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat5str];

			string cardnumberstr = "card"+q;
			double cardcount = double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardnumberstr]);
			int cardlevelint = int.Parse(cardlevel);
			int stage = cardlevelint;
			GameObject.Find ("Main Camera").GetComponent<Collection>().cardselectedlevel = stage;
			cardlevelcalc (q, cardlevelint);

			// The upgrade panel's Text and Image arrays replace the ones in the fields before
			// stage 7 uses them.
			GameObject inspectingcard = GameObject.Find ("CardUpgrade");
			cardtexts = inspectingcard.GetComponentsInChildren<Text>();
			cardimages = inspectingcard.GetComponentsInChildren<Image>();

			cardimages[0].color = cardimages[0].color;
			cardimages[1].color = GameObject.Find ("Main Library").GetComponent<TheLibrary>().colors[cardcolour];
			cardimages[2].color = cardimages[2].color;
			cardimages[3].color = cardimages[3].color; // to show white faceshape in one shot!
			cardimages[4].sprite= Resources.Load<Sprite>("Images/"+cardimage);

			// adjust the card stats by level
			double c1 = double.Parse(cardstat1);
			double c2 = double.Parse(cardstat2);
			double c3 = double.Parse(cardstat3);
			double c4 = double.Parse(cardstat4);
			double c5 = double.Parse(cardstat5);

			c1 = c1/10*cardlevelint;
			c2 = c2/10*cardlevelint;
			c3 = c3/10*cardlevelint;
			c4 = c4/10*cardlevelint;
			c5 = c5/10*cardlevelint;

			cardtexts[0].text = "Level " + cardlevel;
			cardtexts[1].text = cardtitle;
			cardtexts[3].text = string.Format("{0:n}", c1);
			cardtexts[5].text = string.Format("{0:n}", c2);
			cardtexts[7].text = string.Format("{0:n}", c3);
			cardtexts[9].text = string.Format("{0:n0}", c4);
			cardtexts[11].text = string.Format("{0:n0}", c5);
			cardtexts[12].text = q.ToString();

		}
		// Starts the upgrade. Because justregistered is "12", upgradeSequence finishes it locally
		// and calls tutorial() itself.
		if (tutorial_stage == 7)
		{
			UpgradeTheCard();
		}

		// Runs once the local upgrade has restored input. It closes the upgrade panel and moves to
		// tutorial canvas 7.
		if (tutorial_stage >= 8 && IsInputEnabled)
		{
			GameObject upgradechoose = GameObject.Find ("Canvas_Card_Upgrade");
			Canvas upgradecanvas = upgradechoose.GetComponent<Canvas>();
			upgradecanvas.enabled = false;
			GameObject tutorial6 = GameObject.Find ("Canvas_Tutorial6");
			Canvas tutorial6Canvas = tutorial6.GetComponent<Canvas>();
			tutorial6Canvas.enabled = false;
			GameObject tutorial7 = GameObject.Find ("Canvas_Tutorial7");
			Canvas tutorial7Canvas = tutorial7.GetComponent<Canvas>();
			tutorial7Canvas.enabled = true;

			// "13" no longer matches "12" in Start or tutorial(), so the repeat tutorial does not
			// run again while this value stays.
			GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["justregistered"] = "13";
			GameObject slidingmenupanel = GameObject.Find ("SlidingMenuPanel");
			Button[] buttons2 = slidingmenupanel.GetComponentsInChildren<Button>();
			int buttoncountmenu = buttons2.Count ();
			buttons2[1].interactable = true;
			buttons2[2].interactable = true;
		}
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Button handler that raises the preview level by one and redraws the inspect panel for
	/// cardselected at that level. The level stored in the library is not changed;
	/// cardselectedlevel only drives the stats shown.
	/// </summary>
	public void CardInspectedLevelUp()
	{
		// Nothing here caps the level; the levelup button being non-interactable at 10 is what
		// stops it.
		cardselectedlevel = cardselectedlevel + 1;
		// After the step, level 1 turns off the down button and level 10 turns off the up button;
		// other levels enable both.
		if (cardselectedlevel.ToString() == "1")
		{
			GameObject GDC2 = GameObject.Find ("leveldown");
			UnityEngine.UI.Button GDC22 = GDC2.GetComponent<UnityEngine.UI.Button>();
			GDC22.interactable = false;

			GameObject GDC3 = GameObject.Find ("levelup");
			UnityEngine.UI.Button GDC33 = GDC3.GetComponent<UnityEngine.UI.Button>();
			GDC33.interactable = true;
		}
		else if (cardselectedlevel.ToString() == "10")
		{
			GameObject GDC2 = GameObject.Find ("leveldown");
			UnityEngine.UI.Button GDC22 = GDC2.GetComponent<UnityEngine.UI.Button>();
			GDC22.interactable = true;

			GameObject GDC3 = GameObject.Find ("levelup");
			UnityEngine.UI.Button GDC33 = GDC3.GetComponent<UnityEngine.UI.Button>();
			GDC33.interactable = false;
		}
		else
		{
			GameObject GDC2 = GameObject.Find ("leveldown");
			UnityEngine.UI.Button GDC22 = GDC2.GetComponent<UnityEngine.UI.Button>();
			GDC22.interactable = true;

			GameObject GDC3 = GameObject.Find ("levelup");
			UnityEngine.UI.Button GDC33 = GDC3.GetComponent<UnityEngine.UI.Button>();
			GDC33.interactable = true;
		}


		GameObject inspectcanvas = GameObject.Find ("Canvas_Card_Details");
		Canvas inspectcanvasCanvas = inspectcanvas.GetComponent<Canvas>();
		inspectcanvasCanvas.enabled = true;

		// int.Parse throws if cardselected is null or not numeric, so a card must be chosen before
		// this handler runs.
		int q = int.Parse(cardselected);
		// GET STRINGS FROM THE MAIN LIBRARY
		string cardimagestr = "card"+q+"cardname";
		string cardimage = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardimagestr];

		string cardtitlestr = "card"+q+"cardtitle";
		string cardtitle = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardtitlestr];

		string cardrarity = "card"+q+"cardrarity";
		string cardcolour = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardrarity];

		string cardlevelstr = "level"+q;
		string cardlevel = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardlevelstr];

		string cardstatusstr = "card"+q+"cardactive";
		string cardstatus = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstatusstr];

		string cardpoints1str = "card"+q+"cardtext1";
		string cardpoints1 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints1str];

		string cardpoints2str = "card"+q+"cardtext2";
		string cardpoints2 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints2str];

		string cardpoints3str = "card"+q+"cardtext3";
		string cardpoints3 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints3str];

		string cardpoints4str = "card"+q+"cardtext4";
		string cardpoints4 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints4str];

		string cardstat1str = "card"+q+"cardstat1";
		string cardstat1 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat1str];

		string cardstat2str = "card"+q+"cardstat2";
		string cardstat2 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat2str];

		string cardstat3str = "card"+q+"cardstat3";
		string cardstat3 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat3str];

		string cardstat4str = "card"+q+"cardstat4";
		string cardstat4 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat4str];

		string cardstat5str = "card"+q+"cardstat5";
		string cardstat5 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat5str];

		string cardnumberstr = "card"+q;
		double cardcount = double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardnumberstr]);


		int cardlevelint = int.Parse(cardlevel);
		cardlevelcalc (q, cardlevelint);

		GameObject inspectingcard = GameObject.Find ("CardInspect");
		cardtexts = inspectingcard.GetComponentsInChildren<Text>();
		cardimages = inspectingcard.GetComponentsInChildren<Image>();

		cardimages[0].color = cardimages[0].color;
		cardimages[1].color = GameObject.Find ("Main Library").GetComponent<TheLibrary>().colors[cardcolour];
		cardimages[2].color = cardimages[2].color;
		cardimages[3].color = cardimages[3].color; // to show white faceshape in one shot!
		cardimages[4].sprite= Resources.Load<Sprite>("Images/"+cardimage);




		// adjust the card stats by level
		double c1 = double.Parse(cardstat1);
		double c2 = double.Parse(cardstat2);
		double c3 = double.Parse(cardstat3);
		double c4 = double.Parse(cardstat4);
		double c5 = double.Parse(cardstat5);
		// Floors are applied before scaling. Stats 1 and 2 below 0.1 are raised to 0.1. Stat 3 is
		// raised only when it is positive but under 0.1, so a stat 3 of 0 stays 0.
		if (c1 < 0.1)
		{
			c1 = 0.1;
		}
		if (c2 < 0.1)
		{
			c2 = 0.1;
		}
		if (c3 >0 && c3<0.1)
		{
			c3 = 0.1;
		}
		// Scaling uses the preview level, not the stored one. For example, stat 1 stored as 0.05
		// is raised to 0.1, and at level 4 it shows 0.1/10*4 = 0.04.
		c3 = c3/10*cardselectedlevel;
		c1 = c1/10*cardselectedlevel;
		c2 = c2/10*cardselectedlevel;
		c4 = c4/10*cardselectedlevel;
		c5 = c5/10*cardselectedlevel;

		// Floors are applied after scaling: stats 4 and 5 never show below 1. For example, a
		// stored 6 at level 1 gives 0.6, which is shown as 1.
		if (c4 < 1)
		{
			c4 = 1;
		}
		if (c5 < 1)
		{
			c5 = 1;
		}

		// The header shows the preview level, while the title and art come from the stored card.
		cardtexts[0].text = "Level " + cardselectedlevel;
		cardtexts[1].text = cardtitle;
		cardtexts[3].text = string.Format("{0:n}", c1);
		cardtexts[5].text = string.Format("{0:n}", c2);
		cardtexts[7].text = string.Format("{0:n}", c3);
		cardtexts[9].text = string.Format("{0:n0}", c4);
		cardtexts[11].text = string.Format("{0:n0}", c5);
		cardtexts[12].text = q.ToString();
	}

	/// <summary>
	/// Mirror of CardInspectedLevelUp with a step of minus one. It relies on the leveldown button
	/// being off at level 1 to keep the level from reaching 0.
	/// </summary>
	public void CardInspectedLevelDown()
	{
		cardselectedlevel = cardselectedlevel - 1;
		if (cardselectedlevel.ToString() == "1")
		{
			GameObject GDC2 = GameObject.Find ("leveldown");
			UnityEngine.UI.Button GDC22 = GDC2.GetComponent<UnityEngine.UI.Button>();
			GDC22.interactable = false;

			GameObject GDC3 = GameObject.Find ("levelup");
			UnityEngine.UI.Button GDC33 = GDC3.GetComponent<UnityEngine.UI.Button>();
			GDC33.interactable = true;
		}
		else if (cardselectedlevel.ToString() == "10")
		{
			GameObject GDC2 = GameObject.Find ("leveldown");
			UnityEngine.UI.Button GDC22 = GDC2.GetComponent<UnityEngine.UI.Button>();
			GDC22.interactable = true;

			GameObject GDC3 = GameObject.Find ("levelup");
			UnityEngine.UI.Button GDC33 = GDC3.GetComponent<UnityEngine.UI.Button>();
			GDC33.interactable = false;
		}
		else
		{
			GameObject GDC2 = GameObject.Find ("leveldown");
			UnityEngine.UI.Button GDC22 = GDC2.GetComponent<UnityEngine.UI.Button>();
			GDC22.interactable = true;

			GameObject GDC3 = GameObject.Find ("levelup");
			UnityEngine.UI.Button GDC33 = GDC3.GetComponent<UnityEngine.UI.Button>();
			GDC33.interactable = true;
		}


		GameObject inspectcanvas = GameObject.Find ("Canvas_Card_Details");
		Canvas inspectcanvasCanvas = inspectcanvas.GetComponent<Canvas>();
		inspectcanvasCanvas.enabled = true;

		// The same card number string drives the redraw, so stepping down keeps the same card on
		// screen.
		int q = int.Parse(cardselected);
		// GET STRINGS FROM THE MAIN LIBRARY
		string cardimagestr = "card"+q+"cardname";
		string cardimage = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardimagestr];

		string cardtitlestr = "card"+q+"cardtitle";
		string cardtitle = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardtitlestr];

		string cardrarity = "card"+q+"cardrarity";
		string cardcolour = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardrarity];

		string cardlevelstr = "level"+q;
		string cardlevel = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardlevelstr];

		string cardstatusstr = "card"+q+"cardactive";
		string cardstatus = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstatusstr];

		string cardpoints1str = "card"+q+"cardtext1";
		string cardpoints1 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints1str];

		string cardpoints2str = "card"+q+"cardtext2";
		string cardpoints2 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints2str];

		string cardpoints3str = "card"+q+"cardtext3";
		string cardpoints3 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints3str];

		string cardpoints4str = "card"+q+"cardtext4";
		string cardpoints4 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints4str];

		string cardstat1str = "card"+q+"cardstat1";
		string cardstat1 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat1str];

		string cardstat2str = "card"+q+"cardstat2";
		string cardstat2 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat2str];

		string cardstat3str = "card"+q+"cardstat3";
		string cardstat3 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat3str];

		string cardstat4str = "card"+q+"cardstat4";
		string cardstat4 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat4str];

		string cardstat5str = "card"+q+"cardstat5";
		string cardstat5 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat5str];

		string cardnumberstr = "card"+q;
		double cardcount = double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardnumberstr]);


		int cardlevelint = int.Parse(cardlevel);
		cardlevelcalc (q, cardlevelint);

		GameObject inspectingcard = GameObject.Find ("CardInspect");
		cardtexts = inspectingcard.GetComponentsInChildren<Text>();
		cardimages = inspectingcard.GetComponentsInChildren<Image>();

		cardimages[0].color = cardimages[0].color;
		cardimages[1].color = GameObject.Find ("Main Library").GetComponent<TheLibrary>().colors[cardcolour];
		cardimages[2].color = cardimages[2].color;
		cardimages[3].color = cardimages[3].color; // to show white faceshape in one shot!
		cardimages[4].sprite= Resources.Load<Sprite>("Images/"+cardimage);




		// adjust the card stats by level
		double c1 = double.Parse(cardstat1);
		double c2 = double.Parse(cardstat2);
		double c3 = double.Parse(cardstat3);
		double c4 = double.Parse(cardstat4);
		double c5 = double.Parse(cardstat5);
		// The same 0.1 floors as the level-up path, applied before scaling.
		if (c1 < 0.1)
		{
			c1 = 0.1;
		}
		if (c2 < 0.1)
		{
			c2 = 0.1;
		}
		if (c3 >0 && c3<0.1)
		{
			c3 = 0.1;
		}
		// Scaled by the preview level after the step down. For example, a stored 20 at level 2
		// gives 4.
		c3 = c3/10*cardselectedlevel;
		c1 = c1/10*cardselectedlevel;
		c2 = c2/10*cardselectedlevel;
		c4 = c4/10*cardselectedlevel;
		c5 = c5/10*cardselectedlevel;

		// Stats 4 and 5 are floored at 1 after scaling, the same as the level-up path.
		if (c4 < 1)
		{
			c4 = 1;
		}
		if (c5 < 1)
		{
			c5 = 1;
		}

		cardtexts[0].text = "Level " + cardselectedlevel;
		cardtexts[1].text = cardtitle;
		cardtexts[3].text = string.Format("{0:n}", c1);
		cardtexts[5].text = string.Format("{0:n}", c2);
		cardtexts[7].text = string.Format("{0:n}", c3);
		cardtexts[9].text = string.Format("{0:n0}", c4);
		cardtexts[11].text = string.Format("{0:n0}", c5);
		cardtexts[12].text = q.ToString();
	}

	/// <summary>
	/// Sets cardsneeded from library keys of the form need&lt;colour&gt;&lt;level&gt;; for example,
	/// a blue card at level 3 reads needblue3. Each nested test overwrites the value with the next
	/// key, so the deepest level reached wins. Levels 10 and above give 0. Levels below 1, and
	/// rarities other than white, green, blue, purple and orange, leave the default of 1.
	/// </summary>
	void cardlevelcalc(int cardNumber, int cardLevel)
	{
		string cardnumberstr = "card"+cardNumber;
		double cardcount = double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardnumberstr]);

		string cardrarity = "card"+cardNumber+"cardrarity";
		string cardcolour = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardrarity];

		// Default value for unknown rarities and for levels below 1.
		cardsneeded = 1;
		// The five colour checks are separate ifs, but a rarity string matches at most one of
		// them.
		if (cardcolour == "white" && cardLevel >= 1)
		{
			cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needwhite1"]);
			if (cardLevel >= 2)
			{
				cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needwhite2"]);
				if (cardLevel >= 3)
				{
					cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needwhite3"]);
					if (cardLevel >= 4)
					{
						cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needwhite4"]);
						if (cardLevel >= 5)
						{
							cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needwhite5"]);
							if (cardLevel >= 6)
							{
								cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needwhite6"]);
								if (cardLevel >= 7)
								{
									cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needwhite7"]);
									if (cardLevel >= 8)
									{
										cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needwhite8"]);
										if (cardLevel >= 9)
										{
											cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needwhite9"]);
											// At level 10 or above no further copies are needed.
											// Display code treats 0 as an empty bar with the
											// button off.
											if (cardLevel >= 10)
											{
												cardsneeded = 0;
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
		// Same ladder for green, reading needgreen1 to needgreen9. int.Parse throws if one of
		// these keys holds a non-numeric value.
		if (cardcolour == "green" && cardLevel >= 1)
		{
			cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needgreen1"]);
			if (cardLevel >= 2)
			{
				cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needgreen2"]);
				if (cardLevel >= 3)
				{
					cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needgreen3"]);
					if (cardLevel >= 4)
					{
						cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needgreen4"]);
						if (cardLevel >= 5)
						{
							cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needgreen5"]);
							if (cardLevel >= 6)
							{
								cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needgreen6"]);
								if (cardLevel >= 7)
								{
									cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needgreen7"]);
									if (cardLevel >= 8)
									{
										cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needgreen8"]);
										if (cardLevel >= 9)
										{
											cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needgreen9"]);
											if (cardLevel >= 10)
											{
												cardsneeded = 0;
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
		// Same ladder for blue.
		if (cardcolour == "blue" && cardLevel >= 1)
		{
			cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needblue1"]);
			if (cardLevel >= 2)
			{
				cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needblue2"]);
				if (cardLevel >= 3)
				{
					cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needblue3"]);
					if (cardLevel >= 4)
					{
						cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needblue4"]);
						if (cardLevel >= 5)
						{
							cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needblue5"]);
							if (cardLevel >= 6)
							{
								cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needblue6"]);
								if (cardLevel >= 7)
								{
									cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needblue7"]);
									if (cardLevel >= 8)
									{
										cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needblue8"]);
										if (cardLevel >= 9)
										{
											cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needblue9"]);
											if (cardLevel >= 10)
											{
												cardsneeded = 0;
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
		// Same ladder for purple.
		if (cardcolour == "purple" && cardLevel >= 1)
		{
			cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needpurple1"]);
			if (cardLevel >= 2)
			{
				cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needpurple2"]);
				if (cardLevel >= 3)
				{
					cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needpurple3"]);
					if (cardLevel >= 4)
					{
						cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needpurple4"]);
						if (cardLevel >= 5)
						{
							cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needpurple5"]);
							if (cardLevel >= 6)
							{
								cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needpurple6"]);
								if (cardLevel >= 7)
								{
									cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needpurple7"]);
									if (cardLevel >= 8)
									{
										cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needpurple8"]);
										if (cardLevel >= 9)
										{
											cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needpurple9"]);
											if (cardLevel >= 10)
											{
												cardsneeded = 0;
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
		// Same ladder for orange.
		if (cardcolour == "orange" && cardLevel >= 1)
		{
			cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needorange1"]);
			if (cardLevel >= 2)
			{
				cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needorange2"]);
				if (cardLevel >= 3)
				{
					cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needorange3"]);
					if (cardLevel >= 4)
					{
						cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needorange4"]);
						if (cardLevel >= 5)
						{
							cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needorange5"]);
							if (cardLevel >= 6)
							{
								cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needorange6"]);
								if (cardLevel >= 7)
								{
									cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needorange7"]);
									if (cardLevel >= 8)
									{
										cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needorange8"]);
										if (cardLevel >= 9)
										{
											cardsneeded = int.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["needorange9"]);
											if (cardLevel >= 10)
											{
												cardsneeded = 0;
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
	}



	/// <summary>
	/// Ignored while input is disabled, so the inspect panel stays open while an upgrade is in
	/// progress.
	/// </summary>
	public void CloseInspect()
	{
		if (IsInputEnabled)
		{
			GameObject inspectcanvas = GameObject.Find ("Canvas_Card_Details");
			Canvas inspectcanvasCanvas = inspectcanvas.GetComponent<Canvas>();
			inspectcanvasCanvas.enabled = false;
		}
	}

	/// <summary>
	/// Ignored while input is disabled, so the upgrade panel cannot be closed during the animation
	/// or while the server reply is pending.
	/// </summary>
	public void CloseUpgrade()
	{
		if (IsInputEnabled)
		{
			GameObject upgradecanvas = GameObject.Find ("Canvas_Card_Upgrade");
			Canvas upgradechooseCanvas = upgradecanvas.GetComponent<Canvas>();
			upgradechooseCanvas.enabled = false;
		}
	}

	/// <summary>
	/// Starts an upgrade of cardbeingupgraded. It disables input and the panel's first button,
	/// redraws CardUpgrade at the stored level, and computes start, end and step values for each
	/// stat into fields. It then hands off to upgradeSequence. The library's count and level are
	/// written only after the animation ends.
	/// </summary>
	public void UpgradeTheCard()
	{
		// Input is restored by upgradeSequence on the repeat-tutorial path, or by updateServer on
		// "success", "alreadylevelten" or an unexpected reply. A transport error only loads
		// Titlescreen.
		IsInputEnabled = false;
		int q = cardbeingupgraded;

		// GET STRINGS FROM THE MAIN LIBRARY
		string cardimagestr = "card"+q+"cardname";
		string cardimage = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardimagestr];

		string cardtitlestr = "card"+q+"cardtitle";
		string cardtitle = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardtitlestr];

		string cardrarity = "card"+q+"cardrarity";
		string cardcolour = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardrarity];
		// Kept so the spark colour can be looked up after the animation, once the locals here are
		// gone.
		cardupgradedrarity = cardcolour; // for effect

		string cardlevelstr = "level"+q;
		string cardlevel = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardlevelstr];

		string cardstatusstr = "card"+q+"cardactive";
		string cardstatus = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstatusstr];

		string cardpoints1str = "card"+q+"cardtext1";
		string cardpoints1 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints1str];

		string cardpoints2str = "card"+q+"cardtext2";
		string cardpoints2 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints2str];

		string cardpoints3str = "card"+q+"cardtext3";
		string cardpoints3 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints3str];

		string cardpoints4str = "card"+q+"cardtext4";
		string cardpoints4 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardpoints4str];

		string cardstat1str = "card"+q+"cardstat1";
		string cardstat1 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat1str];

		string cardstat2str = "card"+q+"cardstat2";
		string cardstat2 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat2str];

		string cardstat3str = "card"+q+"cardstat3";
		string cardstat3 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat3str];
		// The unscaled third stat. A value of 0 or less makes upgradeSequence skip animating the
		// third stat.
		wingspan = double.Parse (cardstat3);

		string cardstat4str = "card"+q+"cardstat4";
		string cardstat4 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat4str];

		string cardstat5str = "card"+q+"cardstat5";
		string cardstat5 = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardstat5str];

		string cardnumberstr = "card"+q;
		double cardcount = double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardnumberstr]);
		int cardlevelint = int.Parse(cardlevel);
		int stage = cardlevelint;
		cardlevelcalc (q, cardlevelint);

		GameObject inspectingcard = GameObject.Find ("CardUpgrade");
		// GetComponentInChildren returns the first Button found under CardUpgrade, and it is made
		// non-interactable for the rest of the upgrade.
		UnityEngine.UI.Button but = inspectingcard.GetComponentInChildren<UnityEngine.UI.Button>();
		but.interactable = false;
		cardtexts = inspectingcard.GetComponentsInChildren<Text>();
		// Rebinding these fields to CardUpgrade is what points upgradeSequence's text writes at
		// this panel.
		cardimages = inspectingcard.GetComponentsInChildren<Image>();

		cardimages[0].color = cardimages[0].color;
		cardimages[1].color = GameObject.Find ("Main Library").GetComponent<TheLibrary>().colors[cardcolour];
		cardimages[2].color = cardimages[2].color;
		cardimages[3].color = cardimages[3].color; // to show white faceshape in one shot!
		cardimages[4].sprite= Resources.Load<Sprite>("Images/"+cardimage);



		// CARD INFO
		// adjust the card stats by level
		double c1 = double.Parse(cardstat1);
		double c2 = double.Parse(cardstat2);
		double c3 = double.Parse(cardstat3);
		double c4 = double.Parse(cardstat4);
		double c5 = double.Parse(cardstat5);

		// Start values are scaled by the stored level.
		cardstat1_lower = c1/10*cardlevelint;
		cardstat2_lower = c2/10*cardlevelint;
		cardstat3_lower = c3/10*cardlevelint;
		cardstat4_lower = c4/10*cardlevelint;
		cardstat5_lower = c5/10*cardlevelint;

		// The target is one level above the stored level. For example, a card at level 2 animates
		// toward level 3.
		int cardlevelupgraded = cardlevelint + 1;
		cardupgradedlevel = cardlevelupgraded;

		// For example, a stat of 40 at level 2 gives lower 40/10*2 = 8 and higher 40/10*3 = 12.
		cardstat1_higher = c1/10*cardlevelupgraded;
		cardstat2_higher = c2/10*cardlevelupgraded;
		cardstat3_higher = c3/10*cardlevelupgraded;
		cardstat4_higher = c4/10*cardlevelupgraded;
		cardstat5_higher = c5/10*cardlevelupgraded;

		// Continuing the example, the interval is (12-8)/20 = 0.2. Because each stat is linear in
		// level, higher minus lower is always c/10, so every interval equals c/200. It is positive
		// exactly when the stored stat is positive.
		cardstat1_interval = (cardstat1_higher - cardstat1_lower)/20;
		cardstat2_interval = (cardstat2_higher - cardstat2_lower)/20;
		cardstat3_interval = (cardstat3_higher - cardstat3_lower)/20;
		cardstat4_interval = (cardstat4_higher - cardstat4_lower)/20;
		cardstat5_interval = (cardstat5_higher - cardstat5_lower)/20;

		// The panel first shows the current level and start values; upgradeSequence then
		// overwrites them tick by tick.
		cardtexts[0].text = "Level " + cardlevel;
		cardtexts[1].text = cardtitle;
		cardtexts[3].text = string.Format("{0:n}", cardstat1_lower);
		cardtexts[5].text = string.Format("{0:n}", cardstat2_lower);
		cardtexts[7].text = string.Format("{0:n}", cardstat3_lower);
		cardtexts[9].text = string.Format("{0:n0}", cardstat4_lower);
		cardtexts[11].text = string.Format("{0:n0}", cardstat5_lower);
		cardtexts[12].text = q.ToString();

		// The coroutine runs on this component, so disabling or destroying it stops the animation
		// partway, before the library is updated.
		StartCoroutine(upgradeSequence());
	}

	/// <summary>
	/// Animates the five stats one after another, then turns on the sparks and writes the new count
	/// and level to the library. It refreshes the card's grid tile and then either returns to the
	/// tutorial or reports the upgrade to the server. It reads fields that UpgradeTheCard sets, so
	/// it must start only after that method has run.
	/// </summary>
	IEnumerator upgradeSequence()
	{
		// Waits one frame before the first tick, so the panel drawn by UpgradeTheCard is shown
		// first.
		yield return 0;
		// The loop keeps adding the interval until lower passes higher, so each stat takes about
		// 21 ticks of 0.03625 s, roughly 0.76 s. A stat whose interval is 0 is not animated.
		while (cardstat1_interval > 0 && cardstat1_higher >= cardstat1_lower)
		{
			yield return new WaitForSeconds (0.03625f);
			cardstat1_lower = cardstat1_lower + cardstat1_interval;
			// The changing value is shown in bold in a fixed colour using rich text tags. Starting
			// from 8 with a step of 0.2, the last value shown is about 12.2, one step past the
			// target.
			cardtexts[3].text = "<color=#24942DFF><B>"+string.Format("{0:n}", cardstat1_lower) +"</B></color>";
		}
		while (cardstat2_interval > 0 && cardstat2_higher >= cardstat2_lower)
		{
			yield return new WaitForSeconds (0.03625f);
			cardstat2_lower = cardstat2_lower + cardstat2_interval;
			cardtexts[5].text = "<color=#24942DFF><B>"+string.Format("{0:n}", cardstat2_lower) +"</B></color>";
		}
		// Stat 3 is guarded by wingspan instead of its interval. A positive wingspan gives a
		// positive interval of wingspan/200, so the loop advances.
		if (wingspan > 0)
		{
			while (cardstat3_higher >= cardstat3_lower)
			{
				yield return new WaitForSeconds (0.03625f);
				cardstat3_lower = cardstat3_lower + cardstat3_interval;
				cardtexts[7].text = "<color=#24942DFF><B>"+string.Format("{0:n}", cardstat3_lower) +"</B></color>";
			}
		}
		while (cardstat4_interval > 0 && cardstat4_higher >= cardstat4_lower)
		{
			yield return new WaitForSeconds (0.03625f);
			cardstat4_lower = cardstat4_lower + cardstat4_interval;
			// During the animation, stats 4 and 5 are shown with two decimals ("n"), unlike the
			// "n0" format the panel used a moment before.
			cardtexts[9].text = "<color=#24942DFF><B>"+string.Format("{0:n}", cardstat4_lower) +"</B></color>";
		}
		while (cardstat5_interval > 0 && cardstat5_higher >= cardstat5_lower)
		{
			yield return new WaitForSeconds (0.03625f);
			cardstat5_lower = cardstat5_lower + cardstat5_interval;
			cardtexts[11].text = "<color=#24942DFF><B>"+string.Format("{0:n}", cardstat5_lower) +"</B></color>";
		}
		// The sparks turn on only after every stat loop has finished. These are the same eight
		// components per object that tutorial stage 6 turns off.
		GameObject Sparks1 = GameObject.Find ("Sparks1");
		UIParticleSystem[] sparks1 = Sparks1.GetComponentsInChildren<UIParticleSystem>();
		sparks1[0].enabled = true;
		sparks1[1].enabled = true;
		sparks1[2].enabled = true;
		sparks1[3].enabled = true;
		sparks1[4].enabled = true;
		sparks1[5].enabled = true;
		sparks1[6].enabled = true;
		sparks1[7].enabled = true;
		GameObject Sparks2 = GameObject.Find ("Sparks2");
		UIParticleSystem[] sparks2 = Sparks2.GetComponentsInChildren<UIParticleSystem>();
		sparks2[0].enabled = true;
		sparks2[1].enabled = true;
		sparks2[2].enabled = true;
		sparks2[3].enabled = true;
		sparks2[4].enabled = true;
		sparks2[5].enabled = true;
		sparks2[6].enabled = true;
		sparks2[7].enabled = true;
		GameObject Sparks3 = GameObject.Find ("Sparks3");
		UIParticleSystem[] sparks3 = Sparks3.GetComponentsInChildren<UIParticleSystem>();
		sparks3[0].enabled = true;
		sparks3[1].enabled = true;
		sparks3[2].enabled = true;
		sparks3[3].enabled = true;
		sparks3[4].enabled = true;
		sparks3[5].enabled = true;
		sparks3[6].enabled = true;
		sparks3[7].enabled = true;
		GameObject Sparks4 = GameObject.Find ("Sparks4");
		UIParticleSystem[] sparks4 = Sparks4.GetComponentsInChildren<UIParticleSystem>();
		sparks4[0].enabled = true;
		sparks4[1].enabled = true;
		sparks4[2].enabled = true;
		sparks4[3].enabled = true;
		sparks4[4].enabled = true;
		sparks4[5].enabled = true;
		sparks4[6].enabled = true;
		sparks4[7].enabled = true;
		GameObject Sparks5 = GameObject.Find ("Sparks5");
		UIParticleSystem[] sparks5 = Sparks5.GetComponentsInChildren<UIParticleSystem>();
		sparks5[0].enabled = true;
		sparks5[1].enabled = true;
		sparks5[2].enabled = true;
		sparks5[3].enabled = true;
		sparks5[4].enabled = true;
		sparks5[5].enabled = true;
		sparks5[6].enabled = true;
		sparks5[7].enabled = true;
		GameObject Sparks6 = GameObject.Find ("Sparks6");
		UIParticleSystem[] sparks6 = Sparks6.GetComponentsInChildren<UIParticleSystem>();
		sparks6[0].enabled = true;
		sparks6[1].enabled = true;
		sparks6[2].enabled = true;
		sparks6[3].enabled = true;
		sparks6[4].enabled = true;
		sparks6[5].enabled = true;
		sparks6[6].enabled = true;
		sparks6[7].enabled = true;
		GameObject Sparks7 = GameObject.Find ("Sparks7");
		UIParticleSystem[] sparks7 = Sparks7.GetComponentsInChildren<UIParticleSystem>();
		sparks7[0].enabled = true;
		sparks7[1].enabled = true;
		sparks7[2].enabled = true;
		sparks7[3].enabled = true;
		sparks7[4].enabled = true;
		sparks7[5].enabled = true;
		sparks7[6].enabled = true;
		sparks7[7].enabled = true;
		GameObject Sparks8 = GameObject.Find ("Sparks8");
		UIParticleSystem[] sparks8 = Sparks8.GetComponentsInChildren<UIParticleSystem>();
		sparks8[0].enabled = true;
		sparks8[1].enabled = true;
		sparks8[2].enabled = true;
		sparks8[3].enabled = true;
		sparks8[4].enabled = true;
		sparks8[5].enabled = true;
		sparks8[6].enabled = true;
		sparks8[7].enabled = true;
		GameObject Sparks9 = GameObject.Find ("Sparks9");
		UIParticleSystem[] sparks9 = Sparks9.GetComponentsInChildren<UIParticleSystem>();
		sparks9[0].enabled = true;
		sparks9[1].enabled = true;
		sparks9[2].enabled = true;
		sparks9[3].enabled = true;
		sparks9[4].enabled = true;
		sparks9[5].enabled = true;
		sparks9[6].enabled = true;
		sparks9[7].enabled = true;
		GameObject Sparks10 = GameObject.Find ("Sparks10");
		UIParticleSystem[] sparks10 = Sparks10.GetComponentsInChildren<UIParticleSystem>();
		sparks10[0].enabled = true;
		sparks10[1].enabled = true;
		sparks10[2].enabled = true;
		sparks10[3].enabled = true;
		sparks10[4].enabled = true;
		sparks10[5].enabled = true;
		sparks10[6].enabled = true;
		sparks10[7].enabled = true;
		GameObject Sparks11 = GameObject.Find ("Sparks11");
		UIParticleSystem[] sparks11 = Sparks11.GetComponentsInChildren<UIParticleSystem>();
		sparks11[0].enabled = true;
		sparks11[1].enabled = true;
		sparks11[2].enabled = true;
		sparks11[3].enabled = true;
		sparks11[4].enabled = true;
		sparks11[5].enabled = true;
		sparks11[6].enabled = true;
		sparks11[7].enabled = true;
		GameObject Sparks12 = GameObject.Find ("Sparks12");
		UIParticleSystem[] sparks12 = Sparks12.GetComponentsInChildren<UIParticleSystem>();
		sparks12[0].enabled = true;
		sparks12[1].enabled = true;
		sparks12[2].enabled = true;
		sparks12[3].enabled = true;
		sparks12[4].enabled = true;
		sparks12[5].enabled = true;
		sparks12[6].enabled = true;
		sparks12[7].enabled = true;
		// Only Sparks1 and Sparks2 take the rarity colour as their start colour.
		// ParticleSystem.MainModule is a struct, but setting startColor on the copy still writes
		// through to the particle system.
		Color32 color = GameObject.Find ("Main Library").GetComponent<TheLibrary>().colors[cardupgradedrarity];
		ParticleSystem.MainModule Sparks1color = Sparks1.GetComponent<ParticleSystem>().main;
		Sparks1color.startColor = (Color)color;
		ParticleSystem.MainModule Sparks2color = Sparks2.GetComponent<ParticleSystem>().main;
		Sparks2color.startColor = (Color)color;

		// deck display
		cardtexts[0].text = "<B>Level " + cardupgradedlevel + "</B>";

		// From here, the card's tile in the collection grid is updated.
		int q = cardbeingupgraded;
		// GET STRINGS FROM THE MAIN LIBRARY
		string cardlevelstr = "level"+q;
		string cardlevel = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardlevelstr];

		// This is still the old level, because the new level is written to the library only a few
		// steps below.
		int cardlevelint = int.Parse(cardlevel);
		string cardnumberstr = "card"+q;
		double cardcount = double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardnumberstr]);

		// cardsneeded at the old level is the upgrade's cost.
		cardlevelcalc (q, cardlevelint);
		// The upgrade consumes cardsneeded minus one copies. For example, with 7 owned and 5
		// needed, 7 - 5 + 1 = 3 remain.
		cardcount = cardcount - cardsneeded+1;
		// The library stores every value as a string. Start and the next call to this method parse
		// it back with double.Parse.
		GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardnumberstr] = cardcount.ToString ();
		cardlevelint++;
		// The stored level becomes old + 1. Start, the inspect handlers and the next upgrade all
		// read this key.
		GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings[cardlevelstr] = cardlevelint.ToString();

		cardlevelcalc (q, cardlevelint);

		string cardnum = "card"+q;
		// The grid tile object named cardN must exist in the loaded scene for the updates below.
		GameObject cardobject2 = GameObject.Find (cardnum);

		// The bar width is the fraction of copies owned, scaled to 115 units. With 10 needed and 4
		// owned, the width is 46. With 12 owned it would be 138, which is clamped to 115. Here
		// cardsneeded is already the value for the new level. At level 10 cardsneeded is 0, and
		// the bar stays empty.
		float newwidth = cardsneeded == 0 ? 0f : 115f/cardsneeded*(float)cardcount;
		if (newwidth >= 115f)
		{
			newwidth = 115f;
		}
		cardrects = cardobject2.GetComponentsInChildren<RectTransform>();
		cardrects[7].sizeDelta = new Vector2 (newwidth, cardrects[7].sizeDelta.y);

		Image[] cardimages2 = cardobject2.GetComponentsInChildren<Image>();

		Text[] cardtexts2 = cardobject2.GetComponentsInChildren<Text>();
		// Tile texts 0, 2, 3 and 4 follow the same layout Start fills, showing the new level and
		// count.
		cardtexts2[0].text = "Level " + cardlevelint;
		cardtexts2[2].text = cardcount.ToString();
		cardtexts2[3].text = "/";
		cardtexts2[4].text = cardsneeded.ToString();

		// Same readiness rule as Start: a full bar makes the upgrade button usable. This branch
		// also sets enabled back to true, which Start's grey-out branch had cleared.
		if (newwidth >= 115f)
		{
			
			cardimages2[6].enabled = true;
			cardtexts2[6].enabled = true;

			// un grey out the button
			string cardstr1 = "Button"+cardbeingupgraded;
			GameObject cardobject4 = GameObject.Find (cardstr1);
			Button cardbutton = cardobject4.GetComponent<Button>();
			cardbutton.interactable = true;
			cardbutton.enabled = true;
		}
		else
		{
			cardimages2[6].enabled = false;
			cardtexts2[6].enabled = false;

			// grey out the button
			string cardstr1 = "Button"+cardbeingupgraded;
			GameObject cardobject4 = GameObject.Find (cardstr1);
			Button cardbutton = cardobject4.GetComponent<Button>();
			cardbutton.interactable = false;
			cardbutton.enabled = false;
		}

		// Repeat-tutorial runs ("12") finish locally with no server call. On every other run the
		// upgrade is posted, and the panel closes only when the server replies.
		string justregistered = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"];
		if (justregistered == "12")
		{
			GameObject upgradechoose = GameObject.Find ("Canvas_Card_Upgrade");
			Canvas upgradecanvas = upgradechoose.GetComponent<Canvas>();
			upgradecanvas.enabled = false;
			// Input is restored before tutorial() so the counter can move to the final stage.
			IsInputEnabled = true;

			tutorial ();
		}
		else
		{
			// Posts the player ID from SceneDataShare and the card number as form fields. By this
			// point the local library already holds the new count and level.
			WWWForm form = new WWWForm();
			form.AddField ("ID", SceneDataShare.userID);
			form.AddField ("CardNumber", cardbeingupgraded);
			string myurl = "https://cards.example/unityttdinoupgradecard.php";
			WWW w = new WWW(myurl, form);
			// The reply is handled in updateServer; this coroutine ends here while the request is
			// still in flight.
			StartCoroutine (updateServer(w));
		}
	}

	/// <summary>
	/// Waits for the request, then acts on the reply body. "success" closes the panel, restores
	/// input and steps the tutorial. "alreadylevelten" only restores input and leaves the panel
	/// open. Any other body, or a transport error, loads the Titlescreen scene.
	/// </summary>
	IEnumerator updateServer(WWW w)
	{
		// Yielding a WWW suspends the coroutine until the request completes or fails.
		yield return w;
		if (w.error == null)
		{
			// error null so we worked
			Debug.Log(w.text); // result string
			// The body must equal "success" exactly; extra whitespace or other text falls through
			// to the Titlescreen branch.
			if (w.text == "success")
			{
				GameObject upgradechoose = GameObject.Find ("Canvas_Card_Upgrade");
				Canvas upgradecanvas = upgradechoose.GetComponent<Canvas>();
				upgradecanvas.enabled = false;
				IsInputEnabled = true;

				// During the first-time tutorial this moves to the final stage. For other players,
				// justregistered matches neither value and the call does nothing.
				tutorial ();
			}
			else if (w.text == "alreadylevelten")
			{
				// Only input is restored, so the upgrade panel stays open.
				IsInputEnabled = true;
			}
			else
			{
				// A non-additive LoadScene takes effect at the end of the frame, so the next line
				// still runs on this object.
				SceneManager.LoadScene ("Titlescreen");
				IsInputEnabled = true;
			}
		}
		else
		{
			// error not null so we failed
			SceneManager.LoadScene ("Titlescreen"); // go back
		}
	}
}
