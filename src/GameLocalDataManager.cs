/*
 * Keeps a cached coin total and the in-progress game, and saves both through singleton managers
 * and ES2. Coins are loaded into memory and changed with AddCoin. SaveLocalData writes them back
 * only when something changed. SaveGameDatas snapshots the GameScoreManager counters and the live
 * sugars as JSON, and LoadGameDatas reverses that and rebuilds the board. All game data goes
 * through GetData and SetData, which key each value by app ID, device ID and key name.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using JsonFx.Json;
using UnityEngine;
using System.Collections.Generic;

public class GameLocalDataManager : MonoBehaviour
{
	ObscuredInt coin = 0;
	bool isChanged = false;

	public void LoadLocalData()
	{
		coin = Singleton<LocalDataManager>.Instance.GetCoin();
	}

	public void SaveLocalData()
	{
		// This is a dirty flag: without an AddCoin since the last save, this call writes nothing.
		if (isChanged)
		{
			isChanged = false;
			Singleton<LocalDataManager>.Instance.SetCoin(coin);
		}
	}

	public void AddCoin(int c)
	{
		coin += c;
		isChanged = true;
	}

	public void ResetGameDatas()
	{
		// LoadGameDatas treats this value as having no save, so the next load starts fresh.
		SetData("GameSaveData", "NoData");
	}

	public void SaveGameDatas()
	{
		GameSaveData_Root root = new GameSaveData_Root();
		root.Coffe = Singleton<GameScoreManager>.Instance.currentHoney;
		root.Score = Singleton<GameScoreManager>.Instance.currentScore;
		root.BallCount = Singleton<GameScoreManager>.Instance.currentBall;
		root.Level = Singleton<GameScoreManager>.Instance.currentLevel;

		root.Balls = new List<GameSaveData_Ball>();
		for (int i = 0; i < GamePlay.Instance.gamePlayManager.SugarList.Count; i++)
		{
			// Only pooled instances that are still spawned and neither deleted nor scored are
			// written.
			if (PathologicalGames.PoolManager.Pools["GamePlayPoolManager"].IsSpawned(GamePlay.Instance.gamePlayManager.SugarList[i].transform))
			{
				Sugar sugar = GamePlay.Instance.gamePlayManager.SugarList[i];

				if (sugar.isDelete || sugar.isGetScore)
				{
				}
				else
				{
					GameSaveData_Ball data = new GameSaveData_Ball();

					// The position is local, relative to SugarPos, and MakeSugar restores it as
					// localPosition.
					data.x = sugar.transform.localPosition.x;
					data.y = sugar.transform.localPosition.y;
					data.z = sugar.transform.localPosition.z;
					data.color_r = sugar.image.color.r;
					data.color_g = sugar.image.color.g;
					data.color_b = sugar.image.color.b;
					// The rigidbody simulation state decides on load whether the sugar is shown or
					// goes back to the reserve.
					data.IsEnable = sugar.rigidbody2D.simulated;

					root.Balls.Add(data);
				}
			}
		}

		string json = JsonWriter.Serialize(root);
		SetData("GameSaveData", json);
	}

	public bool LoadGameDatas()
	{
		bool isLoaded = false;
		string json = GetData("GameSaveData");

		if (!json.Equals("NoData"))
		{
			isLoaded = true;
			GameSaveData_Root root = JsonReader.Deserialize<GameSaveData_Root>(json);
			Singleton<GameScoreManager>.Instance.currentHoney = root.Coffe;
			Singleton<GameScoreManager>.Instance.currentScore = root.Score;
			Singleton<GameScoreManager>.Instance.currentBall = root.BallCount;
			Singleton<GameScoreManager>.Instance.currentLevel = root.Level;
			Singleton<GameScoreManager>.Instance.SetText();
			// Clears both sugar lists before the saved sugars are re-added.
			GamePlay.Instance.gamePlayManager.SetFirstGameSetting_ForLoadGameDatas();

			if (root.Balls != null)
			{
				for (int i = 0; i < root.Balls.Count; i++)
				{
					GameSaveData_Ball data = root.Balls[i];

					GamePlay.Instance.gamePlayManager.MakeSugar(data.x, data.y, data.z, data.IsEnable, data.color_r, data.color_g, data.color_b);
				}

				// Fills up to BallCount with new sugars in a row above StartLine, 0.25 apart. For
				// example, BallCount 50 with 45 saved adds 5 at x offsets 0 to 1. Nothing is added
				// when the saved balls already reach BallCount.
				for (int i = 0; i < root.BallCount - root.Balls.Count; i++)
				{
					Transform newSugar = PathologicalGames.PoolManager.Pools["GamePlayPoolManager"].Spawn("Sugar");
					newSugar.SetParent(GamePlay.Instance.gamePlayManager.SugarPos);
					newSugar.position = GamePlay.Instance.sugarStartPos.StartLine.position + new Vector3(i * 0.25f, 1.25f, 0.0f);
					newSugar.localScale = new Vector3(1, 1, 1);
					newSugar.GetComponent<Sugar>().Show();
					GamePlay.Instance.gamePlayManager.SugarList.Add(newSugar.GetComponent<Sugar>());
				}
			}
		}

		return isLoaded;
	}

	public string GetData(string key)
	{
		string data = "NoData";

		// A missing entry yields the default value, which LoadGameDatas reads as no save.
		if (ES2.Exists("GameSaveData_" + Singleton<AppSwitch>.Instance.AppID + ".es?tag=GameData_" + Singleton<InstantDeviceID>.Instance.GetDeviceID() + "_" + key))
		{
			data = ES2.Load<string>("GameSaveData_" + Singleton<AppSwitch>.Instance.AppID + ".es?tag=GameData_" + Singleton<InstantDeviceID>.Instance.GetDeviceID() + "_" + key + "&encrypt=true");
		}

		return data;
	}

	public void SetData(string key, string data)
	{
		// Saved with encryption on, and GetData reads the same file and tag with that flag.
		ES2.Save(data, "GameSaveData_" + Singleton<AppSwitch>.Instance.AppID + ".es?tag=GameData_" + Singleton<InstantDeviceID>.Instance.GetDeviceID() + "_" + key + "&encrypt=true");
	}
}
