/*
 * Runs a battle scene. Awake reads level data from Global.foodielocation according to
 * GameManager.gamemode and preloads monsters, coins and bullets into a PoolManager pool. Start
 * builds the seven spawn lanes and starts music. Each Update hands off to one mode routine (level,
 * boss, single or two-player infinite, fight), which advances gametime, spawns monsters as their
 * times come due, drops timed items and decides win or loss. Spawned monsters get this object as
 * gamecontrol and report back through RemoveMonster, AddDangerMonster, getArrivePos, InitPoint and
 * GetCoin, which feed the kill lists, the scores and the list of monsters that got through. In
 * level mode, missions 2 and 3 are rechecked every frame and scored for good after the win's bonus
 * balloons, when coins and records are saved.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

/// <summary>
/// Spawned monsters hold a reference to this instance in gamecontrol, while the static lists below
/// are shared with any script that reads them through the class.
/// </summary>
public class GameControl : MonoBehaviour  {
	/// <summary>
	/// Awake clears this list, the spawn methods append to it and RemoveMonster drops an entry by
	/// Initnum. Entries can be destroyed objects, which is why noMonsterFly and the DOWN branch of
	/// nearestMonsters test each entry before use.
	/// </summary>
	public static List<MonsterFather> monsters= new List<MonsterFather>();//怪物列表
	public static List<Obstacle> obstacles= new List<Obstacle>();//物件列表
	/// <summary>
	/// Enemy bullets. Entries may become null once destroyed, so the clearing loops walk the list
	/// backwards and drop null entries with RemoveAt. Awake does not clear this list or obstacles.
	/// </summary>
	public static List<MonsterWeapon> monsterweapons= new List<MonsterWeapon>();//怪物子弹列表
	public static List<Balloon> balloons= new List<Balloon>();//气球列表
	/// <summary>
	/// Scene roots are indexed from zero while scene ids are one-based: changeScene(idx) activates
	/// Scenes[idx-1] and deactivates every other one.
	/// </summary>
	public UnityEngine.GameObject[] Scenes;
	public SceneBlack sceneblack;
	/// <summary>
	/// Seven lanes, filled in Start as [0.68+k, 1.58+k] for k = 0..6. A spawned monster walks to
	/// its lane's x2 at the height of monsterPoints[0]. A position number q from monsterposList
	/// selects lane q-1, so q runs 1..7 and 0 asks for a random lane.
	/// </summary>
	private CreateSection[] createSction=new CreateSection[7];//生成怪物的区域
	/// <summary>
	/// Monsters that got through, added by AddDangerMonster. A level is only won when this list is
	/// empty, its size is the MISSMONSTER mission value, and in two-player infinite mode its first
	/// three entries decide the loss.
	/// </summary>
	private List<MonsterFather> monstersDanger=new List<MonsterFather>();//危险的怪物列表
	/// <summary>
	/// Only element 0 is read, and only for its y coordinate, as the height of every spawn target.
	/// </summary>
	public Transform[] monsterPoints=new Transform[3];//生成怪物的区域
	/// <summary>
	/// Balloons start at the y of a randomly chosen point and at an x drawn between points 0 and 2,
	/// so at least three entries are needed.
	/// </summary>
	public Transform[] balloonPoints=new Transform[3];//生成气球的区域
	public PlayerShip playership;//玩家的飞船
	private PlayerMount playermount;//玩家的坐骑
	public AudioClip music;
	public int shipkillNum;
	/// <summary>
	/// Spawn point for level, boss and infinite monsters; in fight modes it is paired with
	/// MonsterType.FLGHTDOWN, while initPosDown is paired with FLGHTUP.
	/// </summary>
	public Transform initPos;
	public Transform initPosDown;

	private UIControl uicontrol;//管理UI
	/// <summary>
	/// In infinite and fight modes it accumulates deltaTime so the monster group roll happens at
	/// most once per second; level modes only reset it.
	/// </summary>
	private float TimeCounting;//计时器
	/// <summary>
	/// Monster names in spawn order, read through initmonsterCount; loadNormallevel and
	/// loadMonsterGroup reorder it together with monsterposList and the spawn times.
	/// </summary>
	private List<string> monsterList=new List<string>();//该怪物列表
	/// <summary>
	/// Lane numbers matching monsterList entry by entry, read through initNumBefore in level
	/// spawns: 1..7 picks createSction[q-1], 0 asks randPos for a lane.
	/// </summary>
	private List<int> monsterposList=new List<int>();//该怪物的位置列表
	private List<string> balloonList=new List<string>();//该气球列表
	/// <summary>
	/// Keyed by spawn number and compared with initNum when a monster is created; a spawn with no
	/// matching key gets "random", which draws from balloonList.
	/// </summary>
	private Dictionary<int,string> balloonassigns=new Dictionary<int, string>();//气球的指定分配 key出生位置  value 分配屏幕 //random代表随机分配
	/// <summary>
	/// Keyed by gametime in seconds; each mode update drops the first due item and removes its key,
	/// so each entry fires once.
	/// </summary>
	private Dictionary<float,FlyItem> timeenergy=new Dictionary<float, FlyItem>();//限定时间掉落的道具
	/// <summary>
	/// The key has two uses: InitFlyMonster compares it with the one-based list position of the
	/// monster being spawned, while the fight-mode spawners treat it as a percentage roll. Either
	/// way a matched entry is removed, so each energy is handed out once.
	/// </summary>
	private Dictionary<int,string> monsterenergy=new Dictionary<int, string>();//怪物掉落的能量
	/// <summary>
	/// Spawn times in gametime seconds; an entry is removed when its monster is created, so the
	/// count left is the number of scheduled spawns still pending.
	/// </summary>
	private List<float> TimeToInit=new List<float>();//怪物初始化的时间列表
	/// <summary>
	/// Player 1 and player 2 combo trackers; Update advances both every frame and they share the
	/// scene's UIControl.
	/// </summary>
	public Combo combo= new Combo();//连击系统
	public Combo combo2P= new Combo();//连击系统
	/// <summary>
	/// One-based serial given to each counted monster as Initnum. RemoveMonster and
	/// RemoveDangerMonster look monsters up by it, and once it exceeds monstertotal no more
	/// scheduled spawns happen.
	/// </summary>
	private int initNum=1;//初始化的怪物编号
	/// <summary>
	/// Bomb balloons made so far by RandomBalloonbomb, capped by levelinfo.boomcount.
	/// </summary>
	private int exploseBalloon;//爆炸气球的数量
	private float balloonTimeCounting;//气球计时器
	public int totalPoint;//分数
	public int p1ToalPoint;//玩家分数
	public int p2ToalPoint;//玩家2分数
	/// <summary>
	/// Divided by levelinfo.monstertotal for the level progress bar; this class only reads it.
	/// </summary>
	public int progressMonsterCount;//怪物前进的数量
	/// <summary>
	/// Index of the next entry in monsterposList, and also the bound below which balloonassigns
	/// keys are passed over; reset to 0 whenever a new level or group is loaded.
	/// </summary>
	private int initNumBefore;//怪物出生列表对比
	public MapType maptype;//地图类型

	private string[] monsterCountqueue;//出生怪物数量队列
	private string[] monsterwarning;//出生警告队列
	/// <summary>
	/// Index of the next name in monsterList; group spawning ends once it reaches the group's
	/// monstertotal.
	/// </summary>
	private int initmonsterCount=0;

	private levelInfo levelinfo;//关卡信息
	private NewInfiniteLevel infinitelevelinfo;//新的无尽模式的关卡信息
	/// <summary>
	/// One flag per queue slot in front of the player: getArrivePos claims the first false slot and
	/// stores its index in the monster's queueNum.
	/// </summary>
	public bool[] downModemonster;//底部触地时硬床边怪物的判定
	public float currentTime;//当前时间
	private gameMission mission2;//关卡任务2
	private gameMission mission3;//关卡任务3
	private int target2;//关卡任务2的目标
	private int target3;//关卡任务3的目标
	public string mission2Name;
	public string mission3Name;
	/// <summary>
	/// Mission results, set by updateMissionstate and checkMission and passed to the win and lose
	/// screens.
	/// </summary>
	public bool ok2;
	public bool ok3;
	/// <summary>
	/// Only drawn as editor gizmos here.
	/// </summary>
	public Transform[] bossMoves=new Transform[0];
	/// <summary>
	/// Holds info.monsterID values, one per kill, appended by RemoveMonster; the mission checks
	/// count it and checkMission saves it for achievements.
	/// </summary>
	public List<int> killNumsID= new List<int>();//存放击杀怪物id的列表
	public List<int> balloonNumsID= new List<int>();//击杀气球的列表1
	/// <summary>
	/// Length of the current run of kills by the same attack id, and the longest run so far; see
	/// totalkillbyone.
	/// </summary>
	private int killbyonetime;//一颗子弹击中怪物数量
	private int maxkillbyone;//计数最大击中数量
	private int lastattid;
	/// <summary>
	/// Back-to-back ranges [x1, x2) on one integer line, built from "name*weight*max" entries;
	/// randomMonster draws a point on the line and maxCount retires an entry.
	/// </summary>
	private List<MonsterWeight> monstersweight=new List<MonsterWeight>();//怪物按顺序的权重
	/// <summary>
	/// Items rolled by RandomFlyItem, built from "id*chance*max" entries.
	/// </summary>
	private List<ItemRandom> itemsrandom=new List<ItemRandom>();//关卡物品出现的随机列表
	/// <summary>
	/// Seconds of play in the current level or infinite wave; every spawn time and timed item is
	/// compared with it.
	/// </summary>
	private float gametime;//已经过的时间

	public int losehp;//损失的血量
	public int missmonstercount;//漏怪的数量
	/// <summary>
	/// Group ids still available; a chosen id is removed, so a group appears at most once until the
	/// list is rebuilt.
	/// </summary>
	private List<int> grouprandom=new List<int>();//特殊怪物组随机工厂
	/// <summary>
	/// id 0 means no group is active and random single spawns run instead; loadMonsterGroup's
	/// caller sets it, and the updates clear it once the group has spawned its total.
	/// </summary>
	private MonsterGroup monstergroup=new MonsterGroup();//当前的怪物组
	private bool leadweapon;
	private bool propweapon;
	/// <summary>
	/// A negative value means no warning is pending; when set, the warning shows once gametime
	/// passes it, and then it goes back to -1.
	/// </summary>
	private float warningTime=-5f;
	/// <summary>
	/// In infinite and fight modes, the gametime at which the next random monster may appear.
	/// </summary>
	private float firstsecond;
	public int doorHp=3;//门怪的hp
	/// <summary>
	/// Window [x1, x2] of gametime during which a monster group may be rolled.
	/// </summary>
	private CreateSection randGrouptime;//随机出怪物组的时间
	private CreateSection randItemtime;//随机出道具的时间

	/// <summary>
	/// Starts at 1 and grows by one per finished wave in UpdateinfiniteModeLevel. INFINITE shows it
	/// as the wave label, and RandomInfiniteModeLevel uses it to skip the loading delay on the
	/// first wave.
	/// </summary>
	private int WaveNum=1;//无尽模式波数

	/// <summary>
	/// Advances only in boss mode while scheduled spawns remain; the TIME mission compares its
	/// whole seconds with the target.
	/// </summary>
	private float timecounting;//计时计数器
	public SpawnPool pool;
	/// <summary>
	/// Zero-based lane of the last level spawn; randPos avoids it, and the delayed golden monster
	/// walks to it.
	/// </summary>
	private int lastmonsterpos;//上次怪物出生位置
	/// <summary>
	/// Coins earned this level including bonuses; reset in Start and raised in GetCoin.
	/// </summary>
	public int currentLevelGetCionNumber;
	/// <summary>
	/// Monsters that door monsters can hold. Awake fills it before any pooling so addMonsterToPool
	/// can preload them.
	/// </summary>
	private List<string> doorMonsters= new List<string>();//门怪列表
	/// <summary>
	/// Uses of the red and yellow skills, which are the values of the ITEM mission for target ids
	/// "1" and "2".
	/// </summary>
	private int useItemCount=0;
	private int useItemCount2=0;
	/// <summary>
	/// While true, useYellowSkill refuses to summon another robot soldier.
	/// </summary>
	public bool isHaveAIRobotSoldier;

	//把关卡的怪物加入对象池
	private void addMonsterToPool(){
		// Whichever pool filler runs first creates the pool, so the fillers can be called in any
		// order; dontReparent keeps spawned instances where they are in the hierarchy instead of
		// under the pool.
		if(pool==null){
			pool=PoolManager.Pools.Create("BattleMonster");
			pool.dontReparent=true;
		}
		foreach(string monstername in monsterList){
			Transform prefab=Resources.Load<Transform>("Prefabs/"+monstername);
			if(pool.GetPrefabPool(prefab)!=null){
				continue;
			}
			addPrefabPool(prefab,15);
			if(monstername=="monster_wolf04"||monstername=="boss_airship01"){
				prefab=Resources.Load<Transform>("Prefabs/monster_wolf05");
				if(pool.GetPrefabPool(prefab)==null){
					addPrefabPool(prefab,15);
				}
			}
			if(monstername=="monster_door01"||monstername=="boss_death"){//门怪里的怪物
				foreach(string doormonster in doorMonsters){
					prefab=Resources.Load<Transform>("Prefabs/"+doormonster);
					if(pool.GetPrefabPool(prefab)==null){
						addPrefabPool(prefab,15);
					}
				}
			}
		}
		addPrefabPool(Resources.Load<Transform>("Prefabs/CoinObj"),10);
		addPrefabPool(Resources.Load<Transform>("Prefabs/BigCoinObj"),10);
		addPrefabPool(Resources.Load<Transform>("Prefabs/robotSoldier"),5);
	}
	//按怪物顺序把怪物加入对象池
	private void addMonsterToPool(string monsterorder){
		if(pool==null){
			pool=PoolManager.Pools.Create("BattleMonster");
			pool.dontReparent=true;
		}
		string[] infos=monsterorder.Split(new char[]{'@'});
		for(int d=0;d<infos.Length;d++){
			string monstername=infos[d].Split(new char[]{'*'})[0];
			Transform prefab=Resources.Load<Transform>("Prefabs/"+monstername);
			if(prefab){
				if(pool.GetPrefabPool(prefab)!=null){
					continue;
				}
				addPrefabPool(prefab,15);
				if(monstername=="monster_wolf04"){
					prefab=Resources.Load<Transform>("Prefabs/monster_wolf05");
					if(pool.GetPrefabPool(prefab)==null){
						addPrefabPool(prefab,15);
					}
				}
				if(monstername=="monster_door01"){//门怪里的怪物
					foreach(string doormonster in doorMonsters){
						prefab=Resources.Load<Transform>("Prefabs/"+doormonster);
						if(pool.GetPrefabPool(prefab)==null){
							addPrefabPool(prefab,15);
						}
					}
				}
			}
		}
		Transform coin=Resources.Load<Transform>("Prefabs/CoinObj");
		if(pool.GetPrefabPool(coin)==null){
			addPrefabPool(coin,10);
		}
	}
	//把怪物组的怪物加入对象池
	private void addMonsterGroupToPool(string groupids){
		string[] infos=groupids.Split(new char[]{','});
		for(int d=0;d<infos.Length;d++){
			MonsterGroup mg=Global.foodielocation.getMonsterGroup(int.Parse(infos[d]));
			addMonsterToPool(mg.monsterorder);
		}
	}
	//把武器和宠物的子弹加入对象池
	private void addWeaponBulletToPool(){
		if(pool==null){
			pool=PoolManager.Pools.Create("BattleMonster");
			pool.dontReparent=true;
		}
		string[] weapons=Global.savedata.account.weapon.Split(new char[]{','});
		foreach(string weaponid in weapons){
			weaponInfo wi=Global.foodielocation.getWeaponInfo(int.Parse(weaponid));
			Transform bullet=Resources.Load<Transform>("Prefabs/Bullet/"+wi.bullet);
			if(bullet){
				if(pool.GetPrefabPool(bullet)!=null){
					continue;
				}
				addPrefabPool(bullet,5);
			}
		}
		Pet pet=Global.foodielocation.getPetInfo(Global.savedata.account.pet);
		addPrefabPool(Resources.Load<Transform>("Prefabs/Bullet/"+pet.bullet),10);
		addPrefabPool(Resources.Load<Transform>("Prefabs/Bullet/danke"),10);
		addPrefabPool(Resources.Load<Transform>("Prefabs/Bullet/shoot"),10);
		Transform bullet04=Resources.Load<Transform>("Prefabs/Bullet/Bullet04");
		if(pool.GetPrefabPool(bullet04)==null){
			addPrefabPool(bullet04,10);
		}
	}
	//创建一个预设的对象池
	private void addPrefabPool(Transform prefab,int amount){
		PrefabPool prefabPool=new PrefabPool(prefab);
		prefabPool.preloadAmount=amount;
		prefabPool.cullDespawned=true;
		prefabPool.cullAbove=amount;
		prefabPool.cullDelay=1;
		pool._perPrefabPoolOptions.Add(prefabPool);
		pool.CreatePrefabPool(prefabPool);
	}
	/// <summary>
	/// Runs before Start, loading level data for the current mode and filling the pools. Order
	/// matters: doorMonsters is filled before any pooling, UIControl is found before any uicontrol
	/// use, and in LEVEL mode loadNormallevel fills monsterList before addMonsterToPool reads it.
	/// The ship and the mount are looked up by name at the end.
	/// </summary>
	void Awake () {
		EffectManager.LoadEffects();
		// Level 100 uses its own set of door monsters; getDoorRandomMonster(true) draws from the
		// same four names.
		if (GameManager.currentLevel==100) {
			doorMonsters.Add("monster_robot01");
			doorMonsters.Add("monster_cow03");
			doorMonsters.Add("monster_wolf14");
			doorMonsters.Add("monster_wolf16");
		} else {
			doorMonsters.Add("monster_wolf09");
			doorMonsters.Add("monster_cow02");
			doorMonsters.Add("monster_crocodile02");
			doorMonsters.Add("monster_wolf08");
		}
		Global.lastLoadName="game";//游戏场景
		// The static lists outlive the previous scene, so they are emptied here before any spawn.
		monsters.Clear();
		balloons.Clear();
		Global.CheckInfo();
		// Requires an object tagged UIControl; both combo trackers share it.
		uicontrol=GameObject.FindWithTag("UIControl").GetComponent<UIControl>();
		this.combo.uicontrol=this.combo2P.uicontrol=this.uicontrol;
		if(GameManager.openData){
			DCEvent.onEvent("进入游戏"+GameManager.gamemode);
		}


		this.addWeaponBulletToPool();

		if(GameManager.gamemode==GameMode.LEVEL){
			if(GameManager.openData){
				DCLevels.begin("闯关模式"+GameManager.currentLevel);
			}
			loadNormallevel(GameManager.currentLevel);
			JudgeItem();
			this.addMonsterToPool();

			// Boss levels use the boss HP bar, so the progress bar and mission panel are hidden.
			if(GameManager.maptype==MapType.BOSS){
				this.uicontrol.levelProgress.gameObject.SetActive(false);
				this.uicontrol.missionUI2.transform.parent.gameObject.SetActive(false);
			}

			// Level 0 is the story level: instead of showing the level label, it hides the mission
			// panel. Level 60 hides the panel too.
			if(GameManager.currentLevel!=0){
				this.uicontrol.currentLevelLabel.gameObject.SetActive(true);
			}else{
				this.uicontrol.missionUI2.transform.parent.gameObject.SetActive(false);
			}
			if (GameManager.currentLevel==60) {
				this.uicontrol.missionUI2.transform.parent.gameObject.SetActive(false);
			}
		}else if(GameManager.gamemode==GameMode.INFINITE||GameManager.gamemode==GameMode.AIFLGHT||GameManager.gamemode==GameMode.LOCALFLGHT){//无限模式
			this.uicontrol.levelProgress.gameObject.SetActive(false);

			Music.LoadMusic(5);
			infinitelevelinfo=Global.foodielocation.getinfinitelevelInfo(GameManager.currentLevel);
			if(GameManager.gamemode==GameMode.INFINITE){
				this.uicontrol.currentLevelLabel.gameObject.SetActive(true);
			}

			// Fight modes replace the infinite data with a random PvP level for the current PvP
			// scene and pool its monsters now, because Start does not call RandomInfiniteModeLevel
			// for them. Scenes above 1 are switched in after 1.5 seconds.
			if(GameManager.gamemode==GameMode.AIFLGHT||GameManager.gamemode==GameMode.LOCALFLGHT){
				this.uicontrol.currentLevelLabel.gameObject.SetActive(false);
				int pvplevel=Global.foodielocation.getRandompvplevelinfo(GameManager.pvpCurrentScene);
				infinitelevelinfo=Global.foodielocation.getpvpflghtlevelinfo2p(pvplevel);
				if(GameManager.pvpCurrentScene>1){
					StartCoroutine(this.changeScene(GameManager.pvpCurrentScene,1.5f));
				}
				addMonsterToPool(infinitelevelinfo.monsterorder);
				addMonsterGroupToPool(infinitelevelinfo.group);
			}
			if (GameManager.gamemode==GameMode.LOCALFLGHT) {
				GameManager.nowRoleIDP1=GameManager.nowRoleIDP2=1;
			}
			Global.foodielocation.updateMonsterObj(infinitelevelinfo);
			this.balloonList=Global.foodielocation.getBalloonList(infinitelevelinfo.balloonorder);
			// Weights become back-to-back ranges: "a*3*5@b*2*4" gives a [0,3) with max 5 and b
			// [3,5) with max 4, so randomMonster draws from 0..4.
			string[] infos=infinitelevelinfo.monsterorder.Split(new char[]{'@'});
			int idx=0;
			for(int d=0;d<infos.Length;d++){
				string[] info2=infos[d].Split(new char[]{'*'});
				MonsterWeight mw=new MonsterWeight();
				mw.monstername=info2[0];
				mw.x1=idx;
				mw.x2=idx+int.Parse(info2[1]);
				idx=mw.x2;
				mw.maxCount=int.Parse(info2[2]);
				this.monstersweight.Add(mw);
			}
			// The first random monster may appear after one second of play.
			this.firstsecond=1f;
			// The literal string "null" marks an empty field in the level data.
			if(infinitelevelinfo.itemrandom!="null"){
				infos=infinitelevelinfo.itemrandom.Split(new char[]{'@'});
				for(int d=0;d<infos.Length;d++){
					string[] info2=infos[d].Split(new char[]{'*'});
					ItemRandom ir=new ItemRandom();
					ir.id=int.Parse(info2[0]);
					ir.randnum=int.Parse(info2[1]);
					ir.maxcount=int.Parse(info2[2]);
					this.itemsrandom.Add(ir);
				}
			}
			// Entries "key*flyitemId" map to the fly item's prefab name; Dictionary.Add throws if
			// a key repeats.
			if(infinitelevelinfo.monsterenergy!="null"&&infinitelevelinfo.monsterenergy!=null){
				infos=infinitelevelinfo.monsterenergy.Split(new char[]{'@'});
				for(int d=0;d<infos.Length;d++){
					string[] info2=infos[d].Split(new char[]{'*'});
					monsterenergy.Add(int.Parse(info2[0]),Global.foodielocation.getflyitem(int.Parse(info2[1])).name);
				}
			}
			infos=infinitelevelinfo.group.Split(new char[]{','});
			for(int d=0;d<infos.Length;d++){
				grouprandom.Add(int.Parse(infos[d]));
			}
			infos=infinitelevelinfo.grouprandomtime.Split(new char[]{','});
			// grouprandomtime is "start,end" in seconds; for example, "20,60" lets groups be
			// rolled from 20 s to 60 s.
			this.randGrouptime=new CreateSection(int.Parse(infos[0]),int.Parse(infos[1]));
			GameManager.Sceneindex=infinitelevelinfo.scene;
		}
		// Both objects must exist under these names, since every mode reads their components.
		this.playership=GameObject.Find("playership").GetComponent<PlayerShip>();
		this.playermount=GameObject.Find("player/Mounts").GetComponent<PlayerMount>();

	}
	//加载普通关卡
	private void loadNormallevel(int l){
		this.levelinfo=Global.foodielocation.getlevelInfo(l);
		StartCoroutine(this.changeScene(levelinfo.scene,0));
		GameManager.Sceneindex=levelinfo.scene;
		this.balloonassigns=Global.foodielocation.getlevelBalloonAssigns(this.levelinfo.balloonassign);
		this.monsterList=Global.foodielocation.getMonsterList(this.levelinfo.monsterOder);
		this.monsterposList=Global.foodielocation.getMonsterPosList(this.levelinfo.pos);
		this.balloonList=Global.foodielocation.getBalloonList(this.levelinfo.balloonorder);
		// monsterwarning holds spawn numbers, split on '@', that get a warning banner.
		this.monsterwarning=this.levelinfo.warning.Split(new char[]{'@'});
		string[] infos=this.levelinfo.firstsecond.Split(new char[]{'@'});
		infos=this.levelinfo.inittime.Split(new char[]{'@'});
		// The sort key is the spawn time minus lane * 0.5, so a far lane counts as starting
		// earlier: times "4@3" with lanes 4 and 1 give keys 2 and 2.5, which stay in order.
		// float.TryParse leaves 0 for unreadable entries.
		for(int d=0;d<infos.Length;d++){//冒泡排序 按左端的时间从小到大排序怪物的出生池
			for(int t=0;t<infos.Length-1-d;t++){
				float fw=0;
				float.TryParse(infos[t],out fw);
				float f1=fw-this.monsterposList[t]*0.5f;//减去移动单位的时间
				float.TryParse(infos[t+1],out fw);
				float f2=fw-this.monsterposList[t+1]*0.5f;
				if(f1>f2){
					string s=this.monsterList[t];
					this.monsterList[t]=this.monsterList[t+1];
					this.monsterList[t+1]=s;
					int i=this.monsterposList[t];
					this.monsterposList[t]=this.monsterposList[t+1];
					this.monsterposList[t+1]=i;
					string s2=infos[t];
					infos[t]=infos[t+1];
					infos[t+1]=s2;
				}
			}
		}
		// Actual spawn times subtract the walk to the lane at 0.88 units per lane over the
		// monster's speed: time 10, lane 3 and speed 1.1 give 10 - 2.4 = 7.6. float.Parse here
		// throws on entries the sort let through as 0.
		this.TimeToInit.Clear();
		for(int d=0;d<infos.Length;d++){
			float speed=Global.foodielocation.getMonsterInfo(this.monsterList[d]).speed;
			this.TimeToInit.Add(float.Parse(infos[d])-this.monsterposList[d]*0.88f/speed);
		}
		this.mission2=Global.foodielocation.getGamemission(this.levelinfo.mission2);
		this.target2=this.levelinfo.target2;
		this.mission3=Global.foodielocation.getGamemission(this.levelinfo.mission3);
		this.target3=this.levelinfo.target3;
		// Mission titles are note1, then the target when showtarget is set, then note2.
		this.mission2Name=this.mission2.note1+(this.mission2.showtarget?this.target2+"":"")+this.mission2.note2;
		this.mission3Name=this.mission3.note1+(this.mission3.showtarget?this.target3+"":"")+this.mission3.note2;
		// timeenergy entries are "seconds*flyitemId"; a repeated time makes Dictionary.Add throw.
		if(this.levelinfo.timeenergy!="null"){
			infos=this.levelinfo.timeenergy.Split(new char[]{'@'});
			for(int d=0;d<infos.Length;d++){
				string[] info2=infos[d].Split(new char[]{'*'});
				timeenergy.Add(float.Parse(info2[0]),Global.foodielocation.getflyitem(int.Parse(info2[1])));
			}
		}
		if(this.levelinfo.monsterenergy!="null"){
			infos=this.levelinfo.monsterenergy.Split(new char[]{'@'});
			for(int d=0;d<infos.Length;d++){
				string[] info2=infos[d].Split(new char[]{'*'});
				monsterenergy.Add(int.Parse(info2[0]),Global.foodielocation.getflyitem(int.Parse(info2[1])).name);
			}
		}
	}

	private void SetInfiniteNums(){
	}


	//随机无尽模式的关卡
	public void RandomInfiniteModeLevel(){
		// Frees assets left over from the previous block before loading the next.
		Resources.UnloadUnusedAssets();
		this.gametime=0;
		int lastscene=this.infinitelevelinfo.scene;
		bool over=false;
		if(GameManager.gamemode==GameMode.INFINITE2P){
			// There are Count/5 blocks of five levels, and level = 1 + 5k. The block is rerolled
			// while it equals currentLevel-4, the start of the block that just ended: levels run
			// start, start+2, start+4, so ending at 10 means 10 - 4 = 6.
			int level=1+UnityEngine.Random.Range(0,Global.foodielocation.newinfinitelevels2p.Count/5)*5;
			while(level==GameManager.currentLevel-4){
				level=1+UnityEngine.Random.Range(0,Global.foodielocation.newinfinitelevels2p.Count/5)*5;
			}
			GameManager.currentLevel=level;
			over=Global.foodielocation.getinfinitelevelinfo2p(GameManager.currentLevel).id==0;
		}else{
			int level=1+UnityEngine.Random.Range(0,Global.foodielocation.newinfinitelevels.Count/5)*5;
			while(level==GameManager.currentLevel-4){
				level=1+UnityEngine.Random.Range(0,Global.foodielocation.newinfinitelevels.Count/5)*5;
			}
			GameManager.currentLevel=level;
			over=Global.foodielocation.getinfinitelevelInfo(GameManager.currentLevel).id==0;
		}
		// A level id of 0 means no record exists, and play falls back to level 1.
		if(over){
			GameManager.currentLevel=1;
		}
		this.initNumBefore=0;
		this.initmonsterCount=0;
		this.initNum=1;
		this.infinitelevelinfo=Global.foodielocation.getinfinitelevelInfo(GameManager.currentLevel);
		if(GameManager.gamemode==GameMode.INFINITE2P){
			this.infinitelevelinfo=Global.foodielocation.getinfinitelevelinfo2p(GameManager.currentLevel);
		}
		Global.foodielocation.updateMonsterObj(infinitelevelinfo);
		this.balloonList=Global.foodielocation.getBalloonList(infinitelevelinfo.balloonorder);
		addMonsterToPool(infinitelevelinfo.monsterorder);
		addMonsterGroupToPool(infinitelevelinfo.group);


		string[] infos=infinitelevelinfo.monsterorder.Split(new char[]{'@'});
		int idx=0;
		for(int d=0;d<infos.Length;d++){
			string[] info2=infos[d].Split(new char[]{'*'});
			MonsterWeight mw=new MonsterWeight();
			mw.monstername=info2[0];
			mw.x1=idx;
			mw.x2=idx+int.Parse(info2[1]);
			idx=mw.x2;
			mw.maxCount=int.Parse(info2[2]);
			this.monstersweight.Add(mw);
		}
		this.firstsecond=1f;
		this.itemsrandom.Clear();
		// Assigning through the indexer overwrites a repeated time instead of throwing.
		if(infinitelevelinfo.timeenergy!="null"){
			infos=infinitelevelinfo.timeenergy.Split(new char[]{'@'});
			for(int d=0;d<infos.Length;d++){
				string[] info2=infos[d].Split(new char[]{'*'});
				timeenergy[float.Parse(info2[0])]=Global.foodielocation.getflyitem(int.Parse(info2[1]));
			}
		}
		if(infinitelevelinfo.itemrandom!="null"){
			infos=infinitelevelinfo.itemrandom.Split(new char[]{'@'});
			for(int d=0;d<infos.Length;d++){
				string[] info2=infos[d].Split(new char[]{'*'});
				ItemRandom ir=new ItemRandom();
				ir.id=int.Parse(info2[0]);
				ir.randnum=int.Parse(info2[1]);
				ir.maxcount=int.Parse(info2[2]);
				this.itemsrandom.Add(ir);
			}
		}
		infos=this.infinitelevelinfo.group.Split(new char[]{','});
		this.grouprandom.Clear();
		for(int d=0;d<infos.Length;d++){
			grouprandom.Add(int.Parse(infos[d]));
		}
		infos=this.infinitelevelinfo.grouprandomtime.Split(new char[]{','});
		this.randGrouptime=new CreateSection(int.Parse(infos[0]),int.Parse(infos[1]));
		GameManager.Sceneindex=this.infinitelevelinfo.scene;
		// Each data scene 1..5 maps to the scenery pair 2s-1 and 2s, and val > 50 over 0..100
		// picks the first about half the time; unknown scenes use 1 or 2.
		int val=UnityEngine.Random.Range(0,101);
		switch(this.infinitelevelinfo.scene){
		case 1:
			GameManager.Sceneindex=val>50?1:2;
			break;
		case 2:
			GameManager.Sceneindex=val>50?3:4;
			break;
		case 3:
			GameManager.Sceneindex=val>50?5:6;
			break;
		case 4:
			GameManager.Sceneindex=val>50?7:8;
			break;
		case 5:
			GameManager.Sceneindex=val>50?9:10;
			break;
		default:
			GameManager.Sceneindex=val>50?1:2;
			break;
		}
		// Scenery only changes when the data scene differs from the previous block's. The first
		// wave switches at once; later waves switch after the 1.5 s loading effect.
		if(this.infinitelevelinfo.scene!=lastscene){
			if(this.WaveNum==1){
				StartCoroutine(this.changeScene(GameManager.Sceneindex,0));
			}else{
				StartCoroutine(this.changeScene(GameManager.Sceneindex,1.5f));
			}

		}
		this.monstergroup.id=0;
	}
	//更新无尽模式的关卡
	public void UpdateinfiniteModeLevel(){
		this.WaveNum++;
		// At a block end the mount's buffs are reset, and every enemy bullet gets 9999 damage
		// before the new block starts.
		if(GameManager.currentLevel%5==0){//翻牌子
			RandomInfiniteModeLevel();
			GameManager.diffimprove++;
			playermount.ResetBuff();
			//清除所有怪物子弹
			if(monsterweapons.Count>0){
				for(int d=0;d<monsterweapons.Count;d++){
					if(monsterweapons[d]!=null){
						monsterweapons[d].LoseHp(9999);
					}
				}
			}
			return;
		}
		this.gametime=0;
		int lastscene=this.infinitelevelinfo.scene;
		bool over=false;
		// Whether level currentLevel+1 exists decides between moving on by two and wrapping back
		// to level 1.
		if(GameManager.gamemode==GameMode.INFINITE2P){

		over=Global.foodielocation.getinfinitelevelinfo2p(GameManager.currentLevel+1).id==0;
		}else{
		over=Global.foodielocation.getinfinitelevelInfo(GameManager.currentLevel+1).id==0;
		}
		if(!over){
			GameManager.currentLevel+=2;
		}else{
			GameManager.currentLevel=1;
		}
		GameManager.diffimprove++;
		this.initNumBefore=0;
		this.initmonsterCount=0;
		this.initNum=1;
		this.infinitelevelinfo=Global.foodielocation.getinfinitelevelInfo(GameManager.currentLevel);
		if(GameManager.gamemode==GameMode.INFINITE2P){
			this.infinitelevelinfo=Global.foodielocation.getinfinitelevelinfo2p(GameManager.currentLevel);
		}
		Global.foodielocation.updateMonsterObj(infinitelevelinfo);
		this.balloonList=Global.foodielocation.getBalloonList(infinitelevelinfo.balloonorder);
		addMonsterToPool(infinitelevelinfo.monsterorder);
		addMonsterGroupToPool(infinitelevelinfo.group);


		string[] infos=infinitelevelinfo.monsterorder.Split(new char[]{'@'});
		int idx=0;
		for(int d=0;d<infos.Length;d++){
			string[] info2=infos[d].Split(new char[]{'*'});
			MonsterWeight mw=new MonsterWeight();
			mw.monstername=info2[0];
			mw.x1=idx;
			mw.x2=idx+int.Parse(info2[1]);
			idx=mw.x2;
			mw.maxCount=int.Parse(info2[2]);
			this.monstersweight.Add(mw);
		}
		this.firstsecond=1f;
		this.itemsrandom.Clear();
		if(infinitelevelinfo.timeenergy!="null"){
			infos=infinitelevelinfo.timeenergy.Split(new char[]{'@'});
			for(int d=0;d<infos.Length;d++){
				string[] info2=infos[d].Split(new char[]{'*'});
				timeenergy[float.Parse(info2[0])]=Global.foodielocation.getflyitem(int.Parse(info2[1]));
			}
		}
		if(infinitelevelinfo.itemrandom!="null"){
			infos=infinitelevelinfo.itemrandom.Split(new char[]{'@'});
			for(int d=0;d<infos.Length;d++){
				string[] info2=infos[d].Split(new char[]{'*'});
				ItemRandom ir=new ItemRandom();
				ir.id=int.Parse(info2[0]);
				ir.randnum=int.Parse(info2[1]);
				ir.maxcount=int.Parse(info2[2]);
				this.itemsrandom.Add(ir);
			}
		}
		if(infinitelevelinfo.monsterenergy!="null"&&infinitelevelinfo.monsterenergy!=null){
			infos=infinitelevelinfo.monsterenergy.Split(new char[]{'@'});
			for(int d=0;d<infos.Length;d++){
				string[] info2=infos[d].Split(new char[]{'*'});
				monsterenergy[int.Parse(info2[0])]=Global.foodielocation.getflyitem(int.Parse(info2[1])).name;
			}
		}
		infos=this.infinitelevelinfo.group.Split(new char[]{','});
		this.grouprandom.Clear();
		for(int d=0;d<infos.Length;d++){
			grouprandom.Add(int.Parse(infos[d]));
		}
		infos=this.infinitelevelinfo.grouprandomtime.Split(new char[]{','});
		this.randGrouptime=new CreateSection(int.Parse(infos[0]),int.Parse(infos[1]));
		GameManager.Sceneindex=this.infinitelevelinfo.scene;
		if(this.infinitelevelinfo.scene!=lastscene){
			StartCoroutine(this.changeScene(this.infinitelevelinfo.scene,1.5f));
		}
		this.monstergroup.id=0;

	}
	//游戏开始时的操作
	void Start () {
		currentLevelGetCionNumber=0;
		if(GameManager.gamemode==GameMode.INFINITE||GameManager.gamemode==GameMode.INFINITE2P){
			this.RandomInfiniteModeLevel();
		}else if(GameManager.gamemode==GameMode.AIFLGHT||GameManager.gamemode==GameMode.LOCALFLGHT){
			Music.LoadMusic(this.GetFixLoadMusicIndex());
			this.playership.Hide();
		}else{
			if(GameManager.maptype!=MapType.BOSS){
				this.uicontrol.SetLevelProgressBigPos(this.levelinfo);
			}
			if(GameManager.currentLevel!=0){//除了剧情关卡外播放背景音乐
				Music.LoadMusic(this.GetFixLoadMusicIndex());
				if(GameManager.gamemode==GameMode.LEVEL){
					// From level 6 on, an rd of 0..17 out of 0..99, an 18% chance, schedules one
					// golden monster; levels 1..5 force rd to 100, so it never appears there.
					int rd=UnityEngine.Random.Range(0,100);
					if(GameManager.currentLevel<=5){
						rd=100;
					}
					if(rd<=17){
						this.InitRandomMonster(MonsterName.monster_goldenAgg01);
					}
				}
			}else{
				Music.LoadMusic(4);
			}
		}
		this.createSction[0]=new CreateSection(0.68f,1.58f);
		this.createSction[1]=new CreateSection(1.68f,2.58f);
		this.createSction[2]=new CreateSection(2.68f,3.58f);
		this.createSction[3]=new CreateSection(3.68f,4.58f);
		this.createSction[4]=new CreateSection(4.68f,5.58f);
		this.createSction[5]=new CreateSection(5.68f,6.58f);
		this.createSction[6]=new CreateSection(6.68f,7.58f);

	}
	//飞船必杀显示过场
	public IEnumerator ShowTime(){
		GameManager.SpeedDown=true;
		EffectManager.initPref(EffectEnum.E_BigExplosion,new Vector3(5.5f,0));
		yield return new WaitForSeconds(0.5f);
		ThinksquirrelSoftware.Utilities.CameraShake.Shake(6,new Vector3(1,1,0),Vector3.zero,0.2f,70,0.2f,0.0f,true);
		List<MonsterFather> monstersNearest=this.nearestMonsters();
		if(monstersNearest.Count>0){
			StartCoroutine(exploseMonsters(monstersNearest,100));
		}
		yield return new WaitForSeconds(1);
		GameManager.SpeedDown=false;
		yield return new WaitForEndOfFrame();
	}
	/// <summary>
	/// Refreshes both combo trackers and the level label every frame, then runs exactly one mode
	/// update; AIFLGHT shares the local fight update. In LEVEL mode the missions are rechecked
	/// every frame, boss levels included.
	/// </summary>
	void Update () {
		this.uicontrol.SetTimeLabel(string.Empty);
		this.combo.update();
		this.combo2P.update();
		this.uicontrol.currentLevelLabel.text="第"+GameManager.currentLevel+"关";
		if(GameManager.gamemode==GameMode.INFINITE){
			this.uicontrol.currentLevelLabel.text="第"+this.WaveNum+"波";
		}
		if(GameManager.gamemode==GameMode.LEVEL){
			if(GameManager.maptype==MapType.BOSS){
				this.BossModeUpdate();
			}else{
				if(uicontrol.isCanNormalModeUpdate){
					this.NormalModeUpdate();
					// Tutorial hints. On level 0 the first monster that gets through shows hint 2,
					// and saving id 2 keeps it from showing again. On level 1, after 25 s, hint 4
					// is shown while the save's hint id is at most 13 and the UI has not shown the
					// item hint.
					if(monstersDanger.Count>0&&Global.savedata.account.leadfoolishid!=2&&GameManager.currentLevel==0){
						Global.savedata.SetLeadFoolishID(2);
						uicontrol.LeadFoolish(2);
					}
					if(GameManager.currentLevel==1&&!uicontrol.haveShowItemLeadFoolish&&this.gametime>25&&Global.savedata.account.leadfoolishid<=13){
						uicontrol.LeadFoolish(4);
					}
				}
			}
			this.updateMissionstate();
		}else if(GameManager.gamemode==GameMode.INFINITE){
			this.InfinitelModeUpdate();
		}else if(GameManager.gamemode==GameMode.INFINITE2P){
			this.InfinitelModeUpdate2P();
		}else if(GameManager.gamemode==GameMode.LOCALFLGHT){//本地fight game
			this.LocalFlghtModeUpdate();
		}else if(GameManager.gamemode==GameMode.AIFLGHT){//Ai fight game
			this.LocalFlghtModeUpdate();
		}
		SceneUpdate();
		Cheat();
	}
	//倒计时
	void FixedUpdate(){
		// In fight modes the match clock counts down here; inside FixedUpdate Time.deltaTime
		// returns the fixed step, so the clock loses one fixed step per call while GAMING.
		if(GameManager.gamemode==GameMode.LOCALFLGHT||GameManager.gamemode==GameMode.AIFLGHT){
			if(GameManager.gameproduce==GameProduce.GAMING){
				GameManager.totalGameTime-=Time.deltaTime;
				uicontrol.UpdateToalTime(GameManager.totalGameTime);
			}
		}

	}
	private void SceneUpdate(){
	}
	public void SetwheelDir(Dir dir){
	}
	private void Cheat(){
	}
	/// <summary>
	/// Level-mode frame logic with three exclusive outcomes: ship destroyed, hero dead, or normal
	/// play. Normal play drops timed items and spawns the next due monster up to two seconds early.
	/// Once all monstertotal monsters have spawned, it waits for no monster moving in and nobody
	/// through before declaring the win.
	/// </summary>
	private void NormalModeUpdate(){
		float val=(float)this.progressMonsterCount/this.levelinfo.monstertotal;
		if(GameManager.gameresult!=GameResult.WIN)
		this.uicontrol.UpdateLevelProgress(val);
		// Ship down: when the player's relivecount is 0 the revive prompt is shown and the frame
		// ends there. Otherwise the loss is set, and only the DOWN map runs the lose screen and
		// moves the game to OVER here.
		if(this.playership.GetHp()<=0&&GameManager.gameproduce!=GameProduce.OVER&&GameManager.currentLevel!=0){
			if(GameManager.playerObj.GetComponent<PlayerAttribute>().relivecount==0){
				this.uicontrol.ShowRelive();
				return;
			}
			if(GameManager.openData){
				DCLevels.fail("闯关模式"+GameManager.currentLevel,"没守住");
			}
			GameManager.playerObj.GetComponent<PlayerAnimation>().SetAnimation("fail",true);
			GameManager.playerObj.GetComponent<PlayerAnimation>().HideWeapon("fail");
			GameManager.gameresult=GameResult.LOSE;
			switch(GameManager.maptype){
				case MapType.UP:
					break;
				case MapType.DOWN:
					this.playership.Lose();
					uicontrol.StartCoroutine(this.uicontrol.LoseGame(this.totalPoint,this.mission2Name,this.ok2,this.mission3Name,this.ok3));
					GameManager.gameproduce=GameProduce.OVER;
					break;
			}
			Music.StopMusic();
		}else if(GameManager.playerState==RoleState.DEAD&&GameManager.gameproduce!=GameProduce.OVER&&GameManager.deadeffectover){
			GameManager.playerObj.GetComponent<PlayerAnimation>().HideWeapon("fail");
			this.playership.Lose();
			if(GameManager.openData){
				DCLevels.fail("闯关模式"+GameManager.currentLevel,"英雄阵亡");
			}
			GameManager.gameproduce=GameProduce.OVER;
			GameManager.gameresult=GameResult.LOSE;
			foreach(MonsterFather mf in this.monstersDanger){
				mf.SetAnimation("victory",true);
			}
			
			StartCoroutine(this.uicontrol.LoseGame(this.totalPoint,this.mission2Name,this.ok2,this.mission3Name,this.ok3));
			Music.StopMusic();
		}else if(GameManager.gameproduce==GameProduce.GAMING){
			this.gametime+=(Time.deltaTime);
			// Only one item drops per frame. The break also stops the enumeration right after
			// Remove, since changing a Dictionary while enumerating it would throw. The position
			// "rand" keeps the default (-1.75, 1.92); other values are "x,y".
			foreach(KeyValuePair<float,FlyItem> fi in this.timeenergy){
				if(this.gametime>=fi.Key){
					Vector2 pos=new Vector2(-1.75f,1.92f);
					if(fi.Value.pos=="rand"){
						
					}else{
						string[] infos=fi.Value.pos.Split(new char[]{','});
						if(infos.Length>1){
							pos=new Vector2(float.Parse(infos[0]),float.Parse(infos[1]));
						}
					}
					this.InitEnergy(pos,fi.Value.name);
					this.timeenergy.Remove(fi.Key);
					break;
				}
			}
			if(initNum>this.levelinfo.monstertotal){
				// The single & evaluates both sides; the win needs no monster still moving in and
				// nobody through.
				if(noMonsterFly()&monstersDanger.Count==0){
					if(GameManager.openData){
						DCLevels.complete("闯关模式"+GameManager.currentLevel);
					}
					Celebration();
					GameManager.gameresult=GameResult.WIN;
					Music.StopMusic();
				}
			}else{
				// A warning belongs to the spawn one before the listed number, so warning "5" is
				// prepared while initNum is 4.
				bool haveInitWarning=false;
				for(int d=0;d<this.monsterwarning.Length;d++){
					if(initNum==int.Parse(this.monsterwarning[d])-1){
						haveInitWarning=true;
						break;
					}
				}
				// Shows the pending warning once its time passes, then -1 disarms it.
				if(this.gametime>=this.warningTime&&this.warningTime>0){
				   this.uicontrol.showWarning(true,initNum);
					this.warningTime=-1;
				}
				this.balloonTimeCounting+=(Time.deltaTime);
				if(this.balloonTimeCounting>=this.levelinfo.ballooninterval){
					this.balloonTimeCounting=0;
				}
				// Takes the first entry in list order that is due within the next two seconds, so
				// monsters are created two seconds before their scheduled time.
				int getinit=-1; 
				for(int d=0;d<this.TimeToInit.Count;d++){
					if(this.gametime+2f>=this.TimeToInit[d]){
						getinit=d;
						break;
					}
				}
				if(getinit!=-1){
					if(haveInitWarning){
						// The warning fires after the spawn time plus half a second per lane.
						this.warningTime=this.TimeToInit[getinit]+this.monsterposList[getinit]*0.5f;
					}
					this.TimeToInit.RemoveAt(getinit);
					string ball="random";
					// A balloon assignment applies only to the spawn whose number equals the key;
					// keys below initNumBefore are passed over.
					foreach(KeyValuePair<int,string> kv in this.balloonassigns){
						if(kv.Key<this.initNumBefore){
							
						}else if(kv.Key==this.initNum){
							ball=kv.Value;
							break;
						}
					}
					switch(GameManager.maptype){
						case MapType.UP:
							this.InitFlyMonster(haveInitWarning,int.Parse(levelinfo.monsterlevel),ball);
							break;
						case MapType.DOWN:
							this.InitDownMonster(haveInitWarning,int.Parse(levelinfo.monsterlevel),ball);
							break;
					}
					this.TimeCounting=0;
					}
				}
			}
	}

	//当两个人中有一个combo中断对方也断
	public void StopCombo(JoyControl control){
		if(control==JoyControl.P1){
			this.combo.StopCombo();
		}else{
			this.combo2P.StopCombo();
		}
	}
	//初始化能量道具
	public GameObject InitEnergy(Vector3 pos,string itemname){
		GameObject go=Resources.Load("Prefabs/"+itemname)as GameObject;
		GameObject energy=Instantiate(go,pos,go.transform.rotation)as GameObject;
		return energy;
	}
	/// <summary>
	/// Single-player infinite frame logic: the loss checks work as in level mode, then timed items
	/// drop, then the frame handles one of three cases, the end of the wave, the active monster
	/// group, or random spawning.
	/// </summary>
	private void InfinitelModeUpdate(){
		if(this.playership.GetHp()<=0&&GameManager.gameproduce!=GameProduce.OVER){
			if(GameManager.playerObj.GetComponent<PlayerAttribute>().relivecount==0){
				this.uicontrol.ShowRelive();
				return;
			}
			GameManager.playerObj.GetComponent<PlayerAnimation>().SetAnimation("fail",true);
			GameManager.playerObj.GetComponent<PlayerAnimation>().HideWeapon("fail");
			GameManager.gameresult=GameResult.LOSE;
			switch(GameManager.maptype){
				// On the UP map the game just moves to OVER; only DOWN runs the infinite game-over
				// screen.
				case MapType.UP:
					GameManager.gameproduce=GameProduce.OVER;
					break;
				case MapType.DOWN:
					uicontrol.StartCoroutine(this.uicontrol.infiniteGameOver());
					this.playership.Lose();
					GameManager.gameproduce=GameProduce.OVER;
					break;
			}
			Music.StopMusic();
		}else if(GameManager.playerState==RoleState.DEAD&&GameManager.gameproduce!=GameProduce.OVER&&GameManager.deadeffectover){
			GameManager.gameproduce=GameProduce.OVER;
			GameManager.gameresult=GameResult.LOSE;
			foreach(MonsterFather mf in this.monstersDanger){
				mf.SetAnimation("victory",true);
			}
			this.playership.Lose();
			StartCoroutine(this.uicontrol.infiniteGameOver());
			Music.StopMusic();
		}else if(GameManager.gameproduce==GameProduce.GAMING){
			this.gametime+=(Time.deltaTime);
			foreach(KeyValuePair<float,FlyItem> fi in this.timeenergy){
				if(this.gametime>=fi.Key){
					Vector2 pos=new Vector2(-1.75f,1.92f);
					if(fi.Value.pos=="rand"){
						
					}else{
						string[] infos=fi.Value.pos.Split(new char[]{','});
						if(infos.Length>1){
							pos=new Vector2(float.Parse(infos[0]),float.Parse(infos[1]));
						}
					}
					this.InitEnergy(pos,fi.Value.name);
					this.timeenergy.Remove(fi.Key);
					break;
				}
			}
			// All monsters of the wave have spawned; the next level loads once nothing is moving
			// in and nobody is through.
			if(initNum>this.infinitelevelinfo.monstertotal){
				if(noMonsterFly()&&monstersDanger.Count==0){
					this.UpdateinfiniteModeLevel();
				}
			}else if(this.monstergroup.id!=0){//能量怪物组控制器
				int getinit=-1; 
				for(int d=0;d<this.TimeToInit.Count;d++){
					if(this.gametime>=this.TimeToInit[d]){
						getinit=d;
						this.TimeToInit.RemoveAt(d);
						break;
					}
				}
				if(getinit!=-1){
					string ball="random";
					foreach(KeyValuePair<int,string> kv in this.balloonassigns){
						if(kv.Key<this.initNumBefore){
							
						}else if(kv.Key==this.initNum){
							ball=kv.Value;
							break;
						}
					}
					int MonsterLevel=this.monstergroup.monsterlevel+GameManager.diffimprove;
					if(MonsterLevel>4){
						MonsterLevel=4;
					}
					InitDownMonster(false,MonsterLevel,ball);
					if(initmonsterCount>=monstergroup.monstertotal){
						this.monstergroup.id=0;
						this.firstsecond=this.gametime+2;
					}
				}
			}else{
				// Inside the group window, once a second, a 15% roll picks a random unused group;
				// the frame then ends, so the group's first spawn waits for its own times.
				if(this.gametime>=this.randGrouptime.x1&&this.gametime<=this.randGrouptime.x2){
					TimeCounting+=(Time.deltaTime);//随机出怪物组器
					if(TimeCounting>1){
						TimeCounting=0;
						if(UnityEngine.Random.Range(0,100)<15&&grouprandom.Count>0){//设置随机概率
							int index=UnityEngine.Random.Range(0,grouprandom.Count);
							this.monstergroup=Global.foodielocation.getMonsterGroup(this.grouprandom[index]);
							grouprandom.RemoveAt(index);
							this.loadMonsterGroup(this.monstergroup);
							return;
						}
					}
				}
				// Random spawns grow with difficulty at level 1 + diffimprove, capped at 9. The
				// next gap is drawn from firstsecond "min,max", so "1.5,3" schedules the next
				// monster 1.5 to 3 s later. An empty name from randomMonster leaves firstsecond
				// unchanged, so the roll is tried again next frame.
				if(this.gametime>=this.firstsecond){//随机出怪物器
					string randomm=this.randomMonster();
					if(randomm!=string.Empty){
						int MonsterLevel=1+GameManager.diffimprove;
						if(MonsterLevel>9){
							MonsterLevel=9;
						}
					   	this.InitDownMonsterInfinite(randomm,MonsterLevel);
						string[] ss=this.infinitelevelinfo.firstsecond.Split(new char[]{','});
						this.firstsecond=this.gametime+UnityEngine.Random.Range(float.Parse(ss[0]),float.Parse(ss[1]));//无尽模式怪物频率
					}
				}
			}
		}
	}
	//加载怪物组
	private void loadMonsterGroup(MonsterGroup mg){
		this.initNumBefore=0;
		this.initmonsterCount=0;
		this.balloonassigns=Global.foodielocation.getlevelBalloonAssigns(mg.balloonassign);
		this.monsterList=Global.foodielocation.getMonsterList(mg.monsterorder);
		Global.foodielocation.addMonsterObj(mg);
		this.monsterposList=Global.foodielocation.getMonsterPosList(mg.pos);
		this.monsterposList=Global.foodielocation.randMonsterPosList(this.monsterposList);
		this.balloonList=Global.foodielocation.getBalloonList(mg.balloonorder);
		string[] split=mg.inittime.Split(new char[]{'@'});
		for(int d=0;d<split.Length;d++){
			split[d]=float.Parse(split[d])+this.gametime+"";
		}
		for(int d=0;d<split.Length;d++){//冒泡排序 按左端的时间从小到大排序怪物的出生池
			for(int t=0;t<split.Length-1-d;t++){
				float fw=0;
				float.TryParse(split[t],out fw);
				float f1=fw-this.monsterposList[t]*0.5f;//减去移动单位的时间
				float.TryParse(split[t+1],out fw);
				float f2=fw-this.monsterposList[t+1]*0.5f;
				if(f1>f2){
					string s=this.monsterList[t];
					this.monsterList[t]=this.monsterList[t+1];
					this.monsterList[t+1]=s;
					
					int i=this.monsterposList[t];
					this.monsterposList[t]=this.monsterposList[t+1];
					this.monsterposList[t+1]=i;
					
					string s2=split[t];
					split[t]=split[t+1];
					split[t+1]=s2;
				}
			}
		}
		this.TimeToInit.Clear();
		for(int d=0;d<split.Length;d++){
			this.TimeToInit.Add(float.Parse(split[d])-this.monsterposList[d]*0.5f+2);
		}
	}
	//无尽模式随机怪物
	private string randomMonster(){
		int val=UnityEngine.Random.Range(0,monstersweight[monstersweight.Count-1].x2);
		for(int d=monstersweight.Count-1;d>=0;d--){
			if(monstersweight[d].isinRange(val)){
				MonsterWeight mw=monstersweight[d];
				mw.nowCount++;
				if(mw.isMax()){
					for(int d1=0;d1<monstersweight.Count;d1++){
						MonsterWeight mw2=monstersweight[d1];
						if(mw2.x1>mw.x1){
							mw2.x1-=(mw.x2-mw.x1);
							mw2.x2-=(mw.x2-mw.x1);
						}
						this.monstersweight[d1]=mw2;
					}
				}else{
					monstersweight[d]=mw;
				}
				return mw.monstername;
			}
		}
		return string.Empty;
	}
	//无尽模式双人模式2P更新
	private void InfinitelModeUpdate2P(){
		// A loss needs at least three monsters through, with each of the first three either gone
		// or in GOD state; any other one ends this check for the frame.
		if(this.monstersDanger.Count>=3&&GameManager.gameproduce!=GameProduce.OVER){
			for(int d=0;d<3;d++){
				if(monstersDanger[d]&&monstersDanger[d].state!=RoleState.GOD){
					return;
				}
			}
			if(GameManager.playerObj.GetComponent<PlayerAttribute>().relivecount==0){
				this.uicontrol.ShowRelive();
				return;
			}
			GameManager.playerObj.GetComponent<PlayerAnimation>().SetAnimation("fail",true);
			GameManager.playerObj.GetComponent<PlayerAnimation>().HideWeapon("fail");
			GameManager.gameresult=GameResult.LOSE;
			switch(GameManager.maptype){
				case MapType.UP:
					GameManager.gameproduce=GameProduce.OVER;
					break;
				case MapType.DOWN:
					this.playership.Lose();
					this.uicontrol.StartCoroutine(this.uicontrol.infiniteGameOver());
					GameManager.gameproduce=GameProduce.OVER;
					break;
			}
			Music.StopMusic();
		}else if(GameManager.playerState==RoleState.DEAD&&GameManager.playerState2p==RoleState.DEAD&&GameManager.gameproduce!=GameProduce.OVER&&GameManager.deadeffectover&&GameManager.deadeffectover2p){
			if(GameManager.playerObj.GetComponent<PlayerAttribute>().relivecount==0){
				this.uicontrol.ShowRelive();
				return;
			}
			GameManager.gameproduce=GameProduce.OVER;
			GameManager.gameresult=GameResult.LOSE;
			foreach(MonsterFather mf in this.monstersDanger){
				mf.SetAnimation("victory",true);
			}
			StartCoroutine(this.uicontrol.infiniteGameOver());
			Music.StopMusic();
		}else if(GameManager.gameproduce==GameProduce.GAMING){
			this.gametime+=(Time.deltaTime);//时间流失
			foreach(KeyValuePair<float,FlyItem> fi in this.timeenergy){
				if(this.gametime>=fi.Key){
					Vector2 pos=new Vector2(-1.75f,1.92f);
					if(fi.Value.pos=="rand"){
						
					}else{
						string[] infos=fi.Value.pos.Split(new char[]{','});
						if(infos.Length>1){
							pos=new Vector2(float.Parse(infos[0]),float.Parse(infos[1]));
						}
					}
					this.InitEnergy(pos,fi.Value.name);
					this.timeenergy.Remove(fi.Key);
					break;
				}
			}
			if(initNum>this.infinitelevelinfo.monstertotal){
				if(noMonsterFly()){
					this.UpdateinfiniteModeLevel();
				}
			}else if(this.monstergroup.id!=0){//能量怪物组控制器
				int getinit=-1; 
				for(int d=0;d<this.TimeToInit.Count;d++){
					if(this.gametime>=this.TimeToInit[d]){
						getinit=d;
						this.TimeToInit.RemoveAt(d);
						break;
					}
				}
				if(getinit!=-1){
					string ball="random";
					foreach(KeyValuePair<int,string> kv in this.balloonassigns){
						if(kv.Key<this.initNumBefore){
							
						}else if(kv.Key==this.initNum){
							ball=kv.Value;
							break;
						}
					}
					InitDownMonster(false,monstergroup.monsterlevel,ball);
					if(initmonsterCount>=monstergroup.monstertotal){
						this.monstergroup.id=0;
						this.firstsecond=this.gametime+2;
					}
				}
			}else{
				if(this.gametime>=this.randGrouptime.x1&&this.gametime<=this.randGrouptime.x2){
					TimeCounting+=Time.deltaTime;
					if(TimeCounting>1){
						TimeCounting=0;
						if(UnityEngine.Random.Range(0,100)<20&&grouprandom.Count>0){//随机怪物组
							int index=UnityEngine.Random.Range(0,grouprandom.Count);
							this.monstergroup=Global.foodielocation.getMonsterGroup(this.grouprandom[index]);
							grouprandom.RemoveAt(index);
							this.loadMonsterGroup(this.monstergroup);
							return;
						}

					}
				}
				if(this.gametime>=this.firstsecond){
					string randomm=this.randomMonster();
					if(randomm!=string.Empty){
						this.InitDownMonsterInfinite(randomm,1);
						string[] ss=this.infinitelevelinfo.firstsecond.Split(new char[]{','});
						this.firstsecond=this.gametime+UnityEngine.Random.Range(float.Parse(ss[0]),float.Parse(ss[1]));
					}
				}
			}
			
		}
	}
	//本地飞行游戏模式的游戏控制器
	private void LocalFlghtModeUpdate(){
		if(GameManager.totalGameTime<=0&&GameManager.gameproduce!=GameProduce.OVER){
			this.uicontrol.Continue();
			bool over=true;
			// A non-kinematic monster that got through returns here, so the result is decided on a
			// later frame.
			for(int d=0;d<this.monstersDanger.Count;d++){
				if(monstersDanger[d]&&!monstersDanger[d].rigidbody2D.isKinematic){
					over=false;
					return;
				}
			}
			this.FlghtModelResult();
			switch(GameManager.maptype){
				case MapType.UP:
				if(over){
					GameManager.gameproduce=GameProduce.OVER;
				}
					break;
				case MapType.DOWN:
				if(over){
					if(uicontrol.timeEndLabel)
					this.uicontrol.timeEndLabel.SetActive(true);
					uicontrol.StartCoroutine(this.uicontrol.FlghtGameOver());
					GameManager.gameproduce=GameProduce.OVER;
				}
					break;
			}
			Music.StopMusic();
		}else if(GameManager.playerState==RoleState.DEAD&&GameManager.playerState2p==RoleState.DEAD){
			if(GameManager.gameproduce!=GameProduce.OVER){
				// Both heroes are dead and either death effect has finished, so the match ends by
				// points.
				if(GameManager.deadeffectover||GameManager.deadeffectover2p){//玩家死了
					Debug.Log("玩家死了");
					this.FlghtModelResult();
					StartCoroutine(this.uicontrol.FlghtGameOver());
					GameManager.gameproduce=GameProduce.OVER;
					Music.StopMusic();
				}
			}
			
		}else if(GameManager.gameproduce==GameProduce.GAMING){
			this.gametime+=(Time.deltaTime);//时间流失
			
			if(monstergroup.id!=0){//能量怪物组控制器
				int getinit=-1; 
				for(int d=0;d<this.TimeToInit.Count;d++){
					if(this.gametime>=this.TimeToInit[d]){
						getinit=d;
						this.TimeToInit.RemoveAt(d);
						break;
					}
				}
				if(getinit!=-1){
					string ball="random";
					foreach(KeyValuePair<int,string> kv in this.balloonassigns){
						if(kv.Key<this.initNumBefore){
							
						}else if(kv.Key==this.initNum){
							ball=kv.Value;
							break;
						}
					}
					// A 50% roll sends the group monster either from initPosDown as FLGHTUP or
					// from initPos as FLGHTDOWN. initmonsterCount is advanced here because
					// InitMonsterFlghtModel does not advance it.
					int r=UnityEngine.Random.Range(0,100);
					if(r<50){
					   
					InitMonsterFlghtModel(false,monstergroup.monsterlevel,ball,initPosDown,MonsterType.FLGHTUP);
					}else{
					   
						InitMonsterFlghtModel(false,monstergroup.monsterlevel,ball,initPos,MonsterType.FLGHTDOWN);
					}
					this.initmonsterCount++;
					if(initmonsterCount>=monstergroup.monstertotal){
						this.monstergroup.id=0;
						this.firstsecond=this.gametime+1;
					}

				}
			}else{
				if(this.gametime>=this.randGrouptime.x1&&this.gametime<=this.randGrouptime.x2){//随机怪物组
					TimeCounting+=Time.deltaTime;
					if(TimeCounting>1){
						TimeCounting=0;
						// A 40% chance per second inside the group window.
						if(UnityEngine.Random.Range(0,100)<40&&grouprandom.Count>0){
							int index=UnityEngine.Random.Range(0,grouprandom.Count);
							this.monstergroup=Global.foodielocation.getMonsterGroup(this.grouprandom[index]);
							grouprandom.RemoveAt(index);
							this.loadMonsterGroup(this.monstergroup);
							return;
						}
					}
				}
				if(this.gametime>=this.firstsecond){//再出怪控制
					string randomm=this.randomMonster();
					if(randomm!=string.Empty){
						// Difficulty by gametime: under 20 s, level 3 with the data gap plus 1.3
						// s; under 40 s, level 4 plus 0.9 s; under 60 s, level 5 every 0.7 s;
						// under 70 s, level 7 every 0.5 s; later, level 8 every 0.5 s. At 45 s a
						// level 5 monster spawns and the next is due at 45.7 s.
						int level=3;
						string[] ss=this.infinitelevelinfo.firstsecond.Split(new char[]{','});
						if(this.gametime<20){
							this.firstsecond=this.gametime+UnityEngine.Random.Range(float.Parse(ss[0])+1.3f,float.Parse(ss[1])+1.3f);
						}else if(this.gametime<40){
							level=4;
							this.firstsecond=this.gametime+UnityEngine.Random.Range(float.Parse(ss[0])+0.9f,float.Parse(ss[1])+0.9f);
						}else if(this.gametime<60){
							this.firstsecond=this.gametime+0.7f;
							level=5;
						}else if(this.gametime<70){
							this.firstsecond=this.gametime+0.5f;
							level=7;
						}else{
							this.firstsecond=this.gametime+0.5f;
							level=8;
						}
						
						// tempr above 50 out of 0..99 gives a 49% chance for the FLGHTUP side.
						int tempr=UnityEngine.Random.Range(0,100);
						if(tempr>50){
							this.InitMonsterLoaclFlghtModel(randomm,level,initPosDown,MonsterType.FLGHTUP);
						}else{
							this.InitMonsterLoaclFlghtModel(randomm,level,initPos,MonsterType.FLGHTDOWN);
						}
					}
				}
			}			
		}
	}
	
	private void AiFlghtModeUpdate(){
	}
	/// <summary>
	/// The higher of p1ToalPoint and p2ToalPoint wins and the animations show it; equal totals only
	/// set DRAW.
	/// </summary>
	private void FlghtModelResult(){
		if(p1ToalPoint>p2ToalPoint){
			GameManager.flghtGameResult=FlghtGameResult.P1WIN;
			GameManager.playerObj.GetComponent<PlayerAnimation>().SetAnimation("appear",true);
			GameManager.playerObj2p.GetComponent<PlayerAnimation>().SetAnimation("fail",true);
		}
		if(p1ToalPoint<p2ToalPoint){
			GameManager.flghtGameResult=FlghtGameResult.P2WIN;
			GameManager.playerObj.GetComponent<PlayerAnimation>().SetAnimation("fail",true);
			GameManager.playerObj2p.GetComponent<PlayerAnimation>().SetAnimation("appear",true);
		}
		if(p1ToalPoint==p2ToalPoint){
			GameManager.flghtGameResult=FlghtGameResult.DRAW;
		}
	}
	//游戏中出道具
	public void PropWeapon(){
		if(this.levelinfo.propweapon!=0&&!this.propweapon){
			this.uicontrol.InitPropWeapon(this.levelinfo.propweapon);
		}
	}
	//游戏中出指引蒙版
	private void LeadWeapon(){
		if(!this.leadweapon&&this.levelinfo.leadweapon!=0){
			if(Global.savedata.getWeapon(this.levelinfo.leadweapon).id==0){
				if(Global.savedata.getLevel(this.levelinfo.id).id==0){
					this.uicontrol.InitLeadWeapon(this.levelinfo.leadweapon);
					this.leadweapon=true;
				}
			}
		}
	}
	//boss模式更新
	private void BossModeUpdate(){
		if(GameManager.gameproduce==GameProduce.WAITING){
			this.InitBoss(int.Parse(this.levelinfo.monsterlevel));
		}else if(this.playership.GetHp()<=0&&GameManager.gameproduce!=GameProduce.OVER){
			if(GameManager.playerObj.GetComponent<PlayerAttribute>().relivecount==0){
				this.uicontrol.ShowRelive();
				return;
			}
			if(GameManager.openData){
				DCLevels.fail("闯关模式"+GameManager.currentLevel,"没守住");
			}
			GameManager.playerObj.GetComponent<PlayerAnimation>().SetAnimation("fail",true);
			GameManager.gameresult=GameResult.LOSE;
			this.playership.Lose();
			uicontrol.StartCoroutine(this.uicontrol.LoseGame(this.totalPoint,this.mission2Name,this.ok2,this.mission3Name,this.ok3));
			GameManager.gameproduce=GameProduce.OVER;
			Music.StopMusic();
		}else if(GameManager.playerState==RoleState.DEAD&&GameManager.gameproduce!=GameProduce.OVER&&GameManager.deadeffectover){
			GameManager.gameproduce=GameProduce.OVER;
			GameManager.gameresult=GameResult.LOSE;
			StartCoroutine(this.uicontrol.LoseGame(this.totalPoint,this.mission2Name,this.ok2,this.mission3Name,this.ok3));
			Music.StopMusic();
			if(GameManager.openData){
				DCLevels.fail("闯关模式"+GameManager.currentLevel,"英雄阵亡");
			}
		}else if(GameManager.bossState==RoleState.DEAD&&GameManager.gameproduce!=GameProduce.OVER&&GameManager.bossdeadeffectover){//Boss死亡
			if(noMonsterFly()&monstersDanger.Count==0){
				GameManager.gameresult=GameResult.WIN;
				this.BigCelebration();
				Music.StopMusic();
				if(GameManager.openData){
					DCLevels.complete("闯关模式"+GameManager.currentLevel);
				}
			}
		}else if(GameManager.gameproduce==GameProduce.GAMING){
			if(initNum>this.levelinfo.monstertotal){
			}else{
				this.gametime+=(Time.deltaTime);
				this.timecounting+=Time.deltaTime;
				bool haveInitWarning=false;
				for(int d=0;d<this.monsterwarning.Length;d++){
					if(initNum==int.Parse(this.monsterwarning[d])-1){
						haveInitWarning=true;
						break;
					}
				}
				if(this.gametime>=this.warningTime&&this.warningTime>0){
					this.uicontrol.showWarning(true,initNum);
					this.warningTime=-1;
				}
				this.balloonTimeCounting+=(Time.deltaTime);
				if(this.balloonTimeCounting>=this.levelinfo.ballooninterval){
					this.balloonTimeCounting=0;
				}
				int getinit=-1; 
				for(int d=0;d<this.TimeToInit.Count;d++){
					if(this.gametime>=this.TimeToInit[d]){
						getinit=d;
						break;
					}
				}
				if(getinit!=-1){
					if(haveInitWarning){
						this.warningTime=this.TimeToInit[getinit]+this.monsterposList[getinit]*0.5f;
					}
					this.TimeToInit.RemoveAt(getinit);
					string ball="random";
					foreach(KeyValuePair<int,string> kv in this.balloonassigns){
						if(kv.Key<this.initNumBefore){
							
						}else if(kv.Key==this.initNum){
							ball=kv.Value;
							break;
						}
					}
					switch(GameManager.maptype){
						case MapType.UP:
							this.InitFlyMonster(haveInitWarning,int.Parse(levelinfo.monsterlevel),ball);
							break;
						case MapType.DOWN:
						// BOSS maps fall through to the ground spawner.
						case MapType.BOSS:
							this.InitDownMonster(haveInitWarning,int.Parse(levelinfo.monsterlevel),ball);
							break;
					}
					this.TimeCounting=0;
				}
			}
		}
	}
	//判断是否还有怪物存在
	private bool noMonsterFly(){
		foreach(MonsterFather mf in monsters){
			if(mf){
				if(mf.path==MovePath.ARCHINE||mf.path==MovePath.Move2||mf.path==MovePath.JUMP||mf.path==MovePath.JUMPWATER){
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Spawns monsterList[0] as the boss only while initNum is 1, and the initNum++ below makes
	/// later calls do nothing. The boss uses the shared boss HP bar with its head sprite and walks
	/// to lane 0 (x = 1.58). A non-zero monsterlevelDebug overrides the level.
	/// </summary>
	void InitBoss(int level){
		if(this.initNum==1){
			GameObject go=Resources.Load("Prefabs/"+monsterList[0])as GameObject;
			GameObject boss=Instantiate(go,this.initPos.position,go.transform.rotation)as GameObject;
			MonsterFather mf=boss.GetComponent<MonsterFather>();
			monsters.Add(mf);
			mf.monsterHp=this.uicontrol.bossHP;
			this.uicontrol.bossHP.gameObject.SetActive(true);
			this.uicontrol.bossHP.SetHeadSprite(Global.foodielocation.getMonsterInfo(monsterList[0]).image);
			mf.needPos.Add(new Vector2(this.createSction[0].x2,this.monsterPoints[0].position.y));
			mf.gamecontrol=this;
			mf.uicontrol=this.uicontrol;
			mf.Initnum=this.initNum++;
			if(monsterlevelDebug==0){
				mf.LoadAttribute(level);
			}else{
				mf.LoadAttribute(monsterlevelDebug);
			}
			this.initNumBefore++;
			this.initmonsterCount++;
			this.uicontrol.ShowWarningBoss();
		}
	}
	//随机气球爆炸
	private void RandomBalloonbomb(){
		if(this.monsterinarea()&&this.exploseBalloon<this.levelinfo.boomcount&&UnityEngine.Random.Range(0,30)==0){
			AudioSource.PlayClipAtPoint(SoundsManager.getByName("ballooninit"),transform.position);
			GameObject go=GameObject.Instantiate(Global.foodielocation.getBalloonobj("Balloon_bomb01"),this.balloonPoints[UnityEngine.Random.Range(0,this.balloonPoints.Length)].position,new Quaternion())as GameObject;
			go.transform.position=new Vector2(UnityEngine.Random.Range(this.balloonPoints[0].position.x,this.balloonPoints[2].position.x),go.transform.position.y);
			Balloon bloon= go.GetComponent<Balloon>();
			bloon.btype=BalloonType.NORMAL;
			bloon.speed=UnityEngine.Random.Range(1f,2f);
			this.exploseBalloon++;
		}
	}
	//初始化飞行怪物
	void InitFlyMonster(bool warning ,int level,string ball){
		int qnum=this.monsterposList[initNumBefore++];
		GameObject mainChild =Global.foodielocation.getMonsterobj(this.monsterList[initmonsterCount]);
		GameObject monsterInit=Instantiate(mainChild,this.initPos.position, mainChild.transform.rotation)as GameObject;
		MonsterFather mf=monsterInit.GetComponent<MonsterFather>();
		Vector2 needPos=new Vector2(this.createSction[qnum-1].x2,this.monsterPoints[0].position.y);
		if(mf){
			mf.needPos.Add(needPos);
			mf.monsterHp=this.uicontrol.InitMonsterHp(monsterInit);
			mf.gamecontrol=this;
			mf.uicontrol=this.uicontrol;
			mf.Initnum=initNum++;
			mf.monstertype=MonsterType.NORMALFLY;
			if(this.balloonList.Count==0){
				this.balloonList=Global.foodielocation.getBalloonList(this.infinitelevelinfo.balloonorder);
			}
			// "random" takes a balloon out of balloonList, so no balloon is reused until the list
			// is refilled.
			if(ball=="random"){
				int idx=UnityEngine.Random.Range(0,this.balloonList.Count);
				mf.balloonName=this.balloonList[idx];
				this.balloonList.RemoveAt(idx);
			}else{
				mf.balloonName=ball;
			}
			mf.LoadAttribute(level);
			// Energy whose key equals the one-based position of this monster in monsterList is
			// attached and removed; breaking right after Remove stops the enumeration of the
			// changed Dictionary.
			foreach(KeyValuePair<int,string> kv in monsterenergy){//怪物能量
				if(this.initmonsterCount+1==kv.Key){
					mf.boomEnergy=kv.Value;
					monsterenergy.Remove(kv.Key);
					break;
				}
			}	
			
			monsters.Add(mf);
			if(initmonsterCount>=this.monsterList.Count){
				this.initmonsterCount=0;
			}
			// Every spawn also gets a chance at a bomb balloon, and a warned spawn may show the
			// weapon guide.
			RandomBalloonbomb();
			if(warning){
				this.LeadWeapon();
			}
		}
		this.initmonsterCount++;
	}
	//返回怪物身上的HP条
	public MonsterHp initHpslider(GameObject obj){
       return this.uicontrol.InitMonsterHp(obj);
	}
	//初始化陆行怪物
	void InitDownMonster(bool warning,int level,string ball){
		if(initmonsterCount<monsterList.Count){
			// A golden monster in the list is skipped on a roll above 50 out of 0..100; only
			// initmonsterCount moves on, so the lane index and serial stay put.
			if(this.monsterList[this.initmonsterCount]==MonsterName.monster_goldenAgg01.ToString()){//如果是金牛怪
				int num=UnityEngine.Random.Range(0,101);
				if(num>50){
					initmonsterCount++;
					return;
				}
			}
		}

		// pool.Spawn by name needs the prefab to have been pooled by one of the addMonsterToPool
		// methods.
		GameObject monster=pool.Spawn(monsterList[this.initmonsterCount])	.gameObject;
		monster.transform.position=this.initPos.position;
		MonsterFather mf=monster.GetComponent<MonsterFather>();
		Vector2 needPos;
		int qnum=this.monsterposList[initNumBefore++];
		if(mf){
			// Lane 0 in the data means a random lane different from the previous one.
			if(qnum!=0){
				needPos=new Vector2(this.createSction[qnum-1].x2,this.monsterPoints[0].position.y);
				this.lastmonsterpos=qnum-1;
			}else{
				this.lastmonsterpos=this.randPos();
				needPos=new Vector2(this.createSction[this.lastmonsterpos].x2,this.monsterPoints[0].position.y);
			}
			mf.needPos.Add(needPos);
			mf.monsterHp=this.uicontrol.InitMonsterHp(monster);
			mf.gamecontrol=this;
			mf.uicontrol=this.uicontrol;
			// Golden monsters get no serial, so they do not count toward monstertotal.
			if(mf.monstername!=MonsterName.monster_goldenAgg01){
				mf.Initnum=initNum++;
			}
			mf.monstertype=MonsterType.NORMALDOWN;
			if(this.balloonList.Count==0){
				this.balloonList=Global.foodielocation.getBalloonList(this.infinitelevelinfo.balloonorder);
			}
			if(ball=="random"){
				int idx=UnityEngine.Random.Range(0,this.balloonList.Count);
				mf.balloonName=this.balloonList[idx];
				this.balloonList.RemoveAt(idx);//删除已使用过的气球
			}else{
				mf.balloonName=ball;
			}
			if(monsterlevelDebug==0){
				mf.LoadAttribute(level);
			}else{
				mf.LoadAttribute(monsterlevelDebug);
			}
			// The default NORMALDOWN is overridden: info.bullet "door" marks a door monster, and
			// boss_jing and boss_death get their own types.
			if(mf.info.bullet=="door"){//门怪
				mf.monstertype=MonsterType.DOOR;
			}
			if(mf.monstername==MonsterName.boss_jing){//大龙怪
				mf.monstertype=MonsterType.DRAGON;
			}else if(mf.monstername==MonsterName.boss_death){
				mf.monstertype=MonsterType.DEATH;
			}
			monsters.Add(mf);
			if(initmonsterCount>=this.monsterList.Count){
				this.initmonsterCount=0;
			}
			RandomBalloonbomb();
			if(warning){
				this.LeadWeapon();
			}
		}
		this.initmonsterCount++;
		
	}
	//不使用上面的范围
	private int randPos(){
		while (true) {
			int r=UnityEngine.Random.Range(0,7);
			if(r!=this.lastmonsterpos){
				return r;
			}
		}
	}
	//无尽模式初始化陆行怪物
	private void InitDownMonsterInfinite(string m,int level){
		int qnum=UnityEngine.Random.Range(0,this.createSction.Length);
		GameObject monster=pool.Spawn(m)	.gameObject;
		monster.transform.position=this.initPos.position;
		MonsterFather mf=monster.GetComponent<MonsterFather>();
		Vector2 needPos=new Vector2(this.createSction[qnum].x2,this.monsterPoints[0].position.y);
		if(mf){
			mf.needPos.Add(needPos);
			if(mf.monstername==MonsterName.monster_door01||mf.monstername==MonsterName.boss_jing||mf.monstername==MonsterName.boss_death){
				mf.monsterHp=this.uicontrol.bossHP;
			}else{
				mf.monsterHp=this.uicontrol.InitMonsterHp(monster);
			}
			mf.gamecontrol=this;
			mf.uicontrol=this.uicontrol;
			mf.Initnum=initNum++;
			mf.monstertype=MonsterType.NORMALDOWN;
			if(this.balloonList.Count==0){
				this.balloonList=Global.foodielocation.getBalloonList(this.infinitelevelinfo.balloonorder);
			}
			int idx=UnityEngine.Random.Range(0,this.balloonList.Count);
			mf.balloonName=this.balloonList[idx];
			this.balloonList.RemoveAt(idx);
			mf.LoadAttribute(level);
			if(mf.info.bullet=="door"){//门怪
				mf.monstertype=MonsterType.DOOR;
			}
			if(mf.monstername==MonsterName.boss_jing){//大龙怪
				mf.monstertype=MonsterType.DRAGON;
			}else if(mf.monstername==MonsterName.boss_death){
				mf.monstertype=MonsterType.DEATH;
			}
			monsters.Add(mf);
		}
	}
	//初始化飞行模式怪物
	private void InitMonsterFlghtModel(bool warning,int level,string ball,Transform initPostion,MonsterType monsterType){
		GameObject monster=pool.Spawn(monsterList[initmonsterCount])	.gameObject;
		monster.transform.position=initPostion.position;
		MonsterFather mf=monster.GetComponent<MonsterFather>();
		Vector2 needPos;
		int qnum=this.monsterposList[initmonsterCount];
		if(mf){
			needPos=new Vector2(this.createSction[qnum-1].x2,this.monsterPoints[0].position.y);
			mf.needPos.Add(needPos);
			mf.monsterHp=this.uicontrol.InitMonsterHp(monster);
			mf.gamecontrol=this;
			foreach(KeyValuePair<int,string> kv in monsterenergy){//怪物能量
				if(UnityEngine.Random.Range(0,101)<=kv.Key){
					mf.boomEnergy=kv.Value;
					GameObject go=	EffectManager.initPref(EffectEnum.E_lightgreen,mf.transform.position);
					go.transform.parent=mf.transform;
					monsterenergy.Remove(kv.Key);
					break;
				}
			}
			mf.Initnum=initNum++;
			mf.monstertype=monsterType;
			if(this.balloonList.Count==0){
				this.balloonList=Global.foodielocation.getBalloonList(this.infinitelevelinfo.balloonorder);
			}
			
			if(ball=="random"){
				int idx=UnityEngine.Random.Range(0,this.balloonList.Count);
				mf.balloonName=this.balloonList[idx];
				this.balloonList.RemoveAt(idx);
			}else{
				mf.balloonName=ball;
			}
			mf.LoadAttribute(level);
			monsters.Add(mf);
			if(initmonsterCount>=this.monsterList.Count){
				this.initmonsterCount=0;
			}
			RandomBalloonbomb();
			if(warning){
				this.LeadWeapon();
			}
		}else{
			monster.transform.position=monster.transform.position;
		}
	}
		/// <summary>
		/// Random single spawner for fight modes: a random lane, energy rolled as in
		/// InitMonsterFlghtModel, a random balloon, and then a chance at a random fly item.
		/// </summary>
		private void InitMonsterLoaclFlghtModel(string m,int level,Transform initPostion,MonsterType monsterType){
		int qnum=UnityEngine.Random.Range(0,this.createSction.Length);
		GameObject monster=pool.Spawn(m)	.gameObject;
		monster.transform.position=initPostion.position;
		MonsterFather mf=monster.GetComponent<MonsterFather>();
		Vector2 needPos;
		if(mf){
			needPos=new Vector2(this.createSction[qnum].x2,this.monsterPoints[0].position.y);
			foreach(KeyValuePair<int,string> kv in monsterenergy){//怪物能量
				if(UnityEngine.Random.Range(0,101)<=kv.Key){
					mf.boomEnergy=kv.Value;
					GameObject go=	EffectManager.initPref(EffectEnum.E_lightgreen,mf.transform.position);
					go.transform.parent=mf.transform;
					monsterenergy.Remove(kv.Key);
					break;
				}
			}
			mf.monstertype=monsterType;
			mf.needPos.Add(needPos);
			mf.monsterHp=this.uicontrol.InitMonsterHp(monster);
			mf.gamecontrol=this;
			mf.uicontrol=this.uicontrol;
			mf.Initnum=initNum++;
			mf.monstertype=monsterType;
			if(this.balloonList.Count==0){
				this.balloonList=Global.foodielocation.getBalloonList(this.infinitelevelinfo.balloonorder);
			}			
				int idx=UnityEngine.Random.Range(0,this.balloonList.Count);
				mf.balloonName=this.balloonList[idx];
				this.balloonList.RemoveAt(idx);
			
			mf.LoadAttribute(level);
			monsters.Add(mf);
			RandomFlyItem();
		}
	}
	//无尽模式随机空中物品
	private void RandomFlyItem(){
		if(this.monsterinarea()){
			for(int d=itemsrandom.Count-1;d>=0;d--){
				int val=UnityEngine.Random.Range(0,100);
				if(itemsrandom[d].isinRange(val)){
					if(itemsrandom[d].isMax()){
						break;
					}
					FlyItem fi=Global.foodielocation.getflyitem(itemsrandom[d].id);
					Vector2 pos=new Vector2(-1.75f,1.92f);
					if(fi.pos=="rand"){
						pos=new Vector2(UnityEngine.Random.Range(0f,9f),-6);
					}else{
						string[] infos=fi.pos.Split(new char[]{','});
						if(infos.Length>1){
							pos=new Vector2(float.Parse(infos[0]),float.Parse(infos[1]));
						}
					}
					this.InitEnergy(pos,fi.name);
					ItemRandom ir=itemsrandom[d];
					ir.nowcount++;
					this.itemsrandom.RemoveAt(d);
					itemsrandom.Add(ir);
				}
			}
		}
	}
	//初始化飞行气球
	private IEnumerator InitFlyBalloon(){
		// The loop bound is rerolled on every check and Random.Range(0,2) is 0 or 1, so at most
		// one balloon is made, half the time.
		for(int d=0;d<UnityEngine.Random.Range(0,2);d++){
			AudioSource.PlayClipAtPoint(SoundsManager.getByName("ballooninit"),transform.position);
			GameObject BalloonObj=GameObject.Instantiate(Global.foodielocation.getBalloonobj(this.randomBalloon()),this.balloonPoints[UnityEngine.Random.Range(0,this.balloonPoints.Length)].position,new Quaternion())as GameObject;
			BalloonObj.transform.position=new Vector2(UnityEngine.Random.Range(this.balloonPoints[0].position.x,this.balloonPoints[2].position.x),BalloonObj.transform.position.y);
			Balloon balloon=BalloonObj.GetComponent<Balloon>();
			balloon.btype=BalloonType.NORMAL;
			balloon.speed=UnityEngine.Random.Range(2,5);
			balloon.bColor=GameManager.RandomBalloonColor();
			balloon.point=50;//初始分数50分
			yield return new WaitForSeconds(0.5f);
		}
	}
	//随机气球
	private string randomBalloon(){
		// Each of the three colours has the same chance.
		string[] arr={"Balloon_red","Balloon_blue","Balloon_purple"};
		return arr[UnityEngine.Random.Range(0,arr.Length)];//选择气球类型随机
	}
	//获取得分
	public void InitPoint(Vector2 pos,Vector2 effectpos,Color labelColor,int point,bool caculatecombo,JoyControl controller){
		if(GameManager.gamemode!=GameMode.TRY){
			int pointPlus=point;
			if(caculatecombo){
				if(controller==JoyControl.P1){
					pointPlus=GameManager.Round(pointPlus*(1+(combo.blueComboCount-1)*0.1f));
				}else{
					pointPlus=GameManager.Round(pointPlus*(1+(combo2P.blueComboCount-1)*0.1f));
				}
			}
			pointPlus*=(1+Mathf.FloorToInt(GameManager.diffimprove*0.5f));
			if(GameManager.gamemode==GameMode.AIFLGHT){
				if(controller==JoyControl.P1){
					this.AddPointP1(pointPlus);
				}else{
					this.AddPointP2(pointPlus);
				}
			}else{
				this.AddPoint(pointPlus);
			}
			if(GameManager.gamemode==GameMode.INFINITE||GameManager.gamemode==GameMode.AIFLGHT){
				if(controller==JoyControl.P1){
					this.uicontrol.InitCoin(pos,Color.white,"分数+"+pointPlus);
				}
			}
		}
	}

	//增加分数
	public void AddPoint(int point){
		this.totalPoint+=point;
		this.uicontrol.UpdateTotalPoint(this.totalPoint);
	}	
	//P1增加分数
	public void AddPointP1(int point){
		this.p1ToalPoint+=point;
		this.uicontrol.UpdateP1TotalPoint(this.p1ToalPoint);
	}
	//p2增加分数
	public void AddPointP2(int point){
		this.p2ToalPoint+=point;
		this.uicontrol.UpdateP2TotalPoint(this.p2ToalPoint);
	}

	//初始化连击对象
	public void ShootCombo(bool shootballoon,Vector2 initPos,JoyControl control){
		if(control==JoyControl.P1){
			if(shootballoon){
				this.combo.getCombo(initPos);
				int count=this.combo.getComboCount();
				if(count>1){
					string sname=string.Empty;
					if(count>=7){
						sname="combo6";
					}else{
						sname="combo"+count;
					}
					AudioSource.PlayClipAtPoint(SoundsManager.getByName(sname),transform.position);
					this.uicontrol.InitCombo(initPos,count+"",control);
				}
			}else{
				this.combo.StopCombo();
			}
		}else{
			if(shootballoon){
				this.combo2P.getCombo(initPos);
				int count=this.combo2P.getComboCount();
				if(count>1){
					string sname=string.Empty;
					if(count>=7){
						sname="combo6";
					}else{
						sname="combo"+count;
					}
					AudioSource.PlayClipAtPoint(SoundsManager.getByName(sname),transform.position);
					this.uicontrol.InitCombo(initPos,count+"",control);
				}
			}else{
				this.combo2P.StopCombo();
			}
		}

	}
	//击杀气球时添加到气球列表
	public void Shootballoon(int id){
		this.balloonNumsID.Add(id);
	}
	//从击杀气球的列表中查找指定气球id的个数
	public int searchBalloon(string id){
		int balloonID=int.Parse(id);
		int count=0;
		foreach(int n in this.balloonNumsID){
			if(n==balloonID){
				count++;
			}
		}
		return count;
	}
	//清理能量
	public void EliminateEnergy(Color bColor){
		this.combo.elimilateEnergy(bColor);
	}
	//判断能量是否已经满了
	public bool FullEnergy(Color bColor){
		if(bColor==Color.red){
			return this.combo.redComboProgress==100;
		}
		if(bColor==Color.blue){
			return this.combo.blueComboProgress==100;
		}
		if(bColor==Color.yellow){
			return this.combo.yellowComboProgress==100;
		}
		return false;
	}

	//怪物死亡时从怪物列表中移除
	public void RemoveMonster(int monsterID){
		for(int d=0;d<monsters.Count;d++){
			if(monsters[d].Initnum==monsterID){
				this.killNumsID.Add(monsters[d].info.monsterID);
				monsters.RemoveAt(d);
				break;
			}
		}
	}
	//获取玩家前面的monster
	public List<MonsterFather> nearestMonsters(){
		List<MonsterFather> monstersNearest=new List<MonsterFather>();
		switch(GameManager.maptype){
			case MapType.UP:
				for(int d=0;d<monsters.Count-1;d++){
					for(int d1=0;d1<monsters.Count-1-d;d1++){
						if(monsters[d1+1].path==MovePath.Move2||monsters[d].path==MovePath.ARRIVE){
							if(monsters[d1+1].transform.position.y>monsters[d1].transform.position.y||monsters[d1].path!=MovePath.Move2){
								MonsterFather mf=monsters[d1+1];
								monsters[d1+1]=monsters[d1];
								monsters[d1]=mf;
							}
						}
					}
				}
				for(int d=0;d<monsters.Count;d++){
					if(d>4){
						break;
					}
					if(monsters[d].path==MovePath.Move2||monsters[d].path==MovePath.ARRIVE){
						monstersNearest.Add(monsters[d]);
					}
				}
				break;
			case MapType.DOWN:
			case MapType.BOSS:
				for(int d=0;d<monsters.Count-1;d++){
					for(int d1=0;d1<monsters.Count-1-d;d1++){
						if(monsters[d1+1].path==MovePath.Move2||monsters[d].path==MovePath.ARRIVE){
							if(monsters[d1+1]&&monsters[d1]){
								if(monsters[d1+1].transform.position.y<monsters[d1].transform.position.y||monsters[d1].path!=MovePath.Move2){
									MonsterFather mf=monsters[d1+1];
									monsters[d1+1]=monsters[d1];
									monsters[d1]=mf;
								}
							}
							
						}
					}
				}
				for(int d=0;d<monsters.Count;d++){
					if(monsters[d].path==MovePath.Move2||monsters[d].path==MovePath.ARRIVE){
						monstersNearest.Add(monsters[d]);
					}
				}
				break;
		}
		return monstersNearest;
	}


	//判断怪物是否在屏幕内
	private bool monsterinarea(){
		foreach(MonsterFather mf in monsters){
			if(mf.path==MovePath.Move2){
				return true;
			}
		}
		return false;
	}
	//红色技能
	public bool useRedSkill(){
		if(nearestMonsters().Count<=0&&getDangerMonsterCount()<=0){
			return false;
		}
		if(GameManager.SpeedDown){
			return false;
		}
		useItemCount++;
		this.StartCoroutine(this.ShowTime());
		return true;
	}
	//爆炸当前最近的几个怪
	private IEnumerator exploseMonsters(List<MonsterFather> monstersNearest,int countLimit){
		int count=0;
		for(int d=0;d<monstersNearest.Count;d++){
			if(d+1>countLimit){
				break;
			}
			if(monstersNearest[d].monstername!=MonsterName.monster_door01&&monstersNearest[d].monstername!=MonsterName.boss_death){
				monstersNearest[d].deadtype=DeadType.EXPLOSE;
				monstersNearest[d].Explose(1000000,JoyControl.P1);
				count++;
			}
			yield return new WaitForSeconds(0.01f);
		}
		Global.savedata.InputItemkillNum(1,count);//记录技能击杀数量
		//消除所有怪物子弹
		if(monsterweapons.Count>0){
			// Walking backwards lets RemoveAt drop destroyed entries without skipping the next
			// one.
			for(int d=monsterweapons.Count-1;d>=0;d--){
				if(monsterweapons[d]==null){
					monsterweapons.RemoveAt(d);
					continue;
				}
				if(monsterweapons[d]!=null){
					monsterweapons[d].LoseHp(100000);
				}
			}
		}
	}
	//清空炸弹
	public void ClearMonsterWeapon(){
		//消除所有怪物子弹
		if(monsterweapons.Count>0){
			for(int d=monsterweapons.Count-1;d>=0;d--){
				if(monsterweapons[d]==null){
					monsterweapons.RemoveAt(d);
					continue;
				}
				if(monsterweapons[d]!=null){
					monsterweapons[d].LoseHp(100000);
				}
			}
		}
	}
	//蓝色技能
	public bool useBlueSKill(){
		if(this.monsterinarea()){
			if(!GameManager.SpeedDown){
				StartCoroutine(speedDown(8));
				return true;
			}
		}else{
			print("window");
		}
		return false;
	}
	IEnumerator speedDown(float time){
		GameManager.SpeedDown=true;
		yield return new WaitForSeconds(time);
		GameManager.SpeedDown=false;
	}
	//黄色技能
	public bool useYellowSkill(){
		if(!isHaveAIRobotSoldier){
			GameObject robotsoldier=null;
			Transform target=Resources.Load<Transform>("Prefabs/robotSoldier");
			if(pool.GetPrefabPool(target)!=null){
				 robotsoldier=pool.Spawn("robotSoldier")	.gameObject;
			}else{
				 robotsoldier=Instantiate( Resources.Load("Prefabs/robotSoldier"))as GameObject;
			}
			useItemCount2++;
			Debug.Log("使用神兵天降");
			return true;
		}else{
			Debug.Log("战场上已经有神兵天降机甲了不要重复召唤");
			return false;
		}
	}
	//添加到怪物危险列表
	public void AddDangerMonster(MonsterFather mf){
		this.monstersDanger.Add(mf);
	}
	//从怪物危险列表移除怪物
	public void RemoveDangerMonster(int initNum, int queuenum){
		for(int d=0;d<monstersDanger.Count;d++){
			if(this.monstersDanger[d].Initnum==initNum){
				this.monstersDanger.RemoveAt(d);
			}
		}
	}
	//获取怪物的到达位置
	public Vector2 getArrivePos(MonsterFather mf){
	if(GameManager.gamemode==GameMode.TRY){
			return new Vector2(100,0);
		}
		int place=-1;
		for(int d=0;d<this.downModemonster.Length;d++){
			if(!this.downModemonster[d]){
				place=d;//获取排队位置
				this.downModemonster[d]=true;//强制到达
			   break;
			}
		}
		mf.queueNum=place;
		Vector2 pos=new Vector2();
		switch(GameManager.maptype){
			case MapType.UP:
				pos=new Vector2(-100,0);
				break;
			case MapType.DOWN:
			pos=new Vector2(100,0);
				break;
		}
		if(GameManager.currentLevel!=0){
			return pos;
		}else{
			return mf.transform.position;
		}
	}
	//获取危险怪物列表数量
	public int getDangerMonsterCount(){
		return this.monstersDanger.Count;
	}
	//移除怪物危险列表中的怪物
	public void removeDangerMonster(MonsterFather monster){
		this.monstersDanger.Remove(monster);
	}
	//判断是否有怪物到达位置
	public bool oneMonsterarrived(){
		return this.monstersDanger[0].rigidbody2D.isKinematic;
	}
	//所有危险怪物返回一定的位置
	public void DangerMonsterLeave(){
		for(int d=0;d<this.monstersDanger.Count;d++){
			this.monstersDanger[d].targetPos=new Vector2(100,0);
			this.monstersDanger[d].dir=new Vector2(0,0);
		}
	}
	
	void OnDrawGizmos ()
	{
		if(this.bossMoves!=null){
			for(int d=0;d<this.bossMoves.Length;d++){
				UnityEngine.Gizmos.DrawCube (bossMoves[d].position, Vector3.one);
			}
		}
	}
	//检测杀死怪物的最高数量
	public void totalkillbyone(int attid){
		if(attid==lastattid){
			killbyonetime++;
		}else{
			lastattid=attid;
			killbyonetime=1;
		}
		if(killbyonetime>this.maxkillbyone){
			maxkillbyone=killbyonetime;
		}
	}
	//成功
	private void Celebration(){
		this.uicontrol.openWinlabelorLose(true);
		AudioSource.PlayClipAtPoint(SoundsManager.getByName("win"),transform.position);
		GameManager.playerObj.GetComponent<PlayerAnimation>().SetAnimation("victory",true);
		GameManager.playerObj.GetComponent<PlayerAnimation>().HideWeapon("victory");
		foreach(MonsterFather mf in monstersDanger){
			mf.SetAnimation("fail",true);
		}
		StartCoroutine(this.initBalloonQuickly());
		GameManager.gameproduce=GameProduce.OVER;
	}
	//大成功
	private void BigCelebration(){
		this.uicontrol.openWinlabelorLose(true);
		AudioSource.PlayClipAtPoint(SoundsManager.getByName("win"),transform.position);
		GameManager.playerObj.GetComponent<PlayerAnimation>().SetAnimation("victory",true);
		GameManager.playerObj.GetComponent<PlayerAnimation>().HideWeapon("victory");
		foreach(MonsterFather mf in monstersDanger){
			mf.SetAnimation("fail",true);
		}
		StartCoroutine(this.initBalloonQuickly());
		GameManager.gameproduce=GameProduce.OVER;
	}
	/// <summary>
	/// 试用
	/// </summary>
	private IEnumerator TryCelebration(){
		this.uicontrol.openWinlabelorLose(true);
		AudioSource.PlayClipAtPoint(SoundsManager.getByName("win"),transform.position);
		GameManager.playerObj.GetComponent<PlayerAnimation>().SetAnimation("victory",true);
		foreach(MonsterFather mf in monstersDanger){
			mf.SetAnimation("fail",true);
		}
		GameManager.gameproduce=GameProduce.OVER;
		yield return new WaitForSeconds(2);
		this.uicontrol.StartCoroutine(this.uicontrol.tryroleover());
	}
	
	//胜利bouns气球
	private IEnumerator initBalloonQuickly(){
		yield return new WaitForSeconds(3);
		List<Balloon> blist= new List<Balloon>();
		for(int d=0;d<UnityEngine.Random.Range(10,20);d++){
			AudioSource.PlayClipAtPoint(SoundsManager.getByName("ballooninit"),transform.position);
			GameObject BalloonObj=GameObject.Instantiate(Global.foodielocation.getBalloonobj(this.randomBalloon()),this.balloonPoints[UnityEngine.Random.Range(0,this.balloonPoints.Length)].position,new Quaternion())as GameObject;
			BalloonObj.transform.position=new Vector2(UnityEngine.Random.Range(this.balloonPoints[0].position.x,this.balloonPoints[2].position.x),BalloonObj.transform.position.y);
			Balloon balloon=BalloonObj.GetComponent<Balloon>();
			balloon.btype=BalloonType.NORMAL;
			balloon.speed=UnityEngine.Random.Range(12,15);
			balloon.bColor=GameManager.RandomBalloonColor();
			balloon.point=10;
			balloon.destroySelf=true;
			AudioSource.PlayClipAtPoint(SoundsManager.getByName("combo1"),transform.position);
			blist.Add(balloon);
			yield return new WaitForSeconds(0.1f);
		}
		// Finding a live balloon sets the index back and waits half a second; destroyed balloons
		// compare equal to null.
		for (int d=0;d<blist.Count;d++) {
			if(blist[d]!=null){
				d=0;
				yield return new WaitForSeconds(0.5f);
			}
		}
		while(!UIControl.coinOver||GameObject.Find("E_lightballpoint(Clone)")!=null){
			yield return new WaitForSeconds(0.1f);
		}
		this.checkMission();
	}
	//判断关卡成功需要达到的要求
	private void checkMission(){
		int missonValue2=0;
		int missonValue3=0;
		switch(this.mission2.name){
			// "all" counts every kill; otherwise targetid is a monster id.
			case "MONSTERCOUNT"://杀死监控量的怪物
				if(this.mission2.targetid=="all"){
					missonValue2=this.killNumsID.Count;
				}else{
					int id=int.Parse(this.mission2.targetid);
					missonValue2=this.searchDeadmonstercount(id);
				}
				if(missonValue2>=this.target2){
					this.ok2=true;
				}
				break;
			case "BALLOONCOUNT"://杀死气球的数量
				if(this.mission2.targetid=="all"){
					missonValue2=this.balloonNumsID.Count;
				}else{
					missonValue2=this.searchBalloon(this.mission2.targetid);
				}
				if(missonValue2>=this.target2){
					this.ok2=true;
				}
				break;
			case "POINT":
				missonValue2=this.totalPoint;
				if(missonValue2>=target2){
					this.ok2=true;
				}
				break;
			case "LOSEHP":
				if(GameManager.playerObj){
					PlayerAttribute pa=GameManager.playerObj.GetComponent<PlayerAttribute>();
					this.losehp=Mathf.FloorToInt(pa.maxhp-pa.hp);
					this.target2=Mathf.FloorToInt(pa.maxhp/2f);
				}
				missonValue2=this.losehp;
				if(missonValue2<=target2){
					this.ok2=true;
				}
				break;
			case "MISSMONSTER":
				missonValue2=this.monstersDanger.Count;
				if(missonValue2<=target2){
					this.ok2=true;
				}
				break;
			case "KILLBYONE":
				missonValue2=this.maxkillbyone;
				if(missonValue2>=target2){
					this.ok2=true;
				}
				break;
			case "COMBO":
				missonValue2=this.combo.maxCombo;
				if(missonValue2>=target2){
					this.ok2=true;
				}
				break;
			case "TIME":
				missonValue2=Mathf.FloorToInt(this.timecounting);
				if(missonValue2<=target2){
					this.ok2=true;
				}else{
					this.ok2=false;
				}
				break;
			case "SHIPLOSEHP":
				missonValue2=this.playership.totalDamage;
				if(missonValue2<=target2){
					this.ok2=true;
				}else{
					this.ok2=false;
				}
				break;
			case "SHIPKILL":
				missonValue2=this.shipkillNum;
				if(missonValue2>=this.target2){
					this.ok2=true;
				}
				break;
			case "ITEM":
				if(this.mission2.targetid=="1"){
					missonValue2=this.useItemCount;
				}else if(this.mission2.targetid=="2"){
					missonValue2=this.useItemCount2;
				}
				if(missonValue2>=this.target2){
					this.ok2=true;
				}
				break;
		}
		switch(this.mission3.name){
			case "MONSTERCOUNT"://杀死监控量的怪物
				if(this.mission3.targetid=="all"){
					missonValue3=this.killNumsID.Count;
				}else{
					int id=int.Parse(this.mission3.targetid);
					missonValue3=this.searchDeadmonstercount(id);
				}
				if(missonValue3>=this.target3){
					this.ok3=true;
				}
				break;
			case "BALLOONCOUNT"://杀死气球的数量
				if(this.mission3.targetid=="all"){
					missonValue3=this.balloonNumsID.Count;
				}else{
					missonValue3=this.searchBalloon(this.mission3.targetid);
				}
				if(missonValue3>=this.target3){
					this.ok3=true;
				}
				break;
			case "POINT":
				missonValue3=this.totalPoint;
				if(missonValue3>=target3){
					this.ok3=true;
				}
				break;
			case "LOSEHP":
				if(GameManager.playerObj){
					PlayerAttribute pa=GameManager.playerObj.GetComponent<PlayerAttribute>();
					this.losehp=Mathf.FloorToInt(pa.maxhp-pa.hp);
					this.target3=Mathf.FloorToInt(pa.maxhp/2f);
				}
				missonValue3=this.losehp;
				if(missonValue3<=target3){
					this.ok3=true;
				}
				break;
			case "MISSMONSTER":
				missonValue3=this.monstersDanger.Count;
				if(missonValue3<=target3){
					this.ok3=true;
				}
				break;
			case "KILLBYONE":
				missonValue3=this.maxkillbyone;
				if(missonValue3>=target3){
					this.ok3=true;
				}
				break;
			case "COMBO":
				missonValue3=this.combo.maxCombo;
				if(missonValue3>=target3){
					this.ok3=true;
				}
				break;
			case "TIME":
				missonValue3=Mathf.FloorToInt(this.timecounting);
				if(missonValue3<=target3){
					this.ok3=true;
				}else{
					this.ok3=false;
				}
				break;
			case "SHIPLOSEHP":
				missonValue3=this.playership.totalDamage;
				if(missonValue3<=target3){
					this.ok3=true;
				}else{
					this.ok3=false;
				}
				break;
			case "SHIPKILL":
				missonValue3=this.shipkillNum;
				if(missonValue3>=this.target3){
					this.ok3=true;
				}
				break;
			case "ITEM":
				if(this.mission3.targetid=="1"){
					missonValue3=this.useItemCount;
				}else if(this.mission3.targetid=="2"){
					missonValue3=this.useItemCount2;
				}
				if(missonValue3>=this.target3){
					this.ok3=true;
				}
				break;
		}
		// Coins are a tenth of the score, raised by the role's addcoin percent: 1234 points give
		// 123, and addcoin 20 makes 147.6, rounded by GameManager.Round. Stars are 1 plus one for
		// each passed mission, and they are saved with the score and the kill and balloon records.
		int getCoin=this.totalPoint/10;
		RoleUpdate ru=Global.foodielocation.getRoleUpdateInfo(Global.savedata.account.role,Global.savedata.getRole(Global.savedata.account.role).level);
		float coin=getCoin*(ru.addcoin+100)/100f;
		getCoin=GameManager.Round(coin);
		this.uicontrol.WinGame(this.totalPoint,this.mission2Name,this.ok2,missonValue2+"/"+this.target2,missonValue2/(float)this.target2,this.mission2.image,this.mission3Name,this.ok3,missonValue3+"/"+this.target3,missonValue3/(float)this.target3,this.mission3.image,getCoin,this.combo.maxCombo);
		int count=1;
		if(this.ok2){count+=1;}
		if(this.ok3){count+=1;}
		Global.savedata.InputScore(GameManager.currentLevel,totalPoint,count);
		Global.savedata.InputMonsterAhieve(this.killNumsID);
		Global.savedata.InputAllMonsterAchieve(this.killNumsID);
		Global.savedata.InputBalloonAhieve(balloonNumsID);
	}
	//更新关卡的任务进度
	private void updateMissionstate(){
		int missonValue2=0;
		int missonValue3=0;
		switch(this.mission2.name){
			case "MONSTERCOUNT"://杀死监控量的怪物
				if(this.mission2.targetid=="all"){
					missonValue2=this.killNumsID.Count;
				}else{
					int id=int.Parse(this.mission2.targetid);
						missonValue2=this.searchDeadmonstercount(id);
				}
				if(missonValue2>=this.target2){
					this.ok2=true;
				}
				break;
			case "BALLOONCOUNT"://杀死气球的数量
				if(this.mission2.targetid=="all"){
					missonValue2=this.balloonNumsID.Count;
				}else{
					missonValue2=this.searchBalloon(this.mission2.targetid);
				}

				if(missonValue2>=this.target2){
					this.ok2=true;
				}
				break;
			case "POINT":
				missonValue2=this.totalPoint;
				if(missonValue2>=target2){
					this.ok2=true;
				}
				break;
			case "LOSEHP":
				if(GameManager.playerObj){
					PlayerAttribute pa=GameManager.playerObj.GetComponent<PlayerAttribute>();
					this.losehp=Mathf.FloorToInt(pa.maxhp-pa.hp);
					this.target2=Mathf.FloorToInt(pa.maxhp/2f);
				}
				missonValue2=this.losehp;
				if(missonValue2<=target2){
					this.ok2=true;
				}else{
					this.ok2=false;
				}
				break;
			case "MISSMONSTER":
				missonValue2=this.monstersDanger.Count;
				if(missonValue2<=target2){
					this.ok2=true;
				}else{
					this.ok2=false;
				}
				break;
			case "KILLBYONE":
				missonValue2=this.maxkillbyone;
				if(missonValue2>=target2){
					this.ok2=true;
				}
				break;
			case "COMBO":
				missonValue2=this.combo.maxCombo;
				if(missonValue2>=target2){
					this.ok2=true;
				}
				break;
			case "TIME":
				missonValue2=Mathf.FloorToInt(this.timecounting);
				if(missonValue2<=target2){
					this.ok2=true;
				}else{
					this.ok2=false;
				}
					break;
			case "SHIPLOSEHP":
				missonValue2=this.playership.totalDamage;
				if(missonValue2<=target2){
					this.ok2=true;
				}else{
					this.ok2=false;
				}
				break;
			case "SHIPKILL":
				missonValue2=this.shipkillNum;
				if(missonValue2>=this.target2){
					this.ok2=true;
				}
				break;
			case "ITEM":
				if(this.mission2.targetid=="1"){
					missonValue2=this.useItemCount;
				}else if(this.mission2.targetid=="2"){
					missonValue2=this.useItemCount2;
				}
				if(missonValue2>=this.target2){
					this.ok2=true;
				}
				break;
		}
		switch(this.mission3.name){
			case "MONSTERCOUNT"://杀死监控量的怪物
				if(this.mission3.targetid=="all"){
					missonValue3=this.killNumsID.Count;
				}else{
					int id=int.Parse(this.mission3.targetid);
					missonValue3=this.searchDeadmonstercount(id);
				}
				if(missonValue3>=this.target3){
					this.ok3=true;
				}
				break;
			case "BALLOONCOUNT"://杀死气球的数量
				if(this.mission3.targetid=="all"){
					missonValue3=this.balloonNumsID.Count;
				}else{
					missonValue3=this.searchBalloon(this.mission3.targetid);
				}
				if(missonValue3>=this.target3){
					this.ok3=true;
				}
				break;
			case "POINT":
				missonValue3=this.totalPoint;
				if(missonValue3>=target3){
					this.ok3=true;
				}
				break;
			case "LOSEHP":
				if(GameManager.playerObj){
					PlayerAttribute pa=GameManager.playerObj.GetComponent<PlayerAttribute>();
					this.losehp=Mathf.FloorToInt(pa.maxhp-pa.hp);
					this.target3=Mathf.FloorToInt(pa.maxhp/2f);
				}
				missonValue3=this.losehp;
				if(missonValue3<=target3){
					this.ok3=true;
				}else{
					this.ok3=false;
				}
				break;
			case "MISSMONSTER":
				missonValue3=this.monstersDanger.Count;
				if(missonValue3<=target3){
					this.ok3=true;
				}else{
					this.ok3=false;
				}
				break;
			case "KILLBYONE":
				missonValue3=this.maxkillbyone;
				if(missonValue3>=target3){
					this.ok3=true;
				}
				break;
			case "COMBO":
				missonValue3=this.combo.maxCombo;
				if(missonValue3>=target3){
					this.ok3=true;
				}
				break;
			case "TIME":
				missonValue3=Mathf.FloorToInt(this.timecounting);
				if(missonValue3<=target3){
					this.ok3=true;
				}else{
					this.ok3=false;
				}
				break;
			case "SHIPLOSEHP":
				missonValue3=this.playership.totalDamage;
				if(missonValue3<=target3){
					this.ok3=true;
				}else{
					this.ok3=false;
				}
				break;
			case "SHIPKILL":
				missonValue3=this.shipkillNum;
				if(missonValue3>=this.target3){
					this.ok3=true;
				}
				break;
			case "ITEM":
				if(this.mission3.targetid=="1"){
					missonValue3=this.useItemCount;
				}else if(this.mission3.targetid=="2"){
					missonValue3=this.useItemCount2;
				}
				if(missonValue3>=this.target3){
					this.ok3=true;
				}
				break;
		}
		this.uicontrol.updateMission(this.mission2.showtarget?mission2Name+"("+missonValue2+"/"+target2+")":mission2Name,this.ok2,this.mission3.showtarget?mission3Name+"("+missonValue3+"/"+target3+")":mission3Name,ok3);
	}
	//查找指定id的怪物 个数
	private int searchDeadmonstercount(int id){
		int count=0;
		foreach(int n in this.killNumsID){
			if(id==n){
				count++;
			}
		}
		return count;
	}
	//获取屏幕内怪物的数量
	public static int getMovingMonstercount(){
		int monstercount=0;
		foreach(MonsterFather mf in monsters){
			if(mf.path==MovePath.Move2){
				monstercount++;
			}
		}
		return monstercount;
	}
	//随机门怪里面的怪物名字
	public string getDoorRandomMonster(bool death){
		if(death){
			List<string> doorMonsters= new List<string>();
			doorMonsters.Add("monster_robot01");
			doorMonsters.Add("monster_cow03");
			doorMonsters.Add("monster_wolf14");
			doorMonsters.Add("monster_wolf16");
			return doorMonsters[Random.Range(0,doorMonsters.Count)];
		}
		return doorMonsters[Random.Range(0,doorMonsters.Count)];
	}
	/// <summary>
	/// 初始化随机怪物
	/// </summary>
	/// <param name="monstername">Monstername.</param>
	public void InitRandomMonster(MonsterName monstername){
		float t=0;
		if(this.TimeToInit.Count>0){
			t=TimeToInit[TimeToInit.Count-1];
		}else{
			t=Random.Range(5,20);
		}
		int waittime=(int)Random.Range(5f,t);
		StartCoroutine(WaitInitMonster(waittime, monstername));
	}
	/// <summary>
	/// Creates the monster from Resources by its enum name and sends it to the last used lane with
	/// a red balloon and the level's monster level. It gets no serial, so it does not count toward
	/// monstertotal.
	/// </summary>
	private IEnumerator WaitInitMonster(int waittime,MonsterName monstername){
		yield return new WaitForSeconds(waittime);
		GameObject monsterInit= GameObject.Instantiate(Resources.Load("Prefabs/"+monstername))as GameObject;//初始化怪物
		MonsterFather mf=monsterInit.GetComponent<MonsterFather>();
		if(mf){
			mf.monsterHp=this.uicontrol.InitMonsterHp(monsterInit);
			mf.gamecontrol=this;
			mf.uicontrol=this.uicontrol;
			mf.needPos.Add(new Vector2(this.createSction[this.lastmonsterpos].x2,this.monsterPoints[0].position.y));
			mf.balloonName="Balloon_red";
			if(monsterlevelDebug==0){
				mf.LoadAttribute(int.Parse(this.levelinfo.monsterlevel));
			}else{
				mf.LoadAttribute(monsterlevelDebug);
			}
			monsters.Add(mf);
		}
	}
	//返回击杀怪物信息
	public List<IconCount> getmonsterkills(){
		List<IconCount> ics= new List<IconCount>();
		for(int d=killNumsID.Count-1;d>=0;d--){
			string killname=Global.foodielocation.getMonsterInfo(killNumsID[d]).image;
			bool haveinfo=false;
			for(int i=0;i<ics.Count;i++){
				if(ics[i].iconname==killname){
					IconCount iic=ics[i];
					iic.count++;
					ics.RemoveAt(i);
					ics.Add(iic);
					haveinfo=true;
					break;
				}
			}
			if(!haveinfo){
				IconCount ic= new IconCount();
				ic.iconname=killname;
				ic.count=1;
				ics.Add(ic);
			}
		}
		for(int d=0;d<ics.Count;d++){
			for(int i=0;i<ics.Count-1-d;i++){
				if(ics[i].count<ics[i+1].count){
					IconCount tic=ics[i+1];
					ics[i+1]=ics[i];
					ics[i]=tic;
				}
			}
		}
		return ics;
	}
	//怪物死亡时初始化金币
	public void GetCoin(int c,Vector2 pos,bool isgoldenAgg=false){
		if(GameManager.coinAddPercent!=0){
			c+=Mathf.RoundToInt(GameManager.coinAddPercent*c);
		}
		currentLevelGetCionNumber+=c;
		this.pool.Spawn(isgoldenAgg?"BigCoinObj":"CoinObj",(Vector3)pos,new Quaternion());
		if(GameManager.gamemode==GameMode.LEVEL){
			this.uicontrol.InitCoin(GameManager.WorldToUI(pos),Color.yellow,"金币+"+c);
		}
	}
	private void JudgeItem(){
	}

	/// <summary>
	/// Each scenery pair shares a track: 1-2 give 0, 3-4 give 1, 5-6 give 2, 7-8 give 3, and
	/// anything else gives 0.
	/// </summary>
	public int GetFixLoadMusicIndex(){
		switch(GameManager.Sceneindex){
			case 1:
			case 2:
				return 0;
			case 3:
			case 4:
				return 1;
			case 5:
			case 6:
				return 2;
			case 7:
			case 8:
				return 3;
		}
		return 0;
	}

	/// <summary>
	/// Fight modes and t = 0 switch after a tiny wait; otherwise the loading effect runs for t
	/// seconds. Then only Scenes[idx-1] stays active and its SceneBlack becomes sceneblack; an idx
	/// outside 1..Scenes.Length leaves every scene off and sceneblack unchanged.
	/// </summary>
	private IEnumerator changeScene(int idx,float t){
		if(GameManager.gamemode==GameMode.AIFLGHT||GameManager.gamemode==GameMode.LOCALFLGHT||t==0){
			yield return new WaitForSeconds(0.001f);
		}else{
			uicontrol.LoadingEffect();
			yield return new WaitForSeconds(t);
		}
				for(int d=0;d<Scenes.Length;d++){
					if(idx==d+1){
						Scenes[d].SetActive(true);
						sceneblack=Scenes[d].GetComponent<SceneBlack>();
					}else{
				
					Scenes[d].SetActive(false);
					}
				}
			
	}

	/// <summary>
	/// Debug override: 0 uses the level passed in, and any other value replaces it for boss, ground
	/// and delayed golden spawns.
	/// </summary>
	private int monsterlevelDebug;
	//debug
	public void SetMonsterLevel(int ml){
		monsterlevelDebug=ml;
	}
}
