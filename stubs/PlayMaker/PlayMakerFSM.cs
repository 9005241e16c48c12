// Stand-in for PlayMaker's PlayMakerFSM: no member is used, so an empty component.
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
}
