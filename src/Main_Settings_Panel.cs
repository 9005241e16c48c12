using UnityEngine;

/// <summary>
/// OnEnable is the refresh hook Main.ForceOnEnable calls; it reloads the nickname field.
/// </summary>
public class Main_Settings_Panel : MonoBehaviour
{
	public InputField_SetNickName inputField_SetNickName;

	public void OnEnable()
	{
		inputField_SetNickName.OnEnable();
	}
}
