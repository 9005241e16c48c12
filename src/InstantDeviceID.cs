using UnityEngine;

/// <summary>
/// A random device id made once, and the player's nickname, both kept in Easy Save.
/// </summary>
public class InstantDeviceID : Singleton<InstantDeviceID>
{
	protected InstantDeviceID() {}

	public string GetDeviceID()
	{
		if (!ES2.Exists(Path("DeviceID")))
		{
			ES2.Save<string>(System.Guid.NewGuid().ToString("N"), Path("DeviceID"));
		}
		return ES2.Load<string>(Path("DeviceID"));
	}

	public string GetNickName()
	{
		return ES2.Exists(Path("NickName")) ? ES2.Load<string>(Path("NickName")) : string.Empty;
	}

	public void SetNickName(string name)
	{
		ES2.Save<string>(name, Path("NickName"));
	}

	string Path(string key)
	{
		return "LocalData_" + Singleton<AppSwitch>.Instance.AppID + ".es?tag=Device_" + key;
	}
}
