/*
 * Arms two seconds after Start; after that, a Monster-tagged collider with a MonsterFather
 * entering the trigger gets landKill and the mine destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Landmine : MonoBehaviour {
	bool canBoom =false;
	// Use this for initialization
	void Start () {
	StartCoroutine(waitStart());
	}
	void OnTriggerEnter2D(Collider2D c){
		if (c.tag == "Monster" && canBoom) {
			MonsterFather mf =c.GetComponent<MonsterFather>();
			if(mf){
				mf.landKill();
				Destroy(gameObject);
			}
			
		}
	}
	IEnumerator waitStart() {
		yield return new WaitForSeconds(2);
		canBoom =true;
	}
}
