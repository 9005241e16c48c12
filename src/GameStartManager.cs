/*
 * Moves the game between the menu and play. A ghost-play server reply is parsed and the loading
 * view turned on. GameStart then hides the menu, shows the play UI, resets the score and loads
 * balance and saved game data. ResetGame undoes this: it shows the menu again, despawns pooled
 * sugar and cup objects, and stops the belt and the machine. Two movement helpers are also
 * offered: a direction check that slides along walls, and a random point drawn from the play-area
 * box. Game_Pause and the shop items reach this class through its singleton instance.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;
using DefineType;
using System;
using UnityEngine.SceneManagement;
using CoffeCup;
using PathologicalGames;

public class GameStartManager : Singleton<GameStartManager>
{
	public enum GameStartType
	{
		Online,
		Offline,
		Local,
	}

	/// <summary>
	/// Reply from the ghost-play request, filled by Protocol_GetGhostPlay_Complete with the local
	/// player's own nickname taken out of its list.
	/// </summary>
	public RES_GetGhostPlay ghostData;
	protected GameStartManager(){}
	public TMPro.TextMeshProUGUI WaitPlayerText;
	public GameObject WaitGuideText;
	public GameObject main;
	public GameObject main_Panel;
	public GameObject gamePlay_UI;
	public Transform PlayerPos;
	public Transform gamePlay_3D;
	public GameObject Camera_1;
	public GameObject Camera_2;
	public BoxCollider GamePanCube;
	public GameStartType CurrentGameStartType = GameStartManager.GameStartType.Online;
	public Transform MapPos;

	public void GetNickName()
	{

	}

	/// <summary>
	/// Callback for the ghost-play request. Both Success and AlreadyUser count as success; any
	/// other code leaves ghostData as it was.
	/// </summary>
	public void Protocol_GetGhostPlay_Complete( ResponseCode rCode, string rDataStr )
	{
		if(StaticSet.Instance.IsLog)	print("Protocol_GetGhostPlay_Complete()");
		
		if( rCode == ResponseCode.Success || rCode == ResponseCode.AlreadyUser )
		{
			ghostData = JsonReader.Deserialize<RES_GetGhostPlay>( rDataStr );
			string nickName = InstantDeviceID.Instance.GetNickName();
			for(int i = 0; i < ghostData.NickNameList.Count; i++)
			{
				if(ghostData.NickNameList[i].Equals(nickName))
				{
					ghostData.NickNameList.RemoveAt(i);
					// Steps the index back after a removal so the entry that slid into slot i is
					// checked too; with the list [a, me, me, b] both copies of me are removed and
					// [a, b] remains.
					i--;
				}
			}
			MGSceneManager.Instance.SetLoadingView(true);
		}
		else if( rCode == ResponseCode.Fail )
		{
		}
	}

	/// <summary>
	/// The timeline goes to GameStart, the menu is swapped for the play UI, and only then does the
	/// state move to GamePlay. Saved game data is loaded last; when LoadGameDatas returns false,
	/// first-game settings are applied instead.
	/// </summary>
	public void GameStart()
	{
		FirebaseAnalyticsManager.Instance.LogEvent("GameStart");
		GoogleUniversalAnalytics.Instance.sendEventHit("Log", "GameStart", null, -1);
		GameTimelineManager.Instance.SetState(GameTimelineManager.State.GameStart);

		LocalDataManager.Instance.AddPlayCount();

		CustomGameBalanceData.Instance.GetGameBalanceData();
		GameScoreManager.Instance.ResetScore();
		main.gameObject.SetActive(false);
		gamePlay_UI.gameObject.SetActive(true);

		MGSceneManager.Instance.SetLoadingView(false);
		GameTimelineManager.Instance.SetState(GameTimelineManager.State.GamePlay);
		GamePlay.Instance.speech_bubble.NoMotion();
		GamePlay.Instance.gameBalanceManager.LoadData();
		
		GamePlay.Instance.gameLocalDataManager.LoadLocalData();
		if( !GamePlay.Instance.gameLocalDataManager.LoadGameDatas() )
		{
			GamePlay.Instance.gamePlayManager.SetFirstGameSetting();
		}
	}

	/// <summary>
	/// Coroutine that additively loads the scene Map_0 and polls once per frame until it is done;
	/// only an Online start then goes on to GetNickName.
	/// </summary>
	IEnumerator AsynchronousMapLoad() 
	{
		if(StaticSet.Instance.IsLog)	print("AsynchronousMapLoad()");
		yield return null;
		
		AsyncOperation ao = SceneManager.LoadSceneAsync("Map_0", LoadSceneMode.Additive);
		
		while(!ao.isDone) 
		{
			yield return null;
		}
		
		if( CurrentGameStartType == GameStartType.Online )
		{
			GetNickName();
		}
		else if( CurrentGameStartType == GameStartType.Offline )
		{
		}
	}

	/// <summary>
	/// Returns the direction to move from src, looking 0.8 units along dir for colliders tagged
	/// Wall, Mob or OtherPlayer. With no such hit, dir comes back unchanged.
	/// </summary>
	public Vector3 CheckPositionArea( Vector3 src, Vector3 dir )
	{
		Vector3 output = dir;
			
		RaycastHit[] rch = Physics.RaycastAll( src, dir, 0.8f );
		if( rch != null && rch.Length > 0 )
		{
			for(int i=0;i<rch.Length;i++)
			{
				if( rch[i].collider.gameObject.tag.Equals("Wall") || rch[i].collider.gameObject.tag.Equals("Mob") || rch[i].collider.gameObject.tag.Equals("OtherPlayer") )
				{
					// Removes the part of dir that points along the hit normal so the motion
					// slides along the surface. Example: dir (1,0,1) against normal (-1,0,0) gives
					// dot -1 and output (0,0,1). If that slid direction is also blocked within 0.8
					// units, the result is zero.
					output = dir - rch[i].normal * Vector3.Dot(dir, rch[i].normal);
					RaycastHit[] rch2 = Physics.RaycastAll( src, output, 0.8f );
					
					if( rch2 != null && rch2.Length > 0 )
					{
						for(int j=0;j<rch2.Length;j++)
						{
							if( rch2[j].collider.gameObject.tag.Equals("Wall") || rch2[j].collider.gameObject.tag.Equals("Mob") || rch2[j].collider.gameObject.tag.Equals("OtherPlayer") )
							{
								output = Vector3.zero;	
								break;
							}
						}
						
					}
					
					// Only the first matching hit in the returned array is used; later ones are
					// ignored.
					break;
				}
			}
		}
		
		return output;
	}

	/// <summary>
	/// Picks x and z uniformly inside GamePanCube's world bounds with y fixed at 1. It then rotates
	/// the point 45 degrees about the world Y axis through the origin, so the result can fall
	/// outside the box. Example: (2,1,0) becomes about (1.41,1,-1.41).
	/// </summary>
	public Vector3 GetRandomPosition()
	{
		Vector3 output = Vector3.zero;
		output = new Vector3( UnityEngine.Random.Range( GamePanCube.bounds.min.x, GamePanCube.bounds.max.x ), 1.0f, UnityEngine.Random.Range( GamePanCube.bounds.min.z, GamePanCube.bounds.max.z ) );
		output = Quaternion.Euler(0,45,0) * output;
		return output;
	}

	public void FirstSetting()
	{
	}
	/// <summary>
	/// Returns from a game to the menu. It clears per-game state and score, brings back the menu,
	/// main panel and back panel in place of the play UI, deletes the share screenshot and
	/// refreshes the menu widgets.
	/// </summary>
	public void ResetGame()
	{
		GamePlay.Instance.gameClearManager.Reset();
		GameScoreManager.Instance.ResetScore();
		Main.Instance.result_Panel.Hide();
		main.gameObject.SetActive(true);
		main_Panel.gameObject.SetActive(true);
		Main.Instance.BackPanel.SetActive(true);
		gamePlay_UI.gameObject.SetActive(false);
		LCSocialShareCamera.Instance.DeleteScreenshot();
		Main.Instance.ForceOnEnable();
		FirstSetting();

		// Every entry in SugarList is reset before the pooled objects under SugarPos are
		// despawned.
		for(int i=0;i<GamePlay.Instance.gamePlayManager.SugarList.Count;i++)
		{
			GamePlay.Instance.gamePlayManager.SugarList[i].Reset();
		}
		
		for(int i=GamePlay.Instance.gamePlayManager.SugarPos.childCount-1;i>=0;i--)
		{
			// Only children the pool reports as spawned are despawned, so non-pooled children stay
			// in place. The loop runs from the last child, so a despawn that reparents a child
			// shifts none that are still to come.
			if(PoolManager.Pools["GamePlayPoolManager"].IsSpawned(GamePlay.Instance.gamePlayManager.SugarPos.GetChild(i)))
				PoolManager.Pools["GamePlayPoolManager"].Despawn(GamePlay.Instance.gamePlayManager.SugarPos.GetChild(i));
		}
		
		GamePlay.Instance.gamePlayManager.coffeCupPos.EndMove();
		// Same backward, spawned-only despawn as for SugarPos, applied to the children of the cup
		// holder once its movement has ended.
		for(int i=GamePlay.Instance.gamePlayManager.coffeCupPos.transform.childCount-1;i>=0;i--)
		{
			if(PoolManager.Pools["GamePlayPoolManager"].IsSpawned(GamePlay.Instance.gamePlayManager.coffeCupPos.transform.GetChild(i)))
				PoolManager.Pools["GamePlayPoolManager"].Despawn(GamePlay.Instance.gamePlayManager.coffeCupPos.transform.GetChild(i));
		}

		// Stops the belt, hides the pause UI and closes the coffee machine, leaving the play scene
		// idle until the next GameStart.
		GamePlay.Instance.gamePlayManager.conveyorBelt.StopMove();
		GamePlay.Instance.gamePauseUI.gameObject.SetActive(false);
		GamePlay.Instance.coffeMachine.Close();
	}
}
