using Xunit;

/// <summary>The joins between the tutorial's parts: each stage leads on to the next one's screen.</summary>
public class TutorialTests : GameTest
{
	[Fact]
	public void AfterTheCollectionStageTheSlideMenuLeadsToMainAndTheSecondCoins()
	{
		Account("newbie@example.com").JustRegistered = 4;
		Account("newbie@example.com").DisplayName = "Hatch";
		LogInAndOpen("collection", "newbie@example.com", "hatch789");
		for (int stage = 2; stage <= 7; stage++) {
			Do("call Collection tutorial");
		}
		Assert.Contains("[Canvas_Tutorial7]", Do("wait 6"));
		Do("click Toggle");
		string screen = Do("click Menu_MainMenu");
		Assert.Contains("scene: Main", screen);
		Assert.Contains("Canvas_GiveGold2: Well Done Hatch", screen);
	}
}
