// Replacement of PathologicalGames' PoolManager: a pool that spawns, keeps and reuses prefab instances.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        public bool dontReparent;
        public List<PrefabPool> _perPrefabPoolOptions = new List<PrefabPool>();

        List<PrefabPool> prefabPools = new List<PrefabPool>();

        void Awake()
        {
            if (string.IsNullOrEmpty(poolName))
                poolName = name;
            PoolManager.Pools.Add(this);
        }

        void OnDestroy()
        {
            PoolManager.Pools.Remove(this);
        }

        public void CreatePrefabPool(PrefabPool prefabPool)
        {
            // A null prefab (what Resources.Load gives when the asset is missing) has nothing to pool.
            if (prefabPool.prefab == null || GetPrefabPool(prefabPool.prefab) != null)
                return;
            prefabPools.Add(prefabPool);
            for (int i = prefabPool.totalCount; i < prefabPool.preloadAmount; i++)
            {
                Transform inst = MakeInstance(prefabPool, prefabPool.prefab.position, prefabPool.prefab.rotation);
                inst.gameObject.SetActive(false);
                prefabPool.despawned.Add(inst);
            }
        }

        Transform MakeInstance(PrefabPool prefabPool, Vector3 pos, Quaternion rot)
        {
            GameObject go = (GameObject)Instantiate(prefabPool.prefab.gameObject, pos, rot);
            if (!dontReparent)
                go.transform.parent = transform;
            return go.transform;
        }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            PrefabPool prefabPool = GetPrefabPool(prefab);
            if (prefabPool == null)
            {
                prefabPool = new PrefabPool(prefab);
                CreatePrefabPool(prefabPool);
            }
            prefabPool.despawned.RemoveAll(t => t == null);
            Transform inst;
            if (prefabPool.despawned.Count > 0)
            {
                inst = prefabPool.despawned[0];
                prefabPool.despawned.RemoveAt(0);
                inst.position = pos;
                inst.rotation = rot;
            }
            else
            {
                inst = MakeInstance(prefabPool, pos, rot);
            }
            prefabPool.spawned.Add(inst);
            inst.gameObject.SetActive(true);
            inst.gameObject.BroadcastMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
            return inst;
        }

        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot)
        {
            PrefabPool prefabPool = PoolNamed(prefabName);
            return prefabPool == null ? null : Spawn(prefabPool.prefab, pos, rot);
        }

        public Transform Spawn(string prefabName)
        {
            PrefabPool prefabPool = PoolNamed(prefabName);
            return prefabPool == null ? null : Spawn(prefabPool.prefab, prefabPool.prefab.position, prefabPool.prefab.rotation);
        }

        PrefabPool PoolNamed(string prefabName)
        {
            foreach (PrefabPool prefabPool in prefabPools)
            {
                if (prefabPool.prefab.name == prefabName)
                    return prefabPool;
            }
            Debug.LogError("SpawnPool " + poolName + ": no prefab named " + prefabName);
            return null;
        }

        // A spawned particle system goes back to the pool once it is no longer alive.
        public ParticleSystem Spawn(ParticleSystem prefab, Vector3 pos, Quaternion rot)
        {
            ParticleSystem inst = Spawn(prefab.transform, pos, rot).GetComponent<ParticleSystem>();
            inst.Play();
            StartCoroutine(DespawnWhen(inst.transform, () => inst.IsAlive(true)));
            return inst;
        }

        public AudioSource Spawn(AudioSource prefab)
        {
            return Spawn(prefab, prefab.transform.position, prefab.transform.rotation);
        }

        // A spawned audio source plays and goes back to the pool when it has stopped playing.
        public AudioSource Spawn(AudioSource prefab, Vector3 pos, Quaternion rot)
        {
            AudioSource inst = Spawn(prefab.transform, pos, rot).GetComponent<AudioSource>();
            inst.Play();
            StartCoroutine(DespawnWhen(inst.transform, () => inst.isPlaying));
            return inst;
        }

        IEnumerator DespawnWhen(Transform inst, System.Func<bool> busy)
        {
            yield return null;
            while (IsSpawned(inst) && busy())
                yield return null;
            if (IsSpawned(inst))
                Despawn(inst);
        }

        public void Despawn(Transform instance)
        {
            PrefabPool prefabPool = PoolOf(instance);
            if (prefabPool == null || !prefabPool.spawned.Contains(instance))
            {
                Debug.LogWarning("SpawnPool " + poolName + ": " + instance.name + " is not spawned here");
                return;
            }
            prefabPool.spawned.Remove(instance);
            prefabPool.despawned.Add(instance);
            instance.gameObject.BroadcastMessage("OnDespawned", this, SendMessageOptions.DontRequireReceiver);
            if (!dontReparent)
                instance.parent = transform;
            instance.gameObject.SetActive(false);
        }

        public void Despawn(Transform instance, float seconds)
        {
            StartCoroutine(DespawnLater(instance, seconds));
        }

        IEnumerator DespawnLater(Transform instance, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            if (IsSpawned(instance))
                Despawn(instance);
        }

        public bool IsSpawned(Transform instance)
        {
            PrefabPool prefabPool = PoolOf(instance);
            return prefabPool != null && prefabPool.spawned.Contains(instance);
        }

        // The prefab that an instance of this pool was made from, or null.
        public Transform GetPrefab(Transform instance)
        {
            PrefabPool prefabPool = PoolOf(instance);
            return prefabPool == null ? null : prefabPool.prefab;
        }

        public GameObject GetPrefab(GameObject instance)
        {
            Transform prefab = GetPrefab(instance.transform);
            return prefab == null ? null : prefab.gameObject;
        }

        public PrefabPool GetPrefabPool(Transform prefab)
        {
            foreach (PrefabPool prefabPool in prefabPools)
            {
                if (prefab != null && prefabPool.prefab == prefab)
                    return prefabPool;
            }
            return null;
        }

        public PrefabPool GetPrefabPool(GameObject prefab)
        {
            return prefab == null ? null : GetPrefabPool(prefab.transform);
        }

        PrefabPool PoolOf(Transform instance)
        {
            foreach (PrefabPool prefabPool in prefabPools)
            {
                if (prefabPool.spawned.Contains(instance) || prefabPool.despawned.Contains(instance))
                    return prefabPool;
            }
            return null;
        }

        // Culling: destroys despawned instances above cullAbove once they have been over it for cullDelay seconds.
        void Update()
        {
            foreach (PrefabPool prefabPool in prefabPools)
            {
                prefabPool.spawned.RemoveAll(t => t == null);
                if (!prefabPool.cullDespawned || prefabPool.totalCount <= prefabPool.cullAbove || prefabPool.despawned.Count == 0)
                {
                    prefabPool.cullTime = 0;
                    continue;
                }
                prefabPool.cullTime += Time.deltaTime;
                if (prefabPool.cullTime < prefabPool.cullDelay)
                    continue;
                prefabPool.cullTime = 0;
                // Destroys every despawned instance above cullAbove in one pass, while the
                // library's pool removes at most cullMaxPerPass instances per pass.
                while (prefabPool.totalCount > prefabPool.cullAbove && prefabPool.despawned.Count > 0)
                {
                    Transform inst = prefabPool.despawned[prefabPool.despawned.Count - 1];
                    prefabPool.despawned.RemoveAt(prefabPool.despawned.Count - 1);
                    if (inst != null)
                        Destroy(inst.gameObject);
                }
            }
        }
    }
}
