/*
 * Destroys its GameObject either on demand through Destroy() or, when WaitDestroy is set, time
 * seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class DestroySelf : MonoBehaviour {

	public bool WaitDestroy = false;
	public float time = 3;

	// Use this for initialization
	void Start () {
		if(WaitDestroy)
			StartCoroutine(destroyself());
	}

	public void Destroy(){
		Destroy (this.gameObject);
	}

	IEnumerator destroyself(){
		yield return new WaitForSeconds (time);
		Destroy(this.gameObject);
	}
}
