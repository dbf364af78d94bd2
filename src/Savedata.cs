/*
 * Keeps the player's save state in memory and writes each change to a local SQLite database. The
 * lists hold owned weapons, roles, pets, mounts and items, level and challenge records, and
 * achievement and daily-mission progress; the `account` field holds scalar settings and
 * comma-separated slot strings. Nearly every mutator changes the in-memory copy and then runs the
 * same database sequence: open `Global.db` on `Global.saveData`, prepare a query, bind values in
 * the order of its `?` marks, step, release and close. Purchase and upgrade paths then call the
 * achievement recorders, which must write the database row before they touch the in-memory
 * progress list. Lookups return a freshly constructed object on a miss, and callers read an `id`
 * of 0 as "not owned".
 */
using System.Collections.Generic;
using UnityEngine;

public class Savedata
{
	/// <summary>
	/// Weapon ids recorded by `UnLockWeapon` and checked by `GetWeaponUnlock`; the same ids are
	/// also appended to `account.unlockweapon` for storage.
	/// </summary>
	public List<int> unlockweapons = new List<int>();
	public Account account;
	public SkillInfo skills = new SkillInfo();
	/// <summary>
	/// Owned weapons; buying adds an entry, and level or bullet changes replace the entry, which
	/// moves it to the end of the list.
	/// </summary>
	public List<weaponBag> weapons = new List<weaponBag>();
	/// <summary>
	/// Per-level best score and stars, keyed by level id. `getLevellimit` derives the next playable
	/// level from the highest id here.
	/// </summary>
	public List<leveldata> leveldata = new List<leveldata>();
	/// <summary>
	/// Challenge-mode records keyed by the ids 1 to 3 that `InputInfiniteScore` maps from the game
	/// mode.
	/// </summary>
	public List<challengedata> challenge = new List<challengedata>();
	public List<itemBag> items = new List<itemBag>();
	public List<roleBag> roles = new List<roleBag>();
	public List<petBag> pets = new List<petBag>();
	public List<MountBag> mountsList = new List<MountBag> ();
	/// <summary>
	/// Cumulative achievement counters, keyed by name and target id. `getAchieveProgress` returns
	/// -1 when no entry exists, and the database writers use that to choose between INSERT and
	/// UPDATE.
	/// </summary>
	public List<Achieveprogress> achieveprogress = new List<Achieveprogress>();
	/// <summary>
	/// Daily-mission counters, keyed like `achieveprogress`. `getDailyProgress` reads them, and
	/// they decide INSERT or UPDATE in `InputMissionInfo`.
	/// </summary>
	public List<Achieveprogress> dailyprogress = new List<Achieveprogress> ();
	/// <summary>
	/// Achievements already completed, one entry per id, each with a time string taken from
	/// `DateTime.Now`.
	/// </summary>
	public List<AchieveBag> achieveBag = new List<AchieveBag>();
	public List<AchieveBag> dailyachieveBag = new List<AchieveBag>();

	//星星奖励
	public List<starRewardinfo> starRewardList = new List<starRewardinfo> ();
	//充值档位
	public List<paystrInfo>paystrList = new List<paystrInfo> ();

	//购买英雄0的时候调用，一次购买所有英雄,返回所需绿宝石
	public int AllBuyRole() {
		if (GameManager.openData) {
			DCItem.get("全英雄大礼包","礼包", 1,"购买");
		}
		// Grants roles 1 to 5. Unowned roles are bought; for each role already owned, its catalog
		// price goes into `num`, which is then paid back as gems. Example: if roles 1 and 3 are
		// owned, the method buys 2, 4 and 5, returns price(1)+price(3), credits that sum plus 10
		// gems and 5000 coins, and adds 3 of item 1.
		int num = 0;
		for (int i = 1; i <= 5; i++) {
			if (getRole (i).id == 0) {
				buyRole (i);
			} else {
				num += Global.foodielocation.getRoleInfo (i).rPrice;
			}
		}
		updateMoney (5000, 10);
		updateMoney (0, num);

		putItemIntoBag (1, 3);
		return num;
	}

	public bool cantakeAllHeroGift(){
		// True while fewer than five roles are owned. It counts entries, not specific ids.
		if (roles.Count < 5) {
			return true;			
		} else {
			return false;
		}
	}

	public int LeftRolePrice(){
		// Counts unowned roles among ids 2 to 5; role 1 is not checked. Each unowned role after
		// the first costs 20 and the first costs 8, so three unowned roles give (3-1)*20+8 = 48,
		// and none give 0.
		int num = 0;
		for (int i = 2; i <= 5; i++) {
			if (getRole (i).id == 0) {
				num++;
			}
		}
		if (num > 0) {
			return (num-1)*20+8;//first price=8
		} else {
			return 0;
		}
	}
	//是否能领取超值大礼包
	public bool canTakeBigGift() {
		// `getRole` and `getWeapon` return a new object on a miss, so an `id` of 0 means role 2 or
		// weapon 8 is not owned; the gift is offered while either one is missing.
		if (getRole (2).id == 0 || getWeapon (8).id == 0) {
			return true;
		} else {
			return false;
		}
	}

	//领取超值大礼包
	public int TakeBigGift() {
		if (GameManager.openData) {
			DCItem.get("超值大礼包","礼包", 1,"购买");
		}
		// `num` collects compensation for items already owned: 50 for role 2 and 150 for weapon 8.
		// Example: with role 2 owned and weapon 8 missing, weapon 8 is bought and `num` is 50. The
		// fixed 50000 coins and 50 gems are credited either way, then `num` is credited as extra
		// gems and returned.
		int num = 0;
		//英雄2
		if (getRole (2).id == 0) {
			buyRole (2);			
		} else {
			num += 50;
		}

		//武器8
		if (getWeapon (8).id == 0) {
			buyWeapon (8);
		} else {
			num += 150;
		}

		updateMoney (50000, 50);
		updateMoney (0, num);

		return num;
	}

	public weaponBag getWeapon(int id)
	{
		// Linear scan by id. On a miss it returns a new `weaponBag` rather than null, so callers
		// test `.id == 0` instead of checking for null. The same pattern holds for `getRole`,
		// `getPet` and `getMount`.
		foreach (weaponBag bw in weapons)
		{
			if (bw.id == id)
			{
				return bw;
			}
		}
		return new weaponBag();
	}

	public roleBag getRole(int id)
	{
		foreach (roleBag br in roles)
		{
			if (br.id == id)
			{
				return br;
			}
		}
		return new roleBag();
	}

	public petBag getPet(int id)
	{
		foreach (petBag bp in pets)
		{
			if (bp.id == id)
			{
				return bp;
			}
		}
		return new petBag();
	}

	public MountBag getMount(int id)
	{
		foreach (MountBag bm in mountsList)
		{
			if (bm.id == id)
			{
				return bm;
			}
		}
		return new MountBag();
	}

	//购买武器,开放武器解封
	public void UnLockWeapon(int id)
	{
		// Adds to the in-memory list and appends ",id" to the stored string, so repeated calls for
		// the same id add duplicates to both.
		unlockweapons.Add(id);
		account.unlockweapon = account.unlockweapon + "," + id;

		Global.db.Open(Global.saveData);
		// The UPDATE has no WHERE clause, so every row in Account receives the value. The same
		// holds for each Account update in this class.
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE Account SET UnLockWeapon=(?)");
		q.Bind(account.unlockweapon);
		q.Step();
		q.Release();
		Global.db.Close();
	}

	//查询武器是否解封 true=解封过
	public bool GetWeaponUnlock(int id)
	{
		// Checks only the in-memory `unlockweapons` list, not the stored string.
		for (int i = 0; i < unlockweapons.Count; i++)
		{
			if (unlockweapons[i] == id)
			{
				return true;
			}
		}
		return false;
	}

	//金币的增加 和  宝石的增加
	public void updateMoney(int c, int r)
	{

		// Adds `c` coins and `r` gems; negative arguments spend. Each balance is clamped at 0
		// before it is saved, so 30 coins with `c = -50` becomes 0, not -20.
		account.coin += c;
		account.rmb += r;
		if (account.coin < 0)
		{
			account.coin = 0;
		}
		if (account.rmb < 0)
		{
			account.rmb = 0;
		}
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE Account SET Coin=(?),Rmb=(?)");
		q.Bind(account.coin);
		q.Bind(account.rmb);
		q.Step();
		q.Release();
		Global.db.Close();
	}

	public void inPutNickName(string nicknam){

		account.nickname = nicknam;
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE Account SET NickName=(?)");
		q.Bind(account.nickname);
		q.Step();
		q.Release ();
		Global.db.Close ();

	}
	//单人无尽跑酷次数增加  双人无尽跑酷次数增加  联机pvp次数增加
	public void updateChallengeCount(int p1,int p2,int pvpnet) {
		
		// Adds to the single-player and two-player endless run counters and the online PVP
		// counter, then saves all three. `pvpnetcount` is bound to the VIP column.
		account.infinitecount += p1;
		account.infinitecount2p += p2;
		account.pvpnetcount += pvpnet;
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE Account SET InfiniteCount=(?),InfiniteCount2p=(?),VIP=(?)");
		q.Bind(account.infinitecount);
		q.Bind(account.infinitecount2p);
		q.Bind(account.pvpnetcount);
		q.Step();
		q.Release();
		Global.db.Close();
	}

	//购买武器
	public void buyWeapon(int id)
	{
		// New weapons start at level 1, with bullets taken from the catalog's `bulletcount`.
		if (GameManager.openData) {
			DCItem.get ("武器" + id + "号", "武器", 1, "购买");
		}
		weaponBag bw;
		bw = new weaponBag();
		bw.id = id;
		bw.level = 1;
		bw.bulletNumber = Global.foodielocation.getWeaponInfo(id).bulletcount;
		// The weapon is added before `InputWeaponRole` runs, so the unlock-achievement sync counts
		// this weapon.
		weapons.Add(bw);
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "INSERT INTO WeaponBag(ID,Level,BulletNumber) VALUES(?,?,?)");
		q.Bind(bw.id);
		q.Bind(bw.level);
		q.Bind(Global.foodielocation.getWeaponInfo(id).bulletcount);
		q.Step();
		q.Release();
		Global.db.Close();
		InputWeaponRole();
		// Equips the new weapon into slot 0, unless it is already in a slot.
		useWeapon(id);
	}


	/// <summary>
	/// Saves the current coin and gem values unchanged. Unlike `updateMoney`, it neither adjusts
	/// nor clamps them.
	/// </summary>
	public void UploadMoney() {
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE Account SET Coin=(?),Rmb=(?)");
		q.Bind(account.coin);
		q.Bind(account.rmb);
		q.Step();
		q.Release();
		Global.db.Close();
	}

	//-1操作武器的子弹量
	public void useBullet(int id)
	{
		// Decrements in memory only; nothing is saved until `UploadUseWeaponBulletData` runs. The
		// entry is rebuilt through the three-argument constructor and put back at the same index.
		// An id that is not owned leaves the list unchanged.
		for (int i = 0; i < weapons.Count; i++)
		{
			if (weapons[i].id == id)
			{
				weapons[i] = new weaponBag(weapons[i].id, weapons[i].level, weapons[i].bulletNumber - 1);
				break;
			}
		}
	}
	//上传子弹剩余数量
	public void UploadUseWeaponBulletData() {
		
		// Saves the in-memory bullet count of each equipped weapon, skipping slots marked "0",
		// then saves money. This is the step that persists the decrements made by `useBullet`.
		string[] weps = account.weapon.Split(new char[]{','});
		if (weps.Length > 0) {
			for (int i = 0; i < weps.Length; i++) {
				if (weps [i] != "0") {
					int nowuse = int.Parse (weps [i]);
					weaponBag nowwep = getWeapon (nowuse);
					Global.db.Open (Global.saveData);
					SQLiteQuery q = new SQLiteQuery (Global.db, "UPDATE WeaponBag SET BulletNumber=" + nowwep.bulletNumber + " WHERE ID=" + nowwep.id);
					q.Step ();
					q.Release ();
					Global.db.Close ();
				} 
			}
		}
		UploadMoney ();
	}
	//购买子弹
	public void buyBullet(int id, int count)
	{
		// Adds `count` bullets to an owned weapon and saves the new total. For an id that is not
		// owned, nothing in memory or in the database changes.
		if (GameManager.openData) {
			DCItem.get ("子弹" + id + "号", "弹药", 1, "购买");
		}
		for (int i = 0; i < weapons.Count; i++)
		{
			if (weapons[i].id == id)
			{
				weapons[i] = new weaponBag(weapons[i].id, weapons[i].level, weapons[i].bulletNumber + count);
				Global.db.Open(Global.saveData);
				SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE WeaponBag SET BulletNumber=" + weapons[i].bulletNumber + " WHERE ID=" + id);
				q.Step();
				q.Release();
				Global.db.Close();
				break;
			}
		}
	}

	//购买英雄
	public void buyRole(int id)
	{
		// New roles start at level 1. The role is added to `roles` before `InputWeaponRole`, so
		// the UNLOCKROLE progress catches up to include it.
		if (GameManager.openData) {
			DCItem.get ("英雄" + id + "号", "角色", 1, "购买");
		}
		roleBag rb = new roleBag ();
		rb.id = id;
		rb.level = 1;
			
		roles.Add(rb);
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "INSERT INTO RoleBag(ID,Level) VALUES(?,?)");
		q.Bind (rb.id);
		q.Bind (rb.level);
		q.Step() ;
		q.Release();
		Global.db.Close();
		InputWeaponRole();
	}

	public void buyPet(int id)
	{
		if (GameManager.openData) {
			DCItem.get ("宠物" + id + "号", "宠物", 1, "购买");
		}
		// Ids 1 to 5 each set their own starting stat levels; any other id is saved with whatever
		// a new `petBag` holds.
		petBag bp = new petBag();
		bp.id = id;
		if (id == 1)
		{
			bp.intervallevel = bp.hplevel = bp.attlevel = 1;
			bp.coinlevel = bp.deflevel = bp.critlevel = 0;
		}
		else if (id == 2)
		{
			bp.intervallevel = bp.attlevel = bp.coinlevel = 1;
			bp.deflevel = bp.critlevel = 0;
		}
		else if (id == 3)
		{
			bp.intervallevel = bp.attlevel = bp.hplevel = bp.critlevel = 1;
			bp.deflevel = 0;
		}
		else if (id == 4)
		{
			bp.intervallevel = bp.attlevel = bp.coinlevel = bp.attpercentlevel = 1;
			bp.deflevel = bp.hplevel = 0;
		}
		else if (id == 5)
		{
			bp.intervallevel = bp.attlevel = bp.hplevel = bp.deflevel = 1;
			bp.attpercentlevel = bp.coinlevel = 0;
		}

		pets.Add(bp);
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "INSERT INTO petBag (id,attlevel,intervallevel,hplevel,critlevel,deflevel,coinlevel,attpercentlevel) VALUES(?,?,?,?,?,?,?,?);");
		q.Bind(bp.id);
		q.Bind(bp.attlevel);
		q.Bind(bp.intervallevel);
		q.Bind(bp.hplevel);
		q.Bind(bp.critlevel);
		q.Bind(bp.deflevel);
		q.Bind(bp.coinlevel);
		q.Bind(bp.attpercentlevel);
		q.Step();
		q.Release();
		Global.db.Close();
	}

	//购买坐骑
	public void buyMount(int mountid)
	{
		if (GameManager.openData) {
			DCItem.get ("坐骑" + mountid + "号", "坐骑", 1, "购买");
		}
		// Mounts start at level 1 for both coin and score upgrades.
		MountBag mb = new MountBag ();
		mb.id = mountid;
		mb.coinLevel = mb.scoreLevel = 1;
		mountsList.Add(mb);
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "INSERT INTO MountBag(ID,CoinLevel,ScoreLevel) VALUES(?,?,?)");
		q.Bind(mb.id);
		q.Bind(mb.coinLevel);
		q.Bind(mb.scoreLevel);
		q.Step();
		q.Release();
		Global.db.Close();
	}



	//更新宠物等级
	public void updatePet(int petid, int levelnum, PetLevelType leveltype)
	{
		
		// Maps the level type to the PetBag column name used in the UPDATE below. Only this column
		// is written to the database.
		string tname = string.Empty;
		switch (leveltype)
		{
			case PetLevelType.NONE:
				break;
			case PetLevelType.ATTACK:
				tname = "attlevel";
				break;
			case PetLevelType.INTERVAL:
				tname = "intervallevel";
				break;
			case PetLevelType.HPADDPERCENT:
				tname = "hplevel";
				break;
			case PetLevelType.CRITADDPERCENT:
				tname = "critlevel";
				break;
			case PetLevelType.DEFADDPERCENT:
				tname = "deflevel";
				break;
			case PetLevelType.COINADDPERCENT:
				tname = "coinlevel";
				break;
			case PetLevelType.ATTADDPERCENT:
				tname = "attpercentlevel";
				break;
			default:
				break;
		}

		// Removing from `pets` inside a `foreach` would make the enumerator throw on its next
		// step. The `break` right after Add/Remove ends the loop first. The changed entry ends up
		// at the end of the list.
		foreach (petBag bp in pets)
		{
			if (bp.id == petid)
			{
				petBag newbp;
				newbp = new petBag();
				newbp = bp;
				switch (leveltype)
				{
					case PetLevelType.NONE:
						break;
					case PetLevelType.ATTACK:
						newbp.attlevel = levelnum;
						break;
					case PetLevelType.INTERVAL:
						newbp.intervallevel = levelnum;
						break;
					case PetLevelType.HPADDPERCENT:
						newbp.hplevel = levelnum;
						break;
					case PetLevelType.CRITADDPERCENT:
						newbp.critlevel = levelnum;
						break;
					case PetLevelType.DEFADDPERCENT:
						newbp.deflevel = levelnum;
						break;
					case PetLevelType.COINADDPERCENT:
						newbp.coinlevel = levelnum;
						break;
					case PetLevelType.ATTADDPERCENT:
						newbp.attpercentlevel = levelnum;
						break;
					default:
						break;
				}
				pets.Add(newbp);
				pets.Remove(bp);
				break;
			}
		}
		Global.db.Open(Global.saveData);
		// Runs whether or not the pet was found in memory; the WHERE clause limits the change to
		// that pet's row.
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE PetBag SET " + tname + "=" + levelnum + " WHERE ID=" + petid);
		q.Step();
		q.Release();
		Global.db.Close();
	}

	public void usePet(int id)
	{
		// Saves the equipped pet id. `ifUsePet` compares against this field.
		account.pet = id;
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE Account SET pet=" + id);
		q.Step();
		q.Release();
		Global.db.Close();
	}

	public void useMount (int id)
	{
		// Saves the equipped mount id. `ifUseMount` compares against this field.
		account.mount = id;
		Global.db.Open (Global.saveData);
		SQLiteQuery q = new SQLiteQuery (Global.db, "UPDATE Account SET Mount=" + id);
		q.Step ();
		q.Release ();
		Global.db.Close ();
	}

	public bool ifUsePet(int id)
	{
		if (account.pet == id)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	//是否装备了对应坐骑
	public bool ifUseMount(int id) {
		if (account.mount == id) {
			return true;
		} else {
			return false;
		}
	}
	//更新坐骑 类型，等级
	public void UpdateMount(int mountid, int lv, PetLevelType lvType)
	{
		
		// Mounts have only the coin and score upgrade columns. Any other type is logged, and the
		// UPDATE still runs with the column name left empty.
		string tname = string.Empty;
		if (lvType == PetLevelType.COINADDPERCENT) {
			tname = "coinlevel";
		} else if (lvType == PetLevelType.SCOREADDPERCENT) {
			tname = "scorelevel";
		} else {
			Debug.Log ("错误的升级类型：" + lvType);
		}

		// Same replace-and-break pattern as `updatePet`: the entry moves to the end, and the loop
		// exits before the modified list is enumerated again.
		foreach (MountBag bm in mountsList) {//坐骑升级状态参数
			if (bm.id == mountid) {
				MountBag newbm;
				newbm = new MountBag ();
				newbm = bm;
				switch (lvType) {
				case PetLevelType.COINADDPERCENT:
					newbm.coinLevel = lv;
					break;
				case PetLevelType.SCOREADDPERCENT:
					newbm.scoreLevel = lv;
					break;
				default:
					break;
				}
				mountsList.Add (newbm);
				mountsList.Remove (bm);
				break;
			}
		}

		Global.db.Open (Global.saveData);//通知数据库表
		SQLiteQuery q = new SQLiteQuery (Global.db, "UPDATE mountBag SET " + tname + "=" + lv + " WHERE ID=" + mountid);
		q.Step ();
		q.Release ();
		Global.db.Close ();

	}
	
	//插入领取星星奖励记录
	public void InputStarNumReward(int chapteid, int starnumber)
	{
		// Records that the reward for one (chapter, star threshold) pair was taken.
		// `isHaveTakenStarReward` looks up that same pair.
		starRewardinfo srf;
		srf = new starRewardinfo();
		srf.chapterid = chapteid;
		srf.starnum = starnumber;
		starRewardList.Add(srf);
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "INSERT INTO starRewardBag(chapterId,starNum) VALUES(?,?)");
		q.Bind(srf.chapterid);
		q.Bind(srf.starnum);
		q.Step();
		q.Release();
		Global.db.Close();

	}
	//领取之前判断是否已经领取过
	public bool isHaveTakenStarReward(int chapteid, int starnumber)
	{
		// Both chapter and star count must match. Chapter 2 at 20 stars is a different claim from
		// chapter 2 at 40 stars.
		for (int i = 0; i < starRewardList.Count; i++)
		{
			if (starRewardList[i].chapterid == chapteid)
			{
				if (starRewardList[i].starnum == starnumber)
				{
					return true;
				}
			}
		}
		return false;
	}

	//武器获取时一次性输入子弹
	public void SetWeaponBulletNumber(int weaponID, int bulletNum)
	{
		// Replaces the bullet count outright, unlike `buyBullet`, which adds to it. The database
		// UPDATE runs even when the weapon is not in memory.
		foreach (weaponBag bw in weapons)
		{
			if (weaponID == bw.id)
			{
				weaponBag newbw;
				newbw = new weaponBag();
				newbw.id = bw.id;
				newbw.level = bw.level;
				newbw.bulletNumber = bulletNum;
				weapons.Remove(bw);
				weapons.Add(newbw);
				break;
			}
		}
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE WeaponBag SET BulletNumber=" + bulletNum + " WHERE ID=" + weaponID);
		q.Step();
		q.Release();
		Global.db.Close();
	}

	//武器升级
	public void updateWeapon(int id, int to)
	{
		// The database write happens only when the weapon is found, but the UPDATEWEAPON progress
		// counts one upgrade either way.
		foreach (weaponBag wp in weapons)
		{
			if (wp.id == id)
			{
				weaponBag newbw;
				newbw = new weaponBag();
				newbw.id = id;
				newbw.level = to;
				newbw.bulletNumber = wp.bulletNumber;
				weapons.Remove(wp);
				weapons.Add(newbw);
				Global.db.Open(Global.saveData);
				SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE WeaponBag SET Level=" + to + " WHERE ID=" + id);
				q.Step();
				q.Release();
				Global.db.Close();
				break;
			}
		}

		InputUpdateWeaponAchieve(1);
	}

	//角色升级
	public void updateRole(int id, int to)
	{
		// The database UPDATE and the UPDATEROLE progress both run even when the role is not in
		// `roles`.
		foreach (roleBag bw in roles)
		{
			if (bw.id == id)
			{
				roleBag newbw;
				newbw = new roleBag();
				newbw.id = id;
				newbw.level = to;
				roles.Remove(bw);
				roles.Add(newbw);
				break;
			}
		}
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE RoleBag SET Level=" + to + " WHERE ID=" + id);
		q.Step();
		q.Release();
		Global.db.Close();

		InputUpdateRoleAchieve(1);
	}

	//获取第一个装备的武器id 如果为0 则没有
	public int GetFirstWeaponID()
	{
		// `account.weapon` is a comma-separated slot list in which "0" marks an empty slot.
		// Returns the first filled slot, so "0,4,2" gives 4, and all-empty gives 0.
		string[] weps = account.weapon.Split(new char[]{','});
		if (weps.Length > 0)
		{
			for (int i = 0; i < weps.Length; i++)
			{
				if (weps[i] != "0")
				{
					int id = int.Parse(weps[i]);
					return id;
				}
			}
		}
		return 0;
	}

	//穿戴武器
	public void useWeapon(int id)
	{
		// If the weapon already sits in any slot, nothing changes. Otherwise it overwrites slot 0
		// whatever that slot held, so "3,0,5" with id 7 becomes "7,0,5".
		string[] weps = account.weapon.Split(new char[]{','});
		foreach (string wep in weps)
		{
			if (wep == id + "")
			{
				Debug.Log("请勿重复装备同一件武器!");
				return;
			}
		}
		weps[0] = id + "";
		// Rebuilds the comma string. `upload` starts as null, and C# concatenation treats null as
		// empty, so the first piece has no leading text.
		string upload = null;
		for (var i = 0; i < weps.Length; i++)
		{
			if (i < weps.Length - 1)
			{
				upload = upload + weps[i] + ",";
			}
			else
			{
				upload += weps[i];
			}
		}
		account.weapon = upload;

		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE Account SET Weapon=(?)");
		q.Bind(account.weapon);
		q.Step();
		q.Release();
		Global.db.Close();
	}

	//卸下武器
	public void DontUseWeapon(int id)
	{
		// Clears only the first slot holding the id, so "3,7,5" with id 7 becomes "3,0,5". An id
		// not in any slot leaves the string unchanged, and it is still saved.
		string[] weps = account.weapon.Split(new char[]{','});
		for (int i = 0; i < weps.Length; i++)
		{
			if (weps[i] == id + "")
			{
				weps[i] = 0 + "";
				break;
			}
		}
		string upload = null;
		for (var i = 0; i < weps.Length; i++)
		{
			if (i < weps.Length - 1)
			{
				upload = upload + weps[i] + ",";
			}
			else
			{
				upload += weps[i];
			}
		}
		account.weapon = upload;

		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE Account SET Weapon=(?)");
		q.Bind(account.weapon);
		q.Step();
		q.Release();
		Global.db.Close();
	}

	//是否可以装备武器
	public bool isCanEquipWeapon()
	{
		//去掉限制
		return true;
	}

	//已装备武器数量
	public int GetEquipWeaponNumber()
	{
		// Counts slots that are not "0" in `Global.savedata.account.weapon`, rather than in this
		// instance's `account`.
		int num = 0;
		string[] weps = Global.savedata.account.weapon.Split(new char[]{','});
		for (int i = 0; i < weps.Length; i++)
		{
			if (weps[i] != "0")
			{
				num++;
			}
		}
		return num;
	}

	//返回 该记录里面 更换第index的战机
	public void UpdatePlayerShipLevel(int index,int levelnum) {
		//读取当前的战机等级

		string[] zj = account.shiplevel.Split(new char[]{','});

		// `account.shiplevel` is a comma-separated list indexed by `index`. An index past the end
		// changes nothing, but the string is still saved and UPDATESHIP still counts one.
		if (zj.Length > 0) {
		
			if (index < zj.Length) {
				zj [index] = levelnum + "";
			}
		}

		string upload = null;
		for (var i = 0; i < zj.Length; i++)
		{
			if (i < zj.Length - 1)
			{
				upload = upload + zj[i] + ",";
			}
			else
			{
				upload += zj[i];
			}
		}
		account.shiplevel = upload;

		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE Account SET ShipLevel=(?)");
		q.Bind(account.shiplevel);
		q.Step();
		q.Release();
		Global.db.Close();

		InputUpdateShipAchieve ();
	}
	//获取指定index下的skinid
	public ShipInfo GetCurretnShipInfo(int index)
	{
		// Parses the entry at `index` as an id for `getShipInfo`. An index past the end returns a
		// new `ShipInfo`. A non-numeric entry makes `int.Parse` throw.
		string[] skins = Global.savedata.account.shiplevel.Split(new char[]{','});
		int id = 0;
		if (skins.Length > 0) {
			if (index < skins.Length) {
				id = int.Parse (skins [index]);
				return Global.foodielocation.getShipInfo (id);
			}
		}
		return new ShipInfo();
	}

	//指定id英雄穿戴
	public void useRole(int id)
	{
		// Saves the equipped role id; `ifUseRole` compares against this field.
		account.role = id;
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE Account SET Role=" + id);
		q.Step();
		q.Release();
		Global.db.Close();
	}

	public bool ifUseWeapon(int id)
	{
		// Empty "0" slots are skipped, so asking about id 0 returns false.
		string[] weps = account.weapon.Split(new char[]{','});
		for (int i = 0; i < weps.Length; i++)
		{
			if (weps[i] != "0") {
				if(weps[i] == id + "")
				{
					return true;
				}
			}

		}
		return false;
	}

	public bool ifUseRole(int id)
	{
		if (account.role == id)
		{
			return true;
		}
		return false;
	}

	public bool isCompleteAchieve(int id)
	{
		// Reads `achieveBag`, which `FinishAchieve` fills. This is the same check as
		// `HaveTakeAchievement`.
		foreach (AchieveBag ab in achieveBag)
		{
			if (ab.id == id)
			{
				return true;
			}
		}
		return false;

	}

	public bool isCompleteMission(int id)
	{
		// Reads `dailyachieveBag`, which `FinishMission` fills.
		foreach (AchieveBag ab in dailyachieveBag)
		{
			if (ab.id == id)
			{
				return true;
			}
		}
		return false;
	}

	public int getLevellimit()
	{
		// Finds the highest level id played, plus one; with no levels it returns 1. Example:
		// records for levels 1 to 12 give 13.
		int minNum = 1;
		foreach (leveldata le in leveldata)
		{
			if (le.id >= minNum)
			{
				minNum = le.id + 1;
			}
		}
		int clearStageCount = getAchieveProgress("CLEARSTAGE", "2");
		if (clearStageCount < 0)
		{
			clearStageCount = 0;
		}
		// Brings CLEARSTAGE/"2" progress up to the number of levels played. With 12 levels and
		// progress 10, it adds 2. Progress already at or above that number is left alone.
		if (minNum - 1 > clearStageCount)
		{
			InputClearStageCount(minNum - 1 - clearStageCount);
		}
		// The cap applies after the progress sync, so that sync still uses the uncapped count.
		if (minNum > 100)
		{
			minNum = 100;
		}
		return minNum;
	}

	//获取指定章数下关卡所有星星数
	public int getLevelStars(int id)
	{
		// Chapter `id` covers levels (id-1)*20+1 to id*20, so chapter 2 sums the stars of levels
		// 21 to 40.
		int num = 0;
		foreach (leveldata le in leveldata)
		{
			if (le.id <= id * 20 && le.id > (id - 1) * 20)
			{
				num += le.stars;
			}
		}
		return num;
	}

	public int getChallengeLimit()
	{
		// Highest challenge id recorded, plus one; with no records it returns 1.
		int minNum = 1;
		foreach (challengedata le in challenge)
		{
			if (le.id >= minNum)
			{
				minNum = le.id + 1;
			}
		}
		return minNum;
	}
    public itemBag SearchIteminBag(int id)
    {
        // On a miss it returns a new `itemBag`. `putItemIntoBag` then adds `count` to that
        // object's count.
        foreach (itemBag ib in items)
        {
            if (ib.id == id)
            {
                return ib;
            }
        }
        return new itemBag();
    }
    void RemoveBagItem(int id)
    {
        // Removes entries by index while moving forward through the list.
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].id == id)
            {
                items.RemoveAt(i);
            }
        }
    }

    //Material
    public itemBag putItemIntoBag(int id, int count)
    {
		if (GameManager.openData) {
			DCItem.get ("道具" + id + "号", "道具", 1, "购买");
		}
        bool stepped = false;

        //检查是否已经拥有
		Global.db.Open (Global.saveData);

		// Whether the item is already owned is decided by the database row, not by the in-memory
		// `items` list.
		SQLiteQuery q = new SQLiteQuery(Global.db, "SELECT * FROM ItemBag WHERE Id=" + id);
        stepped = q.Step();
        q.Release();


		itemBag newitem;
		bool isFirstGet = false;

        if (stepped)
        {
            // The database adds to the stored Count, while memory adds to whatever the list held.
            // The in-memory entry is replaced and moved to the end.
            q = new SQLiteQuery(Global.db, "UPDATE ItemBag SET Count=Count+" + count + " WHERE Id="+id);

			newitem = SearchIteminBag (id);
			newitem.count = newitem.count + count;
			RemoveBagItem (id);
			items.Add (newitem);
			isFirstGet = false;
        }
        else
        {

            q = new SQLiteQuery(Global.db, "INSERT INTO ItemBag(Id,Count) VALUES(" + id + "," + count + ")");
			newitem = new itemBag ();
			newitem.id = id;
			newitem.count = count;
			items.Add (newitem);
			isFirstGet = true;
        }
        // Runs whichever statement was prepared, UPDATE or INSERT. The earlier SELECT was
        // released, so the connection is still open for this statement.
        q.Step();
		q.Release();
        Global.db.Close();
        return newitem;
    }

	// id小于0操作amber id = -1 id = -2
	public void TakeReward(int id, int count) {
		// Positive ids are items. -1 credits `count` coins. Every other id of 0 or below,
		// including -2, credits `count` gems.
		if (id > 0) {
			putItemIntoBag (id, count);
		} else {
			if (id == -1) {
				updateMoney (count, 0);
			} else {
				updateMoney (0, count);
			}
		}
	}

	//完成成就，增加数据
	public void FinishAchieve(int id)
	{


		Global.db.Open(Global.saveData);
		// The time is the default string form of `DateTime.Now`, so its format follows the
		// device's culture settings. The in-memory entry calls `Now` a second time, so the two
		// values can differ slightly.
		SQLiteQuery q = new SQLiteQuery(Global.db, "INSERT INTO AchieveBag(ID,Time)VALUES(" + id + ",'" + System.DateTime.Now + "')");
		q.Step();
		q.Release();
		Global.db.Close();
		AchieveBag ab;
		ab = new AchieveBag();
		ab.id = id;
		ab.time = System.DateTime.Now + "";
		achieveBag.Add(ab);
	}

	//判断该成就是否已领取
	public bool HaveTakeAchievement(int id)
	{
		// Reads the same list as `isCompleteAchieve`, with the same result.
		foreach (AchieveBag ab in achieveBag)
		{
			if (ab.id == id)
			{
				return true;
			}
		}
		return false;
	}

	//完成任务，增加数据
	public void FinishMission(int id)
	{

		Global.db.Open(Global.saveData);
		// Same as `FinishAchieve`, but for the daily mission table and `dailyachieveBag`.
		SQLiteQuery q = new SQLiteQuery(Global.db, "INSERT INTO DailyMissionBag(ID,Time)VALUES(" + id + ",'" + System.DateTime.Now + "')");
		q.Step();
		q.Release();
		Global.db.Close();
		AchieveBag ab;
		ab = new AchieveBag();
		ab.id = id;
		ab.time = System.DateTime.Now + "";
		dailyachieveBag.Add(ab);
	}

	public void InputMonsterAhieve(List<int> killnums)
	{
		// Tallies kills per monster id. Example: [3,3,5] gives `result` [3,5] and `counts` [2,1],
		// and each pair is sent to achievements, missions and memory.
		List<int> result = new List<int>();
		foreach (int n in killnums)
		{
			if (!result.Contains(n))
			{
				result.Add(n);
			}
		}
		int[] counts = new int[result.Count];
		foreach (int m in killnums)
		{
			for (int i = 0; i < result.Count; i++)
			{
				if (result[i] == m)
				{
					counts[i]++;
				}
			}
		}
		for (int i = 0; i < result.Count; i++)
		{
            // The database writers run before `InputAchieveLocal`. Each decides between INSERT and
            // UPDATE from the in-memory list, which `InputAchieveLocal` then creates or grows.
            InputAchieveInfo("MONSTERCOUNT", result[i] + "", counts[i]);
		    InputMissionInfo("MONSTERCOUNT", result[i] + "", counts[i]);
		    InputAchieveLocal("MONSTERCOUNT", result[i] + "", counts[i]);
		}
	}

	public void InputAllMonsterAchieve(List<int> killnums)
	{
		// Records the total kill count under target "1", whatever monster ids the list holds.
		InputAchieveInfo("ALLMONSTER", "1", killnums.Count);
		InputMissionInfo("ALLMONSTER", "1", killnums.Count);
		InputAchieveLocal("ALLMONSTER", "1", killnums.Count);
	}

	public void InputBalloonAhieve(List<int> balloonNums)
	{
		// An empty list returns early, so no zero-count rows are inserted.
		if (balloonNums.Count == 0)
		{
			return;
		}
		// The total goes under target "all"; the per-id tallies below then go under each balloon
		// id.
		InputAchieveInfo("BALLOONCOUNT", "all", balloonNums.Count);
	    InputMissionInfo("BALLOONCOUNT", "all", balloonNums.Count);
		InputAchieveLocal("BALLOONCOUNT", "all", balloonNums.Count);
		List<int> result = new List<int>();
		foreach (int n in balloonNums)
		{
			if (!result.Contains(n))
			{
				result.Add(n);
			}
		}
		int[] counts = new int[result.Count];
		foreach (int m in balloonNums)
		{
			for (int i = 0; i < result.Count; i++)
			{
				if (result[i] == m)
				{
					counts[i]++;
				}
			}
		}
		for (int i = 0; i < result.Count; i++)
		{
			InputAchieveInfo("BALLOONCOUNT", result[i] + "", counts[i]);
			InputMissionInfo("BALLOONCOUNT", result[i] + "", counts[i]);
			InputAchieveLocal("BALLOONCOUNT", result[i] + "", counts[i]);
		}
	}
	/// <summary>
	/// Adds `count` to the GETCOIN progress in achievements, missions and memory.
	/// </summary>
	public void InputCoinAchieve(int count)
	{
		InputAchieveInfo("GETCOIN", "1", count);
		InputMissionInfo("GETCOIN", "1", count);
		InputAchieveLocal("GETCOIN", "1", count);
	}

	/// <summary>
	/// Writes only the achievement table, but `InputAchieveLocal` also updates the in-memory daily
	/// list. `getLevellimit` calls this method to sync CLEARSTAGE/"2".
	/// </summary>
	public void InputClearStageCount(int count) {
		InputAchieveInfo("CLEARSTAGE", "2", count);
		InputAchieveLocal("CLEARSTAGE", "2", count);
	}

	public void InputWeaponRole()
	{
		// A missing entry returns -1, which is treated as 0.
		int weaponCount = getAchieveProgress("UNLOCKWEAPON", "1");
		if (weaponCount < 0)
		{
			weaponCount = 0;
		}
		// Adds only the gap between owned and recorded counts. Example: 3 weapons owned and
		// progress 2 adds 1, so calling again adds nothing.
		if (weapons.Count > weaponCount)
		{
			InputAchieveInfo("UNLOCKWEAPON", "1", weapons.Count - weaponCount);
			InputAchieveLocal("UNLOCKWEAPON", "1", weapons.Count - weaponCount);
		}
		int roleCount = getAchieveProgress("UNLOCKROLE", "1");
		if (roleCount < 0)
		{
			roleCount = 0;
		}
		if (roles.Count > roleCount)
		{
			InputAchieveInfo("UNLOCKROLE", "1", roles.Count - roleCount);
			InputAchieveLocal("UNLOCKROLE", "1", roles.Count - roleCount);
		}
	}
	/// <summary>
	/// Adds `count` to the ITEMKILL progress for this item id. No daily-mission row is written.
	/// </summary>
	public void InputItemkillNum(int itemid, int count) {
		InputAchieveInfo("ITEMKILL", itemid + "", count);
		InputAchieveLocal ("ITEMKILL",itemid + "",count);
	}

	public void InputComboAchieve(int count)
	{
		// Combo counts go to missions and memory only, with no achievement-table row.
		InputMissionInfo("COMBO", "1", count);
		InputAchieveLocal("COMBO", "1", count);
	}

	public void InputClearstageAchieve(int count)
	{
		// Uses target "1", which is separate from the CLEARSTAGE/"2" counter that `getLevellimit`
		// keeps.
		InputMissionInfo("CLEARSTAGE", "1", count);
		InputAchieveLocal("CLEARSTAGE", "1", count);
	}

	public void InputUpdateWeaponAchieve(int count)
	{
		// Called once per `updateWeapon`, always with a count of 1.
		InputMissionInfo("UPDATEWEAPON", "1", count);
		InputAchieveLocal("UPDATEWEAPON", "1", count);
	}

	public void InputUpdateRoleAchieve(int count)
	{
		// Called once per `updateRole`, always with a count of 1.
		InputMissionInfo("UPDATEROLE", "1", count);
		InputAchieveLocal("UPDATEROLE", "1", count);
	}

	public void InputUpdateShipAchieve()
	{
        // Counts one ship upgrade per `UpdatePlayerShipLevel` call.
        InputMissionInfo("UPDATESHIP", "1", 1);
		InputAchieveLocal("UPDATESHIP", "1", 1);
	}
	//胜利数
	public void InputPVPWin()
	{
		// Adds one win to PVPWIN in missions and memory.
		InputMissionInfo("PVPWIN", "1", 1);
		InputAchieveLocal("PVPWIN", "1", 1);
	}

	public void InputAchieveInfo(string n, string targetID, int Count)
	{
		
		// -1 means no in-memory entry, so a row is inserted; otherwise `Count` is added to the
		// stored value. This must run before `InputAchieveLocal` for the same key, or the first
		// call would UPDATE a row that does not exist yet.
		int count = getAchieveProgress(n, targetID);
		string str = string.Empty;
		bool isInsert = false;
		if (count != -1)
		{
			// `Count` is placed directly into the SQL text, while name and target are bound to the
			// two `?` marks in order.
			str = "UPDATE AchieveProgress SET Count=Count+" + Count + " WHERE Name=(?) AND TargetID=(?)";
			isInsert = false;
		}
		else
		{
			str = "INSERT INTO AchieveProgress(Name,TargetID,Count) VALUES((?),(?)," + Count + ")";
			isInsert = true;
		}
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, str);
		q.Bind(n);
		q.Bind(targetID);
		q.Step();
		q.Release();
		Global.db.Close();
	}


	public void InputMissionInfo(string n, string targetID, int Count)
	{
		// Works like `InputAchieveInfo`, but reads `dailyprogress` and writes
		// DailyMissionProgress.
		int count = getDailyProgress(n, targetID);
		string str = string.Empty;
		if (count != -1)
		{
			str = "UPDATE DailyMissionProgress SET Count=Count+" + Count + " WHERE Name=(?) AND TargetID=(?)";
		}
		else
		{
			str = "INSERT INTO DailyMissionProgress(Name,TargetID,Count) VALUES((?),(?)," + Count + ")";
		}

		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, str);
		q.Bind(n);
		q.Bind(targetID);
		q.Step();
		q.Release();
		Global.db.Close();
	}


	private void InputAchieveLocal(string name, string targetID, int count) {

        // Adds `count` to the matching entry in both `achieveprogress` and `dailyprogress`,
        // creating each entry if it is missing. Example: an existing count of 4 plus 3 becomes 7,
        // and the new entry moves to the end of the list.
        if (getAchieveProgress(name, targetID) == -1) {
			Achieveprogress newap;
			newap = new Achieveprogress ();
			newap.name = name;
			newap.count = count;
			newap.targetID = targetID;
			achieveprogress.Add (newap);
		} else {
			for (int i = 0; i < achieveprogress.Count; i++) {
				//match id
				if (achieveprogress [i].name == name) {
					if (achieveprogress [i].targetID == targetID) {
						Achieveprogress newap;
						newap = new Achieveprogress ();
						newap.name = name;
						newap.targetID = targetID;
						newap.count = count + achieveprogress [i].count;
						achieveprogress.RemoveAt(i);
						achieveprogress.Add(newap);
						break;
					}
				}
			}
		}


		// The daily list is updated the same way, whichever database tables the caller wrote.
		if (getDailyProgress(name, targetID)==-1) {
			Achieveprogress newap;
			newap = new Achieveprogress ();
			newap.name = name;
			newap.count = count;
			newap.targetID = targetID;
			dailyprogress.Add (newap);
		} else {
			for (int i = 0; i < dailyprogress.Count; i++) {
				if (dailyprogress[i].name == name) {
					if (dailyprogress [i].targetID == targetID) {
						Achieveprogress newap;
						newap = new Achieveprogress ();
						newap.name = name;
						newap.targetID = targetID;
						newap.count = count + dailyprogress[i].count;
						dailyprogress.Remove (dailyprogress [i]);
						dailyprogress.Add (newap);
						break;
					}
				}
			}
		}
	}
    //消耗道具
    public void RemoveItemInBag(int id, int count)
    {
        // Reads the stored Count to decide between decrementing and deleting. Example: holding 5
        // and using 2 leaves 3; using 5 or more deletes the row and the in-memory entry. If there
        // is no row, nothing changes.
        bool stepped = false;

		Global.db.Open (Global.saveData);
        SQLiteQuery q = new SQLiteQuery(Global.db, "SELECT * FROM ItemBag WHERE Id=" + id);
        stepped = q.Step();
        if (stepped)
        {
            // The count is read before `Release`, because the query's row is no longer available
            // after it.
            int num = q.GetInteger("Count");
            q.Release();

            int countLeft = num - count;
            string s = string.Empty;

			itemBag newitem;

            if (countLeft > 0)
            {
                s = "UPDATE ItemBag SET Count=Count-" + count + " WHERE Id=" + id;

				
				newitem = new itemBag();
				newitem.id = id;
				newitem.count = num - count;
				RemoveBagItem(id);
				items.Add(newitem);
            }
            else
            {
                s = "DELETE FROM ItemBag WHERE Id=" + id;
                RemoveBagItem(id);
            }
            q = new SQLiteQuery(Global.db, s);
            q.Step();
        }
		
        // Releases either the SELECT (when there was no row) or the UPDATE/DELETE that replaced it
        // in `q`.
        q.Release();
        Global.db.Close();
    }
	//玩家关卡数据
	public leveldata getLevel(int level)
	{
		// Returns a new `leveldata` on a miss. `InputScore` reads `id != 0` on the result as
		// "already played".
		foreach (leveldata le in leveldata)
		{
			if (le.id == level)
			{
				return le;
			}
		}
		return new leveldata();
	}
	//玩家挑战数据
	public challengedata getchallengedata(int level)
	{
		// Returns a new `challengedata` on a miss. `InputInfiniteScore` reads `id != 0` on the
		// result as "record exists".
		foreach (challengedata cd in challenge)
		{
			if (cd.id == level)
			{
				return cd;
			}
		}
		return new challengedata();
	}
	//玩家无尽分数
	public bool InputInfiniteScore(int floor, int score) {
		// Maps the game mode to challenge id 1, 2 or 3; any other mode leaves id 0.
		int id=0;
		switch (GameManager.gamemode) {
		case GameMode.INFINITE:
			id = 1;
			break;
		case GameMode.INFINITE2P:
			id = 2;
			break;
		case GameMode.AIFLGHT:
			id = 3;
			break;
		}

		challengedata cd = getchallengedata (id);
		
		challengedata newcd;
		newcd = new challengedata ();
		newcd.id = id;
		// Modes 1 and 2 keep the best score. Mode 3 always keeps the latest score, clamped at 0.
		// Example: stored 500, new 420 keeps 500 in mode 1 but stores 420 in mode 3.
		newcd.score = (cd.score > score) ? cd.score : score;
		if (id == 3) {
			if (score < 0) {
				score = 0;
			}
			newcd.score = score;
		}
		string str = string.Empty;
		string str2 = string.Empty;
		bool isInsert = false;
            str = "Challenge";

		if (cd.id != 0) {
			
			str2 = "UPDATE " + str + " SET Score=" + newcd.score + " WHERE ID=" + id;
			isInsert = false;
		} else {
			// A zero score in mode 3 with no existing row writes nothing, to the database or the
			// list.
			if (id == 3 && newcd.score == 0) {
				return false;
			}
			str2 = "INSERT INTO " + str + "(ID,Score)VALUES(" + id + "," + newcd.score + ")";
			isInsert = true;
		}
		// `cd` was fetched before this call, so the return value below compares against the
		// previous record. `score` is already clamped here for mode 3.
		InputInfiniteScoreLocal (id, score);
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, str2);
		q.Step();
		q.Release();
		Global.db.Close();

		// Returns true only when a record existed and the saved score rose. In mode 3 that means
		// the latest score beat the previous one.
		if (cd.id != 0)//如果是新建的就不返回刷新记录
		{
			if (newcd.score > cd.score)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}
	}

	//玩家关卡分数
	public bool InputScore(int id, int score, int stars)
	{
		// Score and stars are each kept at their best independently. Example: stored 800/2, new
		// 600/3 saves 800/3 and returns true because stars rose.
		leveldata le = getLevel(id);
		leveldata newle;
		newle = new leveldata();
		newle.id = id;
		newle.score = (le.score > score) ? le.score : score;
		newle.stars = (le.stars > stars) ? le.stars : stars;
		// Memory is updated after `le` is read, so `le` still holds the old values that the return
		// value compares against.
		InputScoreLocal(id, score, stars);
		string str = string.Empty;
		string str2 = string.Empty;
		str = "Level";
		bool isInsert = false;
		if (le.id != 0)
		{
			str2 = "UPDATE " + str + " SET Score=" + newle.score + ",Stars=" + newle.stars + " WHERE ID=" + id;
			isInsert = false;
		}
		else
		{
			str2 = "INSERT INTO " + str + "(ID,Score,Stars)VALUES(" + id + "," + newle.score + ",'" + newle.stars + "')";
			isInsert = true;
		}
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, str2);
		q.Step();
		q.Release();
		Global.db.Close();
		// Only an increase in stars counts as an improvement; a higher score alone returns false.
		if (le.id != 0)//如果是新建的就不返回刷新记录
		{
			if (newle.stars > le.stars)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}
	 }

	private void InputScoreLocal(int id, int score, int stars)
	{
		// Merges into the in-memory level list with the same best-of rule as `InputScore`, moving
		// the entry to the end or appending a new one.
		bool isFind = false;
		for (int i = 0; i < leveldata.Count; i++)
		{
			if (leveldata[i].id == id)
			{
				isFind = true;
				leveldata le = leveldata[i];
				leveldata newle;
				newle = new leveldata();
				newle.id = id;
				newle.score = (le.score > score) ? le.score : score;
				newle.stars = (le.stars > stars) ? le.stars : stars;
				leveldata.RemoveAt(i);
				leveldata.Add(newle);
				break;
			}
		}
		if (!isFind)
		{
			leveldata newle;
			newle = new leveldata();
			newle.id = id;
			newle.score = score;
			newle.stars = stars;
			leveldata.Add(newle);
		}
	}
	private void InputInfiniteScoreLocal(int id, int score)
	{
		// Applies the same best-score rule, with the latest-score exception for id 3, to the
		// in-memory challenge list.
		bool isFind = false;
		for (int i = 0; i < challenge.Count; i++)
		{
			if (challenge[i].id == id)
			{
				isFind = true;
				challengedata cd = challenge[i];
				challengedata newcd;
				newcd = new challengedata();
				newcd.id = id;
				newcd.score = (cd.score > score) ? cd.score : score;
				if (id == 3)
				{
					newcd.score = score;
				}
				challenge.RemoveAt(i);
				challenge.Add(newcd);
				break;
			}
		}
		if (!isFind)
		{
			challengedata newcd;
			newcd = new challengedata();
			newcd.id = id;
			newcd.score = score;
			challenge.Add(newcd);
		}
	}
	//成就进度
	public int getAchieveProgress(string name, string targetID)
	{
		// Returns the stored count, or -1 when no entry exists. Callers use -1 to mean "insert",
		// or treat it as 0.
		foreach (Achieveprogress ap in achieveprogress)
		{
			if (ap.name == name && ap.targetID == targetID)
			{
				return ap.count;
			}
		}
		return -1;
	}
	//任务进度
	public int getDailyProgress(string name, string targetID) {
		// Same lookup over `dailyprogress`, also returning -1 on a miss.
		foreach (Achieveprogress ap in dailyprogress) {
			if (ap.name == name && ap.targetID == targetID) {
				return ap.count;
			}
		}
		return -1;
	}
	//领取每日奖励
	public void TakeDailyReward()
	{
		// Cycles through a 7-day streak: 7 becomes 8 and then wraps to 1. The claim time is saved
		// as the default string form of `DateTime.Now`.
		account.dailyreward = account.dailyreward + 1;
		if (account.dailyreward > 7)
		{
			account.dailyreward = 1;
		}
		account.takerewardtime = System.DateTime.Now + "";
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE Account SET DailyReward=(?),TakeRewardTime=(?)");
		q.Bind(account.dailyreward);
		q.Bind(account.takerewardtime);
		q.Step();
		q.Release();
		Global.db.Close();
	}

	//恢复体力 增加数量，最后一次体力使用时间
	public void RecoverHeart(int count ,string newtime) {
		// An empty `newtime` keeps the previous use time. A null stored time is bound as an empty
		// string.
		account.heart += count;
		if (newtime != string.Empty) {
			account.lastheartusetime = newtime;
		}
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE ACCOUNT SET Heart=(?),LastHeartUseTime=(?)");
		q.Bind(account.heart);
		q.Bind(account.lastheartusetime ?? string.Empty);
		q.Step();
		q.Release();
		Global.db.Close();
	}
	//写入最后一次免费体力恢复时间
	public void InPutLastFreeTime(string tim){

		// Saves the given string as the last heart-use time, with no change to the heart count.
		account.lastheartusetime = tim;
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE Account SET LastHeartUseTime=(?)");
		q.Bind(account.lastheartusetime);
		q.Step();
		q.Release();
		Global.db.Close();

	}

	//给予battlepass免费体力
	public void InPutRandomLuckyCount(int count){
		// Adds hearts with no upper limit and does not change the heart-use time.
		account.heart += count;
		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE Account SET Heart=(?)");
		q.Bind(account.heart);
		q.Step();
		q.Release();
		Global.db.Close();
	}

	//插入最后一次免费的抽奖时间
	public void InPutLastFreeRandomTime(string tim){

		// Saves the given string as the last free draw time.
		account.lastfreerandomtime = tim;

		Global.db.Open(Global.saveData);
		SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE Account SET LastFreeRandomTime=(?)");
		q.Bind(account.lastfreerandomtime);
		q.Step();
		q.Release();
		Global.db.Close();
	}

	//消耗体力 如果记录中服务器计算点时体力小于等于4时 更新体力使用时间
	public void UseHeart()
	{
		// Does nothing at 0 hearts. The use time is stamped only when the count drops to exactly
		// 4, so 5→4 records the time and 4→3 does not.
		if (account.heart > 0)
		{
			System.DateTime date = System.DateTime.Now;
			account.heart--;
			if (account.heart == 4)
			{
				account.lastheartusetime = date + "";

			}
			Global.db.Open(Global.saveData);
			SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE ACCOUNT SET Heart=(?),LastHeartUseTime=(?)");
			q.Bind(account.heart);
			q.Bind(account.lastheartusetime ?? string.Empty);
			q.Step();
			q.Release();
			Global.db.Close();
		}

	}

	public void SetLeadFoolishID(int id) {
		
		// Saves the given id to LeadFoolishID both in memory and in the database.
		account.leadfoolishid = id;

		Global.db.Open (Global.saveData);
		SQLiteQuery q = new SQLiteQuery (Global.db, "UPDATE ACCOUNT SET LeadFoolishID=" + account.leadfoolishid);
		q.Step ();
		q.Release ();
		Global.db.Close ();
	}


    public void uploadGameData()
    {
        Global.db.Open(Global.saveData);
		// The in-memory `accountversion` is set to 0, while the stored AccountVersion column is
		// set to 1.
		Global.savedata.account.accountversion = 0;
        SQLiteQuery q = new SQLiteQuery(Global.db, "UPDATE ACCOUNT SET AccountVersion=1");
        q.Step();
        q.Release();
        Global.db.Close();
    }

	public bool ExistChangeRecodByID(int id) {
		// True when a challenge record with this id exists in memory.
		foreach (challengedata cdata in challenge) {
			if (cdata.id == id) {
				return true;
			}
		}
		return false;
	}

	public void SetAccountRandomRewardIdList(string listStr) {
		// Overwrites the stored reward id list with the given comma-separated string.
		account.randomrewardlistid = listStr;

		Global.db.Open (Global.saveData);
		SQLiteQuery q = new SQLiteQuery (Global.db, "UPDATE Account SET RandomRewardListId=(?)");
		q.Bind (account.randomrewardlistid);
		q.Step ();
		q.Release ();
		Global.db.Close ();
	}

	public List<int> GetAccountRandomRewardIdList() {
		List<int> idlist = new List<int> ();

		// The string "0" stands for the default pool of reward ids 1 to 16. Any other value is
		// parsed entry by entry, and a non-numeric entry makes `int.Parse` throw.
		if (account.randomrewardlistid != "0") {
			string[] ids = account.randomrewardlistid.Split (new char[]{ ',' });
			if (ids.Length > 0) {
				for (int i = 0; i < ids.Length; i++) {
					idlist.Add (int.Parse (ids[i]));
				}
			}
		} else {
			for (int i = 1; i <= 16; i++) {
				idlist.Add (i);
			}
		}

		return idlist;
	}
		
	//首先随机一个未解锁id，寻找不为其的id替代剩下三个id中的一个,然后更新list数据
	public void UpdateRandomRewardId(int olidID,int newId) {
		// Replaces only the first occurrence of `olidID`. If it is absent, the string is rebuilt
		// unchanged and still saved.
		string[] idstr = account.randomrewardlistid.Split (new char[]{ ',' });
		for (int i = 0; i < idstr.Length; i++) {
			if (idstr [i] == olidID.ToString ()) {
				idstr [i] = newId.ToString ();
				break;
			}
		}
		string upload = null;
		for (int i = 0; i < idstr.Length; i++) {
			if (i < idstr.Length - 1) {
				upload = upload + idstr [i] + ",";
			} else {
				upload += idstr [i];
			}
		}
		account.randomrewardlistid = upload;
		Global.db.Open (Global.saveData);
		SQLiteQuery q = new SQLiteQuery (Global.db, "UPDATE Account SET RandomRewardListId=(?)");
		q.Bind (account.randomrewardlistid);
		q.Step();
		q.Release();
		Global.db.Close();
	}

	/// <summary>
	/// For weapons, then roles, then pets: picks a random catalog id the player does not own and
	/// swaps its reward into the first slot of that type in the account's list. When everything in
	/// a category is owned, a reward matched by a fixed coin or jewel amount is used instead.
	/// </summary>
	public void ShuffleRandomRewardIdToAccountListID () {
		//weapon
		List<int> notunlocklistID = new List<int> ();
		foreach (weaponInfo wepitem in Global.foodielocation.weapons) {
			bool hadunlcok = false;
			foreach (weaponBag localitem in Global.savedata.weapons) {
				if (localitem.id == wepitem.id) {
					hadunlcok = true;
					break;
				}
			}
			if (!hadunlcok) {
				notunlocklistID.Add (wepitem.id);
			}
		}
		if (notunlocklistID.Count > 0) {
			// Unity's integer `Random.Range` excludes the upper bound, so any index from 0 to
			// Count-1 can be chosen.
			int unlockid = notunlocklistID [Random.Range (0, notunlocklistID.Count)];
			foreach (RandomReward rritem in Global.foodielocation.randomRewardList) {
				// Weapon rewards are matched on `weaponId` without a type check; the role and pet
				// branches below also check `type`.
				if (rritem.weaponId == unlockid) {
					// The list is read again from the account string each time, so it reflects
					// swaps made for earlier categories.
					List<int> wepidarray = GetAccountRandomRewardIdList();
					foreach (int wepRidItem in wepidarray) {
						
						if (Global.foodielocation.GetRandomRewardById(wepRidItem).type == RandomRewardType.WEAPON) {
							RandomReward olditem = Global.foodielocation.GetRandomRewardById(wepRidItem);
							UpdateRandomRewardId(olditem.id, rritem.id);
							break;
						}
					}
					break;
				}
			}
		} else {
			int defaultWeaponid = 150;
			foreach (RandomReward rritem in Global.foodielocation.randomRewardList) {
				if (rritem.jewelCount == defaultWeaponid) {
					List<int> wepidarray = GetAccountRandomRewardIdList();
					foreach (int wepRidItem in wepidarray) {
						
						if (Global.foodielocation.GetRandomRewardById(wepRidItem).type == RandomRewardType.WEAPON) {
							RandomReward olditem = Global.foodielocation.GetRandomRewardById(wepRidItem);
							UpdateRandomRewardId(olditem.id, rritem.id);
							break;
						}
					}
					break;
				}
			}
		}

		//role
		List<int> notunlocklistroleID = new List<int> ();
		foreach (Role wepitem in Global.foodielocation.roles) {
			bool hadunlcok = false;
			foreach (roleBag localitem in Global.savedata.roles) {
				if (localitem.id == wepitem.id) {
					hadunlcok = true;
					break;
				}
			}
			if (!hadunlcok) {
				notunlocklistroleID.Add (wepitem.id);
			}
		}
		if (notunlocklistroleID.Count > 0) {
			int unlockid = notunlocklistroleID [Random.Range (0, notunlocklistroleID.Count)];
			foreach (RandomReward rritem in Global.foodielocation.randomRewardList) {
				
				if (rritem.type == RandomRewardType.ROLE && rritem.infoId == unlockid) {
					List<int> wepidarray = GetAccountRandomRewardIdList();
					foreach (int wepRidItem in wepidarray) {
						if (Global.foodielocation.GetRandomRewardById(wepRidItem).type == RandomRewardType.ROLE) {
							RandomReward olditem = Global.foodielocation.GetRandomRewardById(wepRidItem);
							UpdateRandomRewardId(olditem.id, rritem.id);
							break;
						}
					}
					break;
				}
			}
		} else {
			int defaultRoletid = 150000;
			foreach (RandomReward rritem in Global.foodielocation.randomRewardList) {
				if (rritem.coinCount == defaultRoletid) {
					List<int> wepidarray = GetAccountRandomRewardIdList();
					foreach (int wepRidItem in wepidarray) {
						if (Global.foodielocation.GetRandomRewardById(wepRidItem).type == RandomRewardType.ROLE) {
							RandomReward olditem = Global.foodielocation.GetRandomRewardById(wepRidItem);
							UpdateRandomRewardId(olditem.id, rritem.id);
							break;
						}
					}
					break;
				}
			}
		}

		//pet 
		List<int> notunlocklistPetID = new List<int> ();
		foreach (Pet wepitem in Global.foodielocation.pets) {
			bool hadunlcok = false;
			foreach (petBag localitem in Global.savedata.pets) {
				if (localitem.id == wepitem.id) {
					hadunlcok = true;
					break;
				}
			}
			if (!hadunlcok) {
				notunlocklistPetID.Add (wepitem.id);
			}
		}
		if (notunlocklistPetID.Count > 0) {
			int unlockid = notunlocklistPetID [Random.Range (0, notunlocklistPetID.Count)];
			foreach (RandomReward rritem in Global.foodielocation.randomRewardList) {
				if (rritem.type == RandomRewardType.PET && rritem.infoId == unlockid) {
					List<int> wepidarray = GetAccountRandomRewardIdList();
					foreach (int wepRidItem in wepidarray) {
						if (Global.foodielocation.GetRandomRewardById(wepRidItem).type == RandomRewardType.PET) {
							RandomReward olditem = Global.foodielocation.GetRandomRewardById(wepRidItem);
							UpdateRandomRewardId(olditem.id, rritem.id);
							break;
						}
					}
					break;
				}
			}
		} else {
			int defaultPettid = 7500;
			foreach (RandomReward rritem in Global.foodielocation.randomRewardList) {
				if (rritem.coinCount == defaultPettid) {
					List<int> wepidarray = GetAccountRandomRewardIdList();
					foreach (int wepRidItem in wepidarray) {
						if (Global.foodielocation.GetRandomRewardById(wepRidItem).type == RandomRewardType.PET) {
							RandomReward olditem = Global.foodielocation.GetRandomRewardById(wepRidItem);
							UpdateRandomRewardId(olditem.id, rritem.id);
							break;
						}
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Builds, per category, the reward ids whose weapon, role, pet or mount is not owned. Then it
	/// swaps the first weapon, role and pet slot each for a random pick from its pool. A category
	/// with an empty pool keeps its slot.
	/// </summary>
	public void ResetRandomRewardIDList() {
		List<int> weaponArray = new List<int> ();
		List<int> roleArray = new List<int> ();
		List<int> petArray = new List<int> ();
		List<int> mountArray = new List<int> ();

		foreach (RandomReward rr in Global.foodielocation.randomRewardList) {
			if (rr.type == RandomRewardType.WEAPON) {
				if (getWeapon(rr.weaponId).id == 0) {
					weaponArray.Add (rr.id);
				}
			} else if (rr.type == RandomRewardType.ROLE) {
				if (getRole (rr.infoId).id == 0) {
					roleArray.Add (rr.id);
				}
			} else if (rr.type == RandomRewardType.PET) {
				if (getPet (rr.infoId).id == 0) {
					petArray.Add (rr.id);
				}
			} else if (rr.type == RandomRewardType.MOUNT) {
				if(getMount(rr.infoId).id == 0) {
					mountArray.Add (rr.id);
				}
			}
		}

		// `idlist` is read once, before any swaps. Each swap finds its slot by type, so slots
		// changed for one category don't affect the search for the next.
		List<int> idlist = GetAccountRandomRewardIdList ();
		if (weaponArray.Count > 0) {
			for (int i = 0; i < idlist.Count; i++) {
				RandomReward reward = Global.foodielocation.GetRandomRewardById (idlist [i]);
				if (reward.type == RandomRewardType.WEAPON) {
					int tempRid = weaponArray [Random.Range (0, weaponArray.Count)];
					UpdateRandomRewardId (reward.id, tempRid);
					break;
				}
			}
		}

		if (roleArray.Count > 0) {
			for (int i = 0; i < idlist.Count; i++) {
				RandomReward reward = Global.foodielocation.GetRandomRewardById (idlist [i]);
				if (reward.type == RandomRewardType.ROLE) {
					int tempRid = roleArray [Random.Range (0, roleArray.Count)];
					UpdateRandomRewardId (reward.id, tempRid);
					break;
				}
			}
		}

		if (petArray.Count > 0) {
			for (int i = 0; i < idlist.Count; i++) {
				RandomReward reward = Global.foodielocation.GetRandomRewardById (idlist [i]);
				if (reward.type == RandomRewardType.PET) {
					int tempRid = petArray [Random.Range (0, petArray.Count)];
					UpdateRandomRewardId (reward.id, tempRid);
					break;
				}
			}
		}
	}

	public int GetChapterUnlockLevelStarCount(int chapterID)
	{
		// Chapters 1 to 4 span 20 levels each: chapter 3 sums levels 41 to 60. Chapter -1 sums
		// from 0 to 80. Any other chapter keeps a minimum of 0 with a maximum of chapterID*20, so
		// chapter 5 sums 0 to 100.
		int num = 0;
		int miniLevelNum = 0;
		int maxLevelNum = chapterID * 20;
		if (chapterID == -1) {
			maxLevelNum = 80;
		}
		switch (chapterID)
		{
		case 1:
			miniLevelNum = 1;
			
			break;
		case 2:
			miniLevelNum = 21;
			break;
		case 3:
			miniLevelNum = 41;
			break;
		case 4:
			miniLevelNum = 61;
			break;
		default:
			break;
		}

		for (int i = 0; i < leveldata.Count; i++)
		{
			if (leveldata[i].id >= miniLevelNum)
			{
				if (leveldata[i].id <= maxLevelNum)
				{
					num += leveldata[i].stars;
				}
				
			}
		}
		return num;
	}
}
