/*
 * Scene-wide access point that exposes the gameplay managers, set in the inspector, through a
 * static Instance that the other gameplay classes use. Awake fills Instance once, from the
 * GameObject named GamePlay, and hides both the 3D and 2D roots.
 */
using UnityEngine;
using DG.Tweening;

public class GamePlay : MonoBehaviour
{
    private static GamePlay _instance = null;
    public static GamePlay Instance
    {
        get { return _instance; }
    }
    
	public Transform Transform_3D;
	public Transform Transform_2D;	
	
	public GameFSMManager gameFSMManager;
	public GamePlayManager gamePlayManager;
	public TouchManager touchManager;
	public StageManager stageManager;

	public CameraFollow cameraFollow;
	public GameEffectManager gameEffectManager;
	public GameCameraEffectManager gameCameraEffectManager;
	public InGameLvUp inGameLvUp;
	public BlockPositionSetter blockPositionSetter;

	public BallArrowView ballArrowView;

	public GameBalanceManager gameBalanceManager;
	public GameLocalDataManager gameLocalDataManager;
	public Button_SpeedUp button_SpeedUp;
	public GameClearManager gameClearManager;

	public Transform HoneyPos;
	public GameOverLine gameOverLine;
	public GamePauseUI gamePauseUI;

	public TutorialManager tutorialManager;
	public CoffeMachine coffeMachine;
	public SugarStartPos sugarStartPos;
	public Speech_bubble speech_bubble;

    public void Awake()
    {
        if (_instance == null)
        {
            // Instance stays null if no object with this name exists or if that object lacks a
            // GamePlay component.
            GameObject go = GameObject.Find( "GamePlay" );
			if( go != null )
			{
             	_instance = go.GetComponent<GamePlay>();
			}
        }

		// This runs on every Awake, even when Instance was already set.
		Transform_3D.gameObject.SetActive(false);
		Transform_2D.gameObject.SetActive(false);
	}	
}
