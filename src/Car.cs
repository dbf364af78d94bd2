/*
 * Car whose GoAway coroutine starts the lose screen on UIControl for the current game mode, then
 * moves the car to targetPos and destroys it; shake is a separate endless jitter.
 */
using UnityEngine;
using System.Collections;

public class Car : MonoBehaviour {

	public Transform targetPos;

	private UIControl uicontrol;

	private Dir d = Dir.LEFT;

	// Use this for initialization
	void Start () {
		// uicontrol is found here, so GoAway must not run before Start.
		uicontrol = GameObject.FindWithTag ("UIControl").GetComponent<UIControl> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator shake(){
		yield return new WaitForSeconds (1);
		while (true) {
			if(d == Dir.LEFT){
				this.transform.Translate (0, -0.05f, 0);
				d = Dir.RIGHT;
			}else{
				this.transform.Translate (0, 0.05f,0);
				d = Dir.LEFT;
			}
				yield return new WaitForSeconds (0.15f);
		}
	}

	public IEnumerator GoAway(){
		if (GameManager.gamemode == GameMode.NormalMode) {
			GameControl gc = GameObject.FindGameObjectWithTag ("GameControl").GetComponent<GameControl> ();
			if (gc != null) {
				uicontrol.StartCoroutine(uicontrol.LoseGame(gc.totalPoint , gc.mission2Name ,gc.ok2 ,gc.mission3Name , gc.ok3));
			}
		} else {
			uicontrol.StartCoroutine(uicontrol.infiniteGameOver());
		}
		// Moves 3 units per second along the normalized direction until within 0.2 units, e.g. 6
		// units away takes about 2 seconds.
		while (Vector2.Distance(transform.position,targetPos.position)>0.2f) {
			transform.position += (targetPos.position - transform.position).normalized*Time.deltaTime*3;
			yield return new WaitForFixedUpdate();
		}
		Destroy (this.gameObject);
	}
}
