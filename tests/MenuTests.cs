/*
 * Drives the main menu, result panel, shop, nickname, ad-count and balance-table code through
 * clicks, key commands and direct manager calls, then reads the screen dump, the captured console,
 * the local server file and LocalDataManager. Logged gives back only what was printed since its
 * last call, so a test calls it once to clear earlier output before the action it checks.
 * AdsTickManager counters are set directly as strings through SetData. Restart is used to prove
 * that a value survives a reload.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using UnityEngine;
using Xunit;

public class MenuTests : PlayTest
{
	static Main M { get { return Main.Instance; } }
	static LocalDataManager Data { get { return LocalDataManager.Instance; } }

	/// <summary>What the game has logged since the last call.</summary>
	string Logged()
	{
		// The shared StringWriter is emptied in place, so later reads of Log also start after this
		// point.
		string text = Log.ToString();
		Log.GetStringBuilder().Clear();
		return text;
	}

	static void Type(string field, string text) { GameObject.Find(field).GetComponent<UnityEngine.UI.InputField>().text = text; }

	/// <summary>
	/// Starts an offline round and waits for the result panel's main button, the point where result
	/// buttons become clickable.
	/// </summary>
	void PlayToResult()
	{
		Click("Button_Start_Offline", "Click_Button");
		Frames(2);
		Commands.Execute("key C");
		Assert.True(RunUntil(() => M.result_Panel.Button_Main_Center.activeSelf));
	}

	[Fact]
	public void RetryByVideoKeepsScoreAndLevelOnceInTwoResults()
	{
		StartGame();
		Click("Button_Start_Offline", "Click_Button");
		GameScoreManager.Instance.AddScore(60);
		Commands.Execute("key C");
		Assert.True(RunUntil(() => M.result_Panel.Button_Retry.activeInHierarchy));
		Click("Result_Panel", "Click_Retry");
		Frames(2);
		string screen = Screen();
		Assert.Contains("Var_Score: 60", screen);
		Assert.Contains("Var_LevelText: Level 3", screen);
		Assert.DoesNotContain("Result_Panel", screen);
		Commands.Execute("key C");
		Assert.True(RunUntil(() => M.result_Panel.Button_Main_Center.activeSelf));
		Assert.False(M.result_Panel.Button_Retry.activeSelf);
		Click("Result_Panel", "Click_Main");
		PlayToResult();
		Assert.True(M.result_Panel.Button_Retry.activeSelf);
	}

	[Fact]
	public void FreeGoldWaitsAndVideoGoldStopsWhenTheRoundRunsOut()
	{
		StartGame();
		Click("Button_FreeGold", "Click_Button");
		Assert.Contains("Main_FreeGold", Screen());
		// The second free click falls inside the wait, so two clicks pay 10 in all. Five video
		// clicks add 80. Once the free timer and ad delay are reset, one free and one video click
		// reach 120 and the day counter becomes "2".
		Click("Main_FreeGold", "Click_Button_Free");
		Click("Main_FreeGold", "Click_Button_Free");
		Assert.Contains("Text_Gold: 10", Screen());
		for (int i = 0; i < 5; i++) Click("Main_FreeGold", "Click_Button_Video");
		Assert.Contains("Text_Gold: 90", Screen());
		Data.SetFreeCoinTime(DateTime.UtcNow.Ticks - 1);
		M.adsTickManager.SetData("AddTick_Delay", "0");
		Click("Main_FreeGold", "Click_Button_Free");
		Click("Main_FreeGold", "Click_Button_Video");
		Assert.Contains("Text_Gold: 120", Screen());
		Assert.Equal("2", M.adsTickManager.GetData("CurrentDayTickCount"));
	}

	static AdsTickManager Ads(int one, int day)
	{
		AdsTickManager ads = new GameObject("Ads").AddComponent<AdsTickManager>();
		// SetData with no arguments runs first, then the round and day counters are overwritten
		// with the test's values.
		ads.SetData();
		ads.SetData("CurrentOneTickCount", one.ToString());
		ads.SetData("CurrentDayTickCount", day.ToString());
		return ads;
	}

	/// <summary>
	/// Ads are allowed while either counter is above zero and the delay time has passed. (4,3) and
	/// (0,2) are allowed. (0,0) is not. A delay ten minutes ahead blocks the ad, and one ten
	/// minutes back does not. A delay of zero minutes is already past by the time it is read.
	/// </summary>
	[Theory]
	[InlineData(4, 3, 0, true)]
	[InlineData(0, 2, 0, true)]
	[InlineData(0, 0, 0, false)]
	[InlineData(2, 3, 10, false)]
	[InlineData(0, 2, -10, true)]
	public void AdsAllowedWhileCountsLeftAndNoCooldown(int one, int day, int delayMinutes, bool shown)
	{
		AdsTickManager ads = Ads(one, day);
		ads.SetData("AddTick_Delay", DateTime.UtcNow.AddMinutes(delayMinutes).Ticks.ToString());
		Assert.Equal(shown, ads.IsShowAds());
	}

	/// <summary>
	/// A tick takes from the round counter first. 2/3 becomes 1/3 with no cooldown, and 1/3 becomes
	/// 0/3 and starts the cooldown. With the round count at 0 it moves to the day counter: 0/3
	/// becomes 3/2. 0/0 stays unchanged and starts no cooldown.
	/// </summary>
	[Theory]
	[InlineData(2, 3, "1/3", false)]
	[InlineData(1, 3, "0/3", true)]
	[InlineData(0, 3, "3/2", false)]
	[InlineData(0, 0, "0/0", false)]
	public void AdTickUsesRoundThenDayAndStartsCooldown(int one, int day, string after, bool cooldown)
	{
		AdsTickManager ads = Ads(one, day);
		ads.AddTick();
		Assert.Equal(after, ads.GetData("CurrentOneTickCount") + "/" + ads.GetData("CurrentDayTickCount"));
		Assert.Equal(cooldown, long.Parse(ads.GetData("AddTick_Delay")) > DateTime.UtcNow.Ticks);
	}

	[Fact]
	public void NicknameFromResultScreenIsCutSentAndKept()
	{
		StartGame();
		PlayToResult();
		// "Sugar Fan" must be refused without any RegistNickName call. "SugarFan123" must be cut
		// to nine characters, "SugarFan1", sent to the server, shown in the menu field and still
		// there after Restart.
		Click("Result_Panel", "Click_EditNickName");
		Type("inputField_SetNickName", "Sugar Fan");
		Logged();
		Click("Result_SetNickName_Panel", "Click_OK");
		Frames(60);
		Assert.DoesNotContain("RegistNickName", Logged());
		Type("inputField_SetNickName", "SugarFan123");
		Click("Result_SetNickName_Panel", "Click_OK");
		Assert.True(RunUntil(() => !M.result_SetNickName_Panel.gameObject.activeSelf));
		Assert.Contains("SugarFan1", File.ReadAllText(Path.Combine(DataDir, "server.json")));
		Click("Result_Panel", "Click_Main");
		Assert.Contains("InputField_SetNickName (input): SugarFan1", Screen());
		Restart();
		Assert.Contains("InputField_SetNickName (input): SugarFan1", Screen());
	}

	/// <summary>
	/// Another device registers "Taken" first, then "Old1" is set as the current name. Only "Taken"
	/// and the 12-letter name are sent. The server keeps "Old1" for "Taken", and the long name is
	/// stored cut to nine letters. Sent cases wait up to 1200 frames for the reply line, the others
	/// 60.
	/// </summary>
	[Theory]
	[InlineData("Cup_Fan", false, "Old1")]
	[InlineData("", false, "Old1")]
	[InlineData("Old1", false, "Old1")]
	[InlineData("Taken", true, "Old1")]
	[InlineData("abcdefghijkl", true, "abcdefghi")]
	public async System.Threading.Tasks.Task NicknameFieldSendsOnlyNewValidNames(string typed, bool sent, string kept)
	{
		StartGame();
		using (HttpClient http = new HttpClient())
			Assert.True((await http.PostAsync(ServerUrl + "RegistNickName", new StringContent("{\"DeviceID\":\"other\",\"NickName\":\"Taken\"}"))).IsSuccessStatusCode);
		Type("InputField_SetNickName", "Old1");
		Click("InputField_SetNickName", "EndEdit");
		Assert.True(RunUntil(() => InstantDeviceID.Instance.GetNickName() == "Old1"));
		Logged();
		Type("InputField_SetNickName", typed);
		Click("InputField_SetNickName", "EndEdit");
		RunUntil(() => Log.ToString().Contains("RegistNickName ->"), sent ? 1200 : 60);
		Assert.Equal(sent, Logged().Contains("RegistNickName"));
		Restart();
		Assert.Contains("InputField_SetNickName (input): " + kept, Screen());
	}

	[Fact]
	public void ShopBuysWithEnoughGoldEquipsAndTellsServer()
	{
		StartGame();
		Assert.True(RunUntil(() => IRVManager.Instance.IsConnected()));
		Click("Button_Shop", "Click_Button");
		// With no gold the first click must show item 1's Disabled overlay and keep character 0.
		// At 450 gold, item 1 is bought for 100, which must leave 350, still without equipping it,
		// and report ItemID 1 to the server.
		Click("ShopItem_1", "ClickItem");
		Assert.True(M.main_Shop_Panel.ShopItems[1].Disabled.activeSelf);
		Assert.Equal(0, Data.SelectCharacterItem());
		Data.SetCoin(450);
		Frames(1);
		Click("ShopItem_1", "ClickItem");
		Frames(1);
		Click("ShopItem_0", "ClickItem");
		Assert.Contains("Text_Coin: 350", Screen());
		Assert.Equal(0, Data.SelectCharacterItem());
		Assert.True(RunUntil(() => File.ReadAllText(Path.Combine(DataDir, "server.json")).Contains("\"ItemID\": 1")));
		Assert.Matches("(?s)Text_ItemBuyDiamond: 100 X.*Text_ItemBuyDiamond: 200 X.*Text_ItemBuyDiamond: 50 X", Screen());
		// The tree and symbol clicks change the character and flag selection. After the panel is
		// reopened, Dove 1 must become the selected character, with coin down to 100.
		Click("Item_Tree_2", "ClickItem");
		Assert.Equal(2, Data.SelectCharacterItem());
		Click("Item_Symbol_1", "ClickItem");
		Assert.Equal(1, Data.SelectFlagItem());
		M.main_Shop_Panel.gameObject.SetActive(false);
		Click("Button_Shop", "Click_Button");
		Click("Item_Dove_1", "ClickItem");
		Assert.Equal(1, Data.SelectCharacterItem());
		Assert.Equal(100, Data.GetCoin());
	}

	[Fact]
	public void CharacterItemSelectsItsCharacter()
	{
		StartGame();
		Click("Button_Shop", "Click_Button");
		Click("CharacterItem_2", "OnClick");
		Assert.Equal(2, Data.SelectCharacterItem());
	}

	[Fact]
	public void ShareOpensSheetShowsScreenshotAndSharesToFacebook()
	{
		StartGame();
		Logged();
		Click("Button_Share", "Click_Share");
		Assert.Contains("Share (Any): Sugar Cup https://store.example/apps/sugarcup?share=1", Logged());
		Frames(1);
		// The screenshot sprite must still be null one frame after ShowForce and must be a
		// 1080×1080 rect one frame later.
		M.share_PanelPopUp.ShowForce();
		Frames(1);
		Assert.Null(M.share_PanelPopUp.image.sprite);
		Frames(1);
		Assert.Equal(new Rect(0, 0, 1080, 1080), M.share_PanelPopUp.image.sprite.rect);
		Click("Share_PanelPopUp", "ShareImage_Facebook");
		Assert.Contains("Share (Facebook): Sugar Cup https://store.example/apps/sugarcup\n", Logged().Replace("\r", ""));
	}

	[Fact]
	public void HelpAndRateOpenTheirAddresses()
	{
		StartGame();
		Logged();
		Click("Button_Help", "Click_Button");
		Click("Button_Rate", "Click_Button");
		Assert.Matches("OpenURL: https://www.facebook.com/.+\nOpenURL: https://store.example/apps/sugarcup\n", Logged());
	}

	[Fact]
	public void BalanceReadersLoadTheTable()
	{
		// The item is stored before LoadData so itemList must contain ItemID 2. Character 9 and
		// every other getter that has no rows must return null.
		Data.UpdateItem(new MiniGame.PData_Item { ItemID = 2, Count = 1 });
		GameBalanceManager balance = new GameObject("Balance").AddComponent<GameBalanceManager>();
		balance.LoadData();
		Assert.Equal(new[] { "10", "5", "20" }, balance.resultCoinBox);
		Assert.Equal(300, balance.Balance[3].buyGold);
		Assert.Equal(0.2f, balance.CouponChance);
		Assert.Contains(balance.itemList, i => i.ItemID == 2);
		CharacterBalanceDataManager c = CharacterBalanceDataManager.Instance;
		Assert.Equal("100", c.GetData_CharacterBase(1).Character_Base.BuyGold);
		Assert.Null(c.GetData_CharacterBase(9));
		Assert.True(c.GetData_MobSpawn() == null && c.GetData_MapItemSpawn() == null && c.GetData_MapItem(1) == null && c.GetData_MobBalance(1) == null
			&& c.GetData_CharacterStatus(1, 1) == null && c.GetData_Dash() == null && c.GetStartBuff() == null && c.GetinGameRewardGold() == null && c.GetPlayerCount() == null);
		CustomGameBalanceData.Instance.GetGameBalanceData();
		Assert.True(CustomGameBalanceData.Instance.Ads_Banner && CustomGameBalanceData.Instance.Ads_Interstitial);
	}
}
