using UnityEngine;

public class StartHiding : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hides the object as soon as it starts, so it can be set up in the scene and shown later.
		gameObject.SetActive (false);
	}
}
