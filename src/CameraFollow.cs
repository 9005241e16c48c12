using UnityEngine;

/// <summary>
/// Eases toward the target each frame; a larger speed closes the gap faster.
/// </summary>
public class CameraFollow : MonoBehaviour {

	public Transform target;
	public float speed = 0.1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (target != null) {
			// Lerp by deltaTime * speed; with speed 0.1 at 60 fps each frame moves about 0.17% of
			// the remaining distance.
			transform.position = Vector3.Lerp (transform.position, target.position, Time.deltaTime* speed);
		}
	}
}
