using UnityEngine;
using DG.Tweening;

public class GameBalanceManager : MonoBehaviour
{
	/// <summary>
	/// Entries are parsed as floats on every use, so a non-numeric entry throws inside CalcLevel or
	/// LevelUp.
	/// </summary>
	public string[] lvData;
	/// <summary>
	/// Holds the base speed, the per-level step and the cap, in that order, all as positive numbers
	/// that LevelUp negates.
	/// </summary>
	public string[] speedUp;
}
