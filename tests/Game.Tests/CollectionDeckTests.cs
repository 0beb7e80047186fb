using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CollectionDeckTests : GameTest
{
	/// <summary>
	/// Seed account used throughout, always with password roar123.
	/// </summary>
	const string Rex = "rex@example.com";

	/// <summary>
	/// Names of the deck screen's list cards, in hierarchy order, so a sort shows up as the order
	/// of this array.
	/// </summary>
	static string[] List() => GameObject.Find("HorLayoutHand").transform.Cast<Transform>().Select(t => t.gameObject.name).ToArray();

	/// <summary>
	/// Every Text under the named object, in hierarchy order, so asserts pick fields by index (0 is
	/// the level line, 1 the name).
	/// </summary>
	static string[] Texts(string name) => GameObject.Find(name).GetComponentsInChildren<Text>().Select(t => t.text).ToArray();

	[Fact]
	public void CollectionShowsOwnedCountsAndLevelsOverItsPagesAndPreviewsOtherLevels()
	{
		string screen = LogInAndOpen("collection", Rex, "roar123");
		Assert.Contains("[Canvas_Cards_1]", screen);
		// card 1: level 2, 4 owned of the 4 needed, so its upgrade marker shows.
		Assert.Equal(new[] { "Level 2", "Lumoraptor", "4", "/", "4", "1", "UPGRADE", "1" }, Texts("card1"));
		// Button1 is the upgrade button of card 1, which has enough copies; Button3 belongs to
		// card 3, which does not.
		Assert.True(Interactable("Button1"));
		Assert.False(GameObject.Find("Button3").GetComponent<Button>().interactable);
		Assert.Equal(new[] { "Level 1", "Drakodon", "0", "/", "2" }, Texts("card79").Take(5));

		// card 3 is level 3 with base stats 67, 92, 0, 1866, 54: shown as base / 10 x level.
		screen = Do("click card3");
		Assert.Contains("[Canvas_Card_Details]", screen);
		Assert.Equal(new[] { "Level 3", "Ruvomimus", "Height", "20.10", "Length", "27.60", "Wingspan", "0.00", "Weight", "560", "Speed", "16", "3" },
			Texts("CardInspect"));
		// Two clicks down from level 3 reach level 1, where height is 67 / 10 × 1 = 6.70, and
		// leveldown turns non-interactable.
		Do("click leveldown");
		Do("click leveldown");
		Assert.Equal("Level 1", Texts("CardInspect")[0]);
		Assert.Equal("6.70", Texts("CardInspect")[3]);
		Assert.False(Interactable("leveldown"));
		// A third click at level 1 is ignored, and the level stays 1.
		Do("click leveldown");
		Assert.Equal("Level 1", Texts("CardInspect")[0]);
		// Ten clicks from level 1 would reach 11, but the preview stops at 10, so the last click
		// does nothing. Height 67 / 10 × 10 = 67.00, and weight 1866 is shown with a group
		// separator.
		for (int level = 2; level <= 11; level++) {
			Do("click levelup");
		}
		Assert.Equal(new[] { "Level 10", "Ruvomimus", "Height", "67.00", "Length", "92.00", "Wingspan", "0.00", "Weight", "1,866", "Speed", "54", "3" },
			Texts("CardInspect"));
		Assert.False(Interactable("levelup"));
		// Stepping the inspector only previews; the stored level of card 3 stays "3".
		Assert.Equal("3", Library.strings["level3"]);
		Do("click CloseInspect");

		// Seven PageUP calls move from page 1 to page 8, the last, where pageUP is disabled.
		for (int page = 2; page <= 8; page++) {
			screen = Do("call Collection PageUP");
		}
		Assert.Contains("[Canvas_Cards_8]", screen);
		Assert.DoesNotContain("[Canvas_Cards_1]", screen);
		Assert.False(Interactable("pageUP"));
	}

	[Fact]
	public void UpgradeSpendsTheCopiesNeededAndRaisesTheLevelOnTheServer()
	{
		LogInAndOpen("collection", Rex, "roar123");
		string screen = Do("click Button1");
		Assert.Contains("[Canvas_Card_Upgrade]", screen);
		Assert.Equal("Level 2", Texts("CardUpgrade")[0]);
		Do("click UpgradeTheCard");
		// The wait lets the upgrade request finish and the upgrade panel close.
		screen = Do("wait 6");
		Assert.DoesNotContain("[Canvas_Card_Upgrade]", screen);
		// needwhite2 is 4: 4 - 4 + 1 copies left, and level 3 needs 10.
		Assert.Equal(new[] { "Level 3", "Lumoraptor", "1", "/", "10" }, Texts("card1").Take(5));
		// With 1 of 10 copies the upgrade button is no longer active.
		Assert.False(GameObject.Find("Button1").GetComponent<Button>().isActiveAndEnabled);
		Assert.Equal(3, Account(Rex).CardLevel[1]);
		Assert.Equal(1, Account(Rex).Count[1]);
	}

	[Theory]
	[InlineData(2, 3)]   // level 2 needs 4 copies
	[InlineData(10, 50)] // level 10 is the top
	public void CardsThatCannotBeUpgradedHaveNoUpgradeButton(int level, int copies)
	{
		Account(Rex).CardLevel[1] = level;
		Account(Rex).Count[1] = copies;
		LogInAndOpen("collection", Rex, "roar123");
		Assert.Equal("Level " + level, Texts("card1")[0]);
		// The button's image is hidden, and a click on it opens no upgrade panel and leaves the
		// server level as it was.
		Assert.False(GameObject.Find("Button1").GetComponent<Image>().enabled);
		string screen = Do("click Button1");
		Assert.DoesNotContain("[Canvas_Card_Upgrade]", screen);
		Assert.Equal(level, Account(Rex).CardLevel[1]);
	}

	[Fact]
	public void DeckIsBuiltFromTheListSavedOnLeavingAndBackAtTheNextLogin()
	{
		string screen = LogInAndOpen("deck", Rex, "roar123");
		Assert.Contains("dino31", screen);
		// A slot shows its level, the card number, then the slot number.
		Assert.Equal(new[] { "Level 2", "1", "1" }, Texts("deck1"));

		// A card from the list into slot 2; card 2 goes back to the list.
		Do("drag dino31 deck2");
		Assert.Equal(new[] { "Level 1", "31", "2" }, Texts("deck2"));
		// The card that left the deck is marked as no longer in use.
		Assert.Equal("blank", Library.strings["card2inuse"]);
		Assert.False(GameObject.Find("dino31").GetComponent<ScrollRect>().vertical);
		// Slots 1 and 3 swap.
		Do("drag deck1 deck3");
		Assert.Equal(new[] { "Level 3", "3", "1" }, Texts("deck1"));
		Assert.Equal(new[] { "Level 2", "1", "3" }, Texts("deck3"));

		// Leaving by the slide menu saves the deck to the server, which now starts 3, 31, 1, 4.
		screen = Do("call SlideMenuToggle mainmenu");
		Assert.Contains("scene: Main", screen);
		Assert.Equal(new[] { 3, 31, 1, 4 }, Account(Rex).Deck.Take(4));

		// After a restart the slots come back from the server's saved list.
		Restart();
		LogInAndOpen("deck", Rex, "roar123");
		Assert.Equal(new[] { "Level 3", "3", "1" }, Texts("deck1"));
		Assert.Equal(new[] { "Level 1", "31", "2" }, Texts("deck2"));
	}

	[Fact]
	public void ASwapBetweenRowsLeavesTheNextSwapWorking()
	{
		LogInAndOpen("deck", Rex, "roar123");
		// Slots 1 and 7 swap; a second swap then moves card 7 from slot 1 to slot 2, and no
		// exception may be logged.
		Do("drag deck1 deck7");
		Assert.Equal(new[] { "Level 2", "7", "1" }, Texts("deck1"));
		Assert.Equal(new[] { "Level 2", "1", "7" }, Texts("deck7"));
		Do("drag deck1 deck2");
		Assert.Equal(new[] { "Level 2", "7", "2" }, Texts("deck2"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void FiltersKeepARarityOrTheUpgradableCardsAndSortByAStat()
	{
		// Card 2 at level 10 is at the top, so the Upgrades filter must leave it out.
		Account(Rex).CardLevel[2] = 10;
		LogInAndOpen("deck", Rex, "roar123");
		Do("call ToggleFilters Green");
		Do("call ToggleFilters Height");
		string[] list = List();
		var strings = Library.strings;
		// The expected count is every owned card (stored count not "0") whose rarity is green.
		Assert.Equal(Enumerable.Range(1, 79).Where(n => strings["card" + n] != "0" && strings["card" + n + "cardrarity"] == "green").Count(), list.Length);
		Assert.All(list, name => Assert.Equal("green", strings["card" + int.Parse(name.Substring(4)) + "cardrarity"]));
		// The shown height is stat1 × level (divided by 10 on screen, which keeps the order), and
		// the list must be in descending order.
		double[] heights = list.Select(name => double.Parse(strings["card" + int.Parse(name.Substring(4)) + "cardstat1"]) * int.Parse(strings["level" + int.Parse(name.Substring(4))])).ToArray();
		Assert.Equal(heights.OrderByDescending(h => h), heights);

		// A second Green toggle switches that filter off before Upgrades is tried alone.
		Do("call ToggleFilters Green");
		Do("call ToggleFilters Upgrades");
		list = List();
		Assert.Contains("dino01", list);    // level 2: 4 of 4
		Assert.DoesNotContain("dino03", list); // level 3: 4 of 10
		Assert.DoesNotContain("dino02", list); // level 10
	}

	[Fact]
	public void InspectingASlotOrAListCardShowsItsDetails()
	{
		LogInAndOpen("deck", Rex, "roar123");
		string screen = Do("click deck3");
		Assert.Contains("[Canvas_Card_Details]", screen);
		Assert.Equal("Ruvomimus", Texts("CardInspect")[1]);
		Do("click CloseInspect");
		screen = Do("click dino31");
		Assert.Contains("[Canvas_Card_Details]", screen);
		// Index 12 is the card number, which was "3" for card 3 above.
		Assert.Equal("31", Texts("CardInspect")[12]);
	}

	[Fact]
	public void AClearedDeckCannotBeLeftWithFewerThanSixCards()
	{
		LogInAndOpen("deck", Rex, "roar123");
		Do("call Deck clearDeck");
		// An empty slot shows no level and card 0, and clicking it opens no details.
		Assert.Equal(new[] { "", "0", "1" }, Texts("deck1"));
		Assert.DoesNotContain("[Canvas_Card_Details]", Do("click deck1"));
		Do("drag dino01 deck1");
		Do("drag dino02 deck2");
		// With only two cards, leaving is refused and the scene stays Deck, though the server
		// already holds 1, 2, 0.
		string screen = Do("call SlideMenuToggle collection");
		Assert.Contains("scene: Deck", screen);
		Assert.Equal(new[] { 1, 2, 0 }, Account(Rex).Deck.Take(3));
		// Filling slots 3 to 6 makes six cards, after which leaving succeeds.
		foreach (int card in new[] { 3, 4, 5, 6 }) {
			Do("drag dino0" + card + " deck" + card);
		}
		Assert.Contains("scene: Collection", Do("call SlideMenuToggle collection"));
	}

	[Fact]
	public void NewPlayerTutorialUpgradesCardThirtyThenEndsOnTheDeckScreen()
	{
		// A new account at tutorial step 4 owning 3 copies of card 30, with card 30 in slot 3 and
		// the deck padded with 24 zeros.
		GameServerStandIn.Player newbie = Account("newbie@example.com");
		newbie.JustRegistered = 4;
		newbie.DisplayName = "Hatch";
		newbie.Count[30] = 3;
		newbie.Deck = new[] { 1, 2, 30, 3, 4, 31 }.Concat(new int[24]).ToArray();
		Assert.Contains("[Canvas_Tutorial1]", LogInAndOpen("collection", "newbie@example.com", "hatch789"));
		// Five calls advance stages 2 to 6, the last of which opens the upgrade panel for card 30
		// (index 12).
		for (int stage = 2; stage <= 6; stage++) {
			Do("call Collection tutorial");
		}
		Assert.Contains("[Canvas_Card_Upgrade]", Do("show"));
		Assert.Equal("30", Texts("CardUpgrade")[12]);
		Do("call Collection tutorial");
		string screen = Do("wait 6");
		Assert.Contains("[Canvas_Tutorial7]", screen);
		Assert.DoesNotContain("[Canvas_Card_Upgrade]", screen);
		Assert.Equal("5", Library.strings["justregistered"]);
		// The server took the copies the client credited at step 4 (needwhite1) and the upgrade.
		Assert.Equal(5, newbie.JustRegistered);
		Assert.Equal(2, newbie.CardLevel[30]);
		// 3 owned + 2 credited − 2 needed for level 2 + 1 left after the upgrade = 4.
		Assert.Equal(3 + 2 - 2 + 1, newbie.Count[30]);
		// The stage unlocks the slide menu's Main Menu link, which leads on to Main and the second coins.
		Do("click Toggle");
		screen = Do("click Menu_MainMenu");
		Assert.Contains("scene: Main", screen);
		Assert.Contains("Canvas_GiveGold2: Well Done Hatch", screen);

		// Step 6 starts the deck tutorial: six calls reach stage 7, and one more ends it, setting
		// the step to 0 locally and on the server.
		newbie.JustRegistered = 6;
		Restart();
		LogInAndOpen("deck", "newbie@example.com", "hatch789");
		Assert.Contains("[Canvas_Tutorial1]", Do("show"));
		for (int stage = 2; stage <= 7; stage++) {
			Do("call Deck tutorial");
		}
		Assert.Contains("[Canvas_Tutorial7]", Do("show"));
		screen = Do("call Deck tutorial");
		Assert.DoesNotContain("[Canvas_Tutorial7]", screen);
		Assert.Equal("0", Library.strings["justregistered"]);
		Assert.Equal(0, newbie.JustRegistered);
	}

	[Fact]
	public void RepeatTutorialUpgradesOnlyOnScreenAndEndsOnTheDeckScreen()
	{
		// Step 12 is the repeated tutorial: the collection part shows card 30 at level 2 and sets
		// the local step to 13, while the server level stays 1.
		Account(Rex).JustRegistered = 12;
		Assert.Contains("[Canvas_Tutorial1]", LogInAndOpen("collection", Rex, "roar123"));
		for (int stage = 2; stage <= 7; stage++) {
			Do("call Collection tutorial");
		}
		Assert.Contains("[Canvas_Tutorial7]", Do("wait 6"));
		Assert.Equal("13", Library.strings["justregistered"]);
		Assert.Equal("Level 2", Texts("card30")[0]);
		Assert.Equal(1, Account(Rex).CardLevel[30]);

		// Moving to Deck starts its part at stage 1, and seven calls end it at 0.
		Assert.Contains("[Canvas_Tutorial1]", Do("call SlideMenuToggle deck"));
		for (int stage = 2; stage <= 8; stage++) {
			Do("call Deck tutorial");
		}
		Assert.Equal("0", Library.strings["justregistered"]);
		Assert.Equal(0, Account(Rex).JustRegistered);
	}

	[Fact]
	public void TestSceneDragsAnItemOntoItsSlotAndTheBattleLogButtonGrowsUnderThePointer()
	{
		Assert.Contains("scene: Test", LogInAndOpen("test", Rex, "roar123"));
		// The pointer is set before the drag so Sword follows it to x 300 and the Weapon slot is
		// tinted; EndDrag puts Sword back at 0 and the slot back to white.
		Engine.MousePosition = new Vector3(300, 200, 0);
		Do("call Draggable Dragging");
		Assert.Equal(300f, GameObject.Find("Sword").transform.position.x);
		Assert.Equal(new Color32(111, 249, 0, 255), (Color32)GameObject.Find("Weapon").GetComponent<Image>().color);
		Do("call Draggable EndDrag");
		Assert.Equal(0f, GameObject.Find("Sword").transform.position.x);
		Assert.Equal(Color.white, GameObject.Find("Weapon").GetComponent<Image>().color);

		// Hovering scales the button to 1.1; hover with no name moves off, and the scale entry
		// goes away.
		Assert.Contains("BattleLogButton (scale): 1.1", Do("hover BattleLogButton"));
		Assert.DoesNotContain("BattleLogButton (scale)", Do("hover"));
	}
}
