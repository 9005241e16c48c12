/*
 * Thin wrappers over the pool named PoolManager. Despawn does nothing for a transform that pool
 * has not spawned.
 */
using UnityEngine;
using PathologicalGames;

public class GameFSMManager : MonoBehaviour
{
    public Transform Spawn(string prefabName)
    {
		return PoolManager.Pools["PoolManager"].Spawn(prefabName);
    }

    public void Despawn(Transform tr)
    {
		if(PoolManager.Pools["PoolManager"].IsSpawned(tr))
		{
			PoolManager.Pools["PoolManager"].Despawn(tr);
		}
    }
}
