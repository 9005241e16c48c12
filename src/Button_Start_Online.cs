/*
 * Starts a game on click: it plays the click sound, logs an analytics event, sets the start type
 * to Local, then calls GameStart.
 */
using UnityEngine;

public class Button_Start_Online : MonoBehaviour {

    public void Click_Button()
    {
        Singleton<GameSoundManager>.Instance.PlayClick();
        Singleton<FirebaseAnalyticsManager>.Instance.LogEvent_UI("Button", "GameStart_Online");
        Singleton<GameStartManager>.Instance.CurrentGameStartType = GameStartManager.GameStartType.Local;
        Singleton<GameStartManager>.Instance.GameStart();
    }
}
