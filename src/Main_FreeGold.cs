using System;
using UnityEngine;

/// <summary>
/// Free gold every freeGoldWaitMinutes, and gold for watching a rewarded video while ads are
/// allowed.
/// </summary>
public class Main_FreeGold : MonoBehaviour
{
	public int freeGold = 10;
	public int videoGold = 20;
	public double freeGoldWaitMinutes = 60;

	public void Show()
	{
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Pays only once the stored deadline has passed, then sets the next one.
	/// </summary>
	public void Click_Button_Free()
	{
		if (DateTime.UtcNow.Ticks >= Singleton<LocalDataManager>.Instance.GetFreeCoinTime())
		{
			Singleton<LocalDataManager>.Instance.SetFreeCoinTime(DateTime.UtcNow.AddMinutes(freeGoldWaitMinutes).Ticks);
			Main.Instance.main_RewardGold.Show(Main_RewardGold.GetType.Free, freeGold);
		}
	}

	public void Click_Button_Video()
	{
		if (Main.Instance.adsTickManager.IsShowAds() && Singleton<AdsMediation>.Instance.IsIsAvailable_RewardedVideo())
		{
			Singleton<FirebaseAnalyticsManager>.Instance.LogEvent("ShowRewardedVideo");
			Singleton<AdsMediation>.Instance.ShowRewardedVideo();
		}
	}

	/// <summary>
	/// The rewarded video's reward when no retry waits.
	/// </summary>
	public void RewardedVideo_Complete()
	{
		Main.Instance.main_RewardGold.Show(Main_RewardGold.GetType.Video, videoGold);
	}
}
