/*
 * Plays the click sound, then opens the store URL held by StaticSet.
 */
using UnityEngine;

public class Button_Rate : MonoBehaviour {

    public void Click_Button()
    {
        Singleton<GameSoundManager>.Instance.PlayClick();
        Application.OpenURL(Singleton<StaticSet>.Instance.OpenURLStore);
    }
}
