/*
 * Holds an array of flag objects set in the Inspector; it has no logic.
 */
using UnityEngine;

public class FlagManager : MonoBehaviour {

    public GameObject [] Flags;
}
