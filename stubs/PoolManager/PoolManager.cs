// Stand-in for PoolManager (PathologicalGames): named pools that keep despawned instances and hand them out again.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        // A new pool on its own object, named after the pool.
        public SpawnPool Create(string poolName)
        {
            var go = new GameObject(poolName + "Pool");
            SpawnPool pool = go.AddComponent<SpawnPool>();
            pool.poolName = poolName;
            return pool;
        }
    }

    // The prefabs a pool has spawned, by name.
    public class PrefabsDict
    {
        readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();

        public bool TryGetValue(string prefabName, out Transform prefab) { return prefabs.TryGetValue(prefabName, out prefab); }

        public bool Remove(string prefabName) { return prefabs.Remove(prefabName); }

        internal void Add(Transform prefab) { prefabs[prefab.name] = prefab; }
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        public readonly PrefabsDict prefabs = new PrefabsDict();

        readonly Dictionary<Transform, List<Transform>> despawned = new Dictionary<Transform, List<Transform>>();
        readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();

        // A despawned instance of the prefab when there is one, else a new copy; either comes back active under the pool.
        public Transform Spawn(Transform prefab)
        {
            if (prefab == null) return null;
            prefabs.Add(prefab);
            List<Transform> free;
            Transform inst = null;
            if (despawned.TryGetValue(prefab, out free))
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
                GameObject go = Object.Instantiate(prefab.gameObject);
                inst = go.transform;
                prefabOf[inst] = prefab;
            }
            inst.SetParent(transform, false);
            inst.gameObject.SetActive(true);
            return inst;
        }

        // Deactivates the instance and keeps it for the next Spawn of its prefab; one not from this pool is left as it is.
        public void Despawn(Transform instance)
        {
            if (instance == null) return;
            Transform prefab;
            if (!prefabOf.TryGetValue(instance, out prefab))
            {
                Debug.LogWarning("SpawnPool " + poolName + ": " + instance.name + " was not spawned by this pool");
                return;
            }
            instance.gameObject.SetActive(false);
            instance.SetParent(transform, false);
            List<Transform> free;
            if (!despawned.TryGetValue(prefab, out free)) despawned[prefab] = free = new List<Transform>();
            if (!free.Contains(instance)) free.Add(instance);
        }
    }
}
