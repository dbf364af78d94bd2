/*
 * Logs the object's name and pool name whenever its SpawnPool sends the OnSpawned or OnDespawned
 * messages.
 */
using UnityEngine;
using PathologicalGames;

public class OnSpawnedExample : MonoBehaviour {

	void OnSpawned(SpawnPool pool) {
		Debug.Log(string.Format("OnSpawnedExample | OnSpawned running for '{0}' in pool '{1}'.", name, pool.poolName));
	}

	void OnDespawned(SpawnPool pool) {
		Debug.Log(string.Format("OnSpawnedExample | OnDespawned unning for '{0}' in pool '{1}'.", name, pool.poolName));
	}

}
