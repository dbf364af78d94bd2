/*
 * Sends msg, with the collider as argument, to sendObj when a Weapon-tagged collider enters.
 */
using UnityEngine;

public class ColliderSendMessage : MonoBehaviour {
	public string msg = string.Empty;
	public GameObject sendObj;

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter2D(Collider2D c){
		if (c.tag == "Weapon") {
			sendObj.SendMessage(msg,c);
		}
	}
}
