// Replacement of PathologicalGames' PoolManager: the instances of one prefab in a SpawnPool.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount = 1;
        // With cullDespawned, despawned instances above cullAbove are destroyed once the pool has held
        // more than cullAbove for cullDelay seconds.
        public bool cullDespawned;
        public int cullAbove = 50;
        public int cullDelay = 60;

        internal List<Transform> spawned = new List<Transform>();
        internal List<Transform> despawned = new List<Transform>();
        internal float cullTime;

        public PrefabPool(Transform prefab)
        {
            this.prefab = prefab;
        }

        internal int totalCount
        {
            get { return spawned.Count + despawned.Count; }
        }
    }
}
