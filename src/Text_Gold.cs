using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the stored gold in the Text on the same object.
/// </summary>
public class Text_Gold : MonoBehaviour
{
	public void OnEnable()
	{
		GetComponent<Text>().text = Singleton<LocalDataManager>.Instance.GetCoin().ToString();
	}
}
