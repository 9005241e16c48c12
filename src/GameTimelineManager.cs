using UnityEngine;

/// <summary>
/// Keeps the current phase of the game. The round stands still in GamePause and runs at normal
/// speed in every other state.
/// </summary>
public class GameTimelineManager : Singleton<GameTimelineManager>
{
	protected GameTimelineManager() {}

	public enum State
	{
		GameStart,
		GamePlay,
		GamePause,
		GameClear_GameOver
	}

	public State currentState = State.GameStart;

	public void SetState(State state)
	{
		currentState = state;
		Time.timeScale = state == State.GamePause ? 0 : 1;
	}
}
