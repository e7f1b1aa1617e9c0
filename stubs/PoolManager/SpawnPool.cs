// Stand-in for PoolManager's SpawnPool and PrefabPool (PathologicalGames): reuses inactive instances of prefabs under the pool's transform.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    /// <summary>
    /// A pool component: one PrefabPool per prefab, keyed by the prefab's name. Spawn hands out an inactive
    /// instance (or a new one), Despawn deactivates an instance and puts it back under the pool's transform.
    /// </summary>
    public class SpawnPool : MonoBehaviour
    {
        /// <summary>Pools to create on Awake (callers may also add to it themselves).</summary>
        public List<PrefabPool> _perPrefabPoolOptions = new List<PrefabPool>();

        /// <summary>The created pools by prefab name (not serialized: a copy of the pool starts with its own).</summary>
        [System.NonSerialized]
        public Dictionary<string, PrefabPool> prefabPools = new Dictionary<string, PrefabPool>();

        private void Awake()
        {
            for (int i = 0; i < _perPrefabPoolOptions.Count; i++)
            {
                PrefabPool pool = _perPrefabPoolOptions[i];
                if (pool == null || prefabPools.ContainsValue(pool))
                {
                    continue;
                }
                if (pool.spawnPool != null && pool.spawnPool != this)
                {
                    // Options copied from another pool (e.g. by Instantiate) are settings only: take them by value.
                    pool = new PrefabPool(pool.prefab) { preloadAmount = pool.preloadAmount };
                    _perPrefabPoolOptions[i] = pool;
                }
                CreatePrefabPool(pool);
            }
        }

        /// <summary>Registers the pool under its prefab's name and preloads preloadAmount inactive instances.
        /// A second pool for a name already registered is ignored.</summary>
        public void CreatePrefabPool(PrefabPool prefabPool)
        {
            if (prefabPool == null || prefabPool.prefab == null || prefabPools.ContainsKey(prefabPool.prefab.name))
            {
                return;
            }
            prefabPool.spawnPool = this;
            prefabPools.Add(prefabPool.prefab.name, prefabPool);
            while (prefabPool.despawned.Count + prefabPool.spawned.Count < prefabPool.preloadAmount)
            {
                Transform inst = prefabPool.NewInstance();
                inst.gameObject.SetActive(false);
                prefabPool.despawned.Add(inst);
            }
        }

        /// <summary>An active instance of the prefab with this name, or null when no pool has that name.</summary>
        public Transform Spawn(string prefabName)
        {
            PrefabPool pool;
            return prefabPools.TryGetValue(prefabName, out pool) ? pool.Spawn() : null;
        }

        /// <summary>An active instance of the prefab; a pool is created for a prefab seen for the first time.</summary>
        public Transform Spawn(Transform prefab)
        {
            foreach (PrefabPool pool in prefabPools.Values)
            {
                if (pool.prefab == prefab)
                {
                    return pool.Spawn();
                }
            }
            PrefabPool created = new PrefabPool(prefab);
            CreatePrefabPool(created);
            return created.spawnPool == this ? created.Spawn() : null;
        }

        /// <summary>Deactivates a spawned instance and puts it back under the pool; anything else is ignored.</summary>
        public void Despawn(Transform instance)
        {
            foreach (PrefabPool pool in prefabPools.Values)
            {
                if (pool.spawned.Remove(instance))
                {
                    instance.gameObject.SetActive(false);
                    instance.SetParent(transform, false);
                    pool.despawned.Add(instance);
                    return;
                }
            }
        }

        /// <summary>Whether the instance was spawned by this pool and not despawned since.</summary>
        public bool IsSpawned(Transform instance)
        {
            foreach (PrefabPool pool in prefabPools.Values)
            {
                if (pool.spawned.Contains(instance))
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>The instances of one prefab in a SpawnPool.</summary>
    [System.Serializable]
    public class PrefabPool
    {
        public Transform prefab;

        /// <summary>How many inactive instances are made when the pool is created.</summary>
        public int preloadAmount = 1;

        /// <summary>The pool it belongs to, once created.</summary>
        [System.NonSerialized]
        public SpawnPool spawnPool;

        internal readonly List<Transform> spawned = new List<Transform>();
        internal readonly List<Transform> despawned = new List<Transform>();

        public PrefabPool()
        {
        }

        public PrefabPool(Transform prefab)
        {
            this.prefab = prefab;
        }

        internal Transform NewInstance()
        {
            return Object.Instantiate(prefab, spawnPool.transform);
        }

        /// <summary>Reuses an inactive instance (placed as a fresh copy would be) or makes a new one.</summary>
        internal Transform Spawn()
        {
            despawned.RemoveAll(t => t == null);
            Transform inst;
            if (despawned.Count > 0)
            {
                inst = despawned[0];
                despawned.RemoveAt(0);
                inst.SetParent(spawnPool.transform, false);
                inst.localPosition = prefab.localPosition;
                inst.localRotation = prefab.localRotation;
                inst.localScale = prefab.localScale;
                inst.gameObject.SetActive(true);
            }
            else
            {
                inst = NewInstance();
                inst.gameObject.SetActive(true);
            }
            spawned.Add(inst);
            return inst;
        }
    }
}
