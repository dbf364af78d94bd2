using UnityEngine;

/// <summary>
/// Moves an object back and forth between two local x bounds, spinning while it moves and mirroring
/// its x scale each time it turns.
/// </summary>
public class UIMoveMonster : MonoBehaviour {

	public float localXLeft;
	public float localXRight;
	public float rotateSpeed;
	
	Vector3 dir = Vector3.left;
	public float speed = 1;
	
	
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		// Multiplying by the absolute dir.x keeps the spin going the same way in both directions.
		transform.Rotate( Vector3.forward * Time.deltaTime * rotateSpeed * Mathf.Abs( dir.x) );
		transform.position += dir * Time.deltaTime * 0.5f * speed;
		
		// The direction test stops a second flip on later frames while the object is still past
		// the bound.
		if(transform.localPosition.x < localXLeft &&dir.x * speed < 0)
		{
			dir *= -1;
			transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
		}
		
		if(transform.localPosition.x > localXRight && dir.x * speed > 0)
		{
			dir *= -1;
			transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
		}
	}
}
