/*
 * Registers RunMe in Awake as the Audio pool's on-created delegate, which logs that pool's name.
 */
using UnityEngine;
using PathologicalGames;

public class OnCreatedDelegateExample : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		PoolManager.Pools.AddOnCreatedDelegate("Audio", RunMe);
	}
	
	public void RunMe(SpawnPool pool) {
		Debug.Log("Delegate ran for pool "+ pool.poolName);
	}
}
