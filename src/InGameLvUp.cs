/*
 * Switches an in-game level panel between its experience-gauge view and its level-up view.
 * SetSkillUpButton shows LvUp and hides Exp, and SetLevelGauge does the reverse. Each calls
 * SetActive only when the state differs.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameLvUp : MonoBehaviour
{
	public GameObject Exp;
	public GameObject LvUp;
	public Image ExpBarGauge;
	public LocalizationItem SkillPoint;
	public Text AtkPoint;
	public Text HPPoint;
	public Text DashGaugePoint;
	public Text AttackDelayPoint;
	public LocalizationItem Lv_Value;
	public GameObject LvMax_Value;	// Lv.Max라 표시되는 GameObejct
	
	public void AddExp()
	{
	}
	
	public void SetSkillUpButton()
	{
		if(Exp.activeSelf) Exp.SetActive(false);
		if(!LvUp.activeSelf) LvUp.SetActive(true);
	}
	
	public void SetLevelGauge()
	{
		if(!Exp.activeSelf) Exp.SetActive(true);
		if(LvUp.activeSelf) LvUp.SetActive(false);
	}
	
	public void Click_Attack()
	{
	}
	
	public void Click_HP()
	{
	}
	
	public void Click_DashGauge()
	{
	}
	
	public void Click_AttackDelay()
	{
	}
}
