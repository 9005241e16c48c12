using UnityEngine;

/// <summary>
/// Equips the chosen character, as an owned shop item does.
/// </summary>
public class Main_Character_Panel : MonoBehaviour
{
	public void SelectCharacter(int idx)
	{
		Singleton<LocalDataManager>.Instance.PutOnCharacterItem(idx);
		Singleton<GameStartManager>.Instance.FirstSetting();
	}
}
