/*
 * Declares a component whose OnEnable is empty, so enabling it does nothing.
 */
using UnityEngine;

public class CameraGrading : MonoBehaviour
{
    public void OnEnable()
    {
        
    }
}
