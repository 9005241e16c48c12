using System.Collections.Generic;
using JsonFx.Json;
using MiniGame;
using UnityEngine;

/// <summary>
/// The player's own data (gold, best score, honey, free gold deadline, items and what is equipped),
/// kept in Easy Save.
/// </summary>
public class LocalDataManager : Singleton<LocalDataManager>
{
	protected LocalDataManager() {}

	/// <summary>
	/// A new player owns item 0, so cups can be made.
	/// </summary>
	public void ReadyGameStart()
	{
		if (!GetItemList().Exists(x => x.ItemID == 0))
		{
			UpdateItem(new PData_Item { ItemID = 0, Count = 1 });
		}
	}

	public int GetCoin()
	{
		return int.Parse(GetData("Coin", "0"));
	}

	public void SetCoin(int coin)
	{
		SetData("Coin", coin.ToString());
	}

	public int GetBestScore()
	{
		return int.Parse(GetData("BestScore", "0"));
	}

	/// <summary>
	/// Keeps the higher of the stored and the given score.
	/// </summary>
	public void SetBestScore(int score)
	{
		if (score > GetBestScore())
		{
			SetData("BestScore", score.ToString());
		}
	}

	public int GetHoney()
	{
		return int.Parse(GetData("Honey", "0"));
	}

	public void SetHoney(int honey)
	{
		SetData("Honey", honey.ToString());
	}

	/// <summary>
	/// Ticks (UTC) from which free gold can be taken again; 0 for a new player.
	/// </summary>
	public long GetFreeCoinTime()
	{
		return long.Parse(GetData("FreeCoinTime", "0"));
	}

	public void SetFreeCoinTime(long ticks)
	{
		SetData("FreeCoinTime", ticks.ToString());
	}

	public void AddPlayCount()
	{
		SetData("PlayCount", (int.Parse(GetData("PlayCount", "0")) + 1).ToString());
	}

	public List<PData_Item> GetItemList()
	{
		return JsonReader.Deserialize<List<PData_Item>>(GetData("ItemList", "[]"));
	}

	/// <summary>
	/// Replaces the entry with the same ItemID, or adds it.
	/// </summary>
	public void UpdateItem(PData_Item item)
	{
		List<PData_Item> list = GetItemList();
		list.RemoveAll(x => x.ItemID == item.ItemID);
		list.Add(item);
		SetData("ItemList", JsonWriter.Serialize(list));
	}

	public int SelectCharacterItem()
	{
		return int.Parse(GetData("CharacterItem", "0"));
	}

	public void PutOnCharacterItem(int id)
	{
		SetData("CharacterItem", id.ToString());
	}

	public int SelectFlagItem()
	{
		return int.Parse(GetData("FlagItem", "0"));
	}

	public void PutOnFlagItem(int id)
	{
		SetData("FlagItem", id.ToString());
	}

	string GetData(string key, string defaultData)
	{
		string path = "LocalData_" + Singleton<AppSwitch>.Instance.AppID + ".es?tag=LocalData_" + key;
		return ES2.Exists(path) ? ES2.Load<string>(path) : defaultData;
	}

	void SetData(string key, string data)
	{
		ES2.Save<string>(data, "LocalData_" + Singleton<AppSwitch>.Instance.AppID + ".es?tag=LocalData_" + key);
	}
}
