using UnityEngine;

/// <summary>
/// Keeps the collider in step with the tween: input is blocked only while the scale tween is
/// playing.
/// </summary>
public class BlackEffect : MonoBehaviour {
	public BoxCollider c;
	public TweenScale tweenscale;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(tweenscale.enabled){
			c.enabled=true;
		}else{
			c.enabled=false;
		}
	}
}
