// Stand-in for PoolManager (PathologicalGames): the registry of spawn pools by name.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
        static bool hooked;

        internal static void Register(SpawnPool pool)
        {
            if (!hooked)
            {
                hooked = true;
                EngineHost.Resetting += Reset;
            }
            Pools[pool.poolName] = pool;
        }

        static void Reset()
        {
            Pools.Clear();
            hooked = false;
            EngineHost.Resetting -= Reset;
        }
    }
}
