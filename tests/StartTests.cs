/*
 * Play-mode tests that start the game and check the main menu and the startup version prompt by
 * reading the rendered screen text, the log and live game objects. Restart runs startup again, so
 * a test can compare what appears before and after it.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class StartTests : PlayTest
{
	[Fact]
	public void StartShowsMainMenuWithBestScoreAndGold()
	{
		StartGame();
		string screen = Screen();
		Assert.Contains("Text_Best: 0", screen);
		Assert.Contains("Text_Gold: 0", screen);
		Assert.Contains("panels: Main_Panel", screen);
		Assert.Contains("LoginManager.FirstCheck", Log.ToString());
		Assert.Contains("AdmobManager.ShowBanner", Log.ToString());
		Assert.Contains(Object.FindObjectsOfType<AudioSource>(), a => a.loop && a.isPlaying);
		Assert.Contains(LocalDataManager.Instance.GetItemList(), i => i.ItemID == 0);
		Assert.Equal("3", Main.Instance.adsTickManager.GetData("CurrentDayTickCount"));
		Assert.Equal(4, GamePlay.Instance.gameBalanceManager.Balance.Length);

		// The best score and gold are saved before Restart, so the second screen read must show 45
		// and 120 instead of the zeros seen at first start.
		LocalDataManager.Instance.SetBestScore(45);
		LocalDataManager.Instance.SetCoin(120);
		Restart();
		Assert.Contains("Text_Best: 45", Screen());
		Assert.Contains("Text_Gold: 120", Screen());
	}

	/// <summary>
	/// Only the row with minimum 1.5.0 expects the panel to stay open after Click_OK and to show
	/// again after restart.
	/// </summary>
	[Theory]
	[InlineData("1.0.0", "1.0.0", null, null, false)]
	[InlineData("1.2.0", "1.0.0", "Main_NewUpdateAvailable_Panel", "Click_No", false)]
	[InlineData("1.2.0", "1.0.0", "Main_NewUpdateAvailable_Panel", "Click_OK", false)]
	[InlineData("2.0.0", "1.5.0", "Main_NewUpdate_Panel", "Click_OK", true)]
	public void VersionCheckPromptsOnlyWhenBehind(string latest, string minimum, string panel, string button, bool forced)
	{
		StartServer(latest, minimum);
		StartGame();
		// This waits for the first successful check entry in the log, and Frames(1) gives the
		// panel a frame to appear before it is asserted.
		Assert.True(RunUntil(() => Checks() == 1));
		Frames(1);
		Assert.Equal(panel != null, Shown("VersionCheck"));
		if (button != null)
		{
			Click(panel, button);
			Assert.Equal(button == "Click_OK", Log.ToString().Contains("OpenURL: https://store.example/apps/sugarcup"));
			Assert.Equal(forced, Shown(panel));
		}
		Restart();
		// The log keeps growing across Restart, so the second check is the moment the count
		// reaches 2.
		Assert.True(RunUntil(() => Checks() == 2));
		Frames(1);
		Assert.Equal(forced, Shown("VersionCheck"));
	}

	/// <summary>
	/// This counts every successful check entry in the full log text.
	/// </summary>
	int Checks() { return Regex.Matches(Log.ToString(), "VersionCheck -> Success").Count; }
}
