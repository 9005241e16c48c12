/*
 * Singleton that holds the run's ball, score, gold, honey and level counters as anti-cheat
 * ObscuredInt values and writes them to the UI texts. AddScore with an amount recomputes the level
 * through GamePlayManager.CalcLevel, and saves both local and game data when the level rises. The
 * no-argument AddScore adds one point without saving. AddHoney only counts, and its label changes
 * when SetText runs.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameScoreManager : Singleton<GameScoreManager> {

	public ObscuredInt currentBall = 0;
	public ObscuredInt currentScore = 0;
	public ObscuredInt currentGold = 0;
	public ObscuredInt currentHoney = 0;
	public ObscuredInt currentLevel = 1;

	public Text Var_BestScore;
	public TextMeshPro Var_Score;
	public TextMeshPro Var_LevelText;
	public Text Var_Gold;
	public Text Var_BallCount;
	public Text Var_Honey;

	bool isHighScore = false;

	/// <summary>
	/// Because the constructor is protected, outside code cannot create an instance with new.
	/// </summary>
	protected GameScoreManager ()
	{
	}

	public void SetTextDiamond(){
	}
	public void SetBallCount(int count)
	{
		currentBall = count;
		Var_BallCount.text = currentBall.ToString();
	}

	public void SetText()
	{
		Var_Score.text = currentScore.ToString();
		Var_Gold.text = currentGold.ToString();
		Var_Honey.text = currentHoney.ToString();
		Var_LevelText.text = "Level "+currentLevel.ToString();
	}

	public void AddScore(ObscuredInt num)
	{
		currentScore += num;
		Var_Score.text = currentScore.ToString();

		// Captured before CalcLevel, which may already trigger LevelUp.
		int previousLevel = currentLevel;
		currentLevel = GamePlay.Instance.gamePlayManager.CalcLevel(currentScore);
		Var_LevelText.text = "Level " + currentLevel.ToString();

		if (previousLevel < currentLevel)
		{
			GamePlay.Instance.gameLocalDataManager.SaveLocalData();
			GamePlay.Instance.gameLocalDataManager.SaveGameDatas();
		}
	}

	public void AddScore()
	{
		currentScore += 1;
		Var_Score.text = currentScore.ToString();

		currentLevel = GamePlay.Instance.gamePlayManager.CalcLevel(currentScore);
		Var_LevelText.text = "Level " + currentLevel.ToString();
	}

	public void AddGold(int coin)
	{
		currentGold += coin;
		Var_Gold.text = currentGold.ToString();
	}

	public void AddHoney()
	{
		currentHoney += 1;
	}

	public void ResetScore()
	{
		isHighScore = false;
		currentScore = 0;
		// Gold starts from the stored coin total rather than from zero.
		currentGold = Singleton<LocalDataManager>.Instance.GetCoin();
		currentHoney = 0;
		currentLevel = 1;
		Var_Score.text = currentScore.ToString();
		Var_Gold.text = currentGold.ToString();
		Var_Honey.text = currentHoney.ToString();
		Var_BestScore.text = Singleton<LocalDataManager>.Instance.GetBestScore().ToString();
	}

	class DataGoldScore
	{
		public string[] count;
	}
}
