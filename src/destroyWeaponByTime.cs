/*
 * After time seconds calls destroySelf on this object's WeaponInit, or does nothing if there is
 * none.
 */
using UnityEngine;
using System.Collections;

public class destroyWeaponByTime : MonoBehaviour {
	public float time = 1f;
	private WeaponInit weapon;
	// Use this for initialization
	void Start () {
		weapon = GetComponent<WeaponInit>();
		StartCoroutine(destroyself());
	}
	
	IEnumerator destroyself()
	{
		yield return new WaitForSeconds(time);
		if (weapon)
		{
			weapon.destroySelf();
		}
	}
}
