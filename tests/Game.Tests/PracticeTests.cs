using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PracticeTests : GameTest
{
	// Card 15 beats card 17 in all five stats; rex has card 15 at level 3 and card 17 at level 1.
	const int Strong = 15, Weak = 17;

	/// <summary>
	/// Name from the first turn banner seen; it stays null if no banner ever shows.
	/// </summary>
	string firstTurn;
	/// <summary>
	/// All screens Play passed through, so text that was later replaced can still be asserted.
	/// </summary>
	string seen = "";

	/// <summary>Plays the match as a player would: turns the tutorial pages, picks the first opening
	/// card and taps Height on each own turn, until the reward shows. Returns that screen.</summary>
	string Play()
	{
		string screen = Do("show");
		// The scene check also matches battlepracticeai, so one loop serves both the tutorial and
		// regular practice; 400 steps bound a stuck match.
		for (int i = 0; i < 400 && screen.Contains("scene: battlepractice") && !screen.Contains("RewardText"); i++) {
			Match banner = Regex.Match(screen, @"Canvas_CardCompareResult: (\w+)'s  / Turn");
			firstTurn = firstTurn ?? (banner.Success ? banner.Groups[1].Value : null);
			seen += screen;
			if (screen.Contains("[Canvas_TutorialSelect]")) {
				screen = Do("call BattlePracticeAI cardSelector");
			}
			else if (screen.Contains("[Canvas_CardSelect]")) {
				screen = Do("click CardSelect1");
			}
			else if (screen.Contains("[Canvas_TutorialCompare]")) {
				screen = Do("call BattlePracticeAI fiveStatComparrisonTutorial");
			}
			else if (screen.Contains("[Canvas_TutorialPlayersTurn]")) {
				screen = Do("call BattlePracticeAI PlayersTurn");
			}
			else if (screen.Contains("[Canvas_TutorialOpponentsTurn]")) {
				screen = Do("call BattlePracticeAI endPlayerTurn");
			}
			else if (screen.Contains("[Canvas_TutorialScoring]")) {
				screen = Do("call BattlePracticeAI explainPoints");
			}
			else if (screen.Contains("[canvas_video]")) {
				screen = Do("call BattlePracticeAInoTutorial watchVideo");
			}
			else if (screen.Contains("[Canvas_PlayerButtons]")) {
				screen = Do("click ButtonHeightp1");
			}
			else {
				screen = Do("wait 1");
			}
		}
		return screen;
	}

	/// <summary>Logs rex in with the given deck, starts practice and gives the computer count cards of one kind.</summary>
	void StartRegular(int[] deck, int aiCard, int aiLevel, int aiCount)
	{
		// Written before login so the client loads this deck with the account data.
		Array.Copy(deck, Account("rex@example.com").Deck, deck.Length);
		LogInAndOpen("practice", "rex@example.com", "roar123");
		// After the practice screen opens, these strings replace the computer's deck: "0" is an
		// empty slot, and one level serves every slot.
		for (int i = 1; i <= 30; i++) {
			Library.strings["AIcard" + i] = i <= aiCount ? aiCard.ToString() : "0";
			Library.strings["AIlevel" + i] = aiLevel.ToString();
		}
	}

	/// <summary>
	/// Builds a 30-slot deck of count copies followed by zeros: Cards(15, 6) is six 15s and 24
	/// empty slots.
	/// </summary>
	static int[] Cards(int card, int count)
	{
		return Enumerable.Repeat(card, count).Concat(Enumerable.Repeat(0, 30 - count)).ToArray();
	}

	[Fact]
	public void TutorialMatchRunsToItsEndAndTheServerRecordsTheNextStepAndTheCoins()
	{
		GameServerStandIn.Player newbie = Account("newbie@example.com");
		newbie.JustRegistered = 3;
		newbie.DisplayName = "Hatch";
		Array.Copy(new[] { 1, 2, 3, 4, 5, 6 }, newbie.Deck, 6);
		string screen = LogInAndOpen("practice", "newbie@example.com", "hatch789");
		Assert.Contains("scene: battlepracticeai", screen);
		Assert.Contains("TutorialSelectText: 3 cards have been chosen at random from your deck.", screen);
		// No opening card is chosen yet; p1c1 to p1c6 carry the six deck cards and p1c7 is empty.
		Assert.Equal("0", Library.strings["p1cselected"]);
		Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "0" }, Enumerable.Range(1, 7).Select(i => Library.strings["p1c" + i]));
		Assert.Equal(6, Enumerable.Range(1, 30).Count(i => Library.strings["AIcard" + i] != "0"));

		screen = Play();
		Assert.Contains("[Canvas_TutorialOpponentsTurn]\n  TutorialOpponentsTurnText: During your opponent's turn", seen);
		int reward = int.Parse(Regex.Match(screen, @"You received (\d+) Coins").Groups[1].Value);
		// Only a tutorial loss pays 50, so 50 must come with DEFEAT.
		Assert.Contains(reward == 50 ? "DEFEAT" : "<color", screen);
		Assert.Contains("scene: Main", Do("wait 12"));
		Assert.Equal(4, newbie.JustRegistered);
		// The account holds 500 coins before the match, so this checks the one tutorial payout.
		Assert.Equal(500 + reward, newbie.Coins);
	}

	[Fact]
	public void TutorialMatchEndedByTheCardsLeftIsRecordedOnce()
	{
		// The player's six weak cards run out at turn 4; the computer's cards left take it from 3 to exactly 14.
		GameServerStandIn.Player newbie = Account("newbie@example.com");
		newbie.JustRegistered = 3;
		newbie.DisplayName = "Hatch";
		Array.Copy(Cards(Weak, 6), newbie.Deck, 30);
		LogInAndOpen("practice", "newbie@example.com", "hatch789");
		for (int i = 1; i <= 30; i++) {
			Library.strings["AIcard" + i] = Strong.ToString();
			Library.strings["AIlevel" + i] = "3";
		}
		Assert.Contains("You received 50 Coins", Play());
		string screen = Do("wait 2");
		Assert.Equal((0, 14), (Pips(screen, 1), Pips(screen, 2)));
		Assert.Equal("4", Library.strings["justregistered"]);
		// A second report would find JustRegistered at 4, take the regular branch and pay again,
		// so 4 and 550 together prove a single report.
		Assert.Equal((4, 550L), (newbie.JustRegistered, newbie.Coins));
	}

	[Theory]
	[InlineData(false, 100)]
	[InlineData(true, 300)]
	public void RegularMatchRecordsItsCoinsTripledOnlyAfterAWatchedAd(bool adReady, int reward)
	{
		StartRegular(Cards(Strong, 6), Weak, 1, 6);
		// Only a ready ad is expected to triple the win's 100 to 300.
		Engine.AdReady = adReady;
		string screen = Play();
		Assert.Contains("VICTORY", screen);
		Assert.Contains("You received " + reward + " Coins", screen);
		// 25000 is rex's balance before the match.
		Assert.Equal(25000 + reward, Account("rex@example.com").Coins);
		Assert.Contains("scene: Main", Do("wait 12"));
	}

	[Fact]
	public void PracticeDoesNotStartWithFewerThanSixCards()
	{
		Array.Copy(Cards(Strong, 5), Account("rex@example.com").Deck, 30);
		Assert.Contains("scene: Main", LogInAndOpen("practice", "rex@example.com", "roar123"));
	}

	[Fact]
	public void OpeningTimerPicksACardWhenNoneIsChosen()
	{
		Assert.Contains("[Canvas_CardSelect]", LogInAndOpen("practice", "rex@example.com", "roar123"));
		string screen = Do("wait 30");
		Assert.DoesNotContain("[Canvas_CardSelect]", screen);
		Assert.Contains("[Canvas_CardCompare]", screen);
		Assert.NotEqual("0", Library.strings["p1cselected"]);
	}

	[Theory]
	[InlineData(Strong, Weak, "Spike", 14, 0, "VICTORY")]
	[InlineData(Weak, Strong, "AI", 0, 14, "DEFEAT")]
	[InlineData(Strong, Strong, null, 14, 14, "DRAW")]
	public void TheHigherStatWinsTheRoundAndTheOpeningAndFourteenEndsTheMatch(int playerCard, int aiCard, string starts, int p1, int p2, string result)
	{
		// One card fills all 30 slots on each side, so every round repeats one comparison.
		StartRegular(Cards(playerCard, 30), aiCard, 3, 30);
		string screen = Play();
		// Equal cards leave the starter undecided, so firstTurn is checked only when one side must
		// start.
		if (starts != null) {
			Assert.Equal(starts, firstTurn);
		}
		Assert.Equal((p1, p2), (Pips(screen, 1), Pips(screen, 2)));
		Assert.Contains(result, screen);
		// The round card shows its own level (card 15 is level 3 for rex), whatever its deck slot.
		Assert.Contains("CardComparePlayer1Card: Level " + (playerCard == Strong ? 3 : 1), screen);
	}

	[Fact]
	public void RunningOutOfCardsGivesTheOpponentAPointPerCardLeft()
	{
		// The computer's four points come from its cards left once the player's six are spent.
		StartRegular(Cards(Strong, 6), Weak, 1, 10);
		string screen = Play();
		Assert.Equal((3, 4), (Pips(screen, 1), Pips(screen, 2)));
		Assert.Contains("DEFEAT", screen);
	}

	[Fact]
	public void ThirteenAllAfterTwentySixRoundsIsDecidedInTheTwentySeventh()
	{
		// Each side wins every other round: the player the odd turns, the computer the even ones.
		int[] deck = Enumerable.Range(1, 30).Select(slot => slot <= 3 || slot % 2 == 0 ? Strong : Weak).ToArray();
		StartRegular(deck, Weak, 1, 30);
		// Turn t plays slot t + 3 after the three opening slots, so turn 27 plays slot 30, an even
		// slot, where the player's Strong meets Weak for 14 to 13.
		for (int slot = 1; slot <= 30; slot++) {
			Library.strings["AIcard" + slot] = (slot <= 3 || slot % 2 == 0 ? Weak : Strong).ToString();
			Library.strings["AIlevel" + slot] = "3";
		}
		string screen = Play();
		Assert.Equal((14, 13), (Pips(screen, 1), Pips(screen, 2)));
		Assert.Contains("VICTORY", screen);
	}
}
