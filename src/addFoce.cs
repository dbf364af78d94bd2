using UnityEngine;

public class addFoce : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		if(rigidbody2D)
		{
	
			// Applied once at start as a single upward push of 150 units in Force mode.
			rigidbody2D.AddForce(new Vector2(0,150),ForceMode2D.Force);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
