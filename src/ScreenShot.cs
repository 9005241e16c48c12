using UnityEngine;

/// <summary>
/// Only held by the scene; it has no behaviour.
/// </summary>
public class ScreenShot : MonoBehaviour
{
}
