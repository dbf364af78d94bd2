/*
 * Runs a pet that follows a player and shoots at monsters. Start disables the pet on level 0, and
 * disables a P2 pet outside AIFLGHT. Otherwise it loads the pet's stats, from save data for P1 or
 * at random for P2, and shows the matching Spine child. Update keeps the pet on the player and,
 * every 0.1 seconds while GAMING, starts the attack animation when a monster is present and the
 * cooldown is ready. The bullet is spawned later, when the Spine animation raises its attack event
 * and HandleEvent calls Attack.
 */
using UnityEngine;
using Spine;
using System.Collections.Generic;

public class PlayerPet : MonoBehaviour {
	public JoyControl controller;
	private List<SkeletonAnimation> petsList = new List<SkeletonAnimation>();
	private SkeletonAnimation skeletonanimationUse;

	private Transform playerTransform;
	private GameControl gamecontrol;
	private Transform shootpos; 
	private string bulletname;
	private Transform bulletObj;

	private PetUpdate petupdateAllInfo;
	private petBag petbagInfo;
	private Pet petinfo;

	private CD petCd;
	private float checktimecounting;

	private MonsterFather mf;
	
	private static Dictionary<string,int> oc;
	void Awake () {
	}
	void Start () {
		if(GameManager.currentLevel == 0){
			gameObject.SetActive(false);
			return;
		}
		// Children with SkeletonAnimation are collected in hierarchy order. ShowPetByID maps pet
		// id n to index n-1.
		foreach(Transform child in transform){
			if(child.GetComponent<SkeletonAnimation>()){
				petsList.Add(child.GetComponent<SkeletonAnimation>());
			}
		}
		string playertag = string.Empty;
		if(controller == JoyControl.P1){
			playertag = "Player";
		}else if(controller == JoyControl.P2){
			if(GameManager.gamemode != GameMode.AIFLGHT){
				gameObject.SetActive(false);
				return;
			}
			// A P2 pet is mirrored by negating its x scale, which also mirrors the shootPos child.
			playertag = "Player2P";
			//宠物需要设置一个空子来表示宠物发射子弹的位置 然后设置宠物翻转
			transform.localScale = new Vector3(transform.localScale.x * -1,transform.localScale.y,transform.localScale.z);
		}
		playerTransform = GameObject.FindWithTag(playertag).transform;
		gamecontrol = GameObject.Find("GameControl").GetComponent<GameControl>();
		// shootPos is the spawn point for the bullets of both Attack methods.
		shootpos = transform.FindChild("shootPos");
		LoadAttribute ();
		ShowPetByID(petinfo.id);
	}

	private void LoadAttribute(){
		if(controller == JoyControl.P1){
			petinfo = Global.foodielocation.getPetInfo (Global.savedata.account.pet);
			petbagInfo = Global.savedata.getPet (Global.savedata.account.pet);
			petupdateAllInfo = Global.foodielocation.getPetUpAllInfo (petbagInfo.id); 
		}else if(controller == JoyControl.P2){
			SetPetP2RandomAttribute();
		}
		// The player's PlayerAttribute receives the same upgrade record. Only P1 adds the pet's
		// coin bonus.
		playerTransform.GetComponent<PlayerAttribute>().petupdateInfo = petupdateAllInfo;
		if(controller == JoyControl.P1){
			GameManager.AddCoinPercent(petupdateAllInfo.coinaddpercent);
		}

		// The cooldown is built from the pet's interval and attack. Update ticks it and checks
		// canUse before each attack.
		petCd = new CD (string.Empty, petupdateAllInfo.interval, petupdateAllInfo.att);
		bulletname = petinfo.bullet;
		//星星 p1p2一样 只是它能发射两种flag
		if(bulletname == "petBullet04" && controller == JoyControl.P2){
			// P2 uses its own prefab in place of petBullet04. The prefab is loaded by name from
			// Resources/Prefabs/Bullet/.
			bulletname = "petBullet04P2";
		}
		bulletObj = Resources.Load<Transform> ("Prefabs/Bullet/" + bulletname);
	}
	
	private void SetPetP2RandomAttribute(){
		// A random pet is chosen with a random level per stat. Integer Random.Range excludes
		// maxLevel, so each level runs from 1 to maxLevel - 1.
		petinfo = Global.foodielocation.pets[Random.Range(0, Global.foodielocation.pets.Count)];
		petbagInfo.id = petinfo.id;
		petbagInfo.attlevel = Random.Range(1,petinfo.maxLevel);
		petbagInfo.intervallevel = Random.Range(1,petinfo.maxLevel);
		//混沌牛 星星特殊属性
		if(petinfo.id == 1 || petinfo.id == 3 || petinfo.id == 5){
			petbagInfo.hplevel = Random.Range(1,petinfo.maxLevel);
			switch (petinfo.id) {
				case 3:
					petbagInfo.critlevel = Random.Range(1,petinfo.maxLevel);
					break;
				case 5:
					petbagInfo.deflevel = Random.Range(1,petinfo.maxLevel);
					break;
				default:
					break;
			}
		}else if(petinfo.id == 2 || petinfo.id == 4){
			petbagInfo.coinlevel = Random.Range(1,petinfo.maxLevel);
			switch(petinfo.id){
			case 4:
				petbagInfo.attpercentlevel = Random.Range(1,petinfo.maxLevel);
				break;
			default:break;
			}
			
		}
		// Each stat is read from the upgrade table at its own rolled level, so one pet can mix,
		// for example, attack level 3 with interval level 1.
		PetUpdate p = new PetUpdate();
		p.att = Global.foodielocation.getPetUpInfo(petbagInfo.id,petbagInfo.attlevel).att;
		p.interval = Global.foodielocation.getPetUpInfo(petbagInfo.id,petbagInfo.intervallevel).interval;
		if(petbagInfo.id == 1 || petbagInfo.id == 3 || petbagInfo.id == 5){
			p.hpaddpercent = Global.foodielocation.getPetUpInfo(petbagInfo.id,petbagInfo.hplevel).hpaddpercent;
			switch (petbagInfo.id) {
				case 3:
					p.critaddpercent = Global.foodielocation.getPetUpInfo(petbagInfo.id,petbagInfo.critlevel).critaddpercent;
					break;
				case 5:
					p.defaddpercent = Global.foodielocation.getPetUpInfo(petbagInfo.id,petbagInfo.deflevel).defaddpercent;
					break;
				default:
					break;
			}
		}else{
			p.coinaddpercent = Global.foodielocation.getPetUpInfo(petbagInfo.id,petbagInfo.coinlevel).coinaddpercent;
			switch(petbagInfo.id){
			case 4:
				p.attaddpercent = Global.foodielocation.getPetUpInfo(petbagInfo.id,petbagInfo.attlevel).attaddpercent;
				break;
			default:break;
			}
		}
		petupdateAllInfo = p;
	}
	
	////Receive events from the .anim
	void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e) {
		// Only the attack event is handled. Pet 2 uses the overload that takes a monster, and
		// every other pet uses the plain Attack.
		switch (e.Data.name) {
		//Check the event name.
		case "attack":
			if(petinfo.id == 2){
				Attack(mf);
			}else{
				Attack();
			}
			break;
		default:
			break;
		}
	}
	public void Hide () {
		this.gameObject.SetActive(false);
	}
	void Update () {
		//宝宝跟随主角移动
		petCd.update();
		// The position is copied every frame, so the pet stays on the player.
		transform.position = playerTransform.position;
		checktimecounting += Time.deltaTime;
		//宝宝发射子弹限制
		if(GameManager.gameproduce == GameProduce.GAMING && checktimecounting > 0.1f){
			checktimecounting = 0;
			//当场上有怪物冷却完毕发射子弹
			if (gamecontrol.nearestMonsters().Count > 0 && petCd.canUse()) {
				// The cooldown is consumed when the animation starts, not when the bullet spawns.
				// Idle is queued to loop after the one-shot attack, with a delay argument of 1.
				petCd.UseSkill();
				skeletonanimationUse.state.SetAnimation (0, "attack", false);
				skeletonanimationUse.state.AddAnimation(0, "idle", true, 1);
			}
		}
	}
	
	
	private void Attack() {
		GameObject bulletItem;
		
		// The bullet comes from GameControl's pool when a pool exists for this prefab. Otherwise a
		// fresh copy is instantiated at shootPos.
		if( gamecontrol.pool.GetPrefabPool(bulletObj) != null)
			bulletItem = gamecontrol.pool.Spawn(bulletname, shootpos.position, bulletObj.rotation).gameObject;
		else
			bulletItem = GameObject.Instantiate(bulletObj.gameObject,shootpos.position,bulletObj.rotation) as GameObject;
		WeaponInit bulletWeapon = bulletItem.GetComponent<WeaponInit>();
		bulletWeapon.controller = controller;
		bulletWeapon.attID = 666;
		bulletWeapon.castleBullet = false;
		bulletWeapon.att = petupdateAllInfo.att;
		bulletWeapon.canShoot = true;
		if(bulletWeapon.audio){
			bulletWeapon.audio.playOnAwake = true;
		}
		// Star bullets are parented to the pet so they move with it.
		if(bulletWeapon.wt == WeaponType.STAR){
			bulletWeapon.transform.parent = transform;
		}
		// P2 bullets get their direction reversed by ChangeDirecition after setup.
		if(controller == JoyControl.P2){
			bulletWeapon.ChangeDirecition();
		}
	}
	
	public void Attack(MonsterFather monster) {
		GameObject bulletItem;
		
		if( gamecontrol.pool.GetPrefabPool(bulletObj) != null)
			bulletItem = gamecontrol.pool.Spawn(bulletname, shootpos.position, bulletObj.rotation).gameObject;
		else
			bulletItem = GameObject.Instantiate(bulletObj.gameObject,shootpos.position,bulletObj.rotation) as GameObject;
		WeaponInit bulletWeapon = bulletItem.GetComponent<WeaponInit>();
		bulletWeapon.controller = controller;
		// Gravity is turned off, and the x direction grows with distance from x = 3. For example,
		// a shootPos at x = 1 gives -5000 × 2 = -10000, while y keeps the prefab's value.
		bulletWeapon.useGravity = false;
		float x = Mathf.Abs(shootpos.position.x - 3);
		bulletWeapon.direction = new Vector2(-5000*x,bulletWeapon.direction.y)/1;
		bulletWeapon.att = petupdateAllInfo.att;
		bulletWeapon.canShoot = true;
		if(controller == JoyControl.P2){
			bulletWeapon.ChangeDirecition();
		}
	}
	
	private void ShowPetByID(int id){
		for(int i=0;i<petsList.Count;i++){
			if(i == id-1){
				petsList[i].gameObject.SetActive(true);
				// The chosen skeleton is reset and HandleEvent is subscribed to its events, which
				// is what triggers Attack.
				this.skeletonanimationUse = this.petsList[i];
				this.skeletonanimationUse.Reset();
				this.skeletonanimationUse.state.Event += HandleEvent;
			}else{
				petsList[i].gameObject.SetActive(false);
			}
		}
	}
}
