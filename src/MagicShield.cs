/*
 * Works as a one-hit shield: a MonsterWeapon or MonsterWeaponN trigger destroys both the
 * projectile and the shield.
 */
using UnityEngine;

public class MagicShield : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter2D (Collider2D c) {
		switch(c.tag)
		{
		case "MonsterWeapon":
		case "MonsterWeaponN":
			Destroy(c.gameObject);
			Destroy(gameObject);
			break;
		}
	}
}
