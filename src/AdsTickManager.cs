/*
 * Limits how often rewarded ads are offered, using two counters stored through ES2: views left in
 * the current batch and batches left for the day. SetData loads the limits from the "movieAds"
 * balance data and refills both stored counters when CheckDaily("AdsTick") passes. IsShowAds reads
 * the counters and a stored cooldown deadline. AddTick spends one view and, when a batch runs out,
 * saves a deadline OneTickDelay minutes ahead. Every value is stored as a string under a key built
 * from the app ID, and a missing key reads as "0".
 */
using CodeStage.AntiCheat.ObscuredTypes;
using JsonFx.Json;
using UnityEngine;
using UnityEngine.UI;

public class AdsTickManager : MonoBehaviour
{
    /// <summary>
    /// Matches the JSON under "movieAds": movieAdsControl holds three numbers as strings, in order
    /// batches per day, views per batch and cooldown minutes.
    /// </summary>
    private class DataMovieAds
    {
        public string[] movieAdsControl;
    }

    /// <summary>
    /// These defaults apply only until SetData overwrites them from balance data.
    /// </summary>
    private ObscuredInt DayTickCount = 1;
    private ObscuredInt OneTickCount = 4;
    private ObscuredInt OneTickDelay = 30;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetData()
    {
        DataMovieAds ResData = JsonReader.Deserialize<DataMovieAds>(Singleton<BalanceDataManager>.Instance.GetData("movieAds"));

        // int.Parse throws if an entry is missing or not numeric, and the remaining fields then
        // keep their old values.
        DayTickCount = int.Parse(ResData.movieAdsControl[0]);
        OneTickCount = int.Parse(ResData.movieAdsControl[1]);
        OneTickDelay = int.Parse(ResData.movieAdsControl[2]);

        if (Singleton<BalanceDataManager>.Instance.CheckDaily("AdsTick"))
        {
            SetData("CurrentOneTickCount", OneTickCount.ToString());
            SetData("CurrentDayTickCount", DayTickCount.ToString());
        }
    }

    public bool IsShowAds()
    {
        bool IsShow = false;

        int CurrentOneTickCount = int.Parse(GetData("CurrentOneTickCount"));
        int CurrentDayTickCount = int.Parse(GetData("CurrentDayTickCount"));

        // Either counter being positive is enough, because AddTick can refill an empty batch from
        // the day count.
        if (CurrentDayTickCount > 0 || CurrentOneTickCount > 0)
        {
            IsShow = true;
        }

        if (IsShow)
        {
            System.DateTime NowTime = System.DateTime.UtcNow;

            // If no cooldown was ever saved, this parses "0", so the time check passes.
            long CurTick = long.Parse(GetData("AddTick_Delay"));

            if (NowTime.Ticks < CurTick)
            {
                IsShow = false;
            }
        }

        return IsShow;
    }

    public void AddTick()
    {
        int CurrentOneTickCount = int.Parse(GetData("CurrentOneTickCount"));
        int CurrentDayTickCount = int.Parse(GetData("CurrentDayTickCount"));

        if (CurrentOneTickCount > 0)
        {
            CurrentOneTickCount--;

            if (CurrentOneTickCount == 0)
            {
                SetData("AddTick_Delay", System.DateTime.UtcNow.AddMinutes(OneTickDelay).Ticks.ToString());
            }
        }
        else if (CurrentDayTickCount > 0)
        {
            // Starting a new batch costs one from the day count and takes the first view at once.
            // For example, with OneTickCount 4, one 0 and day 1, the result is one 3 and day 0.
            CurrentOneTickCount = OneTickCount;

            CurrentDayTickCount--;

            CurrentOneTickCount--;

            if (CurrentOneTickCount == 0)
            {
                SetData("AddTick_Delay", System.DateTime.UtcNow.AddMinutes(OneTickDelay).Ticks.ToString());
            }
        }

        SetData("CurrentOneTickCount", CurrentOneTickCount.ToString());
        SetData("CurrentDayTickCount", CurrentDayTickCount.ToString());
    }

    public string GetData(string key)
    {
        string result = "0";

        if (ES2.Exists("LocalData_" + Singleton<AppSwitch>.Instance.AppID + ".es?tag=DataAdsTick_" + key))
        {
            result = ES2.Load<string>("LocalData_" + Singleton<AppSwitch>.Instance.AppID + ".es?tag=DataAdsTick_" + key + "&encrypt=true");
        }

        return result;
    }

    public void SetData(string key, string data)
    {
        // Saves are encrypted, and GetData reads with the same encrypt tag.
        ES2.Save<string>(data, "LocalData_" + Singleton<AppSwitch>.Instance.AppID + ".es?tag=DataAdsTick_" + key + "&encrypt=true");
    }
}
