/*
 * Passes share clicks to the share popup; on iPhone, each enable hides Frame.
 */
using UnityEngine;

public class Button_Share : MonoBehaviour {

	public GameObject Frame;

	public void OnEnable() {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Frame.SetActive (false);
		}
	}

	public void Click_Share() {
		Main.Instance.share_PanelPopUp.Click_Share ();
	}
}
