using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes a value into the Text on the same object.
/// </summary>
public class LocalizationItem : MonoBehaviour
{
	public void SetText(int value)
	{
		GetComponent<Text>().text = value.ToString();
	}
}
