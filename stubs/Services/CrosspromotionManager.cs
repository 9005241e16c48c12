// Stand-in for the cross-promotion service: logs when it is asked to show.
using UnityEngine;

public class CrosspromotionManager : Singleton<CrosspromotionManager>
{
	public void Show()
	{
		Debug.Log("CrosspromotionManager.Show");
	}
}
