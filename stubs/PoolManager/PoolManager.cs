// Stand-in for PoolManager (PathologicalGames): the registry of spawn pools by name.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();

        static PoolManager()
        {
            EngineHost.Resetting += Pools.Clear;
        }

        internal static void Register(SpawnPool pool)
        {
            Pools[pool.poolName] = pool;
        }
    }
}
