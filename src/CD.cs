/*
 * Cooldown for a named skill: update adds deltaTime, canUse is true once the total strictly
 * exceeds cdTime, and UseSkill resets it to zero.
 */
using UnityEngine;

public class CD{
	public string skillName;
	public float att;
	private float timeCounting;
	public float cdTime;
	public CD(string n ,float cdt ,float a){
		skillName = n;
		cdTime = cdt;
		att = a;
	}
	public void update(){
		timeCounting += Time.deltaTime;
	}

	public bool canUse(){
		if(timeCounting > cdTime)
			return true;
		else
			return false;
	}
	public void UseSkill(){
		timeCounting = 0;
	}

}
