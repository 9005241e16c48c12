/*
 * Scene-level hub that holds references to the menu panels and widgets and exposes them through a
 * static Instance. Awake sets that instance from the GameObject named Main. ManagedStart prepares
 * score, ads and balance data for the menu. ForceOnEnable refreshes the rank button, settings
 * panel and gold text by calling their OnEnable directly.
 */
using UnityEngine;

public class Main : MonoBehaviour
{

	static Main _instance = null;
	public static Main Instance
    {
        get
        { 
			return _instance;
        }
    }
	public Main_Panel Main_Panel;
	public Text_Best text_Best;
	public Button_Rank button_Rank;
	public Main_Settings_Panel main_Settings_Panel;
	public Result_Panel result_Panel;
	public Main_Rank_Panel main_Rank_Panel;
	public AdsTickManager adsTickManager;
	public Game_Pause game_Pause;
	public Main_Shop_Panel main_Shop_Panel;
	public Text_Diamond text_Diamond;
	public Result_Comment_1_Panel result_Comment_1_Panel;
	public Result_Comment_2_Panel result_Comment_2_Panel;
	public Share_PanelPopUp share_PanelPopUp;
	public ScreenShot screenShot;
	public Main_RewardGold main_RewardGold;
	public Main_FreeGold main_FreeGold;
	public Text_Gold text_Gold;
	public Main_Help_Panel main_Help_Panel;
	public Result_SetNickName_Panel result_SetNickName_Panel;
	public Button_Start_Online button_Start_Online;
	public Main_Character_Panel main_Character_Panel;
	public GameObject BackPanel;
	public GameObject Main_Tutorial_Panel;

	/// <summary>
	/// Only when no instance is set yet, it is taken from the object named Main, not from this
	/// component. Instance stays null if no such object exists or if that object has no Main
	/// component.
	/// </summary>
	public void Awake()
	{
		if (_instance == null)
		{
			GameObject mainObject = GameObject.Find("Main");
			if (mainObject != null)
			{
				_instance = mainObject.GetComponent<Main>();
			}
		}
	}

	public void ManagedStart()
	{
		GameScoreManager.Instance.ResetScore();
		CrosspromotionManager.Instance.Show();
		adsTickManager.SetData();
		CustomGameBalanceData.Instance.GetGameBalanceData();
		GamePlay.Instance.gameBalanceManager.LoadData();
		GameStartManager.Instance.FirstSetting();
		ForceOnEnable();
        AdmobManager.Instance.ShowBanner();
	}
	
	/// <summary>
	/// Called after coin or item changes so the shown values update without toggling the objects.
	/// </summary>
	public void ForceOnEnable()
	{
		button_Rank.OnEnable();
		main_Settings_Panel.OnEnable();
		text_Gold.OnEnable();
	}
}
