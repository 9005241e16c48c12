/*
 * Hides its GameObject as soon as it wakes, so it starts inactive.
 */
using UnityEngine;

public class MainShopPanel3D : MonoBehaviour
{
	void Awake () 
	{
		gameObject.SetActive(false);
	}
	
	void Start () {}
}
