/*
 * Walks to the hierarchy root in Start and forwards each 2D trigger hit there as an
 * OnTriggerEnter2D message.
 */
using UnityEngine;

public class ColliderSendMessage1 : MonoBehaviour {
	private GameObject Msgobj;

	// Use this for initialization
	void Start () {
		Transform trans = transform;
		while(trans.parent){
			trans = trans.parent;
		}
		Msgobj = trans.gameObject;
	}

	void OnTriggerEnter2D(Collider2D c){
		if (Msgobj) {
			Msgobj.SendMessage("OnTriggerEnter2D",c);
		}
	}
}
