/*
 * Starts a game on click: it logs an analytics event, plays the click sound, sets the start type
 * to Local, then calls GameStart.
 */
using UnityEngine;

public class Button_Start_Offline : MonoBehaviour {

    public void Click_Button()
    {
        Singleton<FirebaseAnalyticsManager>.Instance.LogEvent_UI("Button", "GameStart_Offline");
        Singleton<GameSoundManager>.Instance.PlayClick();
        Singleton<GameStartManager>.Instance.CurrentGameStartType = GameStartManager.GameStartType.Local;
        Singleton<GameStartManager>.Instance.GameStart();
    }
}
