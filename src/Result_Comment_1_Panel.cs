using UnityEngine;

/// <summary>
/// The comment shown with the result screen.
/// </summary>
public class Result_Comment_1_Panel : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true);
	}
}
