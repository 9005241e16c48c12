// Stand-in for the analytics service (Google Universal Analytics): logs the event hits it is sent.
using UnityEngine;

public class GoogleUniversalAnalytics : Singleton<GoogleUniversalAnalytics>
{
	public void sendEventHit(string category, string action, string label, int value)
	{
		Debug.Log("GoogleUniversalAnalytics.sendEventHit " + category + " " + action + " " + label + " " + value);
	}
}
