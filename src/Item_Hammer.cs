using UnityEngine;
using UnityEngine.UI;
using JsonFx.Json;

/// <summary>
/// Only exposes a transform reference for the hammer point.
/// </summary>
public class Item_Hammer : MonoBehaviour
{
	public Transform HammerPoint;
}
