// Stand-in for the analytics service (Firebase): logs the events it is sent.
using UnityEngine;

public class FirebaseAnalyticsManager : Singleton<FirebaseAnalyticsManager>
{
	public void LogEvent(string eventName)
	{
		Debug.Log("FirebaseAnalyticsManager.LogEvent " + eventName);
	}

	public void LogEvent_UI(string category, string eventName)
	{
		Debug.Log("FirebaseAnalyticsManager.LogEvent_UI " + category + " " + eventName);
	}
}
