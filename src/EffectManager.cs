/*
 * Shows effects on demand. The two shield methods instantiate a fresh copy of their prefab as a
 * child of the given transform, placed at its local origin. PlayArrowHit instead spawns a pooled
 * "ArrowHit" at the source position, and a coroutine returns it to the pool one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EffectManager : Singleton<EffectManager>
{
    protected EffectManager() { }

    public GameObject Src_Effect_Shield;
    public GameObject Src_Effect_Shield_End;

    public void ShowEffect_Shield(Transform p)
    {
        GameObject g = GameObject.Instantiate(Src_Effect_Shield);
        g.transform.SetParent(p);
        g.transform.localPosition = Vector3.zero;
    }

    public void ShowEffect_Shield_End(Transform p)
    {
        GameObject g = GameObject.Instantiate(Src_Effect_Shield_End);
        g.transform.SetParent(p);
        g.transform.localPosition = Vector3.zero;
    }

    public void PlayArrowHit(Transform src)
    {
        Transform tr = PathologicalGames.PoolManager.Pools["PoolManager_Game"].Spawn("ArrowHit");
        tr.position = src.position;
        // The coroutine is started by name, so this string must match the Timer method.
        StartCoroutine("Timer", tr);

    }

    IEnumerator Timer(Transform src)
    {
        yield return new WaitForSeconds(1f);
        // The despawn is skipped if the effect is no longer counted as spawned when the second
        // ends.
        if (PathologicalGames.PoolManager.Pools["PoolManager_Game"].IsSpawned(src))
        {
            src.SetParent(null);

            PathologicalGames.PoolManager.Pools["PoolManager_Game"].Despawn(src);
        }
    }
}
