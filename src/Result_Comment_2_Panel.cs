using UnityEngine;

/// <summary>
/// Only held by the scene; it has no behaviour.
/// </summary>
public class Result_Comment_2_Panel : MonoBehaviour
{
}
