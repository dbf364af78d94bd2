/*
 * Shows the mount chosen for a player and applies its effects. These are score and coin bonuses at
 * load, a one-time defence shield when play starts, or a one-time revive when the player's hp
 * reaches zero. P1 takes its mount from save data, and any other controller gets a random mount
 * with random upgrade levels. Update fires the shield or the revive at most once until ResetBuff
 * clears the flags.
 */
using UnityEngine;
using Spine;
using System.Collections.Generic;

public class PlayerMount : MonoBehaviour {
	public JoyControl controller;
	private List<SkeletonAnimation> mountsSpineList = new List<SkeletonAnimation>();
	
	private GameControl gamecontrol;
	private UIControl uicontrol;
	private Mount mountinfo;
	private MountUpdate mountupdateAllinfo;
	private MountBag mountbag;
	private PlayerShip playership;
	private PlayerAttribute targetPlayerattribute;
	
	private bool hadUseReliveBuff;
	private bool hadAddDefBuff;
	private float bufftime;
	void Awake () {
		uicontrol = GameObject.FindGameObjectWithTag("UIControl").GetComponent<UIControl>();
		playership = GameObject.FindGameObjectWithTag("PlayerShip").GetComponent<PlayerShip>();
		gamecontrol = GameObject.FindGameObjectWithTag("GameControl").GetComponent<GameControl>();
		// Child SkeletonAnimation components are collected in hierarchy order. ShowMountByID
		// relies on that order matching the mount ids.
		foreach(Transform child in transform){
			if(child.GetComponent<SkeletonAnimation>()){
				mountsSpineList.Add(child.GetComponent<SkeletonAnimation>());
			}
		}
		// The target player is found by tag, so the Player or Player2P object must be findable
		// when this Awake runs.
		if(controller == JoyControl.P1){
			targetPlayerattribute = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerAttribute>();
		}else if(controller == JoyControl.P2){
			targetPlayerattribute = GameObject.FindGameObjectWithTag("Player2P").GetComponent<PlayerAttribute>();
		}
	}
	void Start () {
		LoadAttribute();
		ShowMountByID(mountinfo.id);
		//特殊坐骑 风筝 速度增加
		if(mountinfo.id == 2){
			playership.Hprecover *= 2;
		}
	}
	
	private void LoadAttribute(){
		if(controller == JoyControl.P1){
			mountinfo = Global.foodielocation.getMountInfoById(Global.savedata.account.mount);
			mountbag = Global.savedata.getMount(Global.savedata.account.mount);
			mountupdateAllinfo = Global.foodielocation.getMountUpAllInfo(mountbag.id);
		}else{
			// A non-P1 mount is picked at random, with separate random levels for the coin and
			// score bonuses. Integer Random.Range excludes its upper bound, so levels run from 1
			// to maxLevel - 1.
			mountinfo = Global.foodielocation.mounts[Random.Range(0, Global.foodielocation.mounts.Count)];
			mountbag.id = mountinfo.id;
			mountupdateAllinfo.coinaddpercent = Global.foodielocation.getMountUpInfo(mountinfo.id,Random.Range(1,mountinfo.maxLevel)).coinaddpercent;
			mountupdateAllinfo.scoreaddpercent = Global.foodielocation.getMountUpInfo(mountinfo.id,Random.Range(1,mountinfo.maxLevel)).scoreaddpercent;
		}
		// The score bonus is credited to this controller, while the coin bonus is added for either
		// controller.
		GameManager.AddScorePercent(mountupdateAllinfo.scoreaddpercent, controller);
		GameManager.AddCoinPercent(mountupdateAllinfo.coinaddpercent);
	}
	
	void Update () {
		// Mounts 3 and 4 get the shield once, on the first frame the game is GAMING. Mount 5
		// revives once, on the first frame the target's hp is 0 or less.
		if(mountinfo.id == 3 || mountinfo.id == 4){
			if(!hadAddDefBuff && GameManager.gameproduce == GameProduce.GAMING){
				hadAddDefBuff = true;
				SuperDefBuff();
			}
		}
		if(mountinfo.id == 5){
			if(!hadUseReliveBuff && targetPlayerattribute.hp <= 0){
				hadUseReliveBuff = true;
				ReliveBuff();
			}
		}
	}
	
	private void ShowMountByID(int id){
		for(int i=0;i<mountsSpineList.Count;i++){
			// Mount ids are 1-based: id 2 activates child index 1 and hides every other child. An
			// id outside the list hides them all.
			if(i == id-1){
				mountsSpineList[i].gameObject.SetActive(true);
			}else{
				mountsSpineList[i].gameObject.SetActive(false);
			}
		}
	}
	
	private void SuperDefBuff(){
		GameObject obj;
		switch(mountbag.id){
		case 3:
			// DestroySelf removes the shield after the mount's skilltime, and bufftime keeps that
			// same duration.
			obj = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/playerSuperDefBuff")) as GameObject;
			obj.transform.parent = targetPlayerattribute.transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = Vector3.one;
			DestroySelf d = obj.GetComponent<DestroySelf>();
			d.time = mountinfo.skilltime;
			d.WaitDestroy = true;
			bufftime = d.time;
			break;
		case 4:
			// The ship shield is only built for P1 outside AIFLGHT. It also sets the ship's
			// GodTime to the skill duration.
			if(controller == JoyControl.P1 && GameManager.gamemode != GameMode.AIFLGHT){
				obj = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/playerShipSuperDefBuff")) as GameObject;
				obj.transform.parent = playership.gameObject.transform;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;
				DestroySelf destroy = obj.GetComponent<DestroySelf>();
				destroy.time = mountinfo.skilltime;
				destroy.WaitDestroy = true;
				playership.GodTime = mountinfo.skilltime;
				bufftime = destroy.time;
			}
			break;
		default:break;
		}
	}
	
	private void ReliveBuff(){
		targetPlayerattribute.Relive();
		playership.Relive();
		ClearMonsterWeapon();
		if(uicontrol){
			uicontrol.Notice("坐骑使用了复活技能");
		}
	}
	
	private void ClearMonsterWeapon(){
		gamecontrol.ClearMonsterWeapon();
	}
	
	
	public void ResetBuff(){
		//如果是P2的坐骑 坐骑特性会在player是否死亡时重置 因为player2p不会获得buff 只有在它死亡时才消失
		if(hadAddDefBuff && gamecontrol!=null && controller == JoyControl.P1){
			switch(mountbag.id){
			case 3:
				// The names end in (Clone) because Unity appends that suffix to objects made by
				// Instantiate, which SuperDefBuff uses.
				if(GameManager.playerObj.transform.FindChild("playerSuperDefBuff(Clone)")){
					Destroy(GameManager.playerObj.transform.FindChild("playerSuperDefBuff(Clone)").gameObject);
				}
				break;
			case 4:
				if(gamecontrol.playership.transform.FindChild("playerShipSuperDefBuff(Clone)")){
					Destroy(gamecontrol.playership.transform.FindChild("playerShipSuperDefBuff(Clone)").gameObject);
				}
				break;
			default:break;
			}
		}
		// Both flags are cleared for either controller, so Update can grant the shield or the
		// revive again.
		hadUseReliveBuff = hadAddDefBuff = false;
	}
}
