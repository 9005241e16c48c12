// Stand-in for PoolManager's SpawnPool (PathologicalGames): reuses despawned copies of scene prefabs.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    // Set up in the scene: poolName and the (inactive) prefabs kept in the scene. Despawn
    // deactivates an instance and takes it back under the pool.
    public class SpawnPool : MonoBehaviour
    {
        public string poolName;
        public List<Transform> prefabs = new List<Transform>();

        readonly HashSet<Transform> spawned = new HashSet<Transform>();
        readonly Dictionary<string, List<Transform>> despawned = new Dictionary<string, List<Transform>>();
        readonly Dictionary<Transform, string> prefabOf = new Dictionary<Transform, string>();
        int count;

        void Awake()
        {
            if (string.IsNullOrEmpty(poolName)) poolName = name;
            PoolManager.Register(this);
        }

        void OnDestroy()
        {
            SpawnPool p;
            if (PoolManager.Pools.TryGetValue(poolName, out p) && p == this) PoolManager.Pools.Remove(poolName);
        }

        public Transform Spawn(string prefabName)
        {
            Transform inst = null;
            List<Transform> free;
            if (despawned.TryGetValue(prefabName, out free))
            {
                free.RemoveAll(t => t == null);
                if (free.Count > 0)
                {
                    inst = free[free.Count - 1];
                    free.RemoveAt(free.Count - 1);
                }
            }
            if (inst == null)
            {
                Transform prefab = prefabs.Find(p => p != null && p.name == prefabName);
                if (prefab == null)
                {
                    Debug.LogError("SpawnPool " + poolName + ": no prefab " + prefabName);
                    return null;
                }
                GameObject go = Instantiate(prefab.gameObject);
                go.name = prefabName + (++count).ToString("000");
                inst = go.transform;
                inst.SetParent(transform, false);
                prefabOf[inst] = prefabName;
            }
            inst.position = Vector3.zero;
            spawned.Add(inst);
            inst.gameObject.SetActive(true);
            return inst;
        }

        public void Despawn(Transform instance)
        {
            if (instance == null || !spawned.Remove(instance)) return;
            instance.gameObject.SetActive(false);
            instance.SetParent(transform, false);
            string key = prefabOf[instance];
            if (!despawned.ContainsKey(key)) despawned[key] = new List<Transform>();
            despawned[key].Add(instance);
        }

        public bool IsSpawned(Transform instance) { return instance != null && spawned.Contains(instance); }
    }
}
