/*
 * Turns balance entries, fetched by key from BalanceDataManager, into typed objects with JsonFx.
 * Each getter builds its key, either a fixed name or a prefix joined with IDs, then reads the
 * string and deserializes it into the matching data class below. A getter returns null when the
 * entry is missing. The data classes only carry fields named after the JSON keys; many numbers are
 * kept as strings for callers to parse. Nothing is cached, so every call reads and parses the
 * entry again.
 */
using UnityEngine;
using JsonFx.Json;

public class CharacterBalanceDataManager : Singleton<CharacterBalanceDataManager> {
	
	/// <summary>
	/// Protected, so code outside the class hierarchy cannot create a second instance with new.
	/// </summary>
	protected CharacterBalanceDataManager () {}

    public MobItemSpawnData GetData_MobSpawn()
    {
        // Stays null when the "MobSpawn" entry is missing, so callers must check the result.
        MobItemSpawnData data = null;
        string datastring = Singleton<BalanceDataManager>.Instance.GetData("MobSpawn");
        if (datastring != null)
        {
            data = JsonReader.Deserialize<MobItemSpawnData>(datastring);
        }

        return data;
    }

    public MapItemSpawnData GetData_MapItemSpawn()
    {
        MapItemSpawnData data = null;
        string datastring = Singleton<BalanceDataManager>.Instance.GetData("MapItemSpawn");
        if (datastring != null)
        {
            data = JsonReader.Deserialize<MapItemSpawnData>(datastring);
        }

        return data;
    }

    public ItemBalanceData_MapItem GetData_MapItem(int mapItem)
    {
        ItemBalanceData_MapItem data = null;
        // Example: mapItem 3 builds the key "MapItem_3"; the other getters that take IDs build
        // their keys the same way.
        string datastring = Singleton<BalanceDataManager>.Instance.GetData("MapItem_" + mapItem);
        if (datastring != null)
        {
            data = JsonReader.Deserialize<ItemBalanceData_MapItem>(datastring);
        }

        return data;
    }


    public MobBalanceData GetData_MobBalance(int mobID)
    {
        MobBalanceData data = null;
        // Example: mobID 12 reads the entry "Mob_12".
        string datastring = Singleton<BalanceDataManager>.Instance.GetData("Mob_" + mobID);
        if (datastring != null)
        {
            data = JsonReader.Deserialize<MobBalanceData>(datastring);
        }

        return data;
    }

    public CharacterBalanceData_CharacterBase GetData_CharacterBase(int characterID)
    {
		CharacterBalanceData_CharacterBase data = null;
                string datastring = Singleton<BalanceDataManager>.Instance.GetData("Character_" + characterID);
                if (datastring != null)
                {
                    data = JsonReader.Deserialize<CharacterBalanceData_CharacterBase>(datastring);
                }

                return data;
    }

    public CharacterBalanceData_CharacterStatus GetData_CharacterStatus(int characterID, int level)
    {
		CharacterBalanceData_CharacterStatus data = null;
                // Example: characterID 2 at level 5 reads "Character_2_5", and its rows come back
                // in Character_Status.
                string datastring = Singleton<BalanceDataManager>.Instance.GetData("Character_" + characterID + "_" + level);
                if (datastring != null)
                {
                    data = JsonReader.Deserialize<CharacterBalanceData_CharacterStatus>(datastring);
                }

                return data;
    }

    public CharacterBalanceData_Dash GetData_Dash()
    {
        CharacterBalanceData_Dash data = null;
        string datastring = Singleton<BalanceDataManager>.Instance.GetData("Dash");
        if (datastring != null)
        {
            data = JsonReader.Deserialize<CharacterBalanceData_Dash>(datastring);
        }

        return data;
    }

    public BalanceData_StartBuff GetStartBuff()
    {
        BalanceData_StartBuff data = null;
        string datastring = Singleton<BalanceDataManager>.Instance.GetData("StartBuff");
        if (datastring != null)
        {
            data = JsonReader.Deserialize<BalanceData_StartBuff>(datastring);
        }

        return data;
    }

    public BalanceData_InGameRewardGold GetinGameRewardGold()
    {
        BalanceData_InGameRewardGold data = null;
        // This key begins with a lower-case "inGame", unlike the method name.
        string datastring = Singleton<BalanceDataManager>.Instance.GetData("inGameRewardGold");
        if (datastring != null)
        {
            data = JsonReader.Deserialize<BalanceData_InGameRewardGold>(datastring);
        }

        return data;
    }


    public BalanceData_PlayerCount GetPlayerCount()
    {
        BalanceData_PlayerCount data = null;
        string datastring = Singleton<BalanceDataManager>.Instance.GetData("PlayerCount");
        if (datastring != null)
        {
            data = JsonReader.Deserialize<BalanceData_PlayerCount>(datastring);
        }

        return data;
    }
}

/// <summary>
/// User and AI counts read from the "PlayerCount" entry.
/// </summary>
public class BalanceData_PlayerCount
{
    public int User;
    public int AI;
}

/// <summary>
/// The values arrive as strings, so callers convert each one before use.
/// </summary>
public class BalanceData_InGameRewardGold
{
    public string[] count;
}
/// <summary>
/// Shield is read as a double and SpeedUp as a float.
/// </summary>
public class BalanceData_StartBuff
{
    public double Shield;
    public float SpeedUp;
}

/// <summary>
/// Root of the "MobSpawn" entry; JsonFx fills the array from the JSON key of the same name.
/// </summary>
public class MobItemSpawnData
{
    public MobItemSpawnData_Item[] MobSpawn;
}


/// <summary>
/// One spawn rule: a mob key, its RegenerationTime and a Count.
/// </summary>
public class MobItemSpawnData_Item
{
    public string Mob_Key;
    public float RegenerationTime;
    public int Count;
}

/// <summary>
/// Root of the "MapItemSpawn" entry; it has the same shape as MobItemSpawnData but is keyed by
/// MapItem_Key.
/// </summary>
public class MapItemSpawnData
{
    public MapItemSpawnData_Item[] MapItemSpawn;
}


public class MapItemSpawnData_Item
{
    public string MapItem_Key;
    public float RegenerationTime;
    public int Count;
}

/// <summary>
/// Read from a "MapItem_" entry; its numbers are typed, so they need no parsing afterwards.
/// </summary>
public class ItemBalanceData_MapItem
{
    public string PrefabName;
    public int Get_Point;
    public int HP_Heal;
}


/// <summary>
/// Read from a "Mob_" entry; its fields are typed, so JsonFx converts the JSON numbers while
/// reading.
/// </summary>
public class MobBalanceData
{
    public int CountMin;
    public int CountMax;
    public float View_Range;

    public int Attack_Angle;
    public float Attack_Range;

    public double Attack_Delay;
    public float Move_Delay;
    public float Attack_Push;

    public int ATK_Base;
    public int DEF_Base;
    public int HP_Base;
    public float MOV_Base;
    public int SPIN_Base;

    public int GetExp;

    public string PrefabName;
}


/// <summary>
/// All three dash values are strings, to be parsed by the caller.
/// </summary>
public class CharacterBalanceData_Dash
{
    public string DashSpeed;
    public string DashGauge_Down;
	public string DashOverHitTime;
}



/// <summary>
/// A "Character_" entry holds one object under the Character_Base key.
/// </summary>
public class CharacterBalanceData_CharacterBase
{
	public CharacterBalanceData_CharacterBase_Item Character_Base;
}


/// <summary>
/// Every field here, numbers included, is a string that callers must parse.
/// </summary>
public class CharacterBalanceData_CharacterBase_Item
{
    public string Grade;
    public string OutGameMaxLv;
    public string InGameMaxLv;
    public string InLvExp1;
    public string InLvExp2;
    public string InLvExp3;
    public string MOV_Start;
    public string MOV_Acceleration;
    public string View_Range;
    public string Attack_Angle;
    public string Attack_Range;
    public string Move_Delay;
    public string Attack_Push;

    public string PrefabName;

    public string BuyGold;
}



/// <summary>
/// A "Character_{id}_{level}" entry holds an array of rows under Character_Status.
/// </summary>
public class CharacterBalanceData_CharacterStatus
{
	public CharacterBalanceData_CharacterStatus_Item[] Character_Status;
}

/// <summary>
/// Each stat comes as a Base, LvUp and MaxLv triple, all stored as strings.
/// </summary>
public class CharacterBalanceData_CharacterStatus_Item
{
    public string Lv;

    public string ATK_Base;
    public string ATK_LvUp;
    public string ATK_MaxLv;

    public string DEF_Base;
    public string DEF_LvUp;
    public string DEF_MaxLv;

    public string HP_Base;
    public string HP_LvUp;
    public string HP_MaxLv;

    public string MOV_Base;
    public string MOV_LvUp;
    public string MOV_MaxLv;

    public string SPIN_Base;
    public string SPIN_LvUp;
    public string SPIN_MaxLv;

    public string Attack_Delay_Base;
    public string Attack_Delay_LvUp;
    public string Attack_Delay_MaxLv;

    public string DashGauge_Base;
    public string DashGauge_LvUp;
    public string DashGauge_MaxLv;

	public string DashRecovery_Base;
	public string DashRecovery_LvUp;
	public string DashRecovery_MaxLv;

	public string LvUpGpld;
	public string GetUserLvExp;

}
