/*
 * Builds and tracks the sugar balls from the GamePlayPoolManager pool, and turns score into level
 * and belt speed. SugarList holds every board sugar. BufferSugarList holds hidden reserve sugars
 * that DeleteBall reveals one at a time, oldest first. A new game comes from SetFirstGameSetting,
 * and a resumed one from SetFirstGameSetting_ForLoadGameDatas followed by MakeSugar for each saved
 * ball.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using PathologicalGames;
using DG.Tweening;

public class GamePlayManager : MonoBehaviour
{
	public Transform SugarPos;
	public CoffeCupPos coffeCupPos;
	public ConveyorBelt conveyorBelt;
	public Transform SugarRefreshPos;

	public List<Sugar> BufferSugarList = new List<Sugar>();
	public List<Sugar> SugarList = new List<Sugar>();



	public void SetFirstGameSetting_ForLoadGameDatas()
	{
		print("SetFirstGameSetting_ForLoadGameDatas");
		BufferSugarList.Clear();
		SugarList.Clear();

		// Reapplies the loaded ball count so its label is refreshed.
		Singleton<GameScoreManager>.Instance.SetBallCount(Singleton<GameScoreManager>.Instance.currentBall);
		coffeCupPos.StartMove();
	}

	public void MakeSugar(float x, float y, float z, bool isEnable, float r, float g, float b)
	{
		Transform newSugar = PathologicalGames.PoolManager.Pools["GamePlayPoolManager"].Spawn("Sugar");
		newSugar.SetParent(SugarPos);
		newSugar.localPosition = new Vector3(x, y, z);
		newSugar.localScale = new Vector3(1, 1, 1);
		Sugar sugar = newSugar.GetComponent<Sugar>();
		// Enabled sugars get their saved color. Disabled ones return to white and rejoin the
		// reserve in saved order.
		if (isEnable)
		{
			sugar.image.color = new Color(r, g, b, 1);
			sugar.Show();
		}
		else
		{
			sugar.image.color = new Color(1, 1, 1, 1);
			sugar.Hide();
			BufferSugarList.Add(sugar);
		}

		SugarList.Add(sugar);
	}

	public void SetFirstGameSetting()
	{
		print("SetFirstGameSetting");

		BufferSugarList.Clear();
		SugarList.Clear();

		Singleton<GameScoreManager>.Instance.currentLevel = 1;
		Singleton<GameScoreManager>.Instance.SetBallCount(100);
		Singleton<GameScoreManager>.Instance.SetText();

		// 5 rows of 8 visible sugars going down from StartLine, 0.25 apart, for 40 sugars.
		for (int i = 0; i < 5; i++)
		{
			for (int j = 0; j < 8; j++)
			{
				Transform newSugar = PathologicalGames.PoolManager.Pools["GamePlayPoolManager"].Spawn("Sugar");
				newSugar.SetParent(SugarPos);
				newSugar.position = GamePlay.Instance.sugarStartPos.StartLine.position + new Vector3(j * 0.25f, -i * 0.25f, 0.0f);
				newSugar.localScale = new Vector3(1, 1, 1);
				newSugar.GetComponent<Sugar>().image.color = new Color(1, 1, 1, 1);
				newSugar.GetComponent<Sugar>().Show();
				SugarList.Add(newSugar.GetComponent<Sugar>());
			}
		}

		// 6 by 5 hidden sugars on each of the left and right lines give 60 reserve sugars, which
		// makes 100 with the visible ones and matches SetBallCount(100).
		for (int i = 0; i < 6; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				Transform newSugar = PathologicalGames.PoolManager.Pools["GamePlayPoolManager"].Spawn("Sugar");
				newSugar.SetParent(SugarPos);
				newSugar.position = GamePlay.Instance.sugarStartPos.LeftLine.position + new Vector3(j * 0.25f, i * 0.25f, 0.0f);
				newSugar.localScale = new Vector3(1, 1, 1);
				newSugar.GetComponent<Sugar>().image.color = new Color(1, 1, 1, 1);
				newSugar.GetComponent<Sugar>().Hide();
				BufferSugarList.Add(newSugar.GetComponent<Sugar>());
				SugarList.Add(newSugar.GetComponent<Sugar>());

				Transform newSugar2 = PathologicalGames.PoolManager.Pools["GamePlayPoolManager"].Spawn("Sugar");
				newSugar2.SetParent(SugarPos);
				newSugar2.position = GamePlay.Instance.sugarStartPos.RightLine.position + new Vector3(j * 0.25f, i * 0.25f, 0.0f);
				newSugar2.localScale = new Vector3(1, 1, 1);
				newSugar2.GetComponent<Sugar>().image.color = new Color(1, 1, 1, 1);
				newSugar2.GetComponent<Sugar>().Hide();
				BufferSugarList.Add(newSugar2.GetComponent<Sugar>());
				SugarList.Add(newSugar2.GetComponent<Sugar>());
			}
		}

		coffeCupPos.StartMove();
	}

	public void MakeSuper_Refresh(Color c)
	{
		Transform newSugar = PathologicalGames.PoolManager.Pools["GamePlayPoolManager"].Spawn("Sugar");
		newSugar.SetParent(SugarPos);
		// Places the sugar at a random horizontal offset within half a unit of SugarRefreshPos. It
		// is not added to SugarList, so SaveGameDatas does not record it.
		newSugar.position = SugarRefreshPos.position + new Vector3(Random.Range(-0.5f, 0.5f), 0, 0);
		newSugar.localScale = new Vector3(1, 1, 1);
		newSugar.GetComponent<Sugar>().Show();
		newSugar.GetComponent<Sugar>().image.color = c;
	}

	public void DeleteBall()
	{
		Singleton<GameScoreManager>.Instance.SetBallCount(Singleton<GameScoreManager>.Instance.currentBall - 1);

		if (BufferSugarList.Count > 0)
		{
			// Reveals and drops the oldest reserve sugar. When the reserve is empty, only the
			// count drops.
			BufferSugarList[0].Show();
			BufferSugarList.RemoveAt(0);
		}

		if (GamePlay.Instance.gameClearManager.CheckGameOver()) GamePlay.Instance.gameClearManager.GameOver();
	}

	public int CalcLevel(int score)
	{
		float level = 0.0f;
		float sum = 0.0f;

		// Each pass adds lvData[0] + lvData[1]*lvData[2]*level² to the running sum. The loop stops
		// at the first level whose sum exceeds score, so the result is at least 1. With lvData
		// 10,1,1 the sums are 11, 25 and 44, so score 11 gives level 2 and score 30 gives 3.
		do
		{
			level++;
			// InvariantCulture makes parsing expect a dot decimal separator on every device
			// locale.
			sum += float.Parse(GamePlay.Instance.gameBalanceManager.lvData[0], CultureInfo.InvariantCulture) + level * float.Parse(GamePlay.Instance.gameBalanceManager.lvData[1], CultureInfo.InvariantCulture) * (level * float.Parse(GamePlay.Instance.gameBalanceManager.lvData[2], CultureInfo.InvariantCulture));
		}
		while (score >= sum);

		int newLevel = (int)level;

		// LevelUp fires here, before the caller stores the new level.
		if (Singleton<GameScoreManager>.Instance.currentLevel < newLevel)
		{
			LevelUp(newLevel);
		}
		return newLevel;
	}

	private void LevelUp(int level)
	{
		Singleton<GameSoundManager>.Instance.Play_LvUp();

		// Speed starts at -speedUp[0] and grows more negative by speedUp[1] for each level past 1,
		// with a limit of -speedUp[2]. With values 1, 0.5 and 2, level 4 gives -2.5, which is
		// clamped to -2.
		float newSpeed = -float.Parse(GamePlay.Instance.gameBalanceManager.speedUp[0], CultureInfo.InvariantCulture) + -float.Parse(GamePlay.Instance.gameBalanceManager.speedUp[1], CultureInfo.InvariantCulture) * (level - 1);

		if (newSpeed < -float.Parse(GamePlay.Instance.gameBalanceManager.speedUp[2], CultureInfo.InvariantCulture)) newSpeed = -float.Parse(GamePlay.Instance.gameBalanceManager.speedUp[2], CultureInfo.InvariantCulture);

		coffeCupPos.speed = newSpeed;
		conveyorBelt.speed = newSpeed;
		coffeCupPos.isSpeedChange = true;
	}
}
