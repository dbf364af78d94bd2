/*
 * Restarts its position tween from wherever the object currently sits.
 */
using UnityEngine;

public class Roleitem : MonoBehaviour {
	TweenPosition tp;

	public void Finish(){
		TweenPosition aa = this.gameObject.GetComponent<TweenPosition>();
		aa.from = this.gameObject.transform.localPosition;
		aa.ResetToBeginning();
	}
}
