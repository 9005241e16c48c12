using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes and starts the main menu once the Main scene is in; kept across scene loads.
/// </summary>
public class MGSceneManager : Singleton<MGSceneManager>
{
	protected MGSceneManager() {}

	public GameObject LoadingView;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void LoadScene(string sceneName)
	{
		StartCoroutine(LoadScene_Coroutine(sceneName));
	}

	IEnumerator LoadScene_Coroutine(string sceneName)
	{
		AsyncOperation ao = SceneManager.LoadSceneAsync(sceneName);

		while (!ao.isDone)
		{
			yield return null;
		}

		if (sceneName == "Main")
		{
			Main.Instance.ManagedStart();
		}
	}

	public void SetLoadingView(bool isView)
	{
		if (LoadingView != null)
		{
			LoadingView.SetActive(isView);
		}
	}
}
