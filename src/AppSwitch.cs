using UnityEngine;

/// <summary>
/// Which app this build is; AppID names the save files.
/// </summary>
public class AppSwitch : Singleton<AppSwitch>
{
	protected AppSwitch() {}

	public string AppID = "0";
}
