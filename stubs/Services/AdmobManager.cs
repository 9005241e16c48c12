// Stand-in for the banner / interstitial ad service: logs what it is asked to show.
using UnityEngine;

public class AdmobManager : Singleton<AdmobManager>
{
	public void ShowBanner()
	{
		Debug.Log("AdmobManager.ShowBanner");
	}

	public void ShowInterstitial()
	{
		Debug.Log("AdmobManager.ShowInterstitial");
	}
}
