using System.Collections.Generic;
using JsonFx.Json;
using UnityEngine;

/// <summary>
/// Serves the balance table shipped in Resources/BalanceData: each key holds the JSON text its
/// reader deserializes.
/// </summary>
public class BalanceDataManager : Singleton<BalanceDataManager>
{
	protected BalanceDataManager() {}

	Dictionary<string, string> data;

	public string GetData(string key)
	{
		if (data == null)
		{
			data = JsonReader.Deserialize<Dictionary<string, string>>(Resources.Load<TextAsset>("BalanceData").text);
		}

		string result;
		return data.TryGetValue(key, out result) ? result : null;
	}

	/// <summary>
	/// True on the first call of a calendar day for this key; the day is kept in Easy Save.
	/// </summary>
	public bool CheckDaily(string key)
	{
		string path = "LocalData_" + Singleton<AppSwitch>.Instance.AppID + ".es?tag=Daily_" + key;
		string today = System.DateTime.Now.ToString("yyyyMMdd");

		if (ES2.Exists(path) && ES2.Load<string>(path) == today)
		{
			return false;
		}

		ES2.Save<string>(today, path);
		return true;
	}
}
