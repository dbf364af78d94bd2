/*
 * Drives a player's Spine skeleton and the weapon it carries. Awake reads the saved role and shows
 * only the matching skeleton. It also resolves the equipped weapon, hands its bullet prefab and
 * sound to Shoot, and registers the object in GameManager for P1 or P2. Start attaches the weapon
 * art, marks the weapon in the UI and subscribes HandleEvent, which turns shooting events in the
 * animations into Shoot calls. It then applies the try-mode or AI-fight overrides and starts the
 * idle loop. SetAnimation records the played name in currentAnimation, and changeWeapon reads that
 * field, so weapon swaps only succeed while idle.
 */
using UnityEngine;
using System.Collections;
using Spine;

//玩家动画控制
public class PlayerAnimation : MonoBehaviour {
	public Defense dtype;
	public JoyControl controller;//玩家不同 角色可能是区分到摇杆
	public string currentAnimation = string.Empty;//现在正在播放的什么动作
	
	public AtlasAsset[] atlasAssets;//所有的图集
	private AtlasRegionAttacher atalasregionAttacher;
	public weaponInfo weaponinfo;
	public Role roleinfo;
	
	private Shoot shoot;
	public SkeletonAnimation[] roleSkeletons;//全部角色动画 数量和主表一致
	private SkeletonAnimation skeletonAnimation;
	public UIControl uicontrol;
	
	private int nowroleid;
	
	private bool first = true;

	private void Awake()
    {
		roleinfo = Global.foodielocation.getRoleInfo(Global.savedata.account.role);
		for (int i = 0; i < roleSkeletons.Length; i++) {
			// Skeleton index i corresponds to role id i+1, e.g. role id 3 activates
			// roleSkeletons[2] and hides the others.
			if(i == roleinfo.id-1){
				roleSkeletons[i].gameObject.SetActive(true);
				skeletonAnimation = roleSkeletons[i];
				atalasregionAttacher = roleSkeletons[i].GetComponent<AtlasRegionAttacher>();
			}else{
				roleSkeletons[i].gameObject.SetActive(false);
			}
		}
		// These per-player role ids are what ifcanchange compares against in two-player modes.
		if(controller == JoyControl.P1) GameManager.nowRoleIDP1 = roleinfo.id; else GameManager.nowRoleIDP2 = roleinfo.id;
		
		shoot = GetComponent<Shoot>();
		
		//根据存档加载装备
		if(GameManager.nowWeaponID==0){
			weaponinfo = Global.foodielocation.getWeaponInfo(Global.savedata.GetFirstWeaponID());
			GameManager.nowWeaponID = Global.savedata.GetFirstWeaponID();
		}else{
			// The saved weapon list is comma-separated ids, e.g. "1,4,7": a current id of 4 is
			// kept, while 5 falls back to the first weapon. Each entry must parse as an int.
			string[] strs22 = Global.savedata.account.weapon.Split(',');

			bool isIn = false;
			for (int i = 0; i < strs22.Length; i++) {
				if (int.Parse(strs22[i])==GameManager.nowWeaponID) {
					isIn = true;
					break;
				}
			}
			if(isIn){
				weaponinfo = Global.foodielocation.getWeaponInfo(GameManager.nowWeaponID);
			}else{
				weaponinfo = Global.foodielocation.getWeaponInfo(Global.savedata.GetFirstWeaponID());
				GameManager.nowWeaponID = Global.savedata.GetFirstWeaponID();
			}
		}
		
		// The bullet prefab is looked up by name under Resources/Prefabs/Bullet; the cast gives
		// null if no GameObject is found.
		shoot.bullet = Resources.Load("Prefabs/Bullet/"+weaponinfo.bullet) as GameObject;
		shoot.shootsound = weaponinfo.sound;
		if(controller == JoyControl.P1){
			GameManager.playerObj = gameObject;
		}else{
			GameManager.playerObj2p = gameObject;
		}
		
		nowroleid = 0;
		
		// When the AI fight swaps stances, P1 is placed at x -6.6 with a negative x scale, so it
		// is drawn mirrored, and P2 at x 6 with normal scale.
		if(GameManager.gamemode == GameMode.AIFLGHT && GameManager.pvpChangeStance){
			if(controller == JoyControl.P1){
				transform.localPosition = new Vector3(-6.6f,0,0);
				transform.localScale = new Vector3(-0.4f,0.4f,0.4f);
			}
			if(controller == JoyControl.P2){
				transform.localPosition = new Vector3(6f,0,0);
				transform.localScale = new Vector3(0.4f,0.4f,0.4f);
			}
		}
	}
	
	void Start () {
		// currentAnimation is still empty here, so changeWeapon's idle check passes and the
		// attachment is applied.
		changeWeapon(weaponinfo.id,false);
		
		
		//在uicontrol里让相应的装备显示选择状态
		string[] strs22 = Global.savedata.account.weapon.Split(',');
		// num1 is the weapon's position in the saved list, defaulting to 0 when the id is absent.
		int num1 = 0;
		for (int i = 0; i < strs22.Length; i++) {
			if (int.Parse(strs22[i])==weaponinfo.id) {
				num1 = i;
				break;
			}
		}
		uicontrol = GameObject.FindWithTag("UIControl").GetComponent<UIControl>();
		uicontrol.updateGameEquipChoose (num1);
		
		
		//刷新
		skeletonAnimation.GetComponent<SkeletonRenderer>().Reset();
		// Every skeleton gets the handler, hidden ones included, so events still reach Shoot after
		// changeRole switches skeletons. The colour is written to the shared material, which
		// affects every renderer using it.
		for (int i = 0; i < roleSkeletons.Length; i++) {
			roleSkeletons[i].state.Event += HandleEvent;
			roleSkeletons[i].GetComponent<Renderer>().sharedMaterial.color = new Color32((byte)128,(byte)128,(byte)128,(byte)255);
		}
		
		// Only DOWN and UP maps start the ready-go sequence, and only when the UI allows
		// normal-mode updates.
		if(GameManager.maptype!=MapType.BOSS){
			switch(GameManager.maptype){
			case MapType.DOWN:
				if(!uicontrol.isCanNormalModeUpdate){
				}else{
					startgame ();
				}
				break;
			case MapType.UP:
				if(!uicontrol.isCanNormalModeUpdate){
				}else{
					startgame ();
				}
				break;
			default:
				break;
			}
		}
		
		// The trial weapon is applied with tryweapon true, which sets shoot.tryweapon and makes
		// later changeWeapon calls return false.
		if(GameManager.gamemode == GameMode.TRY){
			changeRole(GameManager.tryroleid);
			changeWeapon(GameManager.tryWeaponID,true);//试用武器
		}
		
		if(GameManager.gamemode == GameMode.AIFLGHT && controller==JoyControl.P2){
			changeRole(GameManager.pvpCurrentRoleID);
			// Random.Range with ints excludes the upper bound, so id falls in 1..weapons.Count.
			int id = Random.Range(1,Global.foodielocation.weapons.Count+1);
			changeWeapon(id,true);
		}
		
		SetAnimation (weaponinfo.idle,true);
	}
	
	//开始游戏，要等待ready go特效进入，玩家才返回游戏
	public void startgame(){
		StartCoroutine (waitReadyGo());
	}
	/// <summary>
	/// After a one-second delay the ready-go prefab is parented to the UI root at unit scale and
	/// zero local position.
	/// </summary>
	private IEnumerator waitReadyGo(){ 
		yield return new WaitForSeconds(1f);
		
		GameObject init = Instantiate(Resources.Load("Prefabs/UI/readygo"))as GameObject;
		init.transform.parent = uicontrol.transform;
		init.transform.localScale=Vector3.one;
		init.transform.localPosition = Vector3.zero;
	}
	
	//刷新动画
	public void changeSkin(string n){
		// Reset rebuilds the skeleton state, so the event handler is added again after it; it is
		// removed first so each skeleton keeps a single handler.
		if(skeletonAnimation.initialSkinName!=n){
			skeletonAnimation.initialSkinName = n;
			skeletonAnimation.Reset();
			 for (int i = 0; i < roleSkeletons.Length; i++) {
				roleSkeletons[i].state.Event -= HandleEvent;
				roleSkeletons[i].state.Event += HandleEvent;
			}
		}
	}
	
	/// <summary>
	/// n must name an animation in the active skeleton's data; FindAnimation gives null for an
	/// unknown name, and reading Duration would then throw.
	/// </summary>
	public float getAnimationLength(string n){
		Spine.Animation anima = skeletonAnimation.skeleton.Data.FindAnimation(n);
		return anima.Duration;
	}
	
	public bool changeWeapon(int id,bool tryweapon){
		// Once a trial weapon is set, no weapon change goes through.
		if(shoot.tryweapon){
			Debug.Log ("试用武器时不能换其他武器");
			return false;
		}
		// Swaps are refused mid-action, e.g. while "shoot" plays this returns false and nothing
		// changes.
		if(currentAnimation!="idle"&&currentAnimation!="idle2"&&currentAnimation!="idle3"&&currentAnimation!=string.Empty){
			return false;
		}
		
		weaponinfo = Global.foodielocation.getWeaponInfo(id);
		shoot.bullet = Resources.Load("Prefabs/Bullet/"+weaponinfo.bullet) as GameObject;
		shoot.changeWeapon();
		// atlasasset is a 1-based index, e.g. 2 selects atlasAssets[1]. Only the first
		// attachment's slot and region are replaced, and the renderer is reset so they show.
		if(atalasregionAttacher!=null&&weaponinfo.atlasasset-1<atlasAssets.Length){
			atalasregionAttacher.atlasAsset = atlasAssets[weaponinfo.atlasasset-1];
			atalasregionAttacher.attachments[0].slot = weaponinfo.slot;
			atalasregionAttacher.attachments[0].region = weaponinfo.region;
			skeletonAnimation.GetComponent<SkeletonRenderer>().Reset();
			skeletonAnimation.state.Event += HandleEvent;
			SetAnimation(weaponinfo.idle,true);
		}
		
		
		
		
		// The trial flag and the 5-second counter are set even when the attachment step above was
		// skipped.
		shoot.tryweapon = tryweapon;
		shoot.timeCounting = 5f;
		
		return true;
	}
	
	//@params id 角色ID
	public void changeRole(int id){
		// Clearing first stops chooserightRole from resetting nowroleid to 1 afterwards.
		nowroleid = id;
		first = false;
		for (int i = 0; i < roleSkeletons.Length; i++) {
			if(i == id-1){
				roleSkeletons[i].gameObject.SetActive(true);
				skeletonAnimation = roleSkeletons[i];
				atalasregionAttacher = roleSkeletons[i].GetComponent<AtlasRegionAttacher>();
			}else{
				roleSkeletons[i].gameObject.SetActive(false);
			}
		}
		if(controller == JoyControl.P1) GameManager.nowRoleIDP1 = id; else GameManager.nowRoleIDP2 = id;
	}
	
	/// <summary>
	/// Shooting events fire Shoot. For "shoot" and "shoot_bow", one named weapon runs the shoothxb
	/// coroutine instead of a single shot. Skill and reload events do nothing.
	/// </summary>
	void HandleEvent (Spine.AnimationState state, int trackIndex, Spine.Event e) {
        switch(e.Data.Name){
            case "skill_hero_1":
                break;
            case "skill_hero_2":
                break;
            case "skill_hero_3":
                break;
            case "skill_hero_4":
                break;
            case "skill_hero_5":
                break;
            case "shoot_magic":
                shoot.shoot();
                break;
            case "shoot_pao":
				shoot.shoot();
                break;
            case "shoot_boom":
				shoot.shoot();
                break;
            case "shoot_gun":
				shoot.shoot();
                break;
            case "reload":
            	break;
            case "shoot_bow":
            case "shoot":
				if(weaponinfo.name == "摇滚天王"){
					StartCoroutine(shoot.shoothxb());
				}else{
					shoot.shoot();
				}
                break;
        }
    }

	/// <summary>
    /// 左滑动切换角色
    /// </summary>
    public void chooseleftRole(){
		// Steps down through role ids until it finds one the save marks as owned (getRole(...).id
		// not 0). Below 1 it wraps and scans the role table from the end. E.g. with roles 1..5 and
		// only 1 and 5 owned, from 3 it picks 1, and from 1 it wraps to 5.
		int targetId = nowroleid;
		int angle = 1;
		bool isIn = true;
		while(isIn){
			if(nowroleid-angle>0){
				if(Global.savedata.getRole(nowroleid-angle).id!=0){
					targetId = nowroleid-angle;
					if (ifcanchange(targetId)) {
						break;
					}
				}
			}else{
				for (int i = Global.foodielocation.roles.Count-1; i >=0 ; i--) {
					if(Global.savedata.getRole(Global.foodielocation.roles[i].id).id!=0){
						targetId = Global.foodielocation.roles[i].id;
						if (ifcanchange(targetId)) {
							isIn = false;
							break;
						}
					}
				}
			}
			angle++;
		}
		
		changeRole(targetId);
	}
	/// <summary>
    /// 右滑动切换角色
    /// </summary>
	public void chooserightRole(){
		// Awake leaves nowroleid at 0, so the first right swipe counts from role 1.
		if(first){
			nowroleid = 1;
			first = false;
		}
		
		int targetId = nowroleid;
		int angle = 1;
		bool isIn = true;
		while(isIn){
			// Past the last role the search wraps to the start of the role table, e.g. from 5 of 5
			// it scans from roles[0].
			if(nowroleid+angle<=Global.foodielocation.roles.Count){
				if(Global.savedata.getRole(nowroleid+angle).id!=0){
					targetId = nowroleid+angle;
					if (ifcanchange(targetId)) {
						break;
					}
				}
			}else{
				for (int i = 0; i < Global.foodielocation.roles.Count; i++) {
					if(Global.savedata.getRole(Global.foodielocation.roles[i].id).id!=0){
						targetId = Global.foodielocation.roles[i].id;
						if (ifcanchange(targetId)) {
							isIn = false;
							break;
						}
					}
				}
			}
			angle++;
		}
		
		changeRole(targetId);
	}

	private bool ifcanchange(int id){
		//选的和1P or 2P 一样
		if (id == 1) {
			//没有问题
			return true;
		}else{
			if (GameManager.gamemode == GameMode.INFINITE2P||GameManager.gamemode == GameMode.LOCALFLGHT) {
				switch (controller) {
				case JoyControl.P1:
					if (id == GameManager.nowRoleIDP2) {
						return true;
					}
					break;

				case JoyControl.P2:
					if (id == GameManager.nowRoleIDP1) {
						return true;
					}
					break;
				}
			}
			return true;
		}
	}
	
	
	/// <summary>
	/// Track 0's real animation is copied back each frame, so queued AddAnimation transitions show
	/// up in currentAnimation. This only happens when the current level is not 0.
	/// </summary>
	void Update () {
		if(skeletonAnimation.state.GetCurrent (0)!=null&&GameManager.currentLevel!=0){
			currentAnimation = skeletonAnimation.state.GetCurrent (0).Animation.Name;
		}
	}
	
	/// <summary>
	/// The name is stored immediately, so changeWeapon and LoseHp see it before the next Update.
	/// </summary>
	public void SetAnimation(string anim, bool loop){
		skeletonAnimation.state.SetAnimation(0, anim, loop);
		currentAnimation = anim;
	}
	/// <summary>
	/// Plays "appear" in a loop, then after 1.5 s queues "idle" and shows the player's speech line;
	/// wolfGoAway follows the same sequence with a different line.
	/// </summary>
	private IEnumerator wolfComing(){
		SetAnimation("appear", true);
		yield return new WaitForSeconds(1.5f);
		AddAnimation("idle", true,0f);
		uicontrol.InitPlayerTalk("狼来啦！！",true);
	}
	private IEnumerator wolfGoAway(){
		SetAnimation("appear", true);
		yield return new WaitForSeconds(1.5f);
		AddAnimation("idle", true,0f);
		uicontrol.InitPlayerTalk("狼逃走啦！！",true);
	}
	
	//需要把武器隐藏
	public void HideWeapon(string a){
		//无武器
		atalasregionAttacher.attachments[0].region = "point";
		skeletonAnimation.GetComponent<SkeletonRenderer>().Reset();
		SetAnimation(a,true);
	}
	
	
	
	public void AddAnimation(string anim, bool loop,float delay){
		// Queues the animation on track 0 after the current one, starting delay seconds later.
		skeletonAnimation.state.AddAnimation(0, anim, loop,delay);
	}
}
