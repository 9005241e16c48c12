/*
 * Empty component; GamePlay keeps a reference to it.
 */
using UnityEngine;

public class GameOverLine : MonoBehaviour
{
}
