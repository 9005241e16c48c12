// Stand-in for the rewarded-video ad service: a video is always available and finishes at once,
// handing the reward to the game.
using UnityEngine;

public class AdsMediation : Singleton<AdsMediation>
{
	public bool IsIsAvailable_RewardedVideo()
	{
		Debug.Log("AdsMediation.IsIsAvailable_RewardedVideo");
		return true;
	}

	/// <summary>
	/// The reward uses up one ad, then goes to the waiting retry, else to the video gold.
	/// </summary>
	public void ShowRewardedVideo()
	{
		Debug.Log("AdsMediation.ShowRewardedVideo");

		Main.Instance.adsTickManager.AddTick();

		if (Main.Instance.result_Panel.IsRetry == 1)
		{
			Main.Instance.result_Panel.Click_Retry_Complete();
		}
		else
		{
			Main.Instance.main_FreeGold.RewardedVideo_Complete();
		}
	}
}
