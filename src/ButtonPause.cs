/*
 * Puts the game timeline into its pause state and opens the pause panel on click.
 */
using UnityEngine;

public class ButtonPause : MonoBehaviour {

	public void ClickButton() {
		Singleton<GameTimelineManager>.Instance.SetState(GameTimelineManager.State.GamePause);
		Main.Instance.game_Pause.Show();
	}
}
