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
			Battle<CardButtonSelectPracticeAI>();
			Canvas("Canvas_TutorialCompare", false);
			Obj("TutorialOpponentsTurnText", Canvas("Canvas_TutorialOpponentsTurn", false));
			Obj("TutorialSelectText", Canvas("Canvas_TutorialSelect", false));
			Obj("TutorialPlayersTurnText", Canvas("Canvas_TutorialPlayersTurn", false));
			Obj("TutorialScoringText", Canvas("Canvas_TutorialScoring", false));
			Obj("Main Camera").AddComponent<BattlePracticeAI>();
		};
		Engine.Scenes["battlepracticeainotutorial"] = () => {
			Battle<CardButtonSelectPracticeAInoTutorial>();
			Canvas("canvas_video", false);
			Obj("Main Camera").AddComponent<BattlePracticeAInoTutorial>();
		};
	}
}
