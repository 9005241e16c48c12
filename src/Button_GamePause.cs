/*
 * Shows the pause UI assigned in the Inspector when clicked.
 */
using UnityEngine;

public class Button_GamePause : MonoBehaviour {

	public GamePauseUI gamePauseUI;

	public void ClickButton() {
		gamePauseUI.Show();
	}
}
