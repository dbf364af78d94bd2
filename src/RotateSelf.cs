/*
 * Spins the object about its z axis at speed full turns per second.
 */
using UnityEngine;

public class RotateSelf : MonoBehaviour {

	public float speed = 1f;

	void Start () {
	}
	
	void Update () {

		transform.Rotate(new Vector3(0f,0f,360f)*speed*Time.deltaTime);

	}
}
