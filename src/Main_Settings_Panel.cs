using UnityEngine;

/// <summary>
/// OnEnable is the refresh hook Main.ForceOnEnable calls; there is nothing to refresh.
/// </summary>
public class Main_Settings_Panel : MonoBehaviour
{
	public void OnEnable()
	{
	}
}
