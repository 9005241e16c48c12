using UnityEngine;

/// <summary>
/// The belt under the cups; speed follows the cups' speed, and isMove says whether it runs.
/// </summary>
public class ConveyorBelt : MonoBehaviour
{
	public float speed = -4.0f;
	public bool isMove = false;

	public void StartMove()
	{
		isMove = true;
	}

	public void StopMove()
	{
		isMove = false;
	}
}
