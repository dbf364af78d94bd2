/*
 * Stretches this object's y scale toward the player, found by tag if unassigned, while the game is
 * not OVER and the player has hp.
 */
using UnityEngine;

public class StrecthRope : MonoBehaviour {
	public Transform playerTrans;
	private PlayerAttribute playeratt;
	// Use this for initialization
	void Start () {
		if (playerTrans == null) {
			playerTrans=GameObject.FindWithTag("Player").transform;
		}
		playeratt = playerTrans.GetComponent<PlayerAttribute>();
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.gameproduce != GameProduce.OVER && playeratt.hp>0) {
			// A 5-unit height gap gives 5 * 0.2 - 0.14 = 0.86.
			transform.localScale = new Vector3(transform.localScale.x,(transform.position.y - playerTrans.position.y)*0.2f - 0.14f,1f);
		}
	}
}
