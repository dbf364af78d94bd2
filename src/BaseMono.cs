/*
 * Base behaviour giving subclasses empty virtual Unity callbacks to override, plus a one-field
 * timer: IsTimeGetTime arms releaseTime, then IsTimeTrigger is polled with the same flag.
 */
using UnityEngine;
using Game.Manager;
using Game.CustomEvent;

public class BaseMono : MonoBehaviour {

	[HideInInspector]
	public float releaseTime;
	public void IsTimeGetTime(bool _isTimeScale) {
		if (_isTimeScale == true) {
			releaseTime = Time.realtimeSinceStartup;
		} else {
			releaseTime = 0;
		}
	}
	/// <summary>
	/// True measures unscaled real time since arming; false adds scaled deltaTime on each call, so
	/// it advances only while polled, e.g. once per frame.
	/// </summary>
	public bool IsTimeTrigger( bool _isTimeScale , float time ) {
        if (_isTimeScale == true)
        {
			if (Time.realtimeSinceStartup - releaseTime >=time)
        {
            return true;
        }
        return false;

		} else {
			releaseTime += Time.deltaTime;
			if (releaseTime >=time)
			{
				return true;
			}
			return false;
		}

	}
	public virtual void Awake() {
	}
	public virtual void OnEnable()
	{
	}
	public virtual void OnDisable()
	{
	}

	public virtual void FixedUpdate()
	{ 
	}

	public virtual void Start()
	{
	}

	public virtual void OnDestroy()
	{
	}

	public virtual void Update(){
	}

	public virtual void LateUpdate()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
	}
	public virtual void OnCollisionEnter(Collision collisionInfo)
	{
	}
	public virtual void OnTriggerEnter2D(Collider2D c)
	{
	}
	public virtual void OnBecameInvisible() {
	}
}
