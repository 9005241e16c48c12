/*
 * Declares an empty Ball component with no members.
 */
using UnityEngine;
using Cysharp.Threading.Tasks;
using UnityAtoms;
using DG.Tweening;

public class Ball : MonoBehaviour
{
}
