/*
 * Keeps this object active only when selectLanguage matches the system language. Any language
 * other than Korean or English is treated as English.
 */
using UnityEngine;

public class LocalizationOnOff : MonoBehaviour
{
	public SystemLanguage selectLanguage;
	public void OnEnable ()
	{
		SystemLanguage currentLanguage = Application.systemLanguage;
		
		if(currentLanguage != SystemLanguage.Korean && currentLanguage != SystemLanguage.English)
			currentLanguage = SystemLanguage.English;
		
		if(currentLanguage == selectLanguage)
		{
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
