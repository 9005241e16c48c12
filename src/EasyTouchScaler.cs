/*
 * Declares a component whose OnEnable is empty, so enabling it does nothing.
 */
using UnityEngine;
using DG.Tweening;

public class EasyTouchScaler : MonoBehaviour
{
    public void OnEnable()
    {
    }
}
