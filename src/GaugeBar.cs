/*
 * Sets the fill amount of a UI image to the given value.
 */
using UnityEngine;
using UnityEngine.UI;

public class GaugeBar : MonoBehaviour
{
	public Image Gauge;
	public void SetGauge( float g )
	{
		Gauge.fillAmount = g;
	}
}
