using UnityEngine;

public class CloudScene : MonoBehaviour {

	public float startX;
	public float endX;
	public float speed = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves in world space but wraps on local x; endX must be below startX.
		transform.position += Vector3.left * speed * Time.deltaTime;

		if (this.transform.localPosition.x < endX) {
			// The wrap also sets local z to 0.
			this.transform.localPosition = new Vector3(startX,this.transform.localPosition.y);
		}
	}
}
