/*
 * Lets a monster absorb player weapons that touch it: qualifying weapons are destroyed, an absorb
 * effect appears above the object's root, and the linked monster plays a defense reaction.
 */
using UnityEngine;

public class AbsorbWeapon : MonoBehaviour {

	public MonsterFather monster;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D c){
		if (c.CompareTag ("Weapon")) {
			WeaponInit wi = c.GetComponent<WeaponInit> ();
			if(wi==null){
				return;
			}
			// A weapon whose fire effect is currently active is left alone and keeps flying.
			if(wi.fireEffect!=null&&wi.fireEffect.activeSelf){
				return;
			}
			// Only weapons without passAtt and with att under 100 are absorbed; for example, att
			// 99 is absorbed and att 100 is not.
			if(!wi.passAtt&&wi.att<100){
				if(wi.wt==WeaponType.BOOMERANGRETURN){
					Shoot shoot = null;
					switch(wi.controller){
					case JoyControl.P1:
						shoot = GameManager.playerObj.GetComponent<Shoot>();
						break;
					case JoyControl.P2:
						shoot = GameManager.playerObj2p.GetComponent<Shoot>();
						break;
					}
					if(shoot.GetComponent<PlayerAttribute>().hp>0){
					}
				}

				// The loop climbs to the topmost parent, so the effect spawns one unit above the
				// whole monster rather than above this trigger child.
				Transform tParent = transform;
				while(tParent.parent){
					tParent = tParent.parent;
				}

				EffectManager.initPref(EffectEnum.E_Absorb,tParent.position+new Vector3(0,1));
				GameObject.Destroy(c.gameObject);
				// The defense reaction is skipped during att_02 so that attack is not interrupted,
				// and idle is queued to loop once defense ends.
				if(monster&&monster.currentAnimation!="att_02"){
					monster.SetAnimation("defense",false);
					monster.AddAnimation("idle",true);
				}
			}
		}
	}
}
