// Stand-in for the sign-in service: logs the first sign-in check.
using UnityEngine;

public class LoginManager : Singleton<LoginManager>
{
	public void FirstCheck()
	{
		Debug.Log("LoginManager.FirstCheck");
	}
}
