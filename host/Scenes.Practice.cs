// Scenes of the practice match against the computer: its loader and the two battle scenes
// (the tutorial match and the regular one), named "battle" + matchtype as BattleLoaderAI loads them.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static partial void Practice()
	{
		Engine.Scenes["BattleLoaderAI"] = () => {
			Obj("SceneLoader");
			Obj("Main Camera").AddComponent<BattleLoaderAI>();
		};
		Engine.Scenes["battlepracticeai"] = () => {
			PracticeBattle<CardButtonSelectPracticeAI>();
			Canvas("Canvas_TutorialCompare", false);
			Obj("TutorialOpponentsTurnText", Canvas("Canvas_TutorialOpponentsTurn", false));
			Obj("TutorialSelectText", Canvas("Canvas_TutorialSelect", false));
			Obj("TutorialPlayersTurnText", Canvas("Canvas_TutorialPlayersTurn", false));
			Obj("TutorialScoringText", Canvas("Canvas_TutorialScoring", false));
			Obj("Main Camera").AddComponent<BattlePracticeAI>();
		};
		Engine.Scenes["battlepracticeainotutorial"] = () => {
			PracticeBattle<CardButtonSelectPracticeAInoTutorial>();
			Canvas("canvas_video", false);
			Obj("Main Camera").AddComponent<BattlePracticeAInoTutorial>();
		};
	}

	/// <summary>What both practice battle scenes share: the canvases the scripts switch on, the
	/// three opening cards and the five stat buttons in theirs, so that a click reaches them only
	/// while their canvas is shown.</summary>
	static void PracticeBattle<TButton>() where TButton : MonoBehaviour
	{
		Canvases(false, "Canvas_CardCompare", "Canvas_CardCompareResult", "Canvas_CardCompareFinalResult");
		GameObject select = Canvas("Canvas_CardSelect", false);
		for (int i = 1; i <= 3; i++) {
			Obj("CardSelect" + i, select).AddComponent<BattleSelectCard>();
		}
		GameObject buttons = Canvas("Canvas_PlayerButtons", false);
		foreach (string stat in new[] { "Height", "Length", "Wingspan", "Weight", "Speed" }) {
			Obj("Button" + stat + "p1", buttons).AddComponent<TButton>();
		}
	}
}
