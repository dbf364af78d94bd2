/*
 * Shakes a rock while monsters threaten, and ends the round through BreakDoor. Update starts shake
 * when a danger monster exists and one has arrived, and stops it once none remain or the game is
 * OVER. The field d is both the shake direction and the running flag, with NONE meaning stopped.
 * BreakDoor starts the uicontrol coroutine for the current GameMode, then moves the rock to
 * targetPos, destroys it with an effect and calls gamecontrol.DangerMonsterLeave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rock : MonoBehaviour {
	public Transform targetPos;
	GameControl gamecontrol;
	UIControl uicontrol;
	/// <summary>
	/// Because d starts at LEFT, shake cannot start until Update has once seen no danger and reset
	/// d to NONE.
	/// </summary>
	Dir d=Dir.LEFT;
	// Use this for initialization
	void Start ()
	{
		gamecontrol= GameObject.FindWithTag("GameControl").GetComponent<GameControl>();
		uicontrol= GameObject.FindWithTag("UIControl").GetComponent<UIControl>();
	}
	
	// Update is called once per frame
	void Update () {
		if (gamecontrol.getDangerMonsterCount()>0&& GameManager.gameproduce!=GameProduce.OVER) {
			if(d==Dir.NONE&&gamecontrol.oneMonsterarrived()){
				d=Dir.LEFT;
				StartCoroutine(shake());
			}
		} else {
			if(d!=Dir.NONE){
				d=Dir.NONE;
				StopAllCoroutines();
			}
		}
	}	
	
	IEnumerator shake(){
		yield return new WaitForSeconds (1f);
		while(true){
			if (d == Dir.LEFT) {
				transform.Translate(-0.05f,0,0);
				d=Dir.RIGHT;
			}else{
				transform.Translate(0.05f,0,0);
				d=Dir.LEFT;
			}
			yield return new WaitForSeconds (0.15f);
		}
	}
	public IEnumerator BreakDoor() {
		if (GameManager.gamemode == GameMode.RUN) {
			GameControl gc = GameObject.FindGameObjectWithTag ("GameControl").GetComponent<GameControl> ();
			
			if (gc != null) {
				uicontrol.StartCoroutine(uicontrol.LoseGame(gc.totalPoint,gc.mission2Name,gc.ok2,gc.mission3Name,gc.ok3));
			}			
		} else if (GameManager.gamemode == GameMode.INFINITE ||GameManager.gamemode == GameMode.INFINITE2P) {
			int coin = gamecontrol.totalPoint / 10;
			RoleUpdate roleupdate =Global.foodielocation.getRoleUpdateInfo(Global.savedata.account.role,Global.savedata.getRole(Global.savedata.account.role).level);					
			float newcoin =coin* (roleupdate.addcoin+100)/100f;
			coin = GameManager.Round(newcoin);			
			uicontrol.StartCoroutine(uicontrol.infiniteGameOver());
		} else if (GameManager.gamemode == GameMode.LOCALFLGHT||GameManager.gamemode == GameMode.AIFLGHT) {
			if(uicontrol.timeEndLabel){
				uicontrol.timeEndLabel.SetActive(true);
			}
			uicontrol.StartCoroutine(uicontrol.FlghtGameOver());
		} else {
		
			uicontrol.StartCoroutine(uicontrol.tryroleover());
		} 
			// Moves 3 units per second toward targetPos, one step per fixed update, until it is
			// within 0.2.
			while (Vector2.Distance(transform.position, targetPos.position) > 0.2f) {
				transform.position += ((targetPos.position - transform.position).normalized * Time.deltaTime * 3);
				yield return new WaitForFixedUpdate ();
			}
			Destroy (gameObject);
			EffectManager.initPref (EffectEnum.E_Firehit, transform.position);
			gamecontrol.DangerMonsterLeave ();
			yield return new WaitForSeconds (1f);

	}
	
}
