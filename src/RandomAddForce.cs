/*
 * Gives a pooled 2D body a random push each time it is enabled, then hands it back to the pool
 * once destime seconds have built up in Update.
 */
using UnityEngine;

public class RandomAddForce : MonoBehaviour {

	private GameControl gamecontrol;
	public bool waitdestroy = false;
	public float destime;
	
	public bool singledir = false;
	float timecounting;
	public bool mirror;

	// Use this for initialization
	void Start () {
		gamecontrol = GameObject.FindWithTag("GameControl").GetComponent<GameControl>();
	}

	void OnEnable()
	{
		addforce();
	}
	
	// Update is called once per frame
	void Update () {
		timecounting += Time.deltaTime;
		if(timecounting >= destime)
		{
			DestroySelf();
		}
	}

	public void addforce()
	{
		if(!singledir)
		{
			rigidbody2D.AddForce(new Vector2(Random.Range(-0.8f,0.8f), Random.Range(0.5f,1f))* Random.Range(30f,40f));
		}else
		{
			// mirror flips the sideways push to the left, and the force is a fixed 30 here instead
			// of the 30 to 40 range above.
			rigidbody2D.AddForce(new Vector2(Random.Range(0.4f,0.6f)*(mirror? -1:1), Random.Range(0.5f,0.7f))*30f);
			rigidbody2D.AddTorque(-0.1f);
		}
	}

	void DestroySelf()
	{
		if(gamecontrol.pool.IsSpawned(transform))
		{
			// The timer is reset only while the pool still counts this object as spawned, so its
			// next spawn starts timing from zero.
			timecounting = 0;
			gamecontrol.pool.Despawn(transform);
		}
	}
}
