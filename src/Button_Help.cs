/*
 * Opens a fixed external web page in the platform's browser when clicked.
 */
using UnityEngine;

public class Button_Help : MonoBehaviour {

    public void Click_Button()
    {
        Application.OpenURL("https://www.facebook.com/dorteria106/");
    }
}
