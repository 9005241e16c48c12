/*
 * Holds the banner and interstitial ad switches as ObscuredBool values. GetGameBalanceData parses
 * each balance entry as an integer, so 0 gives false and any other integer gives true.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using PathologicalGames;
using UnityEngine.SceneManagement;

public class CustomGameBalanceData : Singleton<CustomGameBalanceData>
{
    protected CustomGameBalanceData()
    {

    }

    public ObscuredBool Ads_Banner = false;
    public ObscuredBool Ads_Interstitial = false;

    public void Reset()
    {
    }

    public void GetGameBalanceData()
    {
        Ads_Banner = System.Convert.ToBoolean(int.Parse(Singleton<BalanceDataManager>.Instance.GetData("Ads_Banner")));
        Ads_Interstitial = System.Convert.ToBoolean(int.Parse(Singleton<BalanceDataManager>.Instance.GetData("Ads_Interstitial")));
    }
}
