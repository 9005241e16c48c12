// Stand-in for the Unity engine: SceneManager builds the scenes that the host registered by name.
// Loaded objects are kept, so a scene loaded later shows over the ones before it.
namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { EngineHost.QueueScene(sceneName); }

		public static void LoadScene(string sceneName, LoadSceneMode mode) { EngineHost.QueueScene(sceneName); }

		public static AsyncOperation LoadSceneAsync(string sceneName) { return EngineHost.QueueScene(sceneName); }

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return EngineHost.QueueScene(sceneName); }
	}
}
