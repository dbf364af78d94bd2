using UnityEngine;
using System.Collections;
using PathologicalGames;

public class ReallySimpleParticleSpawner : MonoBehaviour {
	public string poolName; // Set this in the inspector
	public ParticleSystem prefab;		//Really simple, generally asset generaters will have a 'prefab' link on the root
	public float spawnInterval = 1;

	// Use this for initialization
	void Start () {
		StartCoroutine(ParticleSpawner());
	}
	
	/// <summary>
	/// The pool is looked up by name on every pass, so poolName must match a pool. The first spawn
	/// is immediate, then one every spawnInterval seconds.
	/// </summary>
	IEnumerator ParticleSpawner() {
		while(true) {
			// This time we don;t despawn the instances, they will despawn themselves when the particle timer has 
			// timed-out after 'autoDespawn' has been enabled in the inspector on the prefab.
			PoolManager.Pools[poolName].Spawn(prefab, transform.position, transform.rotation);
			yield return new WaitForSeconds(spawnInterval);
		}
	}

}
