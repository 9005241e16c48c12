/*
 * Pause panel. Show puts the menu layer over the play UI with the main panel hidden, disables
 * touch, shows a banner and saves local data. Click_Resume returns to play. Click_Home goes back
 * to the menu through GameStartManager.ResetGame. Each of these two exits sets the timeline state
 * and turns touch back on.
 */
using UnityEngine;
using System;

public class Game_Pause : MonoBehaviour
{
	public void Show()
	{
		Singleton<AdmobManager>.Instance.ShowBanner();
		Singleton<GameStartManager>.Instance.gamePlay_UI.gameObject.SetActive(true);
		Singleton<GameStartManager>.Instance.main.gameObject.SetActive(true);
		Singleton<GameStartManager>.Instance.main_Panel.gameObject.SetActive( false );
		// Touch input is turned off while paused and turned back on in Click_Resume and Click_Home.
		GamePlay.Instance.touchManager.gameObject.SetActive(false);
		gameObject.SetActive(true);
		GamePlay.Instance.gameLocalDataManager.SaveLocalData();
	}

	public void Click_Replay()
	{

	}

	public void Click_Home()
	{
		gameObject.SetActive(false);
		Singleton<GameSoundManager>.Instance.PlayClick();
		Singleton<GameTimelineManager>.Instance.SetState(GameTimelineManager.State.GameStart);
		Singleton<GameStartManager>.Instance.ResetGame();
		GamePlay.Instance.touchManager.gameObject.SetActive(true);
		// An exception while showing the interstitial is logged and swallowed, so the return to
		// the menu done above still stands.
		try
		{
			Singleton<AdmobManager>.Instance.ShowInterstitial();
		}
		catch (Exception e)
		{
			Debug.Log("Exception = " + e);
		}
	}

	public void Click_Resume()
	{
		Singleton<GameSoundManager>.Instance.PlayClick();
		Singleton<GameTimelineManager>.Instance.SetState(GameTimelineManager.State.GamePlay);
		Singleton<GameStartManager>.Instance.main.SetActive(false);
		Main.Instance.game_Pause.gameObject.SetActive(false);
		Singleton<GameStartManager>.Instance.gamePlay_UI.SetActive( true );
		gameObject.SetActive(false);
		GamePlay.Instance.touchManager.gameObject.SetActive(true);
	}
}
