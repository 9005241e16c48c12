/*
 * OK opens the store URL from StaticSet and leaves this panel open.
 */
using MiniGame;
using UnityEngine;
using UnityEngine.UI;

public class Main_NewUpdate_Panel : MonoBehaviour
{
    public void Click_OK()
    {
        Application.OpenURL(Singleton<StaticSet>.Instance.OpenURLStore);
    }
}
