/*
 * Pause panel that stops game time while it is open, and restores timeScale 1 on every exit path
 * before acting.
 */
using UnityEngine;
using PathologicalGames;
using System;

public class GamePauseUI : MonoBehaviour
{
	bool IsToMain = false;

	public void Show()
	{
		Time.timeScale = 0;
		this.gameObject.SetActive(true);
		GamePlay.Instance.gameLocalDataManager.SaveLocalData();
	}

	public void Hide()
	{
		this.gameObject.SetActive(false);
	}

	public void Click_Restart()
	{
		Time.timeScale = 1;
		GamePlay.Instance.gameLocalDataManager.ResetGameDatas();
		Singleton<GameStartManager>.Instance.ResetGame();
		Singleton<GameStartManager>.Instance.GameStart();

		// Ad errors are only logged, and the restart above has already completed by then.
		try
		{
			Singleton<AdmobManager>.Instance.ShowInterstitial();
		}
		catch (Exception e)
		{
			Debug.Log("Exception = "+e.ToString());
		}
	}

	public void Click_MainMenu()
	{
		Time.timeScale = 1;
		// The snapshot is written before leaving so that LoadGameDatas can resume this game.
		GamePlay.Instance.gameLocalDataManager.SaveGameDatas();
		Main.Instance.result_Panel.Click_Main();
	}

	public void Click_Continue()
	{
		Time.timeScale = 1;
		Hide();
	}
}
