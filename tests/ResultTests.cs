/*
 * Plays a round to game over with the C key and checks what the result panel shows, pays and
 * saves. The score, honey and coin values are set through GameScoreManager and LocalDataManager
 * before the key press. MenuIn waits for the main button, which appears only after the panel's
 * rewards are counted. Honey is paid in full boxes of ten, each worth 5 to 19 gold. In the first
 * test, 15 earned honey becomes one box paid and 5 left over.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class ResultTests : PlayTest
{
	static Result_Panel Result { get { return Main.Instance.result_Panel; } }
	static bool MenuIn() { return Result.Button_Main_Center.activeSelf; }
	static int Coin() { return LocalDataManager.Instance.GetCoin(); }

	[Fact]
	public void GameOverShowsResultAndUploadsRank()
	{
		StartRound();
		Assert.True(RunUntil(IRVManager.Instance.IsConnected));
		Score.currentScore = 30;
		Score.currentHoney = 15;
		GameOverByKey();
		int gold = Coin();
		Assert.True(Shown("Result_Comment_1_Panel"));
		Assert.False(Shown("ButtonPause"));
		string screen = Screen();
		Assert.Contains("text_Score: 30", screen);
		Assert.Contains("text_Best: 30", screen);
		Assert.Contains("text_Honey: 15", screen);
		Assert.False(MenuIn());
		Assert.True(RunUntil(MenuIn, 400));
		screen = Screen();
		Assert.Contains("text_Honey: 0", screen);
		Assert.Contains("boxHoneyCount: 5", screen);
		Assert.Contains("Text_Count: " + (Coin() - gold), screen);
		Assert.InRange(Coin() - gold, 5, 19);
		Assert.True(Shown("ButtonFreeGold"));
		Assert.False(Shown("ButtonVideoGold"));
		Assert.True(Shown("Button_Retry"));
		string rank = Path.Combine(DataDir, "server.json");
		// The rank upload reaches the local server file only once IRVManager reports a connection,
		// so the test waits for both the file and the score.
		Assert.True(RunUntil(() => File.Exists(rank) && File.ReadAllText(rank).Contains(": 30")));
		Restart();
		Assert.Contains("Text_Best: 30", Screen());
	}

	[Fact]
	public void GameOverCountsOnceARoundAndKeepsBest()
	{
		StartRound();
		Score.currentScore = 30;
		GameOverByKey();
		// A second key press and a ball lost at count 1 must not log a second GameOver. The next
		// round's game over is counted, and best stays 30 over a score of 10.
		GameOverByKey();
		Score.SetBallCount(1);
		Field.DeleteBall();
		Assert.Single(Regex.Matches(Log.ToString(), "LogEvent GameOver"));
		Click("Result_Panel", "Click_Main");
		Click("Button_Start_Offline", "Click_Button");
		Score.currentScore = 10;
		GameOverByKey();
		Assert.Equal(2, Regex.Matches(Log.ToString(), "LogEvent GameOver").Count);
		Assert.Contains("text_Score: 10", Screen());
		Assert.Contains("text_Best: 30", Screen());
	}

	/// <summary>
	/// Stored plus earned honey is split into boxes of ten: 7+25=32 gives 3 boxes and keeps 2, 0+9
	/// gives none and keeps 9, and 5+5 gives 1 and keeps 0. The reward panel appears only when at
	/// least one box is paid.
	/// </summary>
	[Theory]
	[InlineData(7, 25, 3, 2)]
	[InlineData(0, 9, 0, 9)]
	[InlineData(5, 5, 1, 0)]
	public void FullHoneyBoxesArePaidAsGold(int stored, int earned, int boxes, int kept)
	{
		StartGame();
		LocalDataManager.Instance.SetHoney(stored);
		Click("Button_Start_Offline", "Click_Button");
		Score.currentHoney = earned;
		GameOverByKey();
		Assert.Contains("boxHoneyCount: " + stored, Screen());
		Assert.True(RunUntil(MenuIn, 400));
		Assert.Equal(kept, LocalDataManager.Instance.GetHoney());
		Assert.Contains("boxHoneyCount: " + kept, Screen());
		Assert.Equal(boxes > 0, Shown("Main_RewardGold"));
		Assert.InRange(Coin(), 5 * boxes, 19 * boxes);
	}

	/// <summary>
	/// Main shows an interstitial and keeps the saved round. Main_NoAds skips the interstitial.
	/// ResetGameSaveData clears the save to "NoData".
	/// </summary>
	[Theory]
	[InlineData("Click_Main", true, true)]
	[InlineData("Click_Main_NoAds", false, true)]
	[InlineData("Click_Main_ResetGameSaveData", true, false)]
	public void MainButtonsLeaveTheResult(string button, bool interstitial, bool keepsRound)
	{
		StartRound();
		GamePlay.Instance.gameLocalDataManager.SaveGameDatas();
		GameOverByKey();
		Click("Result_Panel", button);
		Assert.True(Shown("Main_Panel"));
		Assert.False(Shown("Result_Panel"));
		Assert.Equal(interstitial, Log.ToString().Contains("AdmobManager.ShowInterstitial"));
		Assert.Equal(keepsRound, SavedRound() != "NoData");
	}

	[Fact]
	public void RateAndDiamondButtons()
	{
		StartRound();
		GameOverByKey();
		Click("Result_Panel", "Click_Rate");
		Assert.Contains("OpenURL: https://store.example/apps/sugarcup", Log.ToString());
		// The diamond bonus pays 10, and the rewarded video pays 20 more, shown as the count.
		Click("Result_Panel", "Click_ButtonDiamondBonus");
		Assert.Equal(10, Coin());
		Click("Result_Panel", "Click_ButtonDiamondAds");
		Assert.Contains("AdsMediation.ShowRewardedVideo", Log.ToString());
		Assert.Equal(30, Coin());
		Assert.Contains("Text_Count: 20", Screen());
	}
}
