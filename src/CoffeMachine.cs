using UnityEngine;

/// <summary>
/// The sugar dispenser; Gate is the solid collider that holds the sugar while closed.
/// </summary>
public class CoffeMachine : MonoBehaviour
{
	public GameObject Gate;

	public void Open()
	{
		Gate.SetActive(false);
	}

	public void Close()
	{
		Gate.SetActive(true);
	}
}
