/*
 * Startup component that keeps the screen awake, caps iPhone builds at 60 fps, starts background
 * music and readies local data. It then loads the Main scene and runs the version and login
 * checks.
 */
using UnityEngine;

namespace MiniGame
{
    public class GameStart : MonoBehaviour
    {
        void Start()
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

			if (Application.platform == RuntimePlatform.IPhonePlayer)
				Application.targetFrameRate = 60;

			ManagedStart();
		}

		void ManagedStart()
		{
			Singleton<GameSoundManager>.Instance.SoundStopAll ();
			Singleton<GameSoundManager>.Instance.PlayBGM ();

			#region Local Data 
			Singleton<LocalDataManager>.Instance.ReadyGameStart();
			#endregion

			Singleton<MGSceneManager>.Instance.LoadScene ("Main");
			Singleton<GameVersionChecker>.Instance.CheckVersion ();
			Singleton<LoginManager>.Instance.FirstCheck ();
		}
    }
}
