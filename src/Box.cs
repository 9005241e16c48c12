/*
 * Runs a pooled box that reacts each time Check is called. Block and Honey boxes count Count down
 * and, at zero, despawn and play a crash effect, while Gold and AddBall boxes despawn on the first
 * call and play a pickup sound. Honey boxes also send a flying effect from the box toward
 * GamePlay's HoneyPos. IsCheck makes sure a box is used up at most once per spawn, and OnEnable
 * clears it when the pool reuses the object. SetCount writes Count to CountText and, for Block
 * boxes, also calls the empty SetColor.
 */
using UnityEngine;
using PathologicalGames;
using UnityEngine.Networking;
using TMPro;

public class Box : MonoBehaviour
{
    public SpriteRenderer boxImage;
    public int Count = 0;
    public TextMeshPro CountText;

    public enum Type
    {
        None,
        Block,
        Block_x2,
        Gold,
        AddBall,
        Honey
    };  

    /// <summary>
    /// Set once the box has been removed or used up; while it is true, Check does nothing.
    /// </summary>
    bool IsCheck = false;

    public Type CurrentType = Type.Block;

    public void OnEnable()
    {
        IsCheck = false;
    }

    public void SetColor()
    {
    }

    public void Remove()
    {
        IsCheck = true;
        // The despawn runs only while the pool still counts this transform as spawned, so a second
        // Remove does not despawn it again.
        if (PoolManager.Pools["GamePlayPoolManager"].IsSpawned(this.transform))
        {
            PoolManager.Pools["GamePlayPoolManager"].Despawn(this.transform);
        }
    }

    public void Check()
    {
        if (!IsCheck)
        {
            if (CurrentType == Type.Block)
            {
                // Example: a Block with Count 3 needs three calls; the third takes Count to 0, so
                // the box is removed.
                Count--;
                SetCount();
                if (Count <= 0)
                {
                    IsCheck = true;
                    if (PoolManager.Pools["GamePlayPoolManager"].IsSpawned(this.transform))
                    {
                        PoolManager.Pools["GamePlayPoolManager"].Despawn(this.transform);
                    }
                    GamePlay.Instance.gameEffectManager.Play_fx_Box_Crash(this.transform.position);
                }
            }
            else if (CurrentType == Type.Gold)
            {
                IsCheck = true;
                if (PoolManager.Pools["GamePlayPoolManager"].IsSpawned(this.transform))
                {
                    PoolManager.Pools["GamePlayPoolManager"].Despawn(this.transform);
                }
                Singleton<GameSoundManager>.Instance.Play_Get();
            }
            else if (CurrentType == Type.AddBall)
            {
                IsCheck = true;
                if (PoolManager.Pools["GamePlayPoolManager"].IsSpawned(this.transform))
                {
                    PoolManager.Pools["GamePlayPoolManager"].Despawn(this.transform);
                }
                Singleton<GameSoundManager>.Instance.Play_Get();
            }
            else if (CurrentType == Type.Honey)
            {
                // Unlike Block, Honey does not refresh CountText after each decrement.
                Count--;
                if (Count <= 0)
                {
                    IsCheck = true;
                    // The honey is counted once, by the flying effect as it starts.
                    if (PoolManager.Pools["GamePlayPoolManager"].IsSpawned(this.transform))
                    {
                        PoolManager.Pools["GamePlayPoolManager"].Despawn(this.transform);
                    }
                    GamePlay.Instance.gameEffectManager.Play_fx_Box_Crash(this.transform.position);
                    GamePlay.Instance.gameEffectManager.Play_fx_GetHoney(this.transform.position, GamePlay.Instance.HoneyPos.position);
                }
            }
        }
    }

    public void SetCount()
    {
        CountText.text = Count.ToString();
        if (CurrentType == Type.Block)
        {
            SetColor();
        }
    }
}
