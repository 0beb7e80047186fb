/*
 * Tests the shop screen end to end through the GameTest harness. Each test logs in, opens the shop
 * and drives it with text commands through Do (clicks, calls, waits), then checks the returned
 * screen text. It also reads and changes the server's account records directly, so client display
 * and server state can be compared. Fixing server.Rng makes pack draws repeatable wherever reveal
 * frames are inspected.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>Selects a shop item, presses Buy and Yes; returns the screen after the reply.</summary>
	static string BuyPack(int item)
	{
		// Only the reply to the final confirm is returned, so the screens after selecting and
		// pressing Buy go unchecked.
		Do("click ShopItem" + item);
		Do("call Shop purchasePack");
		return Do("call Shop confirmPurchasePack");
	}

	[Fact]
	public void BoughtPackIsRevealedCardByCardAndItsCardsAndPriceHoldAtTheNextLogin()
	{
		// A fixed seed gives the same pack draws on every run, so the frame checks below stay
		// stable.
		server.Rng = new System.Random(5);
		var rex = Account("rex@example.com");
		// Cloning snapshots the counts before buying; without it, before would be the live array
		// and every difference would read zero.
		int[] before = (int[])rex.Count.Clone();
		LogInAndOpen("shop", "rex@example.com", "roar123");
		Assert.Contains("ShopSelectBody: Hunter Pack", Do("click ShopItem3"));
		string screen = BuyPack(3);
		// The balance drops from the starting 25000 (see the refusal test) to 20000, so this pack
		// costs 5000 coins.
		Assert.Equal(20000, rex.Coins);
		Assert.Contains("CoinsText: 20000", screen);
		// Cards 1-3 are up, face down except the one flipping; 4-6 come after them.
		Assert.Contains("[Canvas_1]", screen);
		Assert.DoesNotContain("[Canvas_4]", screen);
		Assert.Contains("CardAwarded3[4] (sprite): cardbacknormal", screen);
		// After the wait of 6, card 3's fourth frame no longer shows the card back, so its flip
		// has ended.
		Assert.DoesNotContain("CardAwarded3[4] (sprite)", Do("wait 6"));
		screen = Do("wait 3");
		Assert.DoesNotContain("[Canvas_1]", screen);
		Assert.Contains("[Canvas_4]", screen);
		// A total wait of 6 + 3 + 8 = 17 passes with no good-result canvas, so the reveal closes
		// without one.
		Assert.DoesNotContain("[Canvas_Result_Good]", Do("wait 8"));

		// Only ids 1 to 79 are scanned, and the copies gained across them must add up to 5.
		var won = Enumerable.Range(1, 79).Where(n => rex.Count[n] != before[n]).ToArray();
		Assert.Equal(5, won.Sum(n => rex.Count[n] - before[n]));
		// The client's stored string for each won card is captured before the restart and compared
		// after logging in again, then checked against the server's counts.
		string[] shown = won.Select(n => Library.strings["card" + n]).ToArray();
		Restart();
		LogIn("rex@example.com", "roar123");
		Assert.Equal(shown, won.Select(n => Library.strings["card" + n]).ToArray());
		Assert.Equal(won.Select(n => rex.Count[n].ToString()).ToArray(), shown);
		Assert.Contains("CoinsText: 20000", Do("call MainMenu shop"));
	}

	[Fact]
	public void ClicksSkipTheRevealToCardsFourToSixAndThenCloseIt()
	{
		server.Rng = new System.Random(5);
		LogInAndOpen("shop", "rex@example.com", "roar123");
		BuyPack(8);
		// The first click skips the current flip but stays on cards 1 to 3. The second moves to
		// cards 4 to 6, and the third closes the reveal.
		string screen = Do("click Canvas_1");
		Assert.Contains("[Canvas_1]", screen);
		Assert.DoesNotContain("CardAwarded3[4] (sprite)", screen);
		screen = Do("click Canvas_1");
		Assert.DoesNotContain("[Canvas_1]", screen);
		Assert.Contains("[Canvas_4]", screen);
		Assert.DoesNotContain("CardAwarded4[4] (sprite)", screen);
		screen = Do("click Canvas_4");
		Assert.DoesNotContain("[Canvas_4]", screen);
		Assert.DoesNotContain("[Canvas_Result_Good]", screen);
		// Gems go from the starting 300 to 200, so item 8 costs 100 gems.
		Assert.Contains("GemsText: 200", screen);
	}

	[Fact]
	public void AClickWhileCardsFourToSixFlipShowsThemFaceUp()
	{
		server.Rng = new System.Random(5);
		LogInAndOpen("shop", "rex@example.com", "roar123");
		BuyPack(8);
		// After a wait of 9, card 5 is mid-flip. A click there shows it face up instead of
		// skipping ahead.
		Assert.Contains("CardAwarded5[4] (sprite)", Do("wait 9"));
		string screen = Do("click Canvas_4");
		Assert.Contains("[Canvas_4]", screen);
		Assert.DoesNotContain("CardAwarded5[4] (sprite)", screen);
	}

	[Fact]
	public void AfterARevealLeftToRunTheNextPacksFirstClickShowsCardsOneToThree()
	{
		LogInAndOpen("shop", "rex@example.com", "roar123");
		BuyPack(7);
		// Waiting 20 lets the first reveal run out, so the second purchase must begin again at
		// cards 1 to 3.
		Do("wait 20");
		BuyPack(7);
		string screen = Do("click Canvas_1");
		Assert.Contains("[Canvas_1]", screen);
		Assert.DoesNotContain("[Canvas_4]", screen);
	}

	[Theory]
	[InlineData(5, "Not enough coins")]
	[InlineData(10, "Not enough gems")]
	public void PackBeyondTheBalanceShowsTheServersReasonAndChangesNothing(int item, string reason)
	{
		var rex = Account("rex@example.com");
		// The total of all card counts stands in for "no cards added".
		int owned = rex.Count.Sum();
		LogInAndOpen("shop", "rex@example.com", "roar123");
		string screen = BuyPack(item);
		Assert.Contains("[Canvas_Result_Bad]", screen);
		Assert.Contains(reason, screen);
		Assert.DoesNotContain("[Canvas_1]", screen);
		Assert.Contains("CoinsText: 25000", screen);
		// A refusal leaves coins, gems and card total exactly as they were.
		Assert.Equal((25000, 300, owned), (rex.Coins, rex.Gems, rex.Count.Sum()));
		Assert.DoesNotContain("[Canvas_Result_Bad]", Do("call Shop closeResultBadCanvas"));
	}

	[Fact]
	public void WebTopUpOpensTheShopPageAndRefreshShowsTheServersBalance()
	{
		LogInAndOpen("shop", "rex@example.com", "roar123");
		Do("click ShopItem13");
		Assert.Contains("[Canvas_CoinRefresh]", Do("call Shop purchaseCoins"));
		Assert.Contains("http://game-server.example/shop.php", Engine.OpenedUrls);
		// The balance is raised while holding server.SyncRoot, the lock the test server exposes
		// for its state.
		lock (server.SyncRoot) {
			Account("rex@example.com").Coins = 55000;
		}
		string screen = Do("call Shop coinsUpdater");
		Assert.Contains("CoinsText: 55000", screen);
		Assert.DoesNotContain("[Canvas_CoinRefresh]", screen);
		Assert.DoesNotContain("[Canvas_CashView]", screen);
	}

	[Theory]
	[InlineData(false, 25000, 0, "VIP 0")]
	[InlineData(true, 37000, 12000, "VIP 3")]
	public void CoinPurchaseCreditsOnlyWhenThePaymentWentThrough(bool paid, long coins, long purchased, string vip)
	{
		// This flag decides whether the server treats the coin payment as completed.
		server.CoinPurchasePaid = paid;
		var rex = Account("rex@example.com");
		LogInAndOpen("shop", "rex@example.com", "roar123");
		Do("click ShopItem12");
		string screen = Do("call Shop coins2");
		// When paid, item 12 adds 12000: 25000 + 12000 = 37000, and the purchased total of 12000
		// lifts VIP from 0 to 3.
		Assert.Equal((coins, purchased), (rex.Coins, rex.PurchasedCoins));
		Assert.Contains("CoinsText: " + coins, screen);
		Assert.Contains("VIPbuttoncurrent: " + vip, screen);
		Assert.Equal(vip, "VIP " + rex.PlayerVip);
	}

	[Theory]
	[InlineData(1, 1200, "VIP_target: VIP 2", "Recharge 3,800 Gold to acquire VIP 2")]
	[InlineData(10, 1000000, "[Canvas_VIPmax]", "")]
	public void VipViewShowsTheLevelAndTheNextThreshold(int vip, long purchased, string shown, string recharge)
	{
		var tara = Account("tara@example.com");
		tara.PlayerVip = vip;
		tara.PurchasedCoins = purchased;
		string screen = LogInAndOpen("shop", "tara@example.com", "fern456");
		Assert.Contains(recharge, screen);
		Assert.Contains(shown, Do("call Shop ShowVIP"));
		Assert.DoesNotContain(shown, Do("call Shop closeVIP"));
	}

	[Theory]
	[InlineData(2, 3, new[] { 1, 2, 30, 3, 4, 31 }, new[] { 2, 1, 3, 1, 1, 1 })]
	[InlineData(5, 6, new[] { 5, 6, 32, 33, 51, 7 }, new[] { 2, 1, 1, 1, 1, 1 })]
	public void TutorialPackGivesItsCardsAndReturnsToMain(int step, int next, int[] cards, int[] amounts)
	{
		var newbie = Account("newbie@example.com");
		// JustRegistered holds the tutorial step, and buying the pack moves it on by one.
		newbie.JustRegistered = step;
		newbie.DisplayName = "Hatchy";
		Assert.Contains("[Canvas_TutorialPack]", LogInAndOpen("shop", "newbie@example.com", "hatch789"));
		Assert.Contains("TutorialSelectBody: Hatchling Pack", Do("call Shop TutorialShowPack"));
		Do("call Shop TutorialPurchasePack");
		string screen = Do("call Shop TutorialConfirmPurchasePack");
		Assert.Contains("[Canvas_TutorialGetCards]", screen);
		// Element 12 of the first card shows its amount, for example x2.
		Assert.Contains("tutorialCardAwarded1[12]: x" + amounts[0], screen);
		Engine.RunUntil(() => SceneName == "Main", 30);
		Assert.Equal(next, newbie.JustRegistered);
		Assert.Equal(amounts, cards.Select(n => newbie.Count[n]).ToArray());
		Assert.Equal(amounts.Select(a => a.ToString()), cards.Select(n => Library.strings["card" + n]));
		Assert.Equal(next.ToString(), Library.strings["justregistered"]);
		// Only the step-2 pack puts its six cards, in order, at the front of the deck.
		if (step == 2) {
			Assert.Equal(cards, newbie.Deck.Take(6).ToArray());
		}
	}
}
