using UnityEngine;
using System.Collections;
using PathologicalGames;

public class ParticleWaitTest : MonoBehaviour {
	public string particlesPoolName;		// Enter the name of the pool you plan to use
	public ParticleSystem particleSystemPrefab;
	public float spawnInterval = 0.25f;

	// Use this for initialization
	IEnumerator Start () {
		SpawnPool particlesPool = PoolManager.Pools[particlesPoolName];
		ParticleSystem prefab = particleSystemPrefab;
		// Spawn position and rotation come from the prefab asset and are read once, before the
		// loop.
		Vector3 prefabXform = particleSystemPrefab.transform.position;
		Quaternion prefabRot = particleSystemPrefab.transform.rotation;
		while(true) {
			// Get a new instance
			yield return new WaitForSeconds(spawnInterval);
			ParticleSystem emitter = particlesPool.Spawn(prefab, prefabXform, prefabRot);
	
			// Wait for all particles to die before despawning

			// IsAlive(bool withChildren=true) - We want to wait for this particle to completey die
			// Note that you can probably erxpect a few 'hitches' frame rate when particles are going to die all at once like this
			while(emitter.IsAlive(true)) {
				yield return new WaitForSeconds(3 );
			}
			// Ensure onSpawned has run before despawning this time
			ParticleSystem inst = particlesPool.Spawn(prefab, prefabXform, prefabRot);
			// The instance stays spawned for 2 seconds before the pool despawns it.
			particlesPool.Despawn(inst.transform, 2.0f );
	
			// ParticleSystem's IsAlive() does not appear to work as we would like on instances
			// that are at the end of their life cycle, but have not yet despawned.
			yield return new WaitForSeconds(2);
			particlesPool.Spawn(prefab, prefabXform, prefabRot);	// Hit frame rate here!
		}
	}
}
