using UnityEngine;

/// <summary>
/// Overwrites the world rotation every frame, so the parent's rotation never reaches this object.
/// </summary>
public class dontRotate : MonoBehaviour {
	public Vector3 eular;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.rotation = Quaternion.Euler(eular);
	}
}
