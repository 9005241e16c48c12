/*
 * Restarts the Move animation from its start on every enable.
 */
using UnityEngine;

public class DummyPlayDoves : MonoBehaviour
{
    public Animator anim;

    public void OnEnable()
    {
        anim.Play("Move", -1, 0);
    }
}
