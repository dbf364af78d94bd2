// Replacement of PathologicalGames' PoolManager: the table of spawn pools by name.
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
        public delegate void OnCreatedDelegate(SpawnPool pool);

        Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();
        Dictionary<string, OnCreatedDelegate> onCreated = new Dictionary<string, OnCreatedDelegate>();

        // Makes a GameObject carrying a SpawnPool; the pool registers itself in its Awake.
        public SpawnPool Create(string poolName)
        {
            return new GameObject(poolName).AddComponent<SpawnPool>();
        }

        public SpawnPool this[string key]
        {
            get { return pools[key]; }
        }

        // The delegate runs once, when the pool of that name is created (at once if it exists).
        public void AddOnCreatedDelegate(string poolName, OnCreatedDelegate createdDelegate)
        {
            SpawnPool pool;
            if (pools.TryGetValue(poolName, out pool) && pool != null)
            {
                createdDelegate(pool);
                return;
            }
            OnCreatedDelegate d;
            onCreated.TryGetValue(poolName, out d);
            onCreated[poolName] = d + createdDelegate;
        }

        internal void Add(SpawnPool pool)
        {
            pools[pool.poolName] = pool;
            OnCreatedDelegate d;
            if (onCreated.TryGetValue(pool.poolName, out d))
            {
                onCreated.Remove(pool.poolName);
                d(pool);
            }
        }

        internal void Remove(SpawnPool pool)
        {
            SpawnPool kept;
            if (pools.TryGetValue(pool.poolName, out kept) && ReferenceEquals(kept, pool))
                pools.Remove(pool.poolName);
        }
    }
}
