/*
 * Declares an empty singleton manager. Its protected constructor stops outside code from creating
 * it with new.
 */
using System.Timers;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using PathologicalGames;
using UniRx;
using UnityAtoms.BaseAtoms;
using UnityEngine;
using Observable = UniRx.Observable;

public class BlockBufferManager : Singleton<BlockBufferManager>
{
    protected BlockBufferManager()
    {
    }
}
