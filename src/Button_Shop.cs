/*
 * Opens the main shop panel when the button is clicked.
 */
using UnityEngine;
using PathologicalGames;

public class Button_Shop : MonoBehaviour {

    public void Click_Button()
    {
        Main.Instance.main_Shop_Panel.Show();
    }
}
