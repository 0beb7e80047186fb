using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Main menu, slide menu, tutorial steps on Main, account, daily quests and daily play.</summary>
public class MenuTests : GameTest
{
	// ---- menu navigation

	[Theory]
	[InlineData("Buttons_Collection", "Collection")]
	[InlineData("Buttons_Deck", "Deck")]
	[InlineData("Buttons_Shop", "Shop")]
	[InlineData("Buttons_Account", "Account")]
	public void BarButtonsGoWhereTheirLabelsSay(string button, string scene)
	{
		LogIn("rex@example.com", "roar123");
		Do("click " + button);
		Assert.Equal(scene, SceneName);
	}

	[Fact]
	public void SlideMenuOpensClosesAndLinksToTheDailyScreens()
	{
		LogIn("rex@example.com", "roar123");
		// The first click opens the menu, and its label turns to "<"; a second click closes it to
		// ">".
		Assert.Contains("SlidingMenuBackground (sprite)", Do("click Toggle"));
		Assert.Contains("ToggleLabel: <", Do("show"));
		string closed = Do("click Toggle");
		Assert.Contains("ToggleLabel: >", closed);
		Assert.DoesNotContain("SlidingMenuBackground", closed);
		Do("click Menu_DailyQuests");
		Assert.Equal("DailyQuests", SceneName);
		Do("click Menu_DailyPlay");
		Assert.Equal("DailyPlay", SceneName);
		Do("click Menu_MainMenu");
		Assert.Equal("Main", SceneName);
		Do("click Menu_Exit");
		// Exit does not close the host; it sets Engine.QuitRequested.
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void ASecondToggleDuringTheSlideReturnsThePanelToWhereItStarted()
	{
		LogIn("rex@example.com", "roar123");
		Transform panel = GameObject.Find("SlidingMenuPanel").transform;
		float closedX = panel.position.x;
		// Engine.Click plus a 0.1 s run leaves the panel mid-slide, more than 5 units away; the
		// toggle through Do then brings it back within 5.
		Engine.Click(GameObject.Find("Toggle"));
		Engine.Run(0.1f);
		Assert.NotInRange(panel.position.x, closedX - 5, closedX + 5);
		Do("click Toggle");
		Assert.InRange(panel.position.x, closedX - 5, closedX + 5);
	}

	/// <summary>
	/// rex reaches Unranked; the new account stays on Main because the tutorial locks the button.
	/// </summary>
	[Theory]
	[InlineData("rex@example.com", "roar123", "Unranked")]
	[InlineData("newbie@example.com", "hatch789", "Main")]
	public void BattlePopupLocksItsPvpButtonsDuringTheTutorial(string email, string password, string scene)
	{
		LogIn(email, password);
		Assert.Contains("[Canvas_Battle]", Do("click Buttons_Battle"));
		Do("click Unranked");
		Assert.Equal(scene, SceneName);
	}

	[Fact]
	public void SlideMenuLinksAreLockedDuringTheTutorial()
	{
		LogIn("newbie@example.com", "hatch789");
		Assert.False(Interactable("Menu_Shop"));
		Do("click Menu_Shop");
		Assert.Equal("Main", SceneName);
	}

	// ---- tutorial steps on Main

	[Fact]
	public void NewPlayerSetsANameAndTakesTheWelcomeCoins()
	{
		Assert.Contains("[Canvas_SetName]", LogIn("newbie@example.com", "hatch789"));
		Do("type Username Hatch");
		string screen = Do("call MainMenu SubmitUsername");
		Assert.Contains("Welcome Hatch", screen);
		Assert.Contains("1,000", screen);
		// The 1,000 welcome coins bring the account to 1500, and the server step becomes 2.
		Assert.Contains("CoinsText: 1500", Do("call MainMenu TakeGold"));
		Assert.False(Interactable("Buttons_Collection"));
		Assert.True(Interactable("Buttons_Shop"));
		Assert.Equal("Hatch", Account("newbie@example.com").DisplayName);
		Assert.Equal(2, Account("newbie@example.com").JustRegistered);
	}

	[Fact]
	public void TakenNameIsRefused()
	{
		LogIn("newbie@example.com", "hatch789");
		Do("type Username spike");
		string screen = Do("call MainMenu SubmitUsername");
		Assert.Contains("Prompt: spike is already in use", screen);
		// The refused name is cleared from the field, which prints as an empty input.
		Assert.Contains("Username (input): \n", screen);
		Assert.Equal("", Account("newbie@example.com").DisplayName);
	}

	/// <summary>
	/// Skipping sets step 0 both locally and on the server; continuing sets the local step to "2"
	/// and the server step to 1.
	/// </summary>
	[Theory]
	[InlineData("SkipTutorial", "0", 0)]
	[InlineData("ContinueTutorial", "2", 1)]
	public void SkipTutorialChoice(string choice, string step, int serverStep)
	{
		LogIn("newbie@example.com", "hatch789");
		Do("call MainMenu " + choice);
		Assert.Equal(step, Library.strings["justregistered"]);
		Assert.Equal(serverStep, Account("newbie@example.com").JustRegistered);
	}

	[Fact]
	public void StepFourGiftsTheTutorialCard()
	{
		Account("newbie@example.com").JustRegistered = 4;
		string screen = LogIn("newbie@example.com", "hatch789");
		Assert.Contains("[Canvas_Upgrade]", screen);
		// Slot 3 of the gift panel shows card 30's sprite, and slot 12 its count x2; TakeCards
		// stores 2 copies locally.
		Assert.Contains("CardGiven[3] (sprite): " + server.State.CardById(30).Name, screen);
		Assert.Contains("CardGiven[12]: x2", screen);
		Assert.DoesNotContain("[Canvas_Upgrade]", Do("call MainMenu TakeCards"));
		Assert.Equal("2", Library.strings["card30"]);
		Assert.True(Interactable("Buttons_Collection"));
		Assert.False(Interactable("Buttons_Shop"));
	}

	[Fact]
	public void StepSixPromptsForTheDeck()
	{
		// At step 6 the deck prompt shows and only the Deck bar button is unlocked.
		Account("tara@example.com").JustRegistered = 6;
		Assert.Contains("[Canvas_Deck]", LogIn("tara@example.com", "fern456"));
		Assert.DoesNotContain("[Canvas_Deck]", Do("call MainMenu DeckSelection"));
		Assert.True(Interactable("Buttons_Deck"));
		Assert.False(Interactable("Buttons_Shop"));
	}

	// ---- account

	[Fact]
	public void AccountShowsTheOwnCodeAndTheReward()
	{
		LogIn("rex@example.com", "roar123");
		string screen = Do("click Buttons_Account");
		Assert.Contains("RAFcode: SPK101", screen);
		Assert.Contains("you both receive 2,500 coins.", screen);
		Assert.Contains("[Canvas_Refefferer]", screen);
	}

	[Fact]
	public void OwnCodeCannotBeEntered()
	{
		LogIn("rex@example.com", "roar123");
		Do("click Buttons_Account");
		Do("type MyReferrer SPK101");
		// The account's own code is refused, and its referrer stays "0".
		Assert.Contains("MyReferrer (input): You cannot refer yourself", Do("call Account SubmitReferrerInfo"));
		Assert.Equal("0", Account("rex@example.com").Referrer);
	}

	[Fact]
	public void AnotherPlayersCodeRewardsBoth()
	{
		LogIn("rex@example.com", "roar123");
		Do("click Buttons_Account");
		Do("type MyReferrer FRN102");
		string screen = Do("call Account SubmitReferrerInfo");
		Assert.DoesNotContain("[Canvas_Refefferer]", screen);
		// 25000 + 2500 for a valid code = 27500.
		Assert.Contains("CoinsText: 27500", screen);
		Assert.Equal(27500, Account("rex@example.com").Coins);
		Assert.Contains(Account("tara@example.com").Referrals, r => r.Id == "101" && r.Collected == 0);
	}

	[Fact]
	public void ReferralRewardIsCollectedOnce()
	{
		LogIn("rex@example.com", "roar123");
		Do("click Buttons_Account");
		// Collecting referral 102 gives 25000 → 28000; the button stays disabled after a return,
		// and clicking it adds nothing.
		Assert.Contains("CoinsText: 28000", Do("click referral102"));
		Assert.False(Interactable("referral102"));
		Assert.Equal(1, Account("rex@example.com").Referrals[0].Collected);
		Assert.Equal(28000, Account("rex@example.com").Coins);
		Do("click Menu_MainMenu");
		Do("click Buttons_Account");
		Assert.False(Interactable("referral102"));
		Assert.Contains("CoinsText: 28000", Do("click referral102"));
	}

	/// <summary>
	/// 25000 + 5000 on a first redeem; a used or unknown code leaves 25000.
	/// </summary>
	[Theory]
	[InlineData("FOSSIL5K", false, "5,000 Coins Added", 30000)]
	[InlineData("FOSSIL5K", true, "Promo already redeemed", 25000)]
	[InlineData("NOPE", false, "Invalid Code", 25000)]
	public void PromoCode(string code, bool used, string answer, long coins)
	{
		if (used) {
			Account("rex@example.com").Redeemed.Add(code);
		}
		LogIn("rex@example.com", "roar123");
		Do("click Buttons_Account");
		Do("type MyRedeemCode " + code);
		string screen = Do("call Account ClaimPromoCode");
		Assert.Contains("MyRedeemCode (input): " + answer, screen);
		Assert.Contains("CoinsText: " + coins, screen);
		Assert.Equal(coins, Account("rex@example.com").Coins);
	}

	[Fact]
	public void RepeatTutorialReopensThePracticeStep()
	{
		LogIn("rex@example.com", "roar123");
		Do("click Buttons_Account");
		string screen = Do("call Account RepeatTutorial");
		Assert.Equal("Main", SceneName);
		Assert.Contains("[Canvas_Practice]", screen);
		// RepeatTutorial sends the player to Main at the practice step, server step 11.
		Assert.Equal(11, Account("rex@example.com").JustRegistered);
	}

	// ---- daily quests

	[Theory]
	[InlineData("ClaimRankedPlayed", "1,000", 1000)]
	[InlineData("ClaimUnrankedPlayed", "750", 750)]
	[InlineData("ClaimRankedWon", "500", 500)]
	[InlineData("ClaimUnrankedWon", "250", 250)]
	public void EarnedQuestPaysOnce(string button, string shown, long reward)
	{
		var rex = Account("rex@example.com");
		// Five ranked games played and two won; after the first claim and the 13 s wait, a second
		// click pays nothing.
		rex.RankedPlayedToday = 5;
		rex.RankedWonToday = 2;
		LogIn("rex@example.com", "roar123");
		Do("click Menu_DailyQuests");
		Assert.Contains("RewardText: You received " + shown + " Coins", Do("click " + button));
		Assert.Equal((25000 + reward).ToString(), Library.strings["coinsowned"]);
		Assert.Equal(25000 + reward, rex.Coins);
		Do("wait 13");
		Do("click " + button);
		Assert.Equal(25000 + reward, rex.Coins);
	}

	[Fact]
	public void SecondQuestClaimAfterTheFirstShowsItsReward()
	{
		LogIn("rex@example.com", "roar123");
		Do("click Menu_DailyQuests");
		Do("click ClaimUnrankedPlayed");
		Do("wait 13");
		Assert.Contains("RewardText: You received 250 Coins", Do("click ClaimUnrankedWon"));
		// 25000 + 750 + 250 = 26000.
		Assert.Equal("26000", Library.strings["coinsowned"]);
		Assert.Equal(26000, Account("rex@example.com").Coins);
	}

	[Fact]
	public void UnearnedQuestOffersNoClaim()
	{
		LogIn("rex@example.com", "roar123");
		string screen = Do("click Menu_DailyQuests");
		// At 4 of 5 the claim panel is absent and a click pays nothing.
		Assert.Contains("RankedPlayed: 4/5 Played", screen);
		Assert.DoesNotContain("[Canvas_rankedplayed1]", screen);
		Do("click ClaimRankedPlayed");
		Assert.Equal(25000, Account("rex@example.com").Coins);
	}

	// ---- daily play

	[Fact]
	public void DailyPlayGivesTodaysCardVipPlusOneTimes()
	{
		var tara = Account("tara@example.com");
		// With one PvP game today the claim gives 2 copies; the card is found as the only one
		// whose count rose by 2, and day 2 is then locked.
		tara.DailyPlayedPvp = 1;
		int[] before = tara.Count.ToArray();
		LogIn("tara@example.com", "fern456");
		Do("click Menu_DailyPlay");
		string screen = Do("click Daily1");
		Assert.Contains("[Canvas_CardAward]", screen);
		Assert.Contains("CardAwarded[12]: x2", screen);
		int card = Enumerable.Range(1, 79).Single(n => tara.Count[n] == before[n] + 2);
		Assert.Contains("CardAwarded[11]: " + card, screen);
		Do("wait 3");
		Assert.Equal((before[card] + 2).ToString(), Library.strings["card" + card]);
		Assert.Equal(2, tara.DailyPlayedNumber);
		Assert.False(Interactable("Daily2"));
	}

	[Fact]
	public void ClaimedDayCannotBeClaimedAgain()
	{
		var rex = Account("rex@example.com");
		LogIn("rex@example.com", "roar123");
		Do("click Menu_DailyPlay");
		// The server count changes only after the screen has loaded; Daily3 then gives no award,
		// and the claimed day stays 3.
		rex.DailyPlayedPvp = 2;
		string screen = Do("click Daily3");
		Assert.DoesNotContain("[Canvas_CardAward]", screen);
		Assert.Equal("3", Library.strings["dailyplayednumber"]);
		Assert.Equal(3, rex.DailyPlayedNumber);
	}
}
