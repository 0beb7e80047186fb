// The host's scene table, player against player: the unranked and ranked queue screens, the
// battle loader and the two battle scenes.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static partial void Versus()
	{
		Engine.Scenes["Unranked"] = () => {
			Canvas("Canvas_AI", false);
			Facts();
			Unranked unranked = Obj("Main Camera").AddComponent<Unranked>();
			Obj("Button_Play_Unranked").AddComponent<Button>().onClick.AddListener(unranked.unranked_match_queue);
			Obj("Back").AddComponent<Button>().onClick.AddListener(unranked.back);
		};
		Engine.Scenes["Ranked"] = () => {
			Facts();
			GameObject boards = Canvas("Canvas_Leaderboards", false);
			foreach (string ladder in new[] { "ranked0", "rankedX", "ranked1_5", "ranked6_10" }) {
				Obj(ladder, boards);
			}
			Ranked ranked = Obj("Main Camera").AddComponent<Ranked>();
			Obj("Button0").AddComponent<Button>().onClick.AddListener(ranked.ranked_match_queue0);
			Obj("Buttonx").AddComponent<Button>().onClick.AddListener(ranked.ranked_match_queueX);
			Obj("Button1_5").AddComponent<Button>().onClick.AddListener(ranked.ranked_match_queue1_5);
			Obj("Button6_10").AddComponent<Button>().onClick.AddListener(ranked.ranked_match_queue6_10);
			Obj("LeaderBoards").AddComponent<Button>().onClick.AddListener(ranked.showLeaderboards);
			SlideMenu();
		};
		Engine.Scenes["BattleLoader"] = () => {
			Obj("SceneLoader");
			Obj("Main Camera").AddComponent<BattleLoader>();
		};
		Engine.Scenes["battleunranked"] = () => {
			Battle<CardButtonSelect>();
			Canvas("canvas_video", false);
			Obj("Main Camera").AddComponent<BattleUnranked>();
		};
		Engine.Scenes["battleranked"] = () => {
			Battle<CardButtonSelectRanked>();
			Canvas("canvas_video", false);
			Obj("Main Camera").AddComponent<BattleRanked>();
		};
	}

	/// <summary>The queue screens' fact panel, shown while queued.</summary>
	static void Facts()
	{
		GameObject facts = Canvas("Canvas_Facts", false);
		Obj("DinoFacts", facts);
		Obj("DinoImage", facts);
	}

	/// <summary>The battle canvases of every battle scene (practice, unranked, ranked); the three opening
	/// cards and the stat buttons sit on the canvases that show them, so that a click reaches them
	/// only while their canvas is shown.</summary>
	static void Battle<TStatButton>() where TStatButton : MonoBehaviour
	{
		Canvases(false, "Canvas_CardCompare", "Canvas_CardCompareResult", "Canvas_CardCompareFinalResult");
		GameObject select = Canvas("Canvas_CardSelect", false);
		for (int i = 1; i <= 3; i++) {
			Obj("CardSelect" + i, select).AddComponent<BattleSelectCard>();
		}
		GameObject buttons = Canvas("Canvas_PlayerButtons", false);
		foreach (string stat in StatLabels) {
			Obj("Button" + stat + "p1", buttons).AddComponent<TStatButton>();
		}
	}
}
