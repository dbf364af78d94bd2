using UnityEngine;

public class RotateSelf2D : MonoBehaviour {
	public Transform point;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Orbits the point clockwise at 90°/s while spinning counter-clockwise at 180°/s.
		transform.RotateAround (point.position, new Vector3 (0, 0, 1), -90 * Time.deltaTime);
		transform.Rotate(new Vector3(0f,0f,180f)*Time.deltaTime);
	}
}
