/*
 * Sends this pooled object back to GameControl's pool after time seconds, detaching it and
 * stopping its particles.
 */
using UnityEngine;

public class WaitDespawn : MonoBehaviour {
	public float time = 1;
	float timeCounting;
	GameControl gamecontrol;
	ParticleSystem particle;
	void Start () {
		gamecontrol =  GameObject.FindWithTag ("GameControl").GetComponent<GameControl>();
		particle = GetComponent<ParticleSystem> ();
		if(particle)
			particle.Play();
	}

	void Update () {
		timeCounting += Time.deltaTime;
		if(timeCounting >= time && gamecontrol.pool.IsSpawned(transform)){
			transform.parent = null;
			gamecontrol.pool.Despawn (transform);
			if(particle)
				particle.Stop();
			// Reset so the next spawn counts from zero.
			timeCounting = 0;
		}
	}
}
