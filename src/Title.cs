/*
 * Waits two frames after start, then loads the scene named "GameStart" followed by the configured
 * SceneName suffix.
 */
using System;
using MiniGame;


using UnityEngine;
using LC.GA.Types;

using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;
using UniRx;

public class Title : MonoBehaviour {

	void Start () {
		Observable.TimerFrame (2).Subscribe ((_) => {
			SceneManager.LoadScene ("GameStart"+Singleton<StaticSet>.Instance.SceneName );
		});
	}

}
