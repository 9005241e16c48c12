using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pays gold into the stored total and shows the amount.
/// </summary>
public class Main_RewardGold : MonoBehaviour
{
	public enum GetType
	{
		Honey,
		Free,
		Video
	}

	public Text Text_Count;

	public void Show(GetType type, int count)
	{
		Singleton<LocalDataManager>.Instance.SetCoin(Singleton<LocalDataManager>.Instance.GetCoin() + count);

		gameObject.SetActive(true);
		Text_Count.text = count.ToString();

		Main.Instance.ForceOnEnable();
	}
}
