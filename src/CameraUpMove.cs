/*
 * Carries Camera_0 along a diagonal that tracks CharacterMover. StartFollow makes the camera a
 * child of this object, and Follow sets this object's local x and z to the mean of the mover's
 * world x and z. StopFollow hands the camera back to Gameplay_3D and recentres this object.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;

public class CameraUpMove : MonoBehaviour
{
    public Transform CharacterMover;
    public Transform Camera_0;
    public Transform Gameplay_3D;

    float calc = 0f;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void StartFollow()
    {
        Camera_0.SetParent(transform);
        Follow();
    }

    public void Follow()
    {
        calc = (CharacterMover.position.x + CharacterMover.position.z) / 2f;
        this.transform.localPosition = new Vector3(calc, 0f, calc);
    }

    public void StopFollow()
    {
        Camera_0.SetParent(Gameplay_3D);
        this.transform.localPosition = new Vector3(0f, 0f, 0f);
    }
}
