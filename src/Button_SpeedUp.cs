using System;
using UniRx;
using UnityEngine;

/// <summary>
/// Shows the speed-up button speedUpShowTime seconds after CheckTimer runs; a click sets the global
/// time scale.
/// </summary>
public class Button_SpeedUp : MonoBehaviour {

	public GameObject Button;
	public float speedUpScale = 5f;
	public double speedUpShowTime = 5f;

	IDisposable CheckTimerDispose = Disposable.Empty;

	public void OnEnable () {
		CheckTimer ();
	}

	/// <summary>
	/// Disposing the old timer first means repeated calls restart the wait, so only one pending
	/// timer can show the button.
	/// </summary>
	public void CheckTimer() {
		Button.SetActive (false);
		CheckTimerDispose.Dispose ();
		CheckTimerDispose = Disposable.Empty;
		CheckTimerDispose = Observable.Timer(TimeSpan.FromSeconds(speedUpShowTime)).Subscribe (_ => {
			Button.SetActive(true);
		});
	}

	public void ClickButton() {
		// Time.timeScale is global, so this speeds up every scaled timer and animation until
		// GameTimelineManager's next state resets it.
		Time.timeScale = speedUpScale;
		CheckTimerDispose.Dispose ();
		CheckTimerDispose = Disposable.Empty;
		Button.SetActive (false);
	}

	/// <summary>
	/// Cancels the pending show so the button cannot appear while this object is disabled.
	/// </summary>
	public void OnDisable() {
		CheckTimerDispose.Dispose ();
		CheckTimerDispose = Disposable.Empty;
		Button.SetActive (false);
	}
}
