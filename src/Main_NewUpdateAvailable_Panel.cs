/*
 * Handles the two buttons of the optional-update panel. Both hide the panel and the VersionCheck
 * overlay on GameVersionChecker and then call NextStep. OK first opens the store URL from
 * StaticSet.
 */
using MiniGame;
using UnityEngine;
using UnityEngine.UI;

public class Main_NewUpdateAvailable_Panel : MonoBehaviour
{
    public void Click_No()
    {
        Singleton<GameVersionChecker>.Instance.Main_NewUpdateAvailable_Panel.SetActive(false);
        Singleton<GameVersionChecker>.Instance.VersionCheck.SetActive(false);

        Singleton<GameVersionChecker>.Instance.NextStep();
    }

    public void Click_OK()
    {
        Application.OpenURL(Singleton<StaticSet>.Instance.OpenURLStore);
        Singleton<GameVersionChecker>.Instance.Main_NewUpdateAvailable_Panel.SetActive(false);
        Singleton<GameVersionChecker>.Instance.VersionCheck.SetActive(false);

        Singleton<GameVersionChecker>.Instance.NextStep();
    }
}
