/*
 * Holds the game's process-wide state in static fields and fills it from two SQLite files shipped
 * in StreamingAssets. The read-only config database is opened from memory, and each of its tables
 * is copied into lists on foodielocation. The save database is copied once into the persistent
 * data folder, read into savedata, and later rewritten by the login, table-creation and
 * payment-order methods. CheckInfo sets the start-up order: config first, then the save, then
 * Login. The save's daily mission ids are looked up in config lists, and Login reads the login
 * time the save provides.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;

//游戏的全局变量  有些可能会根据配置表在游戏启动时候赋值
public class Global
{
    public Global()
	{
	}

    #region 物体
    /// <summary>
    /// Receives the rows of every config table from LoadDBInfo. Its weapons count also serves as
    /// the loaded flag that CheckInfo tests.
    /// </summary>
    public static FoodieLocation foodielocation = new FoodieLocation();
    //游戏保存信息
    public static Savedata savedata = new Savedata();
    public static SetNetSaveData netsavedate = new SetNetSaveData();
    public static CheckNetSaveData checkNetDate = new CheckNetSaveData();
    public static UploadLocalDataToServer uploadData = new UploadLocalDataToServer();
    public static SyncLocalDataToServer syncLocalToServer = new SyncLocalDataToServer();
    public static bool isBiading = false;
    #endregion
    #region 数据库
    /// <summary>
    /// Starts as a bare file name used to read the packaged copy. InitLocalDB then overwrites it
    /// with the persistent-folder path, although the config data itself is read from memory rather
    /// than from that path.
    /// </summary>
    static string dbName = "FoodieLocation.db";
    /// <summary>
    /// Holds a bare name until InitSaveData replaces it with the full persistent path. Every later
    /// Open(saveData) in this class depends on that replacement having already happened.
    /// </summary>
    public static string saveData = "SaveData.db";
    /// <summary>
    /// Collects failure text from the two Init methods. Each of them clears it on entry, so it only
    /// ever holds messages from the most recent call.
    /// </summary>
    public static string log = string.Empty;
    /// <summary>
    /// One connection shared by InitLocalDB, LoadSaveData and Login. Each of them opens it, runs
    /// its queries and closes it, so these calls must not overlap. The table-creation and
    /// payment-order methods open separate SQLiteDB instances instead.
    /// </summary>
    public static SQLiteDB db = new SQLiteDB();
    #endregion
    #region 场景加载
    public static string LoadName = string.Empty;
    public static string lastLoadName = string.Empty;
    #endregion
    #region 平台信息
    public static string platformID = "93";   //平台ID
    public static string platformStr = string.Empty;
    #endregion

    /// <summary>
    /// 数据文件路径
    /// </summary>
    public static string persistendatapath = string.Empty;

    /// <summary>
    /// Yielding a WWW from a Unity coroutine suspends the coroutine until the request finishes. The
    /// loaders in this class instead read synchronously through DatabaseData.
    /// </summary>
    private static IEnumerator Download(WWW www)
    {
        yield return www;
    }

    /// <summary>
    /// 初始化本地固化数据库
    /// </summary>
    public static void InitLocalDB()
    {
        // Resets log so that only this run's messages remain.
        log = string.Empty;

        // Reads the packaged config bytes. When they are null, the whole block below is skipped,
        // the config lists stay empty, and CheckInfo's weapon-count guard will run the load again
        // on its next call.
        byte[] bytes = DatabaseData(dbName);
        string str = LiveDatabasePath(dbName);
        // From here dbName holds the persistent-folder path. Reading uses only the in-memory
        // stream built below.
        dbName = str;
        if (bytes != null)
        {
            try
            {
                // Copying the bytes into a MemoryStream lets the library read the config from
                // memory, so the config is never written to disk.
                MemoryStream stream = new MemoryStream();
                stream.Write(bytes, 0, bytes.Length);
                db.OpenStream("stream2", stream);
                log += "\nDatabase created! named stream: stream2";
            }
            catch (System.Exception e)
            {
                // A failure while opening is only recorded in log, not rethrown. Execution
                // continues to LoadDBInfo below either way.
                log = log + "\nTest Fail with Exception " + e.ToString();
                log += "\n\n Did you copy test.db into StreamingAssets ?\n";
            }

            //加载修改数据
            LoadDBInfo(db);
            // Closes the shared connection after every table has been copied, so LoadSaveData can
            // reopen db on the save file.
            db.Close();
        }
    }

    /// <summary>
    /// 加载配置表数据
    /// </summary>
    /// <param name="d"></param>
    private static void LoadDBInfo(SQLiteDB d)
    {
        //加载武器表格
        SQLiteQuery weaponQuery = new SQLiteQuery(db, "SELECT * FROM Weapon");
        // Each table below follows one pattern. Step moves to the next row and returns false after
        // the last one. Each row becomes a new object appended to a foodielocation list. Release
        // frees the statement before the next query is built. Lists are appended without being
        // cleared, so a second run would double every list; CheckInfo's guard prevents that.
        // Queries from Weapon through MonsterUpdate use the static db, and the rest use d.
        // InitLocalDB passes db, so both name the same connection.
        while (weaponQuery.Step())
        {
            weaponInfo weapon = new weaponInfo();

            weapon.id = weaponQuery.GetInteger("ID");
            weapon.name = weaponQuery.GetString("Name");
            weapon.image = weaponQuery.GetString("Image");
            // Price holds two comma-separated integers: "500,20" gives cPrice 500 and rPrice 20. A
            // value with no comma throws IndexOutOfRangeException, and a non-integer part throws
            // FormatException. Nothing in this class catches either one, so a single bad row stops
            // every table after it from loading.
            var price = weaponQuery.GetString("Price").Split(',');
            weapon.cPrice = int.Parse(price[0]);
            weapon.rPrice = int.Parse(price[1]);
            weapon.note = weaponQuery.GetString("Note");
            // SQLite real columns come back as double and are narrowed to float. The same applies
            // to every GetDouble call below.
            weapon.crital = (float)weaponQuery.GetDouble("Crit");
            weapon.interval = (float)weaponQuery.GetDouble("Interval");
            weapon.att = weaponQuery.GetInteger("Att");
            weapon.bullet = weaponQuery.GetString("Bullet");
            weapon.bulletSpeed = (float)weaponQuery.GetDouble("BulletSpeed");
            weapon.bulletSpecial = weaponQuery.GetString("BulletSpecial");
            weapon.bulletspecialcd = weaponQuery.GetInteger("BulletSpecialCD");
            weapon.region = weaponQuery.GetString("Region");
            weapon.sound = weaponQuery.GetString("Sound");
            weapon.anim = weaponQuery.GetString("Anim");
            weapon.idle = weaponQuery.GetString("Idle");
            // An integer flag becomes a bool only when it is exactly 1; any other value, such as 0
            // or 2, gives false. Every "== 1 ? true : false" read below uses the same rule.
            weapon.continuous = weaponQuery.GetInteger("Continuous") == 1 ? true : false;
            weapon.bulletcount = weaponQuery.GetInteger("BulletCount");
            weapon.maxlevel = weaponQuery.GetInteger("MaxLevel");
            weapon.skeletondata = weaponQuery.GetString("SkeletonData");
            weapon.reloadanim = weaponQuery.GetString("ReloadAnim");
            // The ShootPosX column holds both coordinates: "12.5,-3" gives shootPosX 12.5 and
            // shootPosY -3. float.Parse uses the current culture, so the decimal separator in the
            // data must match it.
            string shootpos = weaponQuery.GetString("ShootPosX");
            var shootposs = shootpos.Split(',');
            weapon.shootPosX = float.Parse(shootposs[0]);
            weapon.shootPosY = float.Parse(shootposs[1]);
            weapon.reloadsound = weaponQuery.GetString("ReloadSound");
            weapon.flyweapon = weaponQuery.GetString("FlyWeapon");
            weapon.slot = weaponQuery.GetString("Slot");
            weapon.bulletmoney = weaponQuery.GetInteger("BulletMoney");
            weapon.atlasasset = weaponQuery.GetInteger("AtlasAsset");
            weapon.dropbullet = weaponQuery.GetInteger("DropBullet");
            weapon.offsetbullet = weaponQuery.GetInteger("OffsetBullet");
            weapon.firebullet = weaponQuery.GetInteger("FireBullet");
            weapon.weapontype = weaponQuery.GetString("WeaponType");
            weapon.unlocklevel = weaponQuery.GetInteger("UnLockLevel");
            weapon.uidisplay = weaponQuery.GetString("UIDisplay");
            
            //添加到数组
            foodielocation.weapons.Add(weapon);
        }

        // Releasing each query before the next one is created keeps only one statement open on the
        // connection at a time.
        weaponQuery.Release();

        //加载单人旗舰模式关卡表格
        SQLiteQuery levelQuery = new SQLiteQuery(db, "SELECT * FROM Level");

        // Level rows keep several fields, such as MonsterOrder, Pos and Obstacle, as raw strings;
        // they are not parsed here. mission2, mission3, target2 and target3 are read as integers.
        while (levelQuery.Step())
        {
            levelInfo mylevel = new levelInfo();

            mylevel.id = levelQuery.GetInteger("ID");
            mylevel.scene = levelQuery.GetInteger("Scene");
            mylevel.monstertotal = levelQuery.GetInteger("MonsterTotal");
            mylevel.clearcondition = levelQuery.GetString("ClearCondition");
            mylevel.monsterOder = levelQuery.GetString("MonsterOrder");
            mylevel.monsterlevel = levelQuery.GetString("MonsterLevel");
            mylevel.boomcount = levelQuery.GetInteger("BoomCount");
            mylevel.pos = levelQuery.GetString("Pos");
            mylevel.warning = levelQuery.GetString("Warning");
            mylevel.firstsecond = levelQuery.GetString("FirstSecond");
            mylevel.inittime = levelQuery.GetString("InitTime");
            mylevel.type = levelQuery.GetString("Type");
            mylevel.mission2 = levelQuery.GetInteger("Mission2");
            mylevel.mission3 = levelQuery.GetInteger("Mission3");
            mylevel.target2 = levelQuery.GetInteger("Target2");
            mylevel.target3 = levelQuery.GetInteger("Target3");
            mylevel.ballooninterval = (float)levelQuery.GetDouble("BalloonInterval");
            mylevel.balloonorder = levelQuery.GetString("BalloonOrder");
            mylevel.balloonassign = levelQuery.GetString("BalloonAssign");
            mylevel.gamereward = levelQuery.GetInteger("GameReward");
            mylevel.obstacle = levelQuery.GetString("Obstacle");
            mylevel.leadweapon = levelQuery.GetInteger("LeadWeapon");
            mylevel.propweapon = levelQuery.GetInteger("PropWeapon");
            mylevel.timeenergy = levelQuery.GetString("TimeEnergy");
            mylevel.monsterenergy = levelQuery.GetString("MonsterEnergy");
            mylevel.itemssell = levelQuery.GetString("ItemsSell");
            
            //添加到数组
            foodielocation.levels.Add(mylevel);
        }

        levelQuery.Release();

        //加载怪物组表格
        SQLiteQuery monstergroupQuery = new SQLiteQuery(db, "SELECT * FROM MonsterGroup");

        // MonsterGroup reads MonsterLevel as an integer, while the Level table above reads a
        // column of the same name as a string.
        while (monstergroupQuery.Step())
        {
            MonsterGroup monstergroup = new MonsterGroup();

            monstergroup.id = monstergroupQuery.GetInteger("ID");
            monstergroup.monstertotal = monstergroupQuery.GetInteger("MonsterTotal");
            monstergroup.monsterorder = monstergroupQuery.GetString("MonsterOrder");
            monstergroup.monsterlevel = monstergroupQuery.GetInteger("MonsterLevel");
            monstergroup.inittime = monstergroupQuery.GetString("InitTime");
            monstergroup.pos = monstergroupQuery.GetString("Pos");
            monstergroup.type = monstergroupQuery.GetString("Type");
            monstergroup.balloonorder = monstergroupQuery.GetString("BalloonOrder");
            monstergroup.balloonassign = monstergroupQuery.GetString("BalloonAssign");
            
            //添加到数组
            foodielocation.monstergroups.Add(monstergroup);
        }

        monstergroupQuery.Release();

        //加载新的无尽无限模式 单人
        SQLiteQuery newinfinitelevelquery = new SQLiteQuery(db, "SELECT * FROM NewInfiniteLevel");

        // The single-player, two-player and PVP endless tables all fill NewInfiniteLevel objects,
        // each into its own list. Any field a table does not set keeps the class default. For
        // example, only the PVP query reads MonsterEnergy, and it is the one that skips
        // TimeEnergy.
        while (newinfinitelevelquery.Step())
        {
            NewInfiniteLevel infinitelevel = new NewInfiniteLevel();

            infinitelevel.id = newinfinitelevelquery.GetInteger("ID");
            infinitelevel.monstertotal = newinfinitelevelquery.GetInteger("MonsterTotal");
            infinitelevel.monsterorder = newinfinitelevelquery.GetString("MonsterOrder");
            infinitelevel.firstsecond = newinfinitelevelquery.GetString("FirstSecond");
            infinitelevel.balloonorder = newinfinitelevelquery.GetString("BalloonOrder");
            infinitelevel.itemrandom = newinfinitelevelquery.GetString("ItemRandom");
            infinitelevel.itemrandomtime = newinfinitelevelquery.GetString("ItemRandomTime");
            infinitelevel.grouprandomtime = newinfinitelevelquery.GetString("GroupRandomTime");
            infinitelevel.group = newinfinitelevelquery.GetString("Group");
            infinitelevel.scene = newinfinitelevelquery.GetInteger("Scene");
            infinitelevel.timeenergy = newinfinitelevelquery.GetString("TimeEnergy");
            
            //添加到数组
            foodielocation.newinfinitelevels.Add(infinitelevel);
        }

        newinfinitelevelquery.Release();

        //加载新的无尽无限模式 双人
        SQLiteQuery newinfinitelevel2pquery = new SQLiteQuery(db, "SELECT * FROM NewInfiniteLevel2p");

        // Same column set as the single-player table, stored in newinfinitelevels2p.
        while (newinfinitelevel2pquery.Step())
        {
            NewInfiniteLevel infinitelevel = new NewInfiniteLevel();

            infinitelevel.id = newinfinitelevel2pquery.GetInteger("ID");
            infinitelevel.monstertotal = newinfinitelevel2pquery.GetInteger("MonsterTotal");
            infinitelevel.monsterorder = newinfinitelevel2pquery.GetString("MonsterOrder");
            infinitelevel.firstsecond = newinfinitelevel2pquery.GetString("FirstSecond");
            infinitelevel.balloonorder = newinfinitelevel2pquery.GetString("BalloonOrder");
            infinitelevel.itemrandom = newinfinitelevel2pquery.GetString("ItemRandom");
            infinitelevel.itemrandomtime = newinfinitelevel2pquery.GetString("ItemRandomTime");
            infinitelevel.grouprandomtime = newinfinitelevel2pquery.GetString("GroupRandomTime");
            infinitelevel.group = newinfinitelevel2pquery.GetString("Group");
            infinitelevel.scene = newinfinitelevel2pquery.GetInteger("Scene");
            infinitelevel.timeenergy = newinfinitelevel2pquery.GetString("TimeEnergy");

            //添加到数组
            foodielocation.newinfinitelevels2p.Add(infinitelevel);
        }

        newinfinitelevel2pquery.Release();


        //加载PVP无尽模式 
        SQLiteQuery newpvpflghtlevelquery = new SQLiteQuery(db, "SELECT * FROM PVPInfiniteLevel");

        // The PVP endless rows reuse NewInfiniteLevel and go into newpvpflghtlevels.
        while (newpvpflghtlevelquery.Step())
        {
            NewInfiniteLevel pvpflghtlevel = new NewInfiniteLevel();

            pvpflghtlevel.id = newpvpflghtlevelquery.GetInteger("ID");
            pvpflghtlevel.monstertotal = newpvpflghtlevelquery.GetInteger("MonsterTotal");
            pvpflghtlevel.monsterorder = newpvpflghtlevelquery.GetString("MonsterOrder");
            pvpflghtlevel.firstsecond = newpvpflghtlevelquery.GetString("FirstSecond");
            pvpflghtlevel.balloonorder = newpvpflghtlevelquery.GetString("BalloonOrder");
            pvpflghtlevel.itemrandom = newpvpflghtlevelquery.GetString("ItemRandom");
            pvpflghtlevel.itemrandomtime = newpvpflghtlevelquery.GetString("ItemRandomTime");
            pvpflghtlevel.grouprandomtime = newpvpflghtlevelquery.GetString("GroupRandomTime");
            pvpflghtlevel.monsterenergy = newpvpflghtlevelquery.GetString("MonsterEnergy");
            pvpflghtlevel.group = newpvpflghtlevelquery.GetString("Group");
            pvpflghtlevel.scene = newpvpflghtlevelquery.GetInteger("Scene");
            //添加到数组
            foodielocation.newpvpflghtlevels.Add(pvpflghtlevel);
        }
        newpvpflghtlevelquery.Release();

        //加载怪物表格
        SQLiteQuery monsterQuery = new SQLiteQuery(db, "SELECT * FROM Monster");
        // Monster rows store their ID in monsterID and their Name in monsterName rather than in id
        // and name.
        while (monsterQuery.Step())
        {
            monsterInfo monster = new monsterInfo();
            monster.monsterID = monsterQuery.GetInteger("ID");
            monster.monsterName = monsterQuery.GetString("Name");
            monster.image = monsterQuery.GetString("Image");
            monster.hp = monsterQuery.GetInteger("Hp");
            monster.att = monsterQuery.GetInteger("Att");
            monster.speed = (float)monsterQuery.GetDouble("Speed");
            monster.balloonSpeed = (float)monsterQuery.GetDouble("BalloonSpeed");
            monster.pointValue = monsterQuery.GetInteger("PointValue");
            monster.bullet = monsterQuery.GetString("Bullet");
            monster.hitsound = monsterQuery.GetString("HitSound");
            monster.balloon = monsterQuery.GetString("Balloon");
            monster.chineseName = monsterQuery.GetString("ChineseName");
            monster.jump = monsterQuery.GetInteger("Jump") == 1 ? true : false;
            monster.balloonscale = (float)monsterQuery.GetDouble("BalloonScale");
            monster.gold = monsterQuery.GetString("Gold");
            monster.attAnim = monsterQuery.GetString("AttAnim");

            //添加到数组
            foodielocation.monsters.Add(monster);
        }
        monsterQuery.Release();

        //加载玩家表格
        SQLiteQuery roleQuery = new SQLiteQuery(db, "SELECT * FROM Role ORDER BY ID");
        // ORDER BY ID makes list position follow ID order for roles, and the pet and mount queries
        // below do the same. Tables queried without ORDER BY keep whatever order SQLite returns.
        while (roleQuery.Step())
        {
            Role role = new Role();
            role.id = roleQuery.GetInteger("ID");
            // Same two-part price rule as for weapons: the first part goes to cPrice and the
            // second to rPrice.
            var temp = roleQuery.GetString("Price").Split(',');
            role.cPrice = int.Parse(temp[0]);
            role.rPrice = int.Parse(temp[1]);
            role.name = roleQuery.GetString("Name");
            role.hp = roleQuery.GetInteger("Hp");
            role.flyweapon = roleQuery.GetString("FlyWeapon");
            role.image = roleQuery.GetString("Image");
            role.note = roleQuery.GetString("Note");
			role.note2 = roleQuery.GetString("Note2");
            role.maxLevel = roleQuery.GetInteger("MaxLevel");
            role.skillid = roleQuery.GetString("SkillID");
            role.att = roleQuery.GetInteger("Att");
            role.bulletcount = roleQuery.GetInteger("BulletCount");
            role.bulletspecial = roleQuery.GetString("BulletSpecial");
            role.bullet = roleQuery.GetString("Bullet");
            role.bulletspeed = roleQuery.GetInteger("BulletSpeed");
            role.interval = (float)roleQuery.GetDouble("Interval");
            // Role reads Crital as an integer, while Weapon reads its Crit column as a float.
            role.crital = roleQuery.GetInteger("Crital");
            role.reloadAnim = roleQuery.GetString("ReloadAnim");
            role.shootSound = roleQuery.GetString("shootSound");

            //添加到数组
            foodielocation.roles.Add(role);
        }
        roleQuery.Release();

        //加载宠物表
        SQLiteQuery petQuery = new SQLiteQuery(db, "SELECT * FROM Pet ORDER BY ID");

        while (petQuery.Step())
        {
            Pet pet = new Pet();
            pet.id = petQuery.GetInteger("ID");
            // Pets and mounts parse Price with the same gold-then-second-currency split.
            var temp = petQuery.GetString("Price").Split(',');
            pet.cPrice = int.Parse(temp[0]);
            pet.rPrice = int.Parse(temp[1]);
            pet.name = petQuery.GetString("Name");
            pet.bullet = petQuery.GetString("bullet");
            pet.note = petQuery.GetString("Note");
            pet.uidisplay = petQuery.GetString("UIDisplay");
            pet.maxLevel = petQuery.GetInteger("MaxLevel");
            //添加到数组
            foodielocation.pets.Add(pet);
        }
        petQuery.Release();

        //加载坐骑表
        SQLiteQuery mountsQuery = new SQLiteQuery(db, "SELECT * FROM Mount ORDER BY ID");

        while (mountsQuery.Step())
        {
            Mount mount = new Mount();
            mount.id = mountsQuery.GetInteger("ID");
            var temp = mountsQuery.GetString("Price").Split(',');
            mount.cPrice = int.Parse(temp[0]);
            mount.rPrice = int.Parse(temp[1]);
            mount.name = mountsQuery.GetString("Name");
            mount.note = mountsQuery.GetString("Note");
            mount.uidisplay = mountsQuery.GetString("UIDisplay");
            mount.maxLevel = mountsQuery.GetInteger("MaxLevel");
            // SkillTime is the only mount field beyond id, price, name, note, display and max
            // level.
            mount.skilltime = mountsQuery.GetInteger("SkillTime");
            //添加到数组
            foodielocation.mounts.Add(mount);
        }
        mountsQuery.Release();

        //读取随机名称表
        SQLiteQuery randomNameQuery = new SQLiteQuery(db, "SELECT * FROM RandomName");
        // Each row keeps separate first and last name parts. The parts are stored as read and not
        // combined here.
        while (randomNameQuery.Step())
        {
            RandomName randomName = new RandomName();
            randomName.first = randomNameQuery.GetString("first");
            randomName.last = randomNameQuery.GetString("last");
            foodielocation.randomNamesList.Add(randomName);
        }
        randomNameQuery.Release();
        //读取不可用的名称表
        SQLiteQuery notUseNameQuery = new SQLiteQuery(db, "SELECT * FROM NotUseName");
        // Only the Name column is read from each row.
        while (notUseNameQuery.Step())
        {
            NotUseName notUseName = new NotUseName();
            notUseName.name = notUseNameQuery.GetString("Name");
            foodielocation.notUseNamesList.Add(notUseName);
        }
        notUseNameQuery.Release();

        //加载PVP怪物表格
        SQLiteQuery pvpquery = new SQLiteQuery(db, "SELECT * FROM PVPLevel");

        while (pvpquery.Step())
        {
            PVPLevel pvp = new PVPLevel();
            // PVPLevel rows carry no id. The only fields read are point, MonsterName (stored in
            // name) and Image (stored in picture).
            pvp.point = pvpquery.GetInteger("point");
            pvp.name = pvpquery.GetString("MonsterName");
            pvp.picture = pvpquery.GetString("Image");
            //添加到数组
            foodielocation.pvpLevels.Add(pvp);
        }
        pvpquery.Release();

        //加载怪物技能表
        SQLiteQuery monsterskillquery = new SQLiteQuery(db, "SELECT * FROM MonsterSkill");

        while (monsterskillquery.Step())
        {
            MonsterSkill monsterskill = new MonsterSkill();

            // Skills link to a monster by its name string, not by an ID.
            monsterskill.monstername = monsterskillquery.GetString("Monster");
            monsterskill.skillname = monsterskillquery.GetString("SkillName");
            monsterskill.att = (float)monsterskillquery.GetDouble("Att");
            monsterskill.cd = (float)monsterskillquery.GetDouble("Cd");
            //添加到数组
            foodielocation.monsterskills.Add(monsterskill);
        }

        monsterskillquery.Release();

        //加载武器等级表格
        SQLiteQuery weaponUpdateQuery = new SQLiteQuery(db, "SELECT * FROM WeaponUpdate");

        // Each upgrade row carries both id and level. No check here ensures the levels are
        // contiguous or unique for an id.
        while (weaponUpdateQuery.Step())
        {
            weaponUpdate weaponupdate = new weaponUpdate();

            weaponupdate.id = weaponUpdateQuery.GetInteger("ID");
            weaponupdate.level = weaponUpdateQuery.GetInteger("Level");
            weaponupdate.att = weaponUpdateQuery.GetInteger("Att");
            weaponupdate.crital = (float)weaponUpdateQuery.GetDouble("Crit");
            weaponupdate.interval = (float)weaponUpdateQuery.GetDouble("Interval");
            weaponupdate.costgold = weaponUpdateQuery.GetInteger("CostGold");
            weaponupdate.costjewel = weaponUpdateQuery.GetInteger("CostJewel");
            weaponupdate.bulletcount = weaponUpdateQuery.GetInteger("BulletCount");
            //添加到数组
            foodielocation.weaponsUpdate.Add(weaponupdate);
        }

        weaponUpdateQuery.Release();

        //加载怪物等级表格
        SQLiteQuery monsterUpdateQuery = new SQLiteQuery(db, "SELECT *  FROM MonsterUpdate");

        while (monsterUpdateQuery.Step())
        {
            MonsterUpdate monsterupdate = new MonsterUpdate();

            // Monster level rows add Def and Energy on top of the base monster stats.
            monsterupdate.id = monsterUpdateQuery.GetInteger("ID");
            monsterupdate.level = monsterUpdateQuery.GetInteger("Level");
            monsterupdate.hp = monsterUpdateQuery.GetInteger("Hp");
            monsterupdate.att = monsterUpdateQuery.GetInteger("Att");
            monsterupdate.def = monsterUpdateQuery.GetInteger("Def");
            monsterupdate.name = monsterUpdateQuery.GetString("Name");
            monsterupdate.speed = (float)monsterUpdateQuery.GetDouble("Speed");
            monsterupdate.balloonSpeed = (float)monsterUpdateQuery.GetDouble("BalloonSpeed");
            monsterupdate.energy = monsterUpdateQuery.GetInteger("Energy");
            //添加到数组
            foodielocation.monsterupdate.Add(monsterupdate);
        }

        monsterUpdateQuery.Release();

        //加载玩家等级表格
        SQLiteQuery roleUpdateQuery = new SQLiteQuery(d, "SELECT * FROM RoleUpDate");

        // RoleUpDate reads the HP column in capitals, unlike Hp in the Role table.
        while (roleUpdateQuery.Step())
        {
            RoleUpdate roleupdate = new RoleUpdate();

            roleupdate.id = roleUpdateQuery.GetInteger("ID");
            roleupdate.level = roleUpdateQuery.GetInteger("Level");
            roleupdate.hp = roleUpdateQuery.GetInteger("HP");
            roleupdate.costgold = roleUpdateQuery.GetInteger("CostGold");
            roleupdate.costjewel = roleUpdateQuery.GetInteger("CostJewel");
            roleupdate.addcoin = roleUpdateQuery.GetInteger("AddCoin");
            roleupdate.crital = roleUpdateQuery.GetInteger("Crital");
            roleupdate.def = roleUpdateQuery.GetInteger("Def");
            //添加到数组
            foodielocation.rolesUpdate.Add(roleupdate);
        }

        roleUpdateQuery.Release();

        //加载宠物等级表格
        SQLiteQuery petUpdateQuery = new SQLiteQuery(d, "SELECT * FROM PetUpDate");

        while (petUpdateQuery.Step())
        {
            PetUpdate petupdate = new PetUpdate();

            // The PetUpDate id column is looked up as "Id".
            petupdate.id = petUpdateQuery.GetInteger("Id");
            petupdate.level = petUpdateQuery.GetInteger("Level");
            petupdate.att = petUpdateQuery.GetInteger("Att");
            petupdate.hpaddpercent = (float)petUpdateQuery.GetDouble("HpAddPercent");
            petupdate.critaddpercent = (float)petUpdateQuery.GetDouble("CritAddPercent");
            petupdate.defaddpercent = (float)petUpdateQuery.GetDouble("DefAddPercent");
            petupdate.coinaddpercent = (float)petUpdateQuery.GetDouble("CoinAddPercent");
            petupdate.attaddpercent = (float)petUpdateQuery.GetDouble("AttAddPercent");
            // Cost follows the gold,jewel pattern: "300,5" gives costgold 300 and costjewel 5. A
            // value without a comma throws here, just as Price does above.
            string costName = petUpdateQuery.GetString("Cost");
            var petcosttemp = costName.Split(',');
            petupdate.costgold = int.Parse(petcosttemp[0]);
            petupdate.costjewel = int.Parse(petcosttemp[1]);
            petupdate.interval = (float)(petUpdateQuery.GetDouble("Interval"));

            //添加到数组
            foodielocation.petupdates.Add(petupdate);
        }

        petUpdateQuery.Release();

        //加载坐骑等级表格
        SQLiteQuery mountUpdateQuery = new SQLiteQuery(d, "SELECT * FROM MountUpDate");

        while (mountUpdateQuery.Step())
        {
            MountUpdate mountupdate = new MountUpdate();

            // MountUpDate columns are looked up with lowercase names, including the cost string,
            // which is split the same way as PetUpDate's.
            mountupdate.id = mountUpdateQuery.GetInteger("id");
            mountupdate.level = mountUpdateQuery.GetInteger("level");
            string costName = mountUpdateQuery.GetString("cost");
            var mountcosttemp = costName.Split(',');
            mountupdate.costgold = int.Parse(mountcosttemp[0]);
            mountupdate.costjewel = int.Parse(mountcosttemp[1]);
            mountupdate.coinaddpercent = (float)mountUpdateQuery.GetDouble("coinAddPercent");
            mountupdate.scoreaddpercent = (float)mountUpdateQuery.GetDouble("scoreAddPercent");

            //添加到数组
            foodielocation.mountupdates.Add(mountupdate);
        }

        mountUpdateQuery.Release();

        //加载玩家技能表
        SQLiteQuery roleSkillQuery = new SQLiteQuery(d, "SELECT * FROM RoleSkill");

        while (roleSkillQuery.Step())
        {
            RoleSkill roleSkill = new RoleSkill();

            roleSkill.id = roleSkillQuery.GetInteger("ID");
            roleSkill.skillname = roleSkillQuery.GetString("Name");
            roleSkill.image = roleSkillQuery.GetString("Image");
            roleSkill.followlevel = roleSkillQuery.GetInteger("FollowLevel") == 1 ? true : false;
            roleSkill.skillpower = (float)roleSkillQuery.GetDouble("SkillPower");
            // The Update strings are kept raw next to the float base values for skill power and
            // buff time.
            roleSkill.skillpowerupdate = roleSkillQuery.GetString("SkillPowerUpdate");
            roleSkill.bufftime = (float)roleSkillQuery.GetDouble("BuffTime");
            roleSkill.bufftimeupdate = roleSkillQuery.GetString("BuffTimeUpdate");
            roleSkill.chinesename = roleSkillQuery.GetString("ChineseName");
            roleSkill.cd = roleSkillQuery.GetInteger("CD");


            //添加到数组
            foodielocation.roleskills.Add(roleSkill);
        }

        roleSkillQuery.Release();

        //加载气球
        SQLiteQuery mailoonQuery = new SQLiteQuery(d, "SELECT * FROM Balloon");

        while (mailoonQuery.Step())
        {
            BalloonAtt Balloon = new BalloonAtt();

            Balloon.id = mailoonQuery.GetInteger("ID");
            Balloon.name = mailoonQuery.GetString("Name");
            Balloon.hp = mailoonQuery.GetInteger("Hp");
            Balloon.chinesename = mailoonQuery.GetString("ChineseName");
            Balloon.poanim = mailoonQuery.GetString("poAnim");
            Balloon.flyanim = mailoonQuery.GetString("flyAnim");
            Balloon.point = mailoonQuery.GetInteger("PointValue");
            Balloon.posound = mailoonQuery.GetString("poSound");
            Balloon.hitanim = mailoonQuery.GetString("hitAnim");
            Balloon.idleanim = mailoonQuery.GetString("idleAnim");
            Balloon.combo = mailoonQuery.GetInteger("Combo") == 1 ? true : false;
            Balloon.followlevel = mailoonQuery.GetInteger("FollowLevel") == 1 ? true : false;
            //添加到数组
            foodielocation.balloonsatt.Add(Balloon);
            // A balloon object is added to balloonsObj only when prefabs/<Name> loads as a
            // GameObject. If a prefab is missing, balloonsObj ends up shorter than balloonsatt,
            // and indices in the two lists stop matching. A found prefab is loaded twice by
            // Resources.Load.
            if ((Resources.Load("prefabs/" + Balloon.name) as GameObject))
            {
                foodielocation.balloonsObj.Add(Resources.Load("prefabs/" + Balloon.name) as GameObject);
            }

        }

        mailoonQuery.Release();

        //加载游戏任务表格
        SQLiteQuery gamemissionQuery = new SQLiteQuery(d, "SELECT * FROM GameMission");

        while (gamemissionQuery.Step())
        {
            gameMission mission = new gameMission();

            mission.id = gamemissionQuery.GetInteger("ID");
            mission.name = gamemissionQuery.GetString("Name");
            mission.targetid = gamemissionQuery.GetString("TargetID");
            mission.note1 = gamemissionQuery.GetString("Note1");
            mission.note2 = gamemissionQuery.GetString("Note2");
            mission.image = gamemissionQuery.GetString("Image");
            mission.showtarget = gamemissionQuery.GetInteger("Showtarget") == 1 ? true : false;
            //添加到数组
            foodielocation.gamemissions.Add(mission);
        }

        gamemissionQuery.Release();

        //加载道具表格
        SQLiteQuery itemQuery = new SQLiteQuery(d, "SELECT * FROM Item");

        while (itemQuery.Step())
        {
            ItemInfo item = new ItemInfo();

            item.id = itemQuery.GetInteger("ID");
            item.name = itemQuery.GetString("Name");
            item.note = itemQuery.GetString("Note");
            item.image = itemQuery.GetString("Image");
            // Item prices use the same comma split: the first part goes to cPrice and the second
            // to rPrice.
            string itemPrice = itemQuery.GetString("Price");
            var itemTemp = itemPrice.Split(',');
            item.cPrice = int.Parse(itemTemp[0]);
            item.rPrice = int.Parse(itemTemp[1]);
            //添加到数组
            foodielocation.items.Add(item);
        }
        itemQuery.Release();

        //加载游戏奖励表格
        SQLiteQuery gameRewardQuery = new SQLiteQuery(d, "SELECT * FROM GameReward");

        while (gameRewardQuery.Step())
        {
            gameReward reward = new gameReward();

            reward.id = gameRewardQuery.GetInteger("ID");
            reward.name = gameRewardQuery.GetString("Name");
            reward.point = gameRewardQuery.GetInteger("Point");
            // Pos holds integer "x,y": "3,4" gives Vector2(3, 4). A decimal part such as "3.5"
            // makes int.Parse throw.
            string rewardPos = gameRewardQuery.GetString("Pos");
            var temp = rewardPos.Split(',');
            reward.pos = new Vector2(int.Parse(temp[0]), int.Parse(temp[1]));
            reward.sound = gameRewardQuery.GetString("Sound");

            //添加到数组
            foodielocation.gamerewards.Add(reward);
            // Unlike balloons, the reward prefab is added even when Resources.Load returns null.
            // This keeps gamerewardsObj index-aligned with gamerewards.
            foodielocation.gamerewardsObj.Add(Resources.Load("Prefabs/Reward/" + reward.name) as GameObject);
        }

        gameRewardQuery.Release();

        //加载障碍表格
        SQLiteQuery obstacleQuery = new SQLiteQuery(d, "SELECT * FROM Obstacle");

        while (obstacleQuery.Step())
        {
            obstacleInfo obstacle = new obstacleInfo();

            obstacle.id = obstacleQuery.GetInteger("ID");
            obstacle.hp = obstacleQuery.GetInteger("Hp");
            obstacle.point = obstacleQuery.GetInteger("Point");
            obstacle.sound = obstacleQuery.GetString("Sound");
            obstacle.name = obstacleQuery.GetString("Name");
            //添加到数组
            foodielocation.obstacles.Add(obstacle);
        }

        obstacleQuery.Release();

        //加载成就表格
        SQLiteQuery achievemenntQuery = new SQLiteQuery(d, "SELECT * FROM Achievement");

        while (achievemenntQuery.Step())
        {
            Achievement achievement = new Achievement();

            // Achievement rows link to a reward through rewardid and rewardcount, and to a goal
            // through targetid and targetcount.
            achievement.id = achievemenntQuery.GetInteger("ID");
            achievement.typeid = achievemenntQuery.GetInteger("TypeID");
            achievement.name = achievemenntQuery.GetString("Name");
            achievement.targetid = achievemenntQuery.GetString("TargetID");
            achievement.note1 = achievemenntQuery.GetString("Note1");
            achievement.note2 = achievemenntQuery.GetString("Note2");
            achievement.image = achievemenntQuery.GetString("Image");
            achievement.targetcount = achievemenntQuery.GetInteger("TargetCount");
            achievement.title = achievemenntQuery.GetString("Title");
            achievement.rewardid = achievemenntQuery.GetInteger("RewardID");
            achievement.rewardcount = achievemenntQuery.GetInteger("RewardCount");
            //添加到数组
            foodielocation.achievements.Add(achievement);
        }

        achievemenntQuery.Release();

        //加载每日任务表格
        SQLiteQuery dailyachievemenntQuery = new SQLiteQuery(d, "SELECT * FROM DailyMission");

        while (dailyachievemenntQuery.Step())
        {
            // Daily missions reuse the Achievement class but read no TypeID, so typeid keeps its
            // default. This list is the pool that Login draws five missions from.
            Achievement dailyachievement = new Achievement();

            dailyachievement.id = dailyachievemenntQuery.GetInteger("ID");
            dailyachievement.name = dailyachievemenntQuery.GetString("Name");
            dailyachievement.targetid = dailyachievemenntQuery.GetString("TargetID");
            dailyachievement.note1 = dailyachievemenntQuery.GetString("Note1");
            dailyachievement.note2 = dailyachievemenntQuery.GetString("Note2");
            dailyachievement.image = dailyachievemenntQuery.GetString("Image");
            dailyachievement.targetcount = dailyachievemenntQuery.GetInteger("TargetCount");
            dailyachievement.title = dailyachievemenntQuery.GetString("Title");
            dailyachievement.rewardid = dailyachievemenntQuery.GetInteger("RewardID");
            dailyachievement.rewardcount = dailyachievemenntQuery.GetInteger("RewardCount");
            //添加到数组
            foodielocation.dailymissions.Add(dailyachievement);
        }

        dailyachievemenntQuery.Release();

        //加载每日奖励表
        SQLiteQuery dailyrewardQuery = new SQLiteQuery(d, "SELECT * FROM DailyReward");

        while (dailyrewardQuery.Step())
        {
            dailyReward reward = new dailyReward();

            reward.id = dailyrewardQuery.GetInteger("ID");
            // RewardItem is kept as a raw string, while RewardWeapon is an integer.
            reward.rewarditem = dailyrewardQuery.GetString("RewardItem");
            reward.rewardweapon = dailyrewardQuery.GetInteger("RewardWeapon");
            reward.iconname = dailyrewardQuery.GetString("IconName");
            reward.itemname = dailyrewardQuery.GetString("ItemName");

            //添加到数组
            foodielocation.dailyrewards.Add(reward);
        }

        dailyrewardQuery.Release();

        //加载飞行物表格
        SQLiteQuery flyItemQuery = new SQLiteQuery(d, "SELECT * FROM FlyItem");

        while (flyItemQuery.Step())
        {
            FlyItem flyItem = new FlyItem();

            flyItem.id = flyItemQuery.GetInteger("ID");
            flyItem.name = flyItemQuery.GetString("Name");
            flyItem.chinesename = flyItemQuery.GetString("ChineseName");
            flyItem.energy = flyItemQuery.GetInteger("Energy");
            flyItem.speed = (float)flyItemQuery.GetDouble("Speed");
            flyItem.pos = flyItemQuery.GetString("Pos");

            //添加到数组
            foodielocation.flyitems.Add(flyItem);
        }

        flyItemQuery.Release();

        //加载AI场景评分
        SQLiteQuery AIGradeQuery = new SQLiteQuery(d, "SELECT * FROM AIGrade");

        while (AIGradeQuery.Step())
        {
            // The AI tables are copied as plain integers. Odds values are stored unchanged, and
            // nothing here checks that they add up to any total.
            AIGrade aIGrade = new AIGrade();

            aIGrade.id = AIGradeQuery.GetInteger("ID");
            aIGrade.avoidRate = AIGradeQuery.GetInteger("AvoidRate");
            aIGrade.delayShoot = AIGradeQuery.GetInteger("DelayShoot");
            aIGrade.delayTimeRight = AIGradeQuery.GetInteger("DelayTimeRight");
            aIGrade.delayTimeLeft = AIGradeQuery.GetInteger("DelayTimeLeft");

            //添加到数组
            foodielocation.aiGrades.Add(aIGrade);
        }

        AIGradeQuery.Release();

        //加载AI机率表
        SQLiteQuery AIRankOddsQuery = new SQLiteQuery(d, "SELECT * FROM AIRankOdds");

        while (AIRankOddsQuery.Step())
        {
            AIRankOdds aIRankOdds = new AIRankOdds();

            aIRankOdds.id = AIRankOddsQuery.GetInteger("ID");
            aIRankOdds.oneOdd = AIRankOddsQuery.GetInteger("OneOdd");
            aIRankOdds.twoOdd = AIRankOddsQuery.GetInteger("TwoOdd");
            aIRankOdds.threeOdd = AIRankOddsQuery.GetInteger("ThreeOdd");
            aIRankOdds.fourOdd = AIRankOddsQuery.GetInteger("FourOdd");
            aIRankOdds.fiveOdd = AIRankOddsQuery.GetInteger("FiveOdd");

            //添加到数组
            foodielocation.aiRankOdds.Add(aIRankOdds);
        }

        AIRankOddsQuery.Release();

        //加载AI角色转化表
        SQLiteQuery AIRoleChangeQuery = new SQLiteQuery(d, "SELECT * FROM AIRoleChange");

        while (AIRoleChangeQuery.Step())
        {
            AIRoleChange aIRoleChange = new AIRoleChange();

            aIRoleChange.id = AIRoleChangeQuery.GetInteger("ID");
            aIRoleChange.airank = AIRoleChangeQuery.GetInteger("Airank");
            aIRoleChange.scnene = AIRoleChangeQuery.GetInteger("Scnene");
            aIRoleChange.roleOneOdd = AIRoleChangeQuery.GetInteger("RoleOneOdd");
            aIRoleChange.roleTwoOdd = AIRoleChangeQuery.GetInteger("RoleTwoOdd");
            aIRoleChange.roleThreeOdd = AIRoleChangeQuery.GetInteger("RoleThreeOdd");
            aIRoleChange.roleFourOdd = AIRoleChangeQuery.GetInteger("RoleFourOdd");
            aIRoleChange.roleFiveOdd = AIRoleChangeQuery.GetInteger("RoleFiveOdd");

            //添加到数组
            foodielocation.aiRoleChanges.Add(aIRoleChange);
        }

        AIRoleChangeQuery.Release();

        //加载AI获得角色机率表
        SQLiteQuery AISceneOddQuery = new SQLiteQuery(d, "SELECT * FROM AISceneOdd");

        while (AISceneOddQuery.Step())
        {
            AISceneOdd aISceneOdd = new AISceneOdd();

            aISceneOdd.id = AISceneOddQuery.GetInteger("ID");
            aISceneOdd.oneScene = AISceneOddQuery.GetInteger("OneScene");
            aISceneOdd.twoScene = AISceneOddQuery.GetInteger("TwoScene");
            aISceneOdd.threeScene = AISceneOddQuery.GetInteger("ThreeScene");
            aISceneOdd.fourScene = AISceneOddQuery.GetInteger("FourScene");

            //添加到数组
            foodielocation.aiSceneOdds.Add(aISceneOdd);
        }

        AISceneOddQuery.Release();

        //星星奖励
        SQLiteQuery StarRewardQuery = new SQLiteQuery(d, "SELECT * FROM StarRewardDate");
        // The table read here is StarRewardDate. Each row pairs a chapter id with a star count.
        while (StarRewardQuery.Step())
        {
            StarReward StarRewardClass = new StarReward();
            StarRewardClass.id = StarRewardQuery.GetInteger("Id");
            StarRewardClass.chapterID = StarRewardQuery.GetInteger("ChapterID");
            StarRewardClass.starnumber = StarRewardQuery.GetInteger("StarNumber");
            foodielocation.starRewardList.Add(StarRewardClass);
        }
        StarRewardQuery.Release();

        //加载对话树表格
        SQLiteQuery talkQuery = new SQLiteQuery(d, "SELECT * FROM Talks");

        while (talkQuery.Step())
        {
            // Talk rows store Dialog, Image and Action as strings and tie them to a monster
            // through the integer MonsterID.
            Talk talkClass = new Talk();

            talkClass.id = talkQuery.GetInteger("ID");
            talkClass.dialog = talkQuery.GetString("Dialog");
            talkClass.image = talkQuery.GetString("Image");
            talkClass.action = talkQuery.GetString("Action");
            talkClass.monsterID = talkQuery.GetInteger("MonsterID");

            //添加到数组
            foodielocation.talks.Add(talkClass);
        }

        talkQuery.Release();

        //加载玩家名次列表
        SQLiteQuery playerRankQuery = new SQLiteQuery(d, "SELECT * FROM PlayersRank");

        while (playerRankQuery.Step())
        {
            PlayersRank playerRankClass = new PlayersRank();

            // Each row holds nickname, rank and score for three modes: PVP, single and double.
            // Single rank is read from the SingelRank column.
            playerRankClass.id = playerRankQuery.GetInteger("ID");
            playerRankClass.pvpnickname = playerRankQuery.GetString("PVPnickName");
            playerRankClass.singlenickname = playerRankQuery.GetString("SingleNickName");
            playerRankClass.doublenickname = playerRankQuery.GetString("DoubleNickName");
            playerRankClass.pvprank = playerRankQuery.GetInteger("PVPRank");
            playerRankClass.singlerank = playerRankQuery.GetInteger("SingelRank");
            playerRankClass.doublerank = playerRankQuery.GetInteger("DoubleRank");
            playerRankClass.pvpscore = playerRankQuery.GetInteger("PVPScore");
            playerRankClass.singlescore = playerRankQuery.GetInteger("SingleScore");
            playerRankClass.doublescore = playerRankQuery.GetInteger("DoubleScore");
            //添加到数组
            foodielocation.playersrank.Add(playerRankClass);
        }

        playerRankQuery.Release();

        //加载船的升级表
        SQLiteQuery shipQuery = new SQLiteQuery(d, "SELECT * FROM ShipInfo");
        while (shipQuery.Step())
        {
            // Ship rows are keyed by Level alone. Cost stays a raw string and, unlike the other
            // cost columns, is not split here.
            ShipInfo shipInfo = new ShipInfo();
            shipInfo.level = shipQuery.GetInteger("Level");
            shipInfo.hp = shipQuery.GetInteger("Hp");
            shipInfo.hprecover = (float)shipQuery.GetDouble("HpRecover");
            shipInfo.att = shipQuery.GetInteger("Att");
            shipInfo.interval = (float)shipQuery.GetDouble("Interval");
            shipInfo.bullet = shipQuery.GetString("Bullet");
            shipInfo.cost = shipQuery.GetString("Cost");

            foodielocation.ships.Add(shipInfo);
        }
        shipQuery.Release();
        //加载武器随机抽奖物品表
        var randomRewardQuery = new SQLiteQuery(d, "SELECT * FROM RandomReward");
        while (randomRewardQuery.Step())
        {
            RandomReward randomReward = new RandomReward();
            randomReward.id = randomRewardQuery.GetInteger("Id");

            // The text is matched case-sensitively against seven names. Any other text leaves
            // randomReward.type at its default value.
            string type = randomRewardQuery.GetString("RandomRewardType");
            if (type == "COIN") randomReward.type = RandomRewardType.COIN;
            else if (type == "JEWEL") randomReward.type = RandomRewardType.JEWEL;
            else if (type == "WEAPON") randomReward.type = RandomRewardType.WEAPON;
            else if (type == "ROLE") randomReward.type = RandomRewardType.ROLE;
            else if (type == "ITEM") randomReward.type = RandomRewardType.ITEM;
            else if (type == "PET") randomReward.type = RandomRewardType.PET;
            else if (type == "MOUNT") randomReward.type = RandomRewardType.MOUNT;

            randomReward.jewelCount = randomRewardQuery.GetInteger("jewelCount");
            randomReward.coinCount = randomRewardQuery.GetInteger("coinCount");
            randomReward.infoId = randomRewardQuery.GetInteger("infoId");
            randomReward.weaponId = randomRewardQuery.GetInteger("weaponId");
			randomReward.itemId = randomRewardQuery.GetInteger ("itemId");
			randomReward.itemCount = randomRewardQuery.GetInteger ("itemCount");
			// weight is stored as read, and nothing here normalizes weights across rows.
			randomReward.weight = randomRewardQuery.GetInteger("weight");
			//添加到数组
			foodielocation.randomRewardList.Add (randomReward);
		}
		randomRewardQuery.Release ();
	}

	/// <summary>
	/// 初始化存档数据库
	/// </summary>
	public static void InitSaveData()
	{
        // Resets log so that only this call's messages remain.
        log = string.Empty;

        //如果存档文件不存在，就复制一份
        byte[] bytes = DatabaseData(saveData);
        // saveData becomes the full persistent path. Path.Combine returns its second argument when
        // that argument is already rooted, so calling this method again leaves the path unchanged.
        string str = LiveDatabasePath(saveData);
        saveData = str;

        // The packaged save is copied only when no file exists at the persistent path, so an
        // existing player save is never overwritten by the packaged template. Schema changes in
        // the template therefore never reach existing saves through this copy.
        if (bytes != null && !System.IO.File.Exists(str))
        {
            Debug.Log("存档不存在：" + str + "存档表:" + bytes.Length);
            try
            {
                // FileMode.Create creates the file, or truncates it if it exists. The using block
                // closes the file before LoadSaveData opens it through SQLite.
                using (FileStream new_file = new FileStream(str, FileMode.Create, FileAccess.ReadWrite))
                {
                    new_file.Write(bytes, 0, bytes.Length);
                }
            }
            catch (System.Exception e)
            {
                log = log + "\nTest Fail With Exception" + e.ToString();
                log += "\n\n Did you copy db into StreamingAssets?\n";
            }
        }

        try
        {
            // Any exception while reading the save is only logged through NGUIDebug. savedata can
            // be left partly filled, and db may stay open if the failure happened before the Close
            // call at the end.
            LoadSaveData();
        }
        catch (System.Exception e)
        {
            NGUIDebug.Log(e.Message);
        }
    }
	/// <summary>
	/// 加载存档
	/// </summary>
	private static void LoadSaveData()
	{
        // Opens the shared db on the save path. In CheckInfo's order, InitLocalDB has already
        // closed the config stream by this point.
        db.Open(saveData);

		//加载游戏存档数据
		SQLiteQuery accoutQuery = new SQLiteQuery(db, "SELECT * FROM Account");
        // Only the first Account row is read. If the table is empty, every account field keeps its
        // previous value.
        if (accoutQuery.Step())
        {
            savedata.account.coin = accoutQuery.GetInteger("Coin");
            savedata.account.rmb = accoutQuery.GetInteger("Rmb");
            savedata.account.weapon = accoutQuery.GetString("Weapon");
            savedata.account.role = accoutQuery.GetInteger("Role");
            savedata.account.logintime = accoutQuery.GetString("LoginTime");
            savedata.account.dailymission = accoutQuery.GetString("DailyMission");
            savedata.account.dailyreward = accoutQuery.GetInteger("DailyReward");
            savedata.account.vip = accoutQuery.GetInteger("VIP");//军阶
            savedata.account.takerewardtime = accoutQuery.GetString("TakeRewardTime");
            savedata.account.heart = accoutQuery.GetInteger("Heart");
            savedata.account.lastheartusetime = accoutQuery.GetString("LastHeartUseTime");
            savedata.account.infinitecount = accoutQuery.GetInteger("InfiniteCount");
            savedata.account.infinitecount2p = accoutQuery.GetInteger("InfiniteCount2p");
            // pvpnetcount is not read from a column; it copies the VIP value read just above.
            savedata.account.pvpnetcount = savedata.account.vip;
            savedata.account.accountversion = accoutQuery.GetInteger("AccountVersion");
            savedata.account.leadfoolishid = accoutQuery.GetInteger("LeadFoolishID");
            savedata.account.nickname = accoutQuery.GetString("NickName");
            savedata.account.unlockweapon = accoutQuery.GetString("UnLockWeapon");
            savedata.account.shiplevel = accoutQuery.GetString("ShipLevel");
            savedata.account.lastfreerandomtime = accoutQuery.GetString("LastFreeRandomTime");
            savedata.account.randomrewardlistid = accoutQuery.GetString("RandomRewardListId");
            // UnLockWeapon must be a comma list of integers. Empty entries, including an empty
            // string, are skipped.
            var strs = savedata.account.unlockweapon.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < strs.Length; i++)
            {
                // int.Parse throws on a non-integer entry such as "a", which stops the rest of the
                // load and is caught in InitSaveData. unlockweapons is not cleared first.
                savedata.unlockweapons.Add(int.Parse(strs[i]));
            }
            // Pet and Mount are each read inside their own try block, so a save without those
            // columns still loads. On failure, the fields keep whatever value they held.
            try
            {
                savedata.account.pet = accoutQuery.GetInteger("Pet");
            }
            catch (System.Exception)
            {
            }
            try
            {
                savedata.account.mount = accoutQuery.GetInteger("Mount");
            }
            catch (System.Exception)
            {
            }

        }
        accoutQuery.Release();

        //加载武器背包
        savedata.weapons.Clear();
        // Each list from here through DailyMissionBag is cleared before filling, so reading the
        // save again replaces these lists rather than appending to them.
        SQLiteQuery weaponBagQuery = new SQLiteQuery(db, "SELECT * FROM WeaponBag");
        while (weaponBagQuery.Step())
        {
            weaponBag weapon = new weaponBag();

            weapon.id = weaponBagQuery.GetInteger("ID");
            weapon.level = weaponBagQuery.GetInteger("Level");
            weapon.bulletNumber = weaponBagQuery.GetInteger("BulletNumber");
            savedata.weapons.Add(weapon);
        }

        weaponBagQuery.Release();

        //加载道具背包
        savedata.items.Clear();
        SQLiteQuery itemBagQuery = new SQLiteQuery(db, "SELECT * FROM ItemBag");
        while (itemBagQuery.Step())
        {
            itemBag item = new itemBag();
            item.id = itemBagQuery.GetInteger("ID");
            item.count = itemBagQuery.GetInteger("Count");
            savedata.items.Add(item);
        }
        itemBagQuery.Release();
        //加载单人旗舰模式关卡情况
        savedata.leveldata.Clear();
        // Ordering by ID makes list position follow level ID.
        SQLiteQuery levelQuery = new SQLiteQuery(db, "SELECT * FROM Level Order By ID");
        while (levelQuery.Step())
        {
            leveldata level = new leveldata();
            level.id = levelQuery.GetInteger("ID");
            level.score = levelQuery.GetInteger("Score");
            level.stars = levelQuery.GetInteger("Stars");
            savedata.leveldata.Add(level);
        }
        levelQuery.Release();
        //加载挑战模式的分数排名
        savedata.challenge.Clear();
        // Challenge scores are kept per ID, in ID order.
        SQLiteQuery challengeQuery = new SQLiteQuery(db, "SELECT * FROM Challenge Order By ID");
        while (challengeQuery.Step())
        {
            challengedata challenge = new challengedata();
            challenge.id = challengeQuery.GetInteger("ID");
            challenge.score = challengeQuery.GetInteger("Score");
            savedata.challenge.Add(challenge);
        }
        challengeQuery.Release();
        //加载玩家背包
        savedata.roles.Clear();
        SQLiteQuery roleBagQuery = new SQLiteQuery(db, "SELECT * FROM RoleBag");
        while (roleBagQuery.Step())
        {
            roleBag role = new roleBag();
            role.id = roleBagQuery.GetInteger("ID");
            role.level = roleBagQuery.GetInteger("Level");
            savedata.roles.Add(role);
        }
        roleBagQuery.Release();

        //加载记录成就的进度
        savedata.achieveprogress.Clear();
        // Achievement progress and daily mission progress share the Achieveprogress shape but go
        // into separate lists.
        SQLiteQuery achieveprogressQuery = new SQLiteQuery(db, "SELECT * FROM AchieveProgress");
        while (achieveprogressQuery.Step())
        {
            Achieveprogress achieveProgress = new Achieveprogress();

            achieveProgress.name = achieveprogressQuery.GetString("Name");
            achieveProgress.targetID = achieveprogressQuery.GetString("TargetID");
            achieveProgress.count = achieveprogressQuery.GetInteger("Count");
            savedata.achieveprogress.Add(achieveProgress);
        }
        achieveprogressQuery.Release();

        //读取已领取过的成就
        savedata.achieveBag.Clear();
        // AchieveBag rows pair an achievement ID with a time string kept as text.
        SQLiteQuery achieveBagQuery = new SQLiteQuery(db, "SELECT * FROM AchieveBag");
        while (achieveBagQuery.Step())
        {
            AchieveBag achieveBag = new AchieveBag();

            achieveBag.id = achieveBagQuery.GetInteger("ID");
            achieveBag.time = achieveBagQuery.GetString("Time");
            savedata.achieveBag.Add(achieveBag);
        }
        achieveBagQuery.Release();

        //记录每日任务的进度
        savedata.dailyprogress.Clear();
        SQLiteQuery dailyachieveprogressQuery = new SQLiteQuery(db, "SELECT * FROM DailyMissionProgress");
        while (dailyachieveprogressQuery.Step())
        {
            Achieveprogress achieveProgress = new Achieveprogress();

            achieveProgress.name = dailyachieveprogressQuery.GetString("Name");
            achieveProgress.targetID = dailyachieveprogressQuery.GetString("TargetID");
            achieveProgress.count = dailyachieveprogressQuery.GetInteger("Count");
            savedata.dailyprogress.Add(achieveProgress);
        }
        dailyachieveprogressQuery.Release();

        //记录已领取过的每日任务
        savedata.dailyachieveBag.Clear();
        SQLiteQuery dailyachieveBagQuery = new SQLiteQuery(db, "SELECT * FROM DailyMissionBag");
        while (dailyachieveBagQuery.Step())
        {
            AchieveBag achieveBag = new AchieveBag();

            achieveBag.id = dailyachieveBagQuery.GetInteger("ID");
            achieveBag.time = dailyachieveBagQuery.GetString("Time");
            savedata.dailyachieveBag.Add(achieveBag);
        }
        dailyachieveBagQuery.Release();

        // dailymission holds comma-separated mission ids, for example "3,7,1,9,4". Both a null
        // value and the literal text "null" mean no missions are stored. Each id is resolved
        // through getDailyMission against the config lists, so InitLocalDB must already have run.
        // dailymissionsfilter is not cleared first.
        if (savedata.account.dailymission != "null" && savedata.account.dailymission != null)
        {
            string[] mission = savedata.account.dailymission.Split(',');

            for (int i = 0; i < mission.Length; i++)
            {
                foodielocation.dailymissionsfilter.Add(foodielocation.getDailyMission(int.Parse(mission[i])));
            }

        }

        // The four tables from here on may be missing from a save file. A missing table raises an
        // exception that is caught and logged, and loading continues with the next table. Their
        // lists are appended without being cleared. The Creat... methods below create these
        // tables.
        try
        {
            //加载宠物背包
            SQLiteQuery petBagQuery = new SQLiteQuery(db, "SELECT * FROM PetBag");
            while (petBagQuery.Step())
            {
                petBag pet = new petBag();
                // PetBag columns are read with lowercase names, matching the CREATE statement in
                // CreatPetBagTable.
                pet.id = petBagQuery.GetInteger("id");
                pet.attlevel = petBagQuery.GetInteger("attlevel");
                pet.intervallevel = petBagQuery.GetInteger("intervallevel");
                pet.hplevel = petBagQuery.GetInteger("hplevel");
                pet.critlevel = petBagQuery.GetInteger("critlevel");
                pet.deflevel = petBagQuery.GetInteger("deflevel");
                pet.coinlevel = petBagQuery.GetInteger("coinlevel");
                pet.attpercentlevel = petBagQuery.GetInteger("attpercentlevel");
                savedata.pets.Add(pet);

            }
            petBagQuery.Release();
        }
        catch (System.Exception)
        {
            Debug.Log("没有petbag表");
        }
        try
        {
            //加载坐骑背包
            SQLiteQuery mountBagQuery = new SQLiteQuery(db, "SELECT * FROM mountBag");
            while (mountBagQuery.Step())
            {
                MountBag mounts = new MountBag();
                // mountBag is read with the same lowercase column names that CreatMountBagTable
                // declares.
                mounts.id= mountBagQuery.GetInteger("id");
                mounts.coinLevel = mountBagQuery.GetInteger("coinlevel");
                mounts.scoreLevel = mountBagQuery.GetInteger("scorelevel");
                savedata.mountsList.Add(mounts);

            }
            mountBagQuery.Release();
        }
        catch (System.Exception)
        {
            Debug.Log("没有mountBag表");
        }

        try
        {
            //加载星星奖励背包
            SQLiteQuery starRewardBagQuery = new SQLiteQuery(db, "SELECT * FROM starRewardBag");
            while (starRewardBagQuery.Step())
            {
                starRewardinfo starRewardInfo = new starRewardinfo();
                // chapterId and starNum match the columns created by CreatstarRewardBagTable.
                starRewardInfo.chapterid = starRewardBagQuery.GetInteger("chapterId");
                starRewardInfo.starnum = starRewardBagQuery.GetInteger("starNum");
                savedata.starRewardList.Add(starRewardInfo);

            }
            starRewardBagQuery.Release();
        }
        catch (System.Exception)
        {
            Debug.Log("没有starRewardBag表");
        }

        try
        {
            //加载订单验证数据
            SQLiteQuery payStrListQuery = new SQLiteQuery(db, "SELECT * FROM PayStrList");
            while (payStrListQuery.Step())
            {
                paystrInfo info = new paystrInfo();
                info.count = payStrListQuery.GetInteger("Count");
                info.orderid = payStrListQuery.GetString("OrderIDStr");
                info.propid = payStrListQuery.GetString("PropID");
                // The table has no sent flag, so every order loads as not yet sent. Only
                // UpdatePayStatus changes this flag, and only in memory.
                info.hasSendMessage = false;
                savedata.paystrList.Add(info);

            }
            payStrListQuery.Release();
        }
        catch (System.Exception)
        {
            Debug.Log("没有PayStrList表");
        }

        // Closes db so that Login and later Open calls start from a closed connection.
        db.Close();
    }
	/// <summary>
	/// 读取数据库文件
	/// </summary>
	/// <returns>The data.</returns>
	/// <param name="filename">Filename.</param>
	private static byte[] DatabaseData(string filename)
	{
		byte[] bytes = null;
		// The file is read from StreamingAssets through WWW rather than through file APIs.
		string path = BundleDatePath(filename);

		WWW www = new WWW(path);
		// Spins on isDone, which blocks the calling thread until the request completes.
		while(!www.isDone){}
		bytes = www.bytes;
		return bytes;
	}
	/// <summary>
	/// 获得文件路径
	/// </summary>
	/// <returns>The data path.</returns>
	/// <param name="filename">Filename.</param>
	private static string BundleDatePath(string filename)
	{
		string path = string.Empty;
		// Path.Combine adds the separator, so "SaveData.db" becomes a path inside the streaming
		// assets folder.
		path = Path.Combine(Application.streamingAssetsPath, filename);
		return path;
	}
	/// <summary>
	/// 获得存档路径
	/// </summary>
	/// <returns>The database path.</returns>
	/// <param name="filename">Filename.</param>
	private static string LiveDatabasePath(string filename)
	{
        // A non-empty persistendatapath replaces Application.persistentDataPath. It must be set
        // before the Init methods run, because they store the resolved path in dbName and
        // saveData.
        if (persistendatapath != string.Empty)
        {
            return Path.Combine(persistendatapath, filename);
        }
        return Path.Combine(Application.persistentDataPath, filename);
    }

    public static void CheckInfo()
    {
        // The weapon count acts as the loaded flag. While it is zero, the full sequence runs, so
        // an empty Weapon table or a failed config load makes every call reload. The order
        // matters: the save's daily mission ids are resolved against config lists, and Login needs
        // the login time that InitSaveData loads.
        if (foodielocation.weapons.Count == 0)
        {
            //加载数据库文件
            InitLocalDB();
            //加载存档数据
            InitSaveData();
            //刷新登陆数据
            Login();
        }
    }

    /// <summary>
    /// 玩家登陆，判断是否为新的一天
    /// </summary>
    public static void Login()
    {
        System.DateTime perlogintime;
        // A login time that fails to parse, including one that was never set, counts as a first
        // login.
        bool first = !System.DateTime.TryParse(savedata.account.logintime, out perlogintime);

        bool newday = false;
        System.DateTime nowlogintime = System.DateTime.Now;
        if (!first)
        {
            // A new day means a later year, or the same year with a later day-of-year. A previous
            // login on day 365 and a login now on day 1 of the next year passes the year test. A
            // clock set backwards gives false.
            if (nowlogintime.Year > perlogintime.Year ||
                (nowlogintime.DayOfYear > perlogintime.DayOfYear && nowlogintime.Year == perlogintime.Year))
            {
                newday = true;
            }
        }

        if (first || newday)
        {

            //刷新每日任务
            savedata.dailyachieveBag.Clear();
            // Clears the in-memory daily progress and claimed daily rewards. The matching table
            // rows are deleted further down.
            savedata.dailyprogress.Clear();
            foodielocation.dailymissionsfilter.Clear();

            // The in-memory login time replaces spaces with '=', while the UPDATE below binds the
            // unmodified ToString text.
            savedata.account.logintime = nowlogintime.ToString().Replace(' ', '=');
            // tmpList refers to the same list object as foodielocation.dailymissions, not to a
            // copy. Each pick is removed from the config pool itself, which keeps the five picks
            // distinct and requires the pool to hold at least five missions.
            List<Achievement> tmpList = foodielocation.dailymissions;
            string newMissionStr = string.Empty;
            for (int i = 0; i < 5; i++)
            {
                // Random.Range with int bounds excludes the upper bound, so random is a valid
                // index from 0 to Count-1 whenever the pool is non-empty.
                int random = Random.Range(0, tmpList.Count);
                newMissionStr += tmpList[random].id + ",";
                foodielocation.dailymissionsfilter.Add(tmpList[random]);
                tmpList.RemoveAt(random);
            }
            // Drops the trailing comma, so "3,7,1,9,4," becomes "3,7,1,9,4".
            newMissionStr = newMissionStr.Remove(newMissionStr.Length - 1, 1);
            savedata.account.dailymission = newMissionStr;

            //挑战次数
            savedata.updateChallengeCount(2 - savedata.account.infinitecount, 2 - savedata.account.infinitecount2p, 3 - savedata.account.pvpnetcount);

            // Just before this, updateChallengeCount receives the gaps 2 - infinitecount, 2 -
            // infinitecount2p and 3 - pvpnetcount; with infinitecount 0, the first argument is 2.
            // The shared db is then opened on the save file. The UPDATE has no WHERE clause, so it
            // sets LoginTime and DailyMission on every Account row.
            db.Open(saveData);
            SQLiteQuery accoutupdate = new SQLiteQuery(db, "UPDATE Account SET LoginTime=(?),DailyMission=(?)");
            // Bind fills the ? placeholders in order: LoginTime first, then DailyMission.
            accoutupdate.Bind(nowlogintime.ToString());
            accoutupdate.Bind(newMissionStr);
            accoutupdate.Step();
            accoutupdate.Release();

            //删除奖励标记
            accoutupdate = new SQLiteQuery(db, "DELETE FROM DailyMissionBag");
            // Emptying both daily tables on disk matches the in-memory Clear calls above, so
            // claimed daily rewards and daily progress start over on each new day.
            accoutupdate.Step();
            accoutupdate.Release();

            accoutupdate = new SQLiteQuery(db, "DELETE FROM DailyMissionProgress");
            accoutupdate.Step();
            accoutupdate.Release();

            db.Close();
        }
    }

    /// <summary>
    /// 创建宠物背包表的方法
    /// </summary>
    public static void CreatPetBagTable()
    {
        // Uses its own connection opened on saveData, so it must run after InitSaveData has set
        // the full path. The other create and payment methods follow the same rule.
        SQLiteDB db_ = new SQLiteDB();
        db_.Open(saveData);
        // CREATE TABLE IF NOT EXISTS leaves an existing table untouched. The INSERT below runs on
        // every call, so each call adds another row of zeros.
        SQLiteQuery createtable = new SQLiteQuery(db_, "CREATE TABLE IF NOT EXISTS petBag(id INTEGER , attlevel INTEGER,intervallevel INTEGER,hplevel INTEGER,critlevel INTEGER,deflevel INTEGER,coinlevel INTEGER,attpercentlevel INTEGER);");
        createtable.Step();
        createtable.Release();
        SQLiteQuery accoutupdate = new SQLiteQuery(db_, "INSERT INTO petBag (id,attlevel,intervallevel,hplevel,critlevel,deflevel,coinlevel,attpercentlevel) VALUES(?,?,?,?,?,?,?,?);");
        // Eight Bind calls fill the eight placeholders in column order.
        accoutupdate.Bind(0);
        accoutupdate.Bind(0);
        accoutupdate.Bind(0);
        accoutupdate.Bind(0);
        accoutupdate.Bind(0);
        accoutupdate.Bind(0);
        accoutupdate.Bind(0);
        accoutupdate.Bind(0);
        accoutupdate.Step();
        accoutupdate.Release();
        db_.Close();
    }

    /// <summary>
    /// 创建坐骑背包表的方法
    /// </summary>
    public static void CreatMountBagTable()
    {
        SQLiteDB db_ = new SQLiteDB();
        db_.Open(saveData);
        // Same create-then-insert pattern with three columns. Every call adds another row of
        // zeros.
        SQLiteQuery createtable = new SQLiteQuery(db_, "CREATE TABLE IF NOT EXISTS mountBag(id INTEGER , coinlevel INTEGER,scorelevel INTEGER);");
        createtable.Step();
        createtable.Release();
        SQLiteQuery accoutupdate = new SQLiteQuery(db_, "INSERT INTO mountBag (id,coinlevel,scorelevel) VALUES(?,?,?);");
        accoutupdate.Bind(0);
        accoutupdate.Bind(0);
        accoutupdate.Bind(0);
        
        accoutupdate.Step();
        accoutupdate.Release();
        db_.Close();
    }

    /// <summary>
    /// 创建星星奖励背包表的方法
    /// </summary>
    public static void CreatstarRewardBagTable()
    {
        SQLiteDB db_ = new SQLiteDB();
        db_.Open(saveData);
        // Same create-then-insert pattern with two columns. Every call adds another row of zeros.
        SQLiteQuery createtable = new SQLiteQuery(db_, "CREATE TABLE IF NOT EXISTS starRewardBag(chapterId INTEGER , starNum INTEGER);");
        createtable.Step();
        createtable.Release();
        SQLiteQuery accoutupdate = new SQLiteQuery(db_, "INSERT INTO starRewardBag (chapterId,starNum) VALUES(?,?);");
        accoutupdate.Bind(0);
        accoutupdate.Bind(0);

        accoutupdate.Step();
        accoutupdate.Release();
        db_.Close();
    }



    /// <summary>
    /// 创建订单列表表格
    /// </summary>
    public static void CreatePayStrListTable()
    {
        SQLiteDB db_ = new SQLiteDB();
        db_.Open(saveData);
        // Only creates the table; unlike the three methods above, it inserts no row.
        SQLiteQuery createtable = new SQLiteQuery(db_, "CREATE TABLE IF NOT EXISTS PayStrList(OrderIDStr TEXT , PropID TEXT,Count INTEGER)");
        createtable.Step();
        createtable.Release();

        db_.Close();
    }


    /// <summary>
    /// 插入订单数据
    /// </summary>
    public static void InsertPayStr(paystrInfo info)
    {
        try
        {
            // An order id already in memory makes this call do nothing. The duplicate check covers
            // only the in-memory list, not the table.
            foreach (var order in savedata.paystrList)
            {
                if (order.orderid == info.orderid) return;
            }
            // The order is added to memory before the database write. If the write throws, the
            // order stays in memory but not on disk, and the catch only logs the error.
            savedata.paystrList.Add(info);
            SQLiteDB db_ = new SQLiteDB();
            db_.Open(saveData);
            // Count is written as a literal 0 whatever info.count holds, while the in-memory copy
            // keeps info.count.
            SQLiteQuery accoutupdate = new SQLiteQuery(db_, "INSERT INTO PayStrList(OrderIDStr,PropID,Count)  VALUES(?,?,0)");
            accoutupdate.Bind(info.orderid);
            accoutupdate.Bind(info.propid);
            accoutupdate.Step();
            accoutupdate.Release();
            db_.Close();
        }
        catch (System.Exception e)
        {
            NGUIDebug.Log(e.Message);
        }
    }
    /// <summary>
    /// Changes only the in-memory entry; the flag is never written to the table. The first entry
    /// with a matching order is replaced by a new paystrInfo that has the same orderid, propid and
    /// count plus the new flag. It goes back in at the same index, so list order is kept.
    /// </summary>
    public static void UpdatePayStatus(string order, bool send)
    {
        for (int i = 0; i < savedata.paystrList.Count; i++)
        {
            if (savedata.paystrList[i].orderid == order)
            {
                Debug.Log("修改验证订单状态找到");
                paystrInfo info = new paystrInfo();
                info.orderid = order;
                info.propid = savedata.paystrList[i].propid;
                info.count = savedata.paystrList[i].count;
                info.hasSendMessage = send;
                savedata.paystrList.RemoveAt(i);
                savedata.paystrList.Insert(i, info);
                break;
            }
        }

    }

    /// <summary>
    /// 更新订单验证次数
    /// </summary>
    public static void UpdatePayStr(paystrInfo info, int count)
    {

        // Adds count to the stored attempts and compares the total with 5. info.count 4 plus 2
        // gives 6, so the row is deleted. 3 plus 1 gives 4, so the row's Count becomes 4. The test
        // uses info.count as passed in, not the value held in the list.
        if (info.count + count > 5)
        {
            //5次超过后，修改次数后，删除此验证订单
            for (int i = 0; i < savedata.paystrList.Count; i++)
            {
                if (savedata.paystrList[i].orderid == info.orderid)
                {
                    // The in-memory entry is kept but given count 100 while its table row is
                    // deleted, so the order is gone after the next load. The replacement does not
                    // copy hasSendMessage.
                    paystrInfo ttt = new paystrInfo();
                    ttt.orderid = info.orderid;
                    ttt.propid = info.propid;
                    ttt.count = 100;
                    savedata.paystrList.RemoveAt(i);
                    savedata.paystrList.Insert(i, ttt);
                    break;
                }

            }
            SQLiteDB db_ = new SQLiteDB();
            db_.Open(saveData);
            SQLiteQuery accoutupdate = new SQLiteQuery(db_, "DELETE FROM PayStrList WHERE OrderIDStr=(?)");
            accoutupdate.Bind(info.orderid);
            accoutupdate.Step();
            accoutupdate.Release();
            db_.Close();
        }
        else
        {
            for (int i = 0; i < savedata.paystrList.Count; i++)
            {
                if (savedata.paystrList[i].orderid == info.orderid)
                {
                    // The replacement carries only orderid, propid and the new total. It is
                    // reinserted at the same index.
                    paystrInfo ttt = new paystrInfo();
                    ttt.orderid = info.orderid;
                    ttt.propid = info.propid;
                    ttt.count = info.count + count;
                    savedata.paystrList.RemoveAt(i);
                    savedata.paystrList.Insert(i, ttt);
                    break;
                }

            }

            // Writes the new total to disk through a separate connection.
            SQLiteDB db_ = new SQLiteDB();
            db_.Open(saveData);
            SQLiteQuery accoutupdate = new SQLiteQuery(db_, "UPDATE PayStrList SET Count=(?) WHERE OrderIDStr=(?)");

            accoutupdate.Bind(info.count + count);
            accoutupdate.Bind(info.orderid);
            accoutupdate.Step();
            accoutupdate.Release();
            db_.Close();
        }
    }
    public static void UpdatePayStr(string order, int count)
    {
        // Finds the first entry with the given order id and then applies the same update-or-delete
        // rule as the overload above, with a threshold of 2 instead of 5.
        paystrInfo ii = new paystrInfo();
        foreach (var iii in savedata.paystrList)
        {
            if (iii.orderid == order)
            {
                ii = iii;
                break;
            }
        }
        // Returns early when the propid found equals string.Empty. An entry whose propid is empty
        // is therefore skipped as well.
        if (ii.propid == string.Empty) return;

        // With ii.count 1 and count 1, the total of 2 is not above 2, so Count becomes 2. A
        // further call with count 1 reaches 3 and deletes the row.
        if (ii.count + count > 2)
        {
            //2次超过后，修改次数后，删除此验证订单
            for (int i = 0; i < savedata.paystrList.Count; i++)
            {
                if (savedata.paystrList[i].orderid == ii.orderid)
                {
                    paystrInfo ttt = new paystrInfo();
                    ttt.orderid = ii.orderid;
                    ttt.propid = ii.propid;
                    ttt.count = 100;
                    savedata.paystrList.RemoveAt(i);
                    savedata.paystrList.Insert(i, ttt);
                    break;
                }

            }
            SQLiteDB db_ = new SQLiteDB();
            db_.Open(saveData);
            SQLiteQuery accoutupdate = new SQLiteQuery(db_, "DELETE FROM PayStrList WHERE OrderIDStr=(?)");
            accoutupdate.Bind(ii.orderid);
            accoutupdate.Step();
            accoutupdate.Release();
            db_.Close();
        }
        else
        {
            for (int i = 0; i < savedata.paystrList.Count; i++)
            {
                if (savedata.paystrList[i].orderid == ii.orderid)
                {
                    paystrInfo ttt = new paystrInfo();
                    ttt.orderid = ii.orderid;
                    ttt.propid = ii.propid;
                    ttt.count = ii.count + count;
                    savedata.paystrList.RemoveAt(i);
                    savedata.paystrList.Insert(i, ttt);
                    break;
                }

            }

            SQLiteDB db_ = new SQLiteDB();
            db_.Open(saveData);
            SQLiteQuery accoutupdate = new SQLiteQuery(db_, "UPDATE PayStrList SET Count=(?) WHERE OrderIDStr=(?)");

            accoutupdate.Bind(ii.count + count);
            accoutupdate.Bind(ii.orderid);
            accoutupdate.Step();
            accoutupdate.Release();
            db_.Close();
        }
    }


    /// <summary>
    /// 删除一条订单记录
    /// </summary>
    public static void DeletePayStr(string order)
    {
        // Removes only the first matching entry from memory, while the DELETE below removes every
        // table row with that order id.
        for (int i = 0; i < savedata.paystrList.Count; i++)
        {
            if (savedata.paystrList[i].orderid == order)
            {
                savedata.paystrList.RemoveAt(i);
                break;
            }
        }

        SQLiteDB db_ = new SQLiteDB();
        db_.Open(saveData);
        SQLiteQuery accoutupdate = new SQLiteQuery(db_, "DELETE FROM PayStrList WHERE OrderIDStr=(?)");
        accoutupdate.Bind(order);
        accoutupdate.Step();
        accoutupdate.Release();
        db_.Close();
    }

    /// <summary>
    /// Creats the new column to save data.
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <param name="column">增加的列名</param>
    /// <param name="sqlType">增加列的数据类型</param>
    public static void CreatNewColumnToSaveData(string tableName, string column, string sqlType)
    {
        // A type containing any character outside the allowed set makes the method return without
        // touching the table. Names go through QuoteIdentifier, but the type is appended unquoted,
        // so it must pass IsSafeSqlType.
        if (!IsSafeSqlType(sqlType)) return;
        SQLiteDB dbt = new SQLiteDB();
        dbt.Open(saveData);
        // Table Account, column Pet and type INTEGER give: alter table "Account" add "Pet"
        // INTEGER. SQLite rejects a column that already exists; isContainsColumnInTheSaveData can
        // check for it first.
        SQLiteQuery cmd = new SQLiteQuery(dbt, "alter table " + QuoteIdentifier(tableName) + " add " + QuoteIdentifier(column) + " " + sqlType);
        cmd.Step();
        cmd.Release();
        dbt.Close();
    }


    public static bool isContainsColumnInTheSaveData(string tableName, string column)
    {
        SQLiteDB dbt = new SQLiteDB();
        dbt.Open(saveData);
        try
        {
            // Detects a column by reading it from the first row. If GetInteger throws, the column
            // is treated as absent. An empty table gives false even when the column exists,
            // because there is no row to read.
            SQLiteQuery cmd = new SQLiteQuery(dbt, "select*  from " + QuoteIdentifier(tableName));
            if (cmd.Step())
            {
                cmd.GetInteger(column);
                cmd.Release();
                dbt.Close();
                return true;
            }
            else
            {
                cmd.Release();
                dbt.Close();
                return false;
            }
        }
        catch (System.Exception)
        {
            // Any exception, including one for a missing table, gives false.
            dbt.Close();
            return false;
        }

    }

    /// <summary>
    /// 将表名或列名作为SQL标识符引用
    /// </summary>
    private static string QuoteIdentifier(string name)
    {
        // Wraps the name in double quotes and doubles any quote inside it, so my"tab becomes
        // "my""tab". A null name becomes a pair of quotes with nothing between them.
        return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
    }

    /// <summary>
    /// 检查列类型只含安全字符
    /// </summary>
    private static bool IsSafeSqlType(string sqlType)
    {
        // A null or empty type passes, and the column is then added with no declared type, which
        // SQLite accepts.
        if (string.IsNullOrEmpty(sqlType)) return true;
        // The whole string may contain only letters, digits, underscore, space, parentheses,
        // comma, period and hyphen. "INTEGER DEFAULT 0" and "VARCHAR(20)" pass; "TEXT;" fails
        // because of the semicolon.
        return Regex.IsMatch(sqlType, @"^[A-Za-z0-9_ (),.\-]*$");
    }
}
