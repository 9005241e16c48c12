using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the gold a leaving cup paid.
/// </summary>
public class Speech_bubble : MonoBehaviour
{
	public Text text;

	public void NoMotion()
	{
		text.gameObject.SetActive(false);
	}

	public void Play_Good(int gold)
	{
		Play(gold);
	}

	public void Play_ToBad(int gold)
	{
		Play(gold);
	}

	void Play(int gold)
	{
		text.text = "+" + gold;
		text.gameObject.SetActive(true);
	}
}
