/*
 * Detaches from its parent, then hovers 0.5 above the parent's groundedcheck child while spinning.
 * AttackMode sends it right until it passes x 15, when it goes back to hovering.
 */
using UnityEngine;
public class fourballs : MonoBehaviour {


	Transform bossjoker;
	public MonsterWeapon[] balls;
	public Transform[] ballsTrans;
	bool attack;

	public float speed =2f;

	void Start () {
		
		bossjoker=transform.parent.FindChild("groundedcheck");
		transform.parent = null;
	}
	

	void Update () {

		if (!attack) {
			transform.position = bossjoker.position+new Vector3(0,0.5f);
		} else {
			transform.position += Vector3.right * speed * Time.deltaTime *5;
			if (transform.position.x>15f) {
				attack = false;
			}
		}
		transform.RotateAround (transform.position, new Vector3 (0f, 0f, 3f), 1f);
	}


	public void AttackMode(){
		attack = true;
	}

}
