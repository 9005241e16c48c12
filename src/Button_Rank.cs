using UnityEngine;

/// <summary>
/// OnEnable is the refresh hook Main.ForceOnEnable calls; there is nothing to refresh.
/// </summary>
public class Button_Rank : MonoBehaviour
{
	public void OnEnable()
	{
	}
}
