/*
 * On each enable, reads its index from the object's name, which must be "CharacterItem_" followed
 * by an integer; on click, it passes that index to the character panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterItem : MonoBehaviour
{
	public int idx = 0;

	public Text Text_Name;
	
	public PlayMakerFSM characterFsm;

	public void OnEnable() {
		this.idx = int.Parse (this.gameObject.name.Replace ("CharacterItem_", string.Empty));
	}

	public void OnClick() {
		print (this.gameObject.name + " / OnClick");
		Main.Instance.main_Character_Panel.SelectCharacter (idx);
	}
}
