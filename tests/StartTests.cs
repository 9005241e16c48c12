using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartShowsMainMenuWithBestScoreAndGold()
	{
		StartGame();
		string screen = Screen();
		Assert.Contains("Text_Best: 0", screen);
		Assert.Contains("Text_Gold: 0", screen);
		Assert.Contains("panels: Main_Panel", screen);
	}
}
