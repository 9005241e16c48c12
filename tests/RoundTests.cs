/*
 * Plays rounds from the main menu by clicking, pressing keys, moving sugar into named areas and
 * raising EasyTouch events, then checks the field, cups, score, save data and time scale. PlayTest
 * redirects the console into Log for the life of each test. Dispose restores the console and the
 * culture, since one test switches to de-DE. Its helpers read GamePlay's managers. Visible counts
 * sugar that is both active and physically simulated, which separates sugar in play from reserve
 * sugar in BufferSugarList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using Xunit;

/// <summary>Rounds played from the main menu, with the console captured in Log.</summary>
public abstract class PlayTest : GameTest
{
	protected readonly StringWriter Log = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;

	protected PlayTest()
	{
		// Set in the constructor, before StartGame, so startup output is in Log as well.
		Console.SetOut(Log);
	}

	public override void Dispose()
	{
		Console.SetOut(console);
		System.Globalization.CultureInfo.CurrentCulture = culture;
		base.Dispose();
	}

	protected static GameScoreManager Score { get { return GameScoreManager.Instance; } }
	protected static GamePlayManager Field { get { return GamePlay.Instance.gamePlayManager; } }
	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	protected static Sugar[] Visible() { return Field.SugarList.Where(s => s.gameObject.activeSelf && s.rigidbody2D.simulated).ToArray(); }
	protected static Cup[] Cups() { return UnityEngine.Object.FindObjectsOfType<Cup>(); }
	protected static bool Bubble() { return GamePlay.Instance.speech_bubble.text.gameObject.activeSelf; }
	protected static bool SpeedUp() { return GamePlay.Instance.button_SpeedUp.Button.activeInHierarchy; }
	protected static string SavedRound() { return GamePlay.Instance.gameLocalDataManager.GetData("GameSaveData"); }

	protected void StartRound(string button = "Button_Start_Offline")
	{
		StartGame();
		Click(button, "Click_Button");
		Frames(1);
	}

	protected static void Drop(Sugar sugar, string area)
	{
		// Moves the sugar onto the area's position and runs one frame so the area's trigger can
		// react.
		sugar.transform.position = GameObject.Find(area).transform.position;
		Frames(1);
	}

	protected static void GameOverByKey()
	{
		EngineHost.PressKey(KeyCode.C);
		Frames(1);
	}
}

public class RoundTests : PlayTest
{
	[Theory]
	[InlineData("Button_Start_Offline")]
	[InlineData("Button_Start_Online")]
	public void StartsFreshRound(string button)
	{
		StartRound(button);
		// 403+1 puts the first round at Level 9 before it is reset. The fresh round must start at
		// Level 1 with 100 balls: 40 simulated in play and 60 unsimulated in reserve, the belt
		// running and the cup moving left.
		Score.currentScore = 403;
		Score.AddScore(1);
		GameOverByKey();
		Click("Result_Panel", "Click_Main_ResetGameSaveData");
		Click(button, "Click_Button");
		float x = Field.coffeCupPos.transform.position.x;
		Frames(10);
		Assert.Contains("Var_BallCount: 100", Screen());
		Assert.False(Shown("Main_Panel"));
		Assert.Equal(40, Visible().Length);
		Assert.Equal(60, Field.BufferSugarList.Count(s => !s.rigidbody2D.simulated));
		Assert.True(Field.conveyorBelt.isMove);
		Assert.True(Field.coffeCupPos.transform.position.x < x);
		Assert.Contains("Var_LevelText: Level 1", Screen());
	}

	[Fact]
	public void MainMenuSavesRoundThatComesBackAfterRestart()
	{
		StartRound();
		Score.currentScore = 25;
		Score.AddScore(1);
		// Losing one ball drops the count to 99. The round saved by leaving to the menu must come
		// back after Restart with 40 in play, 59 in reserve, score 26 and Level 2.
		Drop(Visible()[0], "DestroyArea");
		Assert.True(RunUntil(() => Score.currentBall == 99, 60));
		Click("Button_GamePause", "ClickButton");
		Click("GamePauseUI", "Click_MainMenu");
		Assert.True(Shown("Main_Panel"));
		Restart();
		Click("Button_Start_Offline", "Click_Button");
		Frames(1);
		Assert.Contains("Var_BallCount: 99", Screen());
		Assert.Equal(40, Visible().Length);
		Assert.Equal(59, Field.BufferSugarList.Count);
		Assert.Contains("Var_Score: 26", Screen());
		Assert.Contains("Var_LevelText: Level 2", Screen());
	}

	[Fact]
	public void PourScoresByCupSizeAndCouponFliesToHoney()
	{
		StartRound();
		Cup cup = Cups().Single();
		cup.IsCoupon = 1;
		cup.CoffeeCouPon.SetActive(true);
		EasyTouch.RaiseTouchDown(GameObject.Find("CoffeMachine"));
		Assert.False(Shown("Gate"));
		Frames(20);
		EasyTouch.RaiseTouchUp(GameObject.Find("CoffeMachine"));
		Assert.True(Shown("Gate"));
		Frames(60);
		// Each sugar that scores is worth the cup's scale, so 5 sugars in a scale-2 cup give 10.
		// The coupon cup must add one honey, and the leaving cup's bubble and gold show goodGold.
		int scored = Field.SugarList.Count(s => s.isGetScore);
		Assert.InRange(scored, 1, 20);
		Assert.Equal(scored * cup.scale, (int)Score.currentScore);
		Assert.True(RunUntil(() => Screen().Contains("Var_Honey: 1"), 60));
		Assert.True(RunUntil(Bubble, 120));
		Assert.Contains("text: +" + cup.goodGold, Screen());
		Assert.Contains("Var_Gold: " + cup.goodGold, Screen());
	}

	/// <summary>
	/// Score thresholds: 25 is still Level 1 at speed −4, 26 and 54 are Level 2 at −4.5, 55 is
	/// Level 3 at −5, 404 is Level 9 at −8, and 510 is Level 10, still at −8. The save holds
	/// "Level" only above 1. The de-DE row repeats Level 2 under a comma decimal separator.
	/// </summary>
	[Theory]
	[InlineData(25, 1, -4f)]
	[InlineData(26, 2, -4.5f)]
	[InlineData(54, 2, -4.5f)]
	[InlineData(55, 3, -5f)]
	[InlineData(404, 9, -8f)]
	[InlineData(510, 10, -8f)]
	[InlineData(26, 2, -4.5f, "de-DE")]
	public void LevelUpSpeedsUpCupsAndSaves(int score, int level, float speed, string locale = "")
	{
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo(locale);
		StartRound();
		Score.currentScore = score - 1;
		Score.AddScore(1);
		Assert.Equal(level, (int)Score.currentLevel);
		Assert.Contains("Var_LevelText: Level " + level, Screen());
		Assert.Equal(speed, Field.coffeCupPos.speed);
		Assert.Equal(speed, Field.conveyorBelt.speed);
		Assert.Equal(level > 1, SavedRound().Contains("\"Level\":" + level));
	}

	[Fact]
	public void FingerLiftedOffTheMachineClosesIt()
	{
		StartRound();
		EasyTouch.RaiseTouchDown(GameObject.Find("CoffeMachine"));
		Assert.False(Shown("Gate"));
		EasyTouch.RaiseTouchUp(null);
		Assert.True(Shown("Gate"));
	}

	[Fact]
	public void LeavingCupsPayGoldInTheBubble()
	{
		StartRound();
		Assert.True(RunUntil(Bubble, 150));
		Assert.Contains("text: +1", Screen());
		Assert.Contains("Var_Gold: 1", Screen());
	}

	[Theory]
	[InlineData(1, 2)]
	[InlineData(2, 3)]
	[InlineData(4, 4)]
	[InlineData(5, 5)]
	public void NewCupsTakeColoursTheLevelUnlocked(int level, int colours)
	{
		StartRound();
		Score.currentLevel = level;
		GameBalanceData_ColorRGB_Item[] unlocked = GamePlay.Instance.gameBalanceManager.ColorRGB.Take(colours).ToArray();
		for (int i = 0; i < 150; i++) Field.coffeCupPos.MakeCup();
		// The colour count unlocked grows with level: 2 at level 1, 3 at 2, 4 at 4 and 5 at 5. A
		// cup's scale picks its colour at scale − 1, and after 150 cups the largest scale equals
		// the unlocked count.
		Assert.All(Cups(), c =>
		{
			GameBalanceData_ColorRGB_Item rgb = unlocked[c.scale - 1];
			Assert.Equal((Color)new Color32((byte)rgb.r, (byte)rgb.g, (byte)rgb.b, 255), c.Images_Cup.color);
		});
		Assert.Equal(colours, Cups().Max(c => c.scale));
	}

	[Fact]
	public void SugarComesBackOrIsUsedUpUntilRoundEnds()
	{
		StartRound();
		Frames(60);
		Sugar[] sugar = Visible();
		Color red = new Color(1, 0, 0);
		sugar[0].image.color = red;
		// RefreshBallArea must send the same sugar, kept red, back above y 2 without changing the
		// count in play.
		Drop(sugar[0], "RefreshBallArea");
		Assert.Contains(Visible(), s => s.image.color.Equals(red) && s.transform.position.y > 2);
		Assert.Equal(40, Visible().Length);

		Sugar reserve = Field.BufferSugarList[0];
		// DestroyArea uses up a ball. The first reserve sugar must then become simulated, so 40
		// stay in play. With the count set to 1, the next loss must end the round.
		Drop(sugar[1], "DestroyArea");
		Assert.True(RunUntil(() => Score.currentBall == 99, 60));
		Assert.Contains("Var_BallCount: 99", Screen());
		Assert.True(reserve.rigidbody2D.simulated);
		Assert.Equal(40, Visible().Length);

		Score.SetBallCount(1);
		Drop(sugar[2], "DestroyArea");
		Assert.True(RunUntil(() => Main.Instance.result_Panel.gameObject.activeSelf, 60));
		Assert.False(Shown("Var_BallCount"));
	}

	[Fact]
	public void CupsThatCatchSugarLeaveAndAHeldPourEndsTheRound()
	{
		StartRound();
		EasyTouch.RaiseTouchDown(GameObject.Find("CoffeMachine"));
		Frames(90);
		Cup[] caught = Cups().Where(c => c.IsInSugar).ToArray();
		Assert.NotEmpty(caught);
		HashSet<Cup> left = new HashSet<Cup>();
		// Cups are collected as they switch off, because a cup can leave before all of them have,
		// and a held pour must then end the round.
		Assert.True(RunUntil(() => { left.UnionWith(caught.Where(c => !c.gameObject.activeSelf)); return left.Count == caught.Length; }, 360));
		Assert.True(RunUntil(() => Main.Instance.result_Panel.gameObject.activeSelf, 1200));
	}

	[Fact]
	public void SugarReusedInASecondRoundFalls()
	{
		StartRound();
		Frames(60);
		GameOverByKey();
		Click("Result_Panel", "Click_Main_ResetGameSaveData");
		Click("Button_Start_Offline", "Click_Button");
		// Sixty deletions in the second round empty the reserve. Every sugar still in play must
		// settle between y 1.6 and 1.8.
		for (int i = 0; i < 60; i++) Field.DeleteBall();
		Frames(90);
		Assert.All(Visible(), s => Assert.InRange(s.transform.position.y, 1.6f, 1.8f));
	}

	[Fact]
	public void SpeedUpShowsAfterItsWaitAndSpeedsUpTime()
	{
		StartRound();
		// The speed-up button must stay hidden for 290 frames and appear within 20 more. Clicking
		// it sets time scale 5 and hides it, and a new round resets the scale to 1.
		Assert.False(RunUntil(SpeedUp, 290));
		Assert.True(RunUntil(SpeedUp, 20));
		Click("Button_SpeedUp", "ClickButton");
		Assert.Equal(5f, Time.timeScale);
		Assert.False(SpeedUp());
		GameOverByKey();
		Click("Result_Panel", "Click_Main_ResetGameSaveData");
		Click("Button_Start_Offline", "Click_Button");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PausePanelStandsStillResumesOrGoesHomeWithTheGold()
	{
		StartRound();
		Assert.True(RunUntil(Bubble, 150));
		Click("ButtonPause", "ClickButton");
		Assert.True(Shown("Game_Pause"));
		Assert.False(Shown("CoffeMachine"));
		float x = Field.coffeCupPos.transform.position.x;
		// During 300 paused frames the cup line must not move, and it must move again one frame
		// after resume.
		Frames(300);
		Assert.Equal(x, Field.coffeCupPos.transform.position.x);
		Click("Game_Pause", "Click_Resume");
		Assert.False(Shown("Game_Pause"));
		Assert.True(Shown("CoffeMachine"));
		Frames(1);
		Assert.NotEqual(x, Field.coffeCupPos.transform.position.x);
		Assert.True(RunUntil(() => Score.currentGold > 1, 300));
		Assert.True(RunUntil(() => Cups().Length > 1, 600));
		int gold = Score.currentGold;
		Click("ButtonPause", "ClickButton");
		// Home must clear all sugar and cups, carry the round's gold to the menu and restore time
		// scale 1.
		Click("Game_Pause", "Click_Home");
		Assert.True(Shown("Main_Panel"));
		Assert.Equal(0, Field.SugarPos.childCount);
		Assert.Empty(Cups());
		Assert.Contains("Text_Gold: " + gold, Screen());
		Assert.Equal(1f, Time.timeScale);
		Click("Button_Start_Offline", "Click_Button");
		Assert.True(Shown("CoffeMachine"), "the machine stays off after Home");
	}

	[Fact]
	public void GamePauseUIFreezesContinuesOrRestarts()
	{
		StartRound();
		Click("Button_GamePause", "ClickButton");
		float x = Field.coffeCupPos.transform.position.x;
		Frames(10);
		Assert.Equal(x, Field.coffeCupPos.transform.position.x);
		Click("GamePauseUI", "Click_Continue");
		Assert.False(Shown("GamePauseUI"));
		Frames(1);
		Assert.NotEqual(x, Field.coffeCupPos.transform.position.x);
		Score.AddScore(5);
		GamePlay.Instance.gameLocalDataManager.SaveGameDatas();
		Click("Button_GamePause", "ClickButton");
		// Restart must clear the save made just before it, and start at score 0 with 100 balls.
		Click("GamePauseUI", "Click_Restart");
		Assert.False(Shown("GamePauseUI"));
		Assert.Equal("NoData", SavedRound());
		Assert.Contains("Var_Score: 0", Screen());
		Assert.Contains("Var_BallCount: 100", Screen());
	}
}
