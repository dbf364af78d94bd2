using UnityEngine;
using System.Collections;
using PathologicalGames;

public class ReallySimpleAudioSpawner : MonoBehaviour {
	public AudioSource prefab;
	public AudioSource musicPrefab;
	
	SpawnPool pool;
	
	public float spawnInterval = 2;

	// Use this for initialization
	void Start () {
		// The SpawnPool must be on this same GameObject, or the Spawn calls below throw.
		pool = GetComponent<SpawnPool>();
		StartCoroutine(Spawner());
		if(musicPrefab != null) StartCoroutine(MusicSpawner());
	}

	/// <summary>
	/// Three rounds, with 1 second between them: the first is despawned and the other two are only
	/// stopped.
	/// </summary>
	IEnumerator MusicSpawner() {
		AudioSource music = pool.Spawn(musicPrefab);
		yield return new WaitForSeconds(2);
		pool.Despawn(music.transform);
		yield return new WaitForSeconds(1);
		
		music = pool.Spawn(musicPrefab);
		yield return new WaitForSeconds(2);
		music.Stop();

		yield return new WaitForSeconds(1);
		music = pool.Spawn(musicPrefab);
		yield return new WaitForSeconds(2);
		music.Stop();
		
	}

	IEnumerator Spawner() {
		while(true) {
			AudioSource emitter = pool.Spawn(prefab, transform.position, transform.rotation);
			// Random pitch between 0.7 and 1.4, so repeated clips do not sound the same.
			emitter.pitch = Random.Range(0.7f, 1.4f);
			yield return new WaitForSeconds(spawnInterval);
			
			// This time we don;t despawn the instances, they will despawn themselves when the audioclip
			// has finished after 'autoDespawn' has been enabled in the inspector on the prefab.

		}
	}

}
