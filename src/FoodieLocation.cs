/*
 * Holds the game's configuration tables as public lists of row objects and answers lookups against
 * them, along with parsers for the compact strings those rows carry and a private cache of monster
 * prefabs. Most lookups scan a list from the front and return the first row whose key matches. On
 * a miss they return a freshly constructed default row, while prefab lookups return null and item
 * text lookups return an empty string. Spawn lists come from splitting order strings made of
 * "name*count" entries. The prefab cache must be filled by updateMonsterObj, addMonsterObj or
 * getMonsterList before getMonsterobj can find anything. A few methods read player progress from
 * Global.savedata, either to combine upgrade levels or to reorder the achievement and daily
 * mission lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class FoodieLocation
{
    /// <summary>
    /// Nothing in this class adds rows to these table lists; the methods below only read them,
    /// except OrderAchieveAndMission, which reorders two of them in place.
    /// </summary>
    public List<ShipInfo> ships = new List<ShipInfo>();
    public List<Achievement> achievements = new List<Achievement>();
    public List<Achievement> dailymissions = new List<Achievement>();
    /// <summary>
    /// OrderAchieveAndMission sorts this list in place; dailymissions keeps its own order and is
    /// the list getDailyMission searches.
    /// </summary>
    public List<Achievement> dailymissionsfilter = new List<Achievement>();
    public List<monsterInfo> monsters = new List<monsterInfo>();
    public List<weaponInfo> weapons = new List<weaponInfo>();
    public List<levelInfo> levels = new List<levelInfo>();
    public List<FlyItem> flyitems = new List<FlyItem>();
    public List<MonsterGroup> monstergroups = new List<MonsterGroup>();
    public List<NewInfiniteLevel> newinfinitelevels = new List<NewInfiniteLevel>();//功能开启1p
    public List<NewInfiniteLevel> newinfinitelevels2p = new List<NewInfiniteLevel>();//功能开启2p
    public List<NewInfiniteLevel> newpvpflghtlevels = new List<NewInfiniteLevel>();//pvp
    public List<Role> roles = new List<Role>();
    public List<Pet> pets = new List<Pet>();
    public List<PetUpdate> petupdates = new List<PetUpdate>();
    public List<Mount> mounts = new List<Mount>();
    public List<MountUpdate> mountupdates = new List<MountUpdate>();
    public List<RandomName> randomNamesList = new List<RandomName>();
    public List<NotUseName> notUseNamesList = new List<NotUseName>();
    public List<PVPLevel> pvpLevels = new List<PVPLevel>();
    public List<MonsterSkill> monsterskills = new List<MonsterSkill>();
    public List<weaponUpdate> weaponsUpdate = new List<weaponUpdate>();
    public List<MonsterUpdate> monsterupdate = new List<MonsterUpdate>();
    public List<RoleUpdate> rolesUpdate = new List<RoleUpdate>();
    public List<RoleSkill> roleskills = new List<RoleSkill>();
    public List<BalloonAtt> balloonsatt = new List<BalloonAtt>();
    public List<gameMission> gamemissions = new List<gameMission>();
    public List<ItemInfo> items = new List<ItemInfo>();
    public List<gameReward> gamerewards = new List<gameReward>();
    public List<obstacleInfo> obstacles = new List<obstacleInfo>();
    public List<dailyReward> dailyrewards = new List<dailyReward>();
    public List<Talk> talks = new List<Talk>();
    public List<PlayersRank> playersrank = new List<PlayersRank>();
	public List<AIGrade> aiGrades = new List<AIGrade>();
	public List<AIRankOdds> aiRankOdds = new List<AIRankOdds>();
	public List<AISceneOdd> aiSceneOdds = new List<AISceneOdd>();
	public List<AIRoleChange> aiRoleChanges = new List<AIRoleChange>();
   
    public List<RandomReward> randomRewardList = new List<RandomReward>();//随机大礼包
    public List<StarReward> starRewardList = new List<StarReward>();//获取的星星对应的奖励
    public List<GameObject> gamerewardsObj = new List<GameObject>();
    public List<GameObject> balloonsObj = new List<GameObject>();
    /// <summary>
    /// Prefab cache keyed by GameObject.name. It is private, so only updateMonsterObj (which clears
    /// it), addMonsterObj and getMonsterList add to it, and getMonsterobj reads it.
    /// </summary>
    private List<GameObject> monstersObj = new List<GameObject>();
    /// <summary>
    /// Returns the first flyitems row with this id. A miss yields a new FlyItem with default field
    /// values, the same pattern the other id lookups below follow.
    /// </summary>
    public FlyItem getflyitem(int id)
    {
        for (int i = 0; i < flyitems.Count; i++)
        {
            if (flyitems[i].id == id)
            {
                return flyitems[i];
            }
        }
        return new FlyItem();
    }
    public weaponInfo getWeaponInfo(int id)
    {
        for (int i = 0; i < weapons.Count; i++)
        {
            if (weapons[i].id == id)
            {
                return weapons[i];
            }
        }
        return new weaponInfo();
        
    }

    #region "武器皮肤"
    private static Dictionary<string,int> qo;
    /*
     * 获取武器皮肤参数列表
     */
    public List<float> getWeaponUI(int id)
    {
        // Finds the first weapon with this id and parses its uidisplay as comma-separated floats,
        // so "1.2,0,-30" gives [1.2, 0, -30]. An unknown id gives an empty list, and a non-numeric
        // piece makes float.Parse throw; parsing follows the current culture's decimal separator.
        List<float> result = new List<float>();
        for (int i = 0; i < weapons.Count; i++)
        {
            if (weapons[i].id == id)
            {
                string[] vstr = weapons[i].uidisplay.Split(',');
                for (int j = 0; j < vstr.Length; j++)
                {
                   result.Add(float.Parse(vstr[j]));
                }
                break;
            }
        }
        return result;
    }
    #endregion

    #region "宠物"
    /// <summary>
    /// Same parsing as getWeaponUI, applied to the first pet with this id.
    /// </summary>
    public List<float> getPetUI(int id)
    {
        List<float> result = new List<float>();
        for (int i = 0; i < pets.Count; i++)
        {
            if (pets[i].id == id)
            {
                string[] vstr = pets[i].uidisplay.Split(',');
                for (int j = 0; j < vstr.Length; j++)
                {
                    result.Add(float.Parse(vstr[j]));
                }
                break;
            }
        }
        return result;
    }
    #endregion
    /*
     * 获取武器升级属性信息
     */
    public weaponUpdate getWeaponupdateInfo(int id, int level)
    {
        // Upgrade rows use 4000 plus the weapon id as their key, so weapon 2 at level 3 matches
        // the row with id 4002 and level 3. Both key and level must match, and a miss gives a
        // default weaponUpdate.
        int vid = 4000 + id;
        for (int i = 0; i < weaponsUpdate.Count; i++)
        {
            if (weaponsUpdate[i].id == vid)
            {
                if (weaponsUpdate[i].level == level)
                {
                    return weaponsUpdate[i];
                }
            }
        }
        return new weaponUpdate();
    }
    public levelInfo getlevelInfo(int id)
    {
        for (int i = 0; i < levels.Count; i++)
        {
            if (levels[i].id == id)
            {
                return levels[i];
            }
        }
        return new levelInfo();
    }
    /*
     * 获取关卡气球key-值
     */
    public Dictionary<int, string> getlevelBalloonAssigns(string balloonassign)
    {
        Dictionary<int, string> dic = new Dictionary<int, string>();
        // The literal text "null" marks a level with no balloon assignments and gives an empty
        // dictionary.
        if (balloonassign != "null")
        {
            // Entries are '@'-separated "key*value" pairs, so "1*a@4*b" gives {1:"a", 4:"b"}. A
            // repeated key makes Dictionary.Add throw, and an entry without '*' fails when item[1]
            // is read.
            string[] varr = balloonassign.Split('@');
            for (int i = 0; i < varr.Length; i++)
            {
                string[] item = varr[i].Split('*');
                dic.Add(int.Parse(item[0]), item[1]);
            }
        }

        return dic;
    }
    public MonsterGroup getMonsterGroup(int id)
    {
        for (int i = 0; i < monstergroups.Count; i++)
        {
            if (monstergroups[i].id == id)
            {
                return monstergroups[i];
            }
        }
        return new MonsterGroup();
    }
    /// <summary>
    /// Searches only the 1p table; getinfinitelevelinfo2p and getpvpflghtlevelinfo2p do the same
    /// lookup over the other two NewInfiniteLevel tables.
    /// </summary>
    public NewInfiniteLevel getinfinitelevelInfo(int id)
    {
        for (int i = 0; i < newinfinitelevels.Count; i++)
        {
            if (newinfinitelevels[i].id == id)
            {
                return newinfinitelevels[i];
            }
        }
        return new NewInfiniteLevel();
    }
    /*
     * 获取2p无尽模式信息
     * */
    public NewInfiniteLevel getinfinitelevelinfo2p(int id)
    {
        for (int i = 0; i < newinfinitelevels2p.Count; i++)
        {
            if (newinfinitelevels2p[i].id == id)
            {
                return newinfinitelevels2p[i];
            }
        }
        return new NewInfiniteLevel();
    }
    /*
     * 获取2p飞行模式信息
     * */
    public NewInfiniteLevel getpvpflghtlevelinfo2p(int id)
    {
        for (int i = 0; i < newpvpflghtlevels.Count; i++)
        {
            if (newpvpflghtlevels[i].id == id)
            {
                return newpvpflghtlevels[i];
            }
        }
        return new NewInfiniteLevel();
    }
    /*
     *  要求:根据场景id_配置随机出(1~5)随机选取的pvp信息关卡id
     * */
    public int getRandompvplevelinfo(int sceneid)
    {
        // Picks an index from 0 to 4, because the int overload of Random.Range excludes its upper
        // bound. It then returns the id of the match at that zero-based position among rows whose
        // scene equals sceneid, in list order. With matching ids 11, 12, 13, an index of 1 returns
        // 12, while an index of 3 or 4 runs out of matches and returns 1, as does a scene with no
        // rows.
        int randomIndex = UnityEngine.Random.Range(0,5);
        int i=0;
        foreach (NewInfiniteLevel item in newpvpflghtlevels)
        {
            if (item.scene == sceneid)
            {
                if (i >= randomIndex)
                {
                    return item.id;
                }
                else
                {
                    i++;
                }
            }
        }
        return 1;
    }
    #region "AI机器人等级"
	public AIGrade getAIGradeinfo(int id)
	{
		for (int i = 0; i < aiGrades.Count; i++)
		{
			if (aiGrades[i].id == id)
			{
				return aiGrades[i];
			}
		}
		return new AIGrade();
	}
	#endregion
	#region "AI机器人等级概率"
	public AIRankOdds getAIRankOddsinfo(int id)
	{
		for (int i = 0; i < aiRankOdds.Count; i++)
		{
			if (aiRankOdds[i].id == id)
			{
				return aiRankOdds[i];
			}
		}
		return new AIRankOdds();
	}
	#endregion
	#region "AI机器人场景概率"
	public AISceneOdd getAISceneOddsinfo(int id)
	{
		for (int i = 0; i < aiSceneOdds.Count; i++)
		{
			if (aiSceneOdds[i].id == id)
			{
				return aiSceneOdds[i];
			}
		}
		return new AISceneOdd();
	}
	#endregion
	#region "AI机器人角色变化"
	public AIRoleChange getAIRoleChangeinfo(int scene,int airank)
	{
		// Scenes above 4 share the rows of scene 4, so scene 7 is looked up as scene 4. The row
		// must match both scene and airank.
		if(scene > 4)
		{
			scene=4;
		}

		for (int i = 0; i < aiRoleChanges.Count; i++)
		{
			if (aiRoleChanges[i].scnene== scene && aiRoleChanges[i].airank == airank)
			{
				return aiRoleChanges[i];
			}
		}
		return new AIRoleChange();
	}
	#endregion

    public Queue<string> getMonsterQueue(levelInfo info)
    {
        Queue<string> result = new Queue<string>();
       
        // monsterOder holds comma-separated "name*count" entries expanded in order, so "a*2,b*1"
        // enqueues a, a, b. A count of 0 or less adds nothing for that name.
        string[] monsterlist = info.monsterOder.Split(',');
        for (int i = 0; i < monsterlist.Length; i++)
        {
            string[] monto = monsterlist[i].Split('*');
            for (int j = 0; j < int.Parse(monto[1]); j++)
            {
                result.Enqueue(monto[0]);
            }
        }
        return result;
    }
    public Queue<int> getPositionQueue(levelInfo info)
    {
        Queue<int> result = new Queue<int>();
        // pos is a comma-separated list of integers enqueued in the same order, so "3,1,4"
        // dequeues 3, then 1, then 4.
        string[] strlist = info.pos.Split(',');
        for (int i = 0; i < strlist.Length; i++)
        {
            result.Enqueue(int.Parse(strlist[i]));
        }
        return result;
    }
    /*
     * 生成怪物列表
     */
    public List<string> getMonsterList(string monsterorder)
    {
        List<string> result = new List<string>();
        // Uses '@' between entries, unlike the comma in getMonsterQueue. Besides expanding names,
        // it loads each name's prefab from Resources under "Prefabs/", skipping names the cache
        // already holds, so that getMonsterobj can find it later.
        string[] monsterlist = monsterorder.Split('@');
        for (int i = 0; i < monsterlist.Length; i++)
        {
            string[] monto = monsterlist[i].Split('*');
            for (int j = 0; j < int.Parse(monto[1]); j++)
            {
                result.Add(monto[0]);
            }
            if (getMonsterobj(monto[0]) == null)
            {
                monstersObj.Add(Resources.Load("Prefabs/" + monto[0]) as GameObject);
            }
        }
        
        return result;
    }
    public List<int> getMonsterPosList(string pos)
    {
        List<int> result = new List<int>();
        // Entries are '@'-separated integers, so "2@5" gives [2, 5].
        string[] posarr = pos.Split('@');
        for(int i=0;i<posarr.Length;i++)
        {
            result.Add(int.Parse(posarr[i]));
        }
        
        return result;
    }
    /*
     *随机距离1~7数组间隔之中的值
    */
    public List<int> randMonsterPosList(List<int> posL)
    {
        // Shifts the whole pattern right by one random offset, which keeps the gaps between
        // positions. The offset runs from 0 to 7 minus the largest position, inclusive, so when
        // that position is at most 7 no shifted value passes 7. For [1, 3], max is 3 and the
        // offset is 0 to 4; an offset of 2 gives [3, 5]. An empty list returns an empty list.
        List<int> posResult = new List<int>();
        int min = 10;
        int max = 0;
        foreach (var item in posL)
        {
            if (item < min)
            {
                min = item;
            }
            if (item > max)
            {
                max = item;
            }
        }
        int pre = 7-max;
        int section = UnityEngine.Random.Range(0,pre+1);
        foreach (var item in posL)
        {
            posResult.Add(item+section);
        }
        return posResult;
    }
    public List<string> getBalloonList(string balloonorder)
    {
        List<string> result = new List<string>();
        // Same "name*count" expansion as getMonsterQueue with comma separators, but it returns a
        // list and loads no prefabs.
        string[] balloonlist = balloonorder.Split(',');
        for (int i = 0; i < balloonlist.Length; i++)
        {
            string[] monto = balloonlist[i].Split('*');
            for (int j = 0; j < int.Parse(monto[1]); j++)
            {
                result.Add(monto[0]);
            }
        }
        return result;
    }

    /*
     * 获取关卡怪物物体，在战斗之前首先执行
     */
    public void updateMonsterObj(NewInfiniteLevel infinitelevel)
    {
        // Clears the cache first, so prefabs from a previous level are dropped. It then loads one
        // prefab per '@' entry of monsterorder and ignores the counts. Unlike addMonsterObj it
        // does not check for names already cached, so a name listed twice is loaded and stored
        // twice, and getMonsterobj returns the first copy.
        monstersObj.Clear();
        string[] monsterlist = infinitelevel.monsterorder.Split('@');
        for (int i = 0; i < monsterlist.Length; i++)
        {
            string[] monto = monsterlist[i].Split('*');
            monstersObj.Add(Resources.Load("Prefabs/" + monto[0]) as GameObject);
        }
    }
    /*
     * 物理消除引导战斗时更新怪物列表
     */
    public void addMonsterObj(MonsterGroup mg)
    {
        // Adds to the cache without clearing it and loads only names getMonsterobj does not
        // already find, so prefabs loaded by updateMonsterObj stay available.
        string[] monsterlist = mg.monsterorder.Split('@');
        for (int i = 0; i < monsterlist.Length; i++)
        {
            string[] monto = monsterlist[i].Split('*');
            if (getMonsterobj(monto[0]) == null)
            {
                Debug.Log(monto[0]);
                monstersObj.Add(Resources.Load("Prefabs/" + monto[0]) as GameObject);
            }
        }
    }
    public GameObject getMonsterobj(string n)
    {
        // Matches on the prefab's name, which for a prefab from Resources.Load is its asset name,
        // so the keys are the monster names used in the order strings. Returns null on a miss.
        for (int i = 0; i < monstersObj.Count; i++)
        {
            if (monstersObj[i].name == n)
            {
                return monstersObj[i];
            }
        }
        return null;
    }

    public GameObject getBalloonobj(string n)
    {
        // Looks in balloonsObj, which no method of this class fills. Returns null on a miss.
        for (int i = 0; i < balloonsObj.Count; i++)
        {
            if (balloonsObj[i].name == n)
            {
                return balloonsObj[i];
            }
        }
        return null;
    }
    public GameObject getRewardObj(string n)
    {
        // Looks in gamerewardsObj, which no method of this class fills. Returns null on a miss.
        for (int i = 0; i < gamerewardsObj.Count; i++)
        {
            if (gamerewardsObj[i].name == n)
            {
                return gamerewardsObj[i];
            }
        }
        return null;
    }
    public monsterInfo getMonsterInfo(string n)
    {
        // Keyed by monsterName; the overload taking an int searches by monsterID instead.
        for (int i = 0; i < monsters.Count; i++)
        {
            if (monsters[i].monsterName == n)
            {
                return monsters[i];
            }
        }
        return new monsterInfo();
    }
    public MonsterUpdate getMonsterUpdateInfo(string n,int level)
    {
        // A row must match both the monster name and the level; a miss gives a default
        // MonsterUpdate.
        for (int i = 0; i < monsterupdate.Count; i++)
        {
            if (monsterupdate[i].name == n)
            {
                if (monsterupdate[i].level == level)
                {
                    return monsterupdate[i];
                }
            }
        }
        return new MonsterUpdate();
    }
    public monsterInfo getMonsterInfo(int id)
    {
        for (int i = 0; i < monsters.Count; i++)
        {
            if (monsters[i].monsterID == id)
            {
                return monsters[i];
            }
        }
        return new monsterInfo();
    }
    public BalloonAtt getBalloonInfo(int id)
    {
        // Keyed by id; getBalloonAttribute reads the same list by name.
        for (int i = 0; i < balloonsatt.Count; i++)
        {
            if (balloonsatt[i].id == id)
            {
                return balloonsatt[i];
            }
        }
        return new BalloonAtt();
    }
    public gameMission getGamemission(int id)
    {
        for (int i = 0; i < gamemissions.Count; i++)
        {
            if (gamemissions[i].id == id)
            {
                return gamemissions[i];
            }
        }
        return new gameMission();
    }
    public Talk getTalkInfo(int id)
    {
        for (int i = 0; i < talks.Count; i++)
        {
            if (talks[i].id == id)
            {
                return talks[i];
            }
        }
        return new Talk();
    }
    public Role getRoleInfo(int id)
    {
        for (int i = 0; i < roles.Count; i++)
        {
            if (roles[i].id == id)
            {
                return roles[i];
            }
        }
        return new Role();
    }
    public ShipInfo getShipInfo(int level)
    {
        // Keyed by level rather than id, which getMaxShipInfo relies on.
        for (int i = 0; i < ships.Count; i++)
        {
            if (ships[i].level == level)
            {
                return ships[i];
            }
        }
        return new ShipInfo();
    }
    public Pet getPetInfo(int id)
    {
        for (int i = 0; i < pets.Count; i++)
        {
            if (pets[i].id == id)
            {
                return pets[i];
            }
        }
        return new Pet();
    }


    /// <summary>
    /// 宠物
    /// calculate atts
    /// </summary>
    /// <param name="petID"></param>
    /// <returns></returns>
    public PetUpdate getPetUpAllInfo(int petID)
    {
        // Builds one combined PetUpdate from several upgrade rows. Each stat comes from this pet's
        // row at the level the save data records for that stat, so att and interval can come from
        // different rows. Stats that do not apply to the pet keep PetUpdate defaults.
        PetUpdate vpu = new PetUpdate();

        petBag vpb = Global.savedata.getPet(petID);

        //攻击加成百分比 每个宠物id的接口不一样，没法统一，只能穷举了
        vpu.att = getPetUpInfo(petID, vpb.attlevel).att;
        //黏液球间隔
        vpu.interval = getPetUpInfo(petID, vpb.intervallevel).interval;


        // Pets 1, 3 and 5 get an hp bonus, with 3 adding crit and 5 adding defence. Every other id
        // gets a coin bonus, and 4 also gets an attack percentage read at attlevel. For example,
        // pet 3 with hplevel 2 and critlevel 4 reads hpaddpercent from row 301003 at level 2 and
        // critaddpercent from row 301003 at level 4.
        if (petID == 1 || petID == 3 || petID == 5)
        {
            //血量百分比
            vpu.hpaddpercent = getPetUpInfo(petID, vpb.hplevel).hpaddpercent;
            //暴击
            if (petID == 3)
            {
                vpu.critaddpercent = getPetUpInfo(petID, vpb.critlevel).critaddpercent;
            }
            else if(petID == 5)
            {
                vpu.defaddpercent = getPetUpInfo(petID, vpb.deflevel).defaddpercent;
            }
        }
        else
        {
            //金币加成百分比
            vpu.coinaddpercent = getPetUpInfo(petID, vpb.coinlevel).coinaddpercent;
            if(petID == 4)
            {
                vpu.attaddpercent = getPetUpInfo(petID, vpb.attlevel).attaddpercent;
            }
        }
        return vpu;
    }

    public PetUpdate getPetUpInfo(int petID, int level)
    {
        // Pet upgrade rows are keyed by 301000 plus the pet id, together with the level. A miss
        // yields default values, which getPetUpAllInfo then copies.
        int vid = 301000 + petID;
        for (int i = 0; i < petupdates.Count; i++)
        {
            if (petupdates[i].id == vid)
            {
                if (petupdates[i].level == level)
                {
                    return petupdates[i];
                }
            }
        }
        return new PetUpdate();
    }

    // 坐骑
    public Mount getMountInfoById(int mountid)
    {
        for (int i = 0; i < mounts.Count; i++)
        {
            if (mounts[i].id == mountid)
            {
                return mounts[i];
            }
        }
        return new Mount();
    }

    public MountUpdate getMountUpInfo(int mountID, int lv)
    {
        // Mount upgrade rows use the same 301000 offset as pets but live in the separate
        // mountupdates list.
        int vid = 301000 + mountID;
        for (int i = 0; i < mountupdates.Count; i++)
        {
            if (mountupdates[i].id == vid)
            {
                if (mountupdates[i].level == lv)
                {
                    return mountupdates[i];
                }
            }
        }
        return new MountUpdate();
    }
    /// <summary>
    /// 获取坐骑升级信息
    /// calculate atts
    /// </summary>
    /// <param name="mountid"></param>
    /// <returns></returns>
    public MountUpdate getMountUpAllInfo(int mountid)
    {
        MountBag vpb = Global.savedata.getMount(mountid);
        // id holds the plain mount id, not the offset row key. Only the coin and score bonuses are
        // filled, each from the row at the level the save data records for it.
        return new MountUpdate
        {
            id = mountid,
            coinaddpercent = getMountUpInfo(mountid, vpb.coinLevel).coinaddpercent,
            scoreaddpercent = getMountUpInfo(mountid, vpb.scoreLevel).scoreaddpercent
        };
    }

    public ShipInfo getMaxShipInfo()
    {
        // Starting from 0 means an empty ships list, or one with no level above 0, looks up level
        // 0. getShipInfo then returns a default ShipInfo unless a level-0 row exists.
        int Maxlevel = 0;
        for (int i = 0; i < ships.Count; i++)
        {
            if (ships[i].level > Maxlevel)
            {
                Maxlevel = ships[i].level;
            }
        }
        return getShipInfo(Maxlevel);
    }
    public RandomName getRandomName(int index)
    {
        // Only indices below the count are read; an index at or past the end gives a default
        // RandomName.
        if (index < randomNamesList.Count)
        {
            return randomNamesList[index];
        }
        return new RandomName();
    }
    public PVPLevel getPVPLevel(int pvpScore)
    {
        // Treats pvpLevels as tiers in ascending point order, with each point as the tier's
        // inclusive upper bound, and returns the tier whose range holds the score. With points
        // 100, 200, 300, a score of 50 returns tier 0. A score of 250 fails both tests at i = 0
        // and returns tier 2 from the second test at i = 1. A score of 350 returns the last tier
        // from the final test at i = 1. An empty list returns a default PVPLevel.
        for (int i = 0; i < pvpLevels.Count; i++)
        {
            if (i == 0)
            {
                if (pvpScore <= pvpLevels[0].point)
                {
                    return pvpLevels[0];
                }
                else if (pvpScore > pvpLevels[0].point)
                {
                    if (pvpScore <= pvpLevels[1].point)
                    {
                        return pvpLevels[1];
                    };
                }
            }
            else
            {
                if (pvpScore > pvpLevels[i - 1].point)
                {
                    if (pvpScore <= pvpLevels[i].point)
                    {
                        return pvpLevels[i];
                    }
                }

                if (pvpScore > pvpLevels[i].point)
                {
                    if (pvpScore <= pvpLevels[i + 1].point)
                    {
                        return pvpLevels[i + 1];
                    }
                }
                if (pvpScore > pvpLevels[pvpLevels.Count -1].point)
                {
                    return pvpLevels[pvpLevels.Count - 1];
                }
            }
        }
        return new PVPLevel();
    }

    public RoleUpdate getRoleUpdateInfo(int id,int level)
    {
        // Role upgrade rows are keyed by 201000 plus the role id, together with the level;
        // getroleUpdate performs the same lookup.
        int key = 201000 + id;
        for (int i = 0; i < rolesUpdate.Count; i++)
        {
            if (rolesUpdate[i].id == key)
            {
                if (rolesUpdate[i].level == level)
                {
                    return rolesUpdate[i];
                }
            }
        }
        return new RoleUpdate();
    }
    /*
     * 获取怪物技能列表
     */
    public List<CD> getMonsterSkill(string mName)
    {
        // Collects every skill row for the monster name, not just the first, and wraps each one as
        // a new CD built from its skill name, cd and att, in list order. An unknown name gives an
        // empty list.
        List<CD> cdlist = new List<CD>();
        foreach (MonsterSkill item in monsterskills)
        {
            if (item.monstername == mName)
            {
                CD cd = new CD(item.skillname, item.cd, item.att);
                cdlist.Add(cd);
            }
        }
        return cdlist;
    }
    public BalloonAtt getBalloonAttribute(string n)
    {
        // Keyed by balloon name; getBalloonInfo reads the same list by id.
        for (int i = 0; i < balloonsatt.Count; i++)
        {
            if (balloonsatt[i].name == n)
            {
                return balloonsatt[i];
            }
        }
        return new BalloonAtt();
    }
    public ItemInfo getItemInfo(int id)
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].id == id)
            {
                return items[i];
            }
        }
        return new ItemInfo();
    }

    public RoleUpdate getroleUpdate(int id, int level)
    {
        int vid = 201000 + id;
        for (int i = 0; i < rolesUpdate.Count; i++)
        {
            if (rolesUpdate[i].id == vid)
            {
                if (rolesUpdate[i].level == level)
                {
                    return rolesUpdate[i];
                }
            }
        }
        return new RoleUpdate();
    }

    public RoleSkill getroleskill(int id)
    {
        for (int i = 0; i < roleskills.Count; i++)
        {
            if (roleskills[i].id == id)
            {
                return roleskills[i];
            }
        }
        return new RoleSkill();
    }
    public RoleSkill[] getroleskill(string str)
    {
        // The literal "null" means no skills and gives an empty array. Otherwise each
        // comma-separated id is looked up in turn, so "3,7" gives the rows for ids 3 and 7, and an
        // unknown id fills its slot with a default RoleSkill.
        if (str != "null")
        {
            string[] arr = str.Split(',');
            RoleSkill[] skill = new RoleSkill[arr.Length];
            for (int i = 0; i < skill.Length; i++)
            {
                skill[i] = getroleskill(int.Parse(arr[i]));
            }
            return skill;
        }
        else
        {
            return new RoleSkill[0];
        }
    }
    public gameReward getGameReward(int id)
    {
        for (int i = 0; i < gamerewards.Count; i++)
        {
            if (gamerewards[i].id == id)
            {
                return gamerewards[i];
            }
        }
        return new gameReward();
    }
    public obstacleInfo getObstacleInfo(int id)
    {
        for (int i = 0; i < obstacles.Count; i++)
        {
            if (obstacles[i].id == id)
            {
                return obstacles[i];
            }
        }
        return new obstacleInfo();
    }
    public string getItemIcon(int id)
    {
        // -1 and -2 are pseudo-ids for gold and diamonds with fixed sprite names. Other ids take
        // the image of the first matching item, and an unknown id gives an empty string.
        if (id == -1)
        {
            return "up_gold";
        }
        else if (id == -2)
        {
            return "up_diamond";
        }
        else
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].id == id)
                {
                    return items[i].image;
                }
            }
        }
        return string.Empty;
    }
    public string getItemName(int id)
    {
        // Mirrors getItemIcon: -1 and -2 return the fixed names for gold and diamonds, other ids
        // the matching item's name, and an unknown id an empty string.
        if (id == -1)
        {
            return "金币";
        }
        if (id == -2)
        {
            return "钻石";
        }

        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].id == id)
            {

                return items[i].name;
            }
        }
        return string.Empty;
    }
    public Achievement getDailyMission(int id)
    {
        for (int i = 0; i < dailymissions.Count; i++)
        {
            if (dailymissions[i].id == id)
            {
                return dailymissions[i];
            }
        }
        return new Achievement();
    }
    /*
     * 主界面上成就与任务排序
     */
    public void OrderAchieveAndMission()
    {
        // Bubble sorts dailymissionsfilter and then achievements in place. Neighbours swap in two
        // cases: the left one is complete in save data and the right one is not, or the left has
        // not reached its target count while the right has and is not complete. Ready-to-claim
        // items therefore rise to the front and completed ones sink to the end, so [complete,
        // ready, in progress] becomes [ready, in progress, complete] in the first pass. Items in
        // the same state keep their relative order, because only those two cases swap.
        for (int i = 0; i < dailymissionsfilter.Count; i++)
        {
            for (int j = 0; j < dailymissionsfilter.Count - 1 - i; j++)
            {
                bool b = false;
                // Save data is queried for both neighbours on every comparison, so the number of
                // queries grows with the square of the list length.
                bool valuea = Global.savedata.isCompleteMission(dailymissionsfilter[j].id);
                bool valueb = Global.savedata.isCompleteMission(dailymissionsfilter[j + 1].id);
                if (valuea && !valueb)
                {
                    b = true;
                }
                if (!b)
                {
                    bool valueres = Global.savedata.getDailyProgress(dailymissionsfilter[j].name, dailymissionsfilter[j].targetid) >= dailymissionsfilter[j].targetcount;
                    bool valueres1 = Global.savedata.getDailyProgress(dailymissionsfilter[j + 1].name, dailymissionsfilter[j + 1].targetid) >= dailymissionsfilter[j + 1].targetcount;
                    if (!valueres && valueres1 && !valueb)
                    {
                        b = true;
                    }
                }
                if (b)
                {
                    Achievement atem = dailymissionsfilter[j];
                    dailymissionsfilter[j] = dailymissionsfilter[j + 1];
                    dailymissionsfilter[j + 1] = atem;
                }
            }
        }

        // Same ordering rules, using the achievement completion and progress queries instead of
        // the daily ones.
        for (int i = 0; i < achievements.Count; i++)
        {
            for (int j = 0; j < achievements.Count - 1 - i; j++)
            {
                bool b = false;
                bool valuea = Global.savedata.isCompleteAchieve(achievements[j].id);
                bool valueb = Global.savedata.isCompleteAchieve(achievements[j + 1].id);
                if (valuea && !valueb)
                {
                    b = true;
                }
                if (!b)
                {
                    bool valueres = Global.savedata.getAchieveProgress(achievements[j].name, achievements[j].targetid) >= achievements[j].targetcount;
                    bool valueres1 = Global.savedata.getAchieveProgress(achievements[j + 1].name, achievements[j + 1].targetid) >= achievements[j + 1].targetcount;
                    if (!valueres && valueres1 && !valueb)
                    {
                        b = true;
                    }
                }
                if (b)
                {
                    Achievement atem = achievements[j];
                    achievements[j] = achievements[j + 1];
                    achievements[j + 1] = atem;
                }

            }
        }
    }
    public dailyReward getDailyrewardInfo(int id)
    {
        for (int i = 0; i < dailyrewards.Count; i++)
        {
            if (dailyrewards[i].id == id)
            {
                return dailyrewards[i];
            }
        }
        return new dailyReward();
    }

    /// <summary>
    /// 获取武器类型的乘数参数
    /// </summary>
    public float GetWeaponTypeAtt(weaponInfo weapon)
    {
        // Only the explosive damage type lowers the multiplier, to 0.5. Penetrating damage, area
        // damage and any unlisted type return 1.
        switch (weapon.weapontype)
        {
            case "穿透性伤害":
                return 1f;
            case "范围伤害":
                return 1f;
            case "爆炸性伤害":
                return 0.5f;
            default:
                return 1f;
        }
    }

    /// <summary>
    /// 随机大礼包
    /// return RandomReward
    /// </summary>
    /// <returns></returns>
    public RandomReward GetRandomRewardById(int id)
    {
        // Returns the first random gift pack with this id, or a default RandomReward on a miss.
        foreach (var v in randomRewardList)
        {
            if(v.id == id)
            {
                return v;
            }
        }
        return new RandomReward();
    }

    /// <summary>
    /// 根据关卡数获取章节id
    /// </summary>
    /// <returns></returns>
    public int GetChapterIdByLevel(int levelnum)
    {
        // Chapters span 20 levels each, so level 45 falls in 41-60 and gives chapter 3. The checks
        // are separate ifs over disjoint ranges, so at most one applies. A level below 0 or above
        // 80 keeps the starting value and returns chapter 1.
        int chapter = 1;
        // 1章  1-20
        if (levelnum >= 0 && levelnum <= 20)
        {
            chapter = 1;
        }
        // 2章  21-40
        if (levelnum >= 21 && levelnum <= 40)
        {
            chapter = 2;
        }
        // 3章  41-60
        if (levelnum >= 41 && levelnum <= 60)
        {
            chapter = 3;
        }
        // 4章  61-80
        if (levelnum >= 61 && levelnum <= 80)
        {
            chapter = 4;
        }
        return chapter;
    }
}
