using UnityEngine;

/// <summary>
/// Keeps the current phase of the game.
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
	}
}
