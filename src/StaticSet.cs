using UnityEngine;

/// <summary>
/// Build settings set in the scene: logging, store addresses, app name and scene name suffix.
/// </summary>
public class StaticSet : Singleton<StaticSet>
{
	protected StaticSet() {}

	public bool IsLog = false;
	public string OpenURLStore = "";
	public string OpenURLStoreForShare = "";
	public string AppName = "";
	public string SceneName = "";
}
