/*
 * Loads the game balance tables into public fields in a single LoadData call. Each JSON entry is
 * deserialized into a wrapper class, and the array that wrapper carries is stored in a field.
 * CouponChance is parsed as a float, and the item list comes from LocalDataManager. Every field
 * keeps its default until LoadData runs.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using PathologicalGames;

public class GameBalanceManager : MonoBehaviour
{
    public string[] resultCoinBox;
    public string[] lvData;
    public string[] speedUp;

    public GameBalanceData_ColorRGB_Item[] ColorRGB;
    public GameBalanceData_Balance_Item[] Balance;

    public float CouponChance;

    public List<MiniGame.PData_Item> itemList;

    public void LoadData()
    {
        resultCoinBox = JsonFx.Json.JsonReader.Deserialize<GameBalanceData_ResultCoinBox>(Singleton<BalanceDataManager>.Instance.GetData("ResultCoinBox")).ResultCoinBox;
        lvData = JsonFx.Json.JsonReader.Deserialize<GameBalanceData_LvData>(Singleton<BalanceDataManager>.Instance.GetData("LvData")).LvData;
        speedUp = JsonFx.Json.JsonReader.Deserialize<GameBalanceData_SpeedUp>(Singleton<BalanceDataManager>.Instance.GetData("SpeedUp")).SpeedUp;
        ColorRGB = JsonFx.Json.JsonReader.Deserialize<GameBalanceData_ColorRGB>(Singleton<BalanceDataManager>.Instance.GetData("ColorRGB")).ColorRGB;
        Balance = JsonFx.Json.JsonReader.Deserialize<GameBalanceData_Balance>(Singleton<BalanceDataManager>.Instance.GetData("Balance")).Balance;
        // Balance data writes decimals with a point, so it is read the same under every device locale.
        CouponChance = float.Parse(Singleton<BalanceDataManager>.Instance.GetData("CouponChance"), CultureInfo.InvariantCulture);

        itemList = Singleton<LocalDataManager>.Instance.GetItemList();
    }
}

/// <summary>
/// Each balance entry is a JSON object holding one named array, so a wrapper with a field of that
/// name is needed to read it; ColorRGB and Balance hold typed items instead of strings.
/// </summary>
public class GameBalanceData_ResultCoinBox
{
    public string[] ResultCoinBox;
}
public class GameBalanceData_LvData
{
    public string[] LvData;
}
public class GameBalanceData_SpeedUp
{
    public string[] SpeedUp;
}
public class GameBalanceData_ColorRGB
{
    public GameBalanceData_ColorRGB_Item[] ColorRGB;
}
