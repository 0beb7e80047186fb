using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's shared store, on the object "Main Library", kept across every scene. LoggingIn
/// copies the account data into strings and referralDict, BattleLoader adds the match and its
/// log, and every other scene reads from here. What no script and no server reply fills is set
/// in Awake: the colours, the queue facts and the start values read before anything writes them.
/// </summary>
public class TheLibrary : MonoBehaviour {

	public Dictionary<string, string> strings = new Dictionary<string, string>();
	public Dictionary<string, string> referralDict = new Dictionary<string, string>();
	public Dictionary<string, Color> colors = new Dictionary<string, Color>();
	// Two entries per fact: "FactInfo<n>" is the text and "FactID<n>" the card it is about.
	// Ranked and Unranked pick n from 1 to Count / 2, so the entries must be exactly these pairs.
	public Dictionary<string, string> factsDict = new Dictionary<string, string>();

	// The Deck scene's sort lists: card number to scaled height, length, wingspan, weight, speed.
	public Dictionary<int, double> sortableDict1 = new Dictionary<int, double>();
	public Dictionary<int, double> sortableDict2 = new Dictionary<int, double>();
	public Dictionary<int, double> sortableDict3 = new Dictionary<int, double>();
	public Dictionary<int, double> sortableDict4 = new Dictionary<int, double>();
	public Dictionary<int, double> sortableDict5 = new Dictionary<int, double>();

	public DateTime matchstart;
	public DateTime turnstart;

	// The battle log, one entry per round. Fields, since BattleLoader resizes them by ref.
	public int matchloglength;
	public int selectWinner;
	public int currenTurn;
	public string[] logid;
	public string[] datetime;
	public string[] turn;
	public string[] playercontrol;
	public string[] statselected;
	public string[] p1cn;
	public string[] p1cs;
	public string[] p2cn;
	public string[] p2cs;
	public string[] winner;

	void Awake ()
	{
		DontDestroyOnLoad(gameObject);

		// The five rarities, as in the loading tips: common, uncommon, rare, epic, legendary.
		// Green, blue and orange also serve the UI: a won stat, the score pips and the timer.
		colors["white"] = new Color(129f / 255f, 128f / 255f, 127f / 255f);
		colors["green"] = new Color(36f / 255f, 148f / 255f, 45f / 255f);
		colors["blue"] = new Color(29f / 255f, 119f / 255f, 255f / 255f);
		colors["purple"] = new Color(150f / 255f, 15f / 255f, 208f / 255f);
		colors["orange"] = new Color(240f / 255f, 131f / 255f, 30f / 255f);
		// Card text, the timer's last seconds, an empty score pip and the stat being compared.
		colors["black"] = Color.black;
		colors["red"] = new Color(0.86f, 0.1f, 0.1f);
		colors["blank"] = Color.white;
		colors["comparissonColor"] = new Color(0.85f, 0.65f, 0.13f);

		factsDict["FactInfo1"] = "Its teeth were replaced all through its life, so it never ran short of them.";
		factsDict["FactID1"] = "1";
		factsDict["FactInfo2"] = "Young ones grew fastest in their teens, putting on over a kilogram a day.";
		factsDict["FactID2"] = "8";
		factsDict["FactInfo3"] = "Its footprints show it could walk for hours at a steady pace.";
		factsDict["FactID3"] = "15";
		factsDict["FactInfo4"] = "Some of its bones were hollow, which kept it light for its size.";
		factsDict["FactID4"] = "22";
		factsDict["FactInfo5"] = "It swallowed small stones to help grind up its food.";
		factsDict["FactID5"] = "30";
		factsDict["FactInfo6"] = "Its eggs were laid in rings, with the narrow end pointing to the middle.";
		factsDict["FactID6"] = "37";
		factsDict["FactInfo7"] = "Its tail was stiffened by bony rods and helped it balance when it ran.";
		factsDict["FactID7"] = "45";
		factsDict["FactInfo8"] = "Fossils of it have been found on three different continents.";
		factsDict["FactID8"] = "53";
		factsDict["FactInfo9"] = "Its brain was about the size of a walnut.";
		factsDict["FactID9"] = "61";
		factsDict["FactInfo10"] = "Scientists think it lived in herds of up to forty animals.";
		factsDict["FactID10"] = "70";

		// Start values, read before any script or server reply writes them.
		// Deck.FilterCards reads the mark of every owned card; only "blank" counts as not in the deck.
		for (int i = 1; i < 80; i++) {
			strings["card" + i + "inuse"] = "blank";
		}
		// BattleUnranked.Start reads it in every match; only an AI match sets "yes".
		strings["unrankedAIMatch"] = "blank";
		// The sprite shown on the opponent's card before it is turned, under Resources/Images.
		strings["opponentcardback"] = "cardbackwhite";
		// The practice matches read "0" as no card chosen yet, and reset both to "0" at the end.
		strings["p1cselected"] = "0";
		strings["p2cselected"] = "0";
		// Draggable (the Test scene's inventory) reads an item's value ("0": nothing to drag) and type.
		strings["Sworditemvalue"] = "1";
		strings["Swordtype"] = "Sword";
	}
}
