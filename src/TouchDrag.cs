using UnityEngine;
using HedgehogTeam.EasyTouch;
using DG.Tweening;

public class TouchDrag : MonoBehaviour {

	int fingerIndex = 0;

	/// <summary>
	/// EasyTouch events are static, so handlers are removed on both disable and destroy; removing
	/// an absent handler is harmless.
	/// </summary>
	void OnEnable(){
		EasyTouch.On_TouchDown += On_TouchDown;
		EasyTouch.On_TouchUp += On_TouchUp;
	}
	void OnDisable(){
		UnsubscribeEvent ();
	}
	void OnDestroy(){
		UnsubscribeEvent ();
	}
	private void UnsubscribeEvent()
	{
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchUp -= On_TouchUp;
	}

	void On_TouchDown( Gesture gesture)
	{
		// Only touches that pick this object open the machine.
		if( gesture.pickedObject == gameObject ){
			fingerIndex = gesture.fingerIndex;
			GamePlay.Instance.coffeMachine.Open ();
		}
	}
	void On_TouchUp( Gesture gesture)
	{
		// The finger that opened the machine closes it, wherever it is lifted.
		if( gesture.fingerIndex == fingerIndex ){
			GamePlay.Instance.coffeMachine.Close ();
		}
	}
}
