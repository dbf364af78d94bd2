/*
 * Runs a destructible obstacle whose hp comes from the obstacleInfo for id, scaled by the current
 * level. LoseHp subtracts damage, clamps hp at 0 and plays hurt feedback. Update mirrors hp on
 * hpSlider. Once hp reaches 0, it either plays the Spine "dead" animation, whose "dead" event
 * later destroys the object, or destroys it at once. It then removes the obstacle from
 * GameControl.obstacles and passes info.point to gamecontrol.InitPoint.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine;

public class Obstacle : MonoBehaviour {

	// Use this for initialization
	public SkeletonAnimation skeletonAnimation;
	public int id;                        
	string animationName = string.Empty;
	obstacleInfo info;
	int hp;
	int maxhp;
	public MonsterHp hpSlider;
	public GameControl gamecontrol;
	public Transform pointPos;
	void Start () {
		LoadAttribute();
		if (skeletonAnimation) {
			skeletonAnimation.state.Event += new Spine.AnimationState.EventDelegate(HandleEvent);
		}
	}

	void HandleEvent (Spine.AnimationState state, int trackIndex, Spine.Event e) {
		switch (e.Data.name)
		{
		case "dead":
			Destroy(gameObject);
			Destroy(hpSlider.gameObject);
			AudioSource.PlayClipAtPoint(SoundsManager.getByName(info.sound), transform.position);
			EffectManager.initPref(EffectEnum.E_Firehit, transform.position);	
			break;
		}
	}
	void Update () {
		if (hpSlider) {
			hpSlider.SetSliderValue ((float)hp/(float)maxhp);
		}

		// The animationName check keeps the skeleton path from repeating; without a skeleton, the
		// deferred Destroy stops any further Update.
		if (hp <= 0 && animationName != "dead") {
			if (skeletonAnimation) {
				skeletonAnimation.state.SetAnimation (0, "dead", false);
				animationName = "dead";
			} else {
				Destroy(gameObject);
				Destroy(hpSlider.gameObject);
				AudioSource.PlayClipAtPoint(SoundsManager.getByName(info.sound), transform.position);
				EffectManager.initPref(EffectEnum.E_Firehit, transform.position);	
			}
			GameControl.obstacles.Remove(this);
			Debug.Log("----Obstacle------");
			gamecontrol.InitPoint(GameManager.WorldToUI(pointPos.position),GameManager.WorldToUI(transform.position),Color.green,info.point,false,JoyControl.NONE);
		}
	}
	public void LoseHp(int value){
		hp-=value;

		if (skeletonAnimation) {
			skeletonAnimation.state.SetAnimation(0, "hurt", false);
			skeletonAnimation.state.AddAnimation (0,"idle",true,0);
		}
		if(hp<0) hp=0;
		EffectManager.initPref(EffectEnum.E_Pickitem,GameManager.WorldToUI(transform.position));
		AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.combo1),transform.position);
	}
	private void LoadAttribute(){
		info =Global.foodielocation.getObstacleInfo (id);

		hp = info.hp;

		SetupDiff ();
	}
	private void SetupDiff(){
		// Integer division sets the step: at level 7, 7/5 = 1, so the factor is 1 + 6 * 0.3 = 2.8
		// and hp 100 becomes 280; below level 5 the step is 0.2 per level.
		hp = maxhp = Mathf.FloorToInt(hp * (1 + (GameManager.currentLevel - 1) * (0.2f + GameManager.currentLevel/5 * 0.1f)));
	}
}
