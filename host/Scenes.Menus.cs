// The host's scene table, menus: Account, DailyQuests, DailyPlay, and the slide menu that these
// scenes and Main (in Scenes.cs) share.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static partial void Menus()
	{
		Engine.Scenes["Account"] = () => {
			GameObject referrer = Canvas("Canvas_Refefferer", false);
			Obj("MyReferrer", referrer).AddComponent<InputField>();
			Obj("MyRedeemCode").AddComponent<InputField>();
			// The referral panels are clones of this prefab, which claims when clicked.
			((GameObject)Resources.Load("Referral")).GetComponent<AccountReferralButton>();
			Obj("Main Camera").AddComponent<Account>();
			SlideMenu();
		};
		Engine.Scenes["DailyQuests"] = () => {
			Canvas("Canvas_CardCompareFinalResult", false);
			DailyQuests quests = Obj("Main Camera").AddComponent<DailyQuests>();
			ClaimButton("Canvas_rankedplayed1", "ClaimRankedPlayed", quests.claimRankedPlayed);
			ClaimButton("Canvas_unrankedplayed1", "ClaimUnrankedPlayed", quests.claimUnrankedPlayed);
			ClaimButton("Canvas_rankedwon1", "ClaimRankedWon", quests.claimRankedWon);
			ClaimButton("Canvas_unrankedwon1", "ClaimUnrankedWon", quests.claimUnrankedWon);
			Canvases(false, "Canvas_rankedplayed2", "Canvas_unrankedplayed2", "Canvas_rankedwon2", "Canvas_unrankedwon2");
			SlideMenu();
		};
		Engine.Scenes["DailyPlay"] = () => {
			Canvas("Canvas_Result_Good", false);
			GameObject award = Canvas("Canvas_CardAward", false);
			Obj("CardAwarded", award).transform.localScale = new Vector3(0.75f, 0.75f, 1);
			Obj("CardFX");
			DailyPlay daily = Obj("Main Camera").AddComponent<DailyPlay>();
			for (int i = 1; i <= 28; i++) {
				Labelled("Daily" + i, null, i.ToString()).onClick.AddListener(daily.ClaimDailyPlay);
			}
			SlideMenu();
		};
	}

	/// <summary>The slide-out menu (SlideMenuToggle): its background, the panel of links that it moves
	/// and locks during a tutorial, and the Toggle button whose label shows the way it will move.
	/// Links 1 and 2 are Main Menu and Deck: the collection tutorial unlocks those two to lead on.</summary>
	public static void SlideMenu()
	{
		GameObject root = Obj("SlideMenu");
		Image background = Obj("SlidingMenuBackground", root).AddComponent<Image>();
		background.sprite = Resources.Load<Sprite>("Images/menubackground");
		GameObject panel = Obj("SlidingMenuPanel", root);
		SlideMenuToggle slide = root.AddComponent<SlideMenuToggle>();
		foreach (var (name, link) in new (string, UnityEngine.Events.UnityAction)[] {
			("Collection", slide.collection), ("Main Menu", slide.mainmenu), ("Deck", slide.deck),
			("Practice", slide.practice), ("Unranked", slide.unranked), ("Ranked", slide.ranked),
			("Daily Play", slide.dailyplay), ("Daily Quests", slide.dailyquests), ("Shop", slide.shop),
			("Account", slide.account), ("Exit", slide.exit) }) {
			Labelled("Menu_" + name.Replace(" ", ""), panel, name).onClick.AddListener(link);
		}
		Labelled("Toggle", root, ">").onClick.AddListener(slide.toggleMenu);
	}

	/// <summary>A button with its label in a child Text, as the scene's buttons are.</summary>
	static Button Labelled(string name, GameObject parent, string label)
	{
		GameObject go = Obj(name, parent);
		Obj(name + "Label", go).AddComponent<Text>().text = label;
		return go.AddComponent<Button>();
	}

	static void ClaimButton(string canvas, string name, UnityEngine.Events.UnityAction claim)
	{
		Labelled(name, Canvas(canvas, false), "Claim").onClick.AddListener(claim);
	}
}
