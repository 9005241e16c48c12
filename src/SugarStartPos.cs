using UnityEngine;

/// <summary>
/// Anchors where a round lays out its sugar: the visible grid and the two hidden reserves.
/// </summary>
public class SugarStartPos : MonoBehaviour
{
	public Transform StartLine;
	public Transform LeftLine;
	public Transform RightLine;
}
