/*
 * Fires the player's weapon. Start takes weaponinfo from PlayerAnimation, then LoadAttribte looks
 * up the weaponupdate stats for the saved level, or the max level for the second player in AIFLGHT
 * mode. ShootTest gates a shot on game phase, current animation, hp, ammo and fire interval; on
 * success it only starts the weapon's attack animation. The bullet is built separately by shoot,
 * shootgun or shoothxb, which apply attack, crit, speed and direction to each WeaponInit. Update
 * advances the fire timer and, when a timed super bullet runs out, restores the normal bullet
 * through ChangeBullet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Shoot : MonoBehaviour
{
    private GameControl gamecontrol;
    public Transform shootPos;
    public GameObject bullet;
    public bool autoShoot = false;
    /// <summary>
    /// 0 =free 1 = shooting
    /// </summary>
    int shootCount = 0;

    public string shootsound;
    public WeaponInit weaponinit;

    PlayerAnimation animationcontrol;
    PlayerAttribute playerattribute;

    weaponInfo weaponinfo;
    weaponUpdate weaponupdate;

    float SuperBulletTimeCounting = 0f;//超级子弹计时

    /// <summary>
    /// Starts at 0.8 so the first shot can fire at once whenever the weapon's interval is 0.8 or
    /// less.
    /// </summary>
    public float timeCounting = 0.8f;

    public FlyWeapon flyweapon;

    public Transform flypos;

    public GameObject superbulletEffect;
    int attid;

    public GameObject burstEffect;

    public bool tryweapon;
    /// <summary>
    /// Start fills this with -1, 1 and 0 entries that shoot cycles through to give offset bullets a
    /// small vertical spread.
    /// </summary>
    List<int> offsetShootPos = new List<int>();
    int offsetIdx;
    /// <summary>
    /// Time.time of the last out-of-ammo notice; ShootTest uses it to repeat the notice and sound
    /// at most once per second.
    /// </summary>
    float playnobullettime;

    void Start()
    {
        for (int i = -1; i <= 1; i++)
        {
            offsetShootPos.Add(i);
        }
        offsetShootPos.Add(0);
        gamecontrol = GameObject.FindWithTag("GameControl").GetComponent<GameControl>();
        animationcontrol = GetComponent<PlayerAnimation>();
        playerattribute = GetComponent<PlayerAttribute>();
        weaponinfo = animationcontrol.weaponinfo;
        // A second player in AIFLGHT mode gets max-level weapon stats whatever the save holds;
        // everyone else uses the saved level.
        if (GameManager.gamemode == GameMode.AIFLGHT && animationcontrol.controller == JoyControl.P2)
        {
            //2P
            LoadAttribte(true);
        }
        else
        {
            //1P
            LoadAttribte(false);
        }
        // Only the x of shootPos comes from weapon data; y and z keep their scene values.
        shootPos.localPosition = new Vector3(weaponinfo.shootPosX, shootPos.localPosition.y, shootPos.localPosition.z);
    }

    public void JudgeFlyWeapon(int roleid)
    {
        // Only a role whose flyweapon is "thunder" gets a FlyWeapon. It is spawned at shootPos
        // with the role's speed and attack and rotates around flypos. Other roles leave flyweapon
        // unchanged.
        Role ri = Global.foodielocation.getRoleInfo(roleid);
        if (ri.flyweapon == "thunder")
        {
            //飞雷神
            GameObject init = Instantiate(Resources.Load("Prefabs/Bullet/Bullet05") as GameObject, shootPos.position, bullet.transform.rotation) as GameObject;
            flyweapon = init.GetComponent<FlyWeapon>();
            flyweapon.speed = ri.bulletspeed;
            flyweapon.weaponAtt = ri.att;
            flyweapon.rotatePoint = flypos;
            flyweapon.controller = animationcontrol.controller;
        }
    }


    public void changeWeapon()
    {
        // The previous fly weapon is destroyed and not rebuilt here. weaponinfo is reread from
        // PlayerAnimation, so that must already hold the new weapon. Stats always load at the
        // saved level.
        if (flyweapon)
        {
            Destroy(flyweapon.gameObject);
        }
        weaponinfo = animationcontrol.weaponinfo;
        shootsound = weaponinfo.sound;
        shootPos.localPosition = new Vector3(weaponinfo.shootPosX, shootPos.localPosition.y, shootPos.position.z);
        LoadAttribte(false);
    }

    private void LoadAttribte(bool maxlevel)
    {
        int temp = Global.savedata.getWeapon(weaponinfo.id).level;
        if (maxlevel)
        {
            temp = weaponinfo.maxlevel;
        }
        // A saved level of 0 is looked up as level 1.
        if (temp == 0) temp = 1;
        weaponupdate = Global.foodielocation.getWeaponupdateInfo(weaponinfo.id, temp);
    }

    void Update()
    {
        if(animationcontrol.currentAnimation=="idle")
        {
        }
        if (GameManager.gameproduce == GameProduce.GAMING)
        {
            // ShootTest itself turns autoShoot on, so once a player has fired it keeps being
            // called every gaming frame until ReleaseShoot or AutoShoot turns it off.
            if (autoShoot && playerattribute.hp > 0)
            {
                ShootTest();
            }
        }
        
        if (shootCount == 0)
        {
            timeCounting += Time.deltaTime;
        }

        // While positive, the super-bullet timer counts down and keeps superbulletEffect shown.
        // Once it drops below zero, ChangeBullet with timing 0 restores the weapon's normal bullet
        // and the role's shoot sound, which also stops the countdown.
        if (SuperBulletTimeCounting > 0f)
        {

            SuperBulletTimeCounting -= Time.deltaTime;
            if (SuperBulletTimeCounting < 0f)
            {
                ChangeBullet(weaponinfo.bullet, 0, animationcontrol.roleinfo.shootSound);
                superbulletEffect.SetActive(false);
            }
            else
            {
                if (!superbulletEffect.activeSelf)
                {
                    superbulletEffect.SetActive(true);
                }
            }

        }
    }

    void FixedUpdate()
    {
        if (GameManager.gameproduce == GameProduce.GAMING)
        {
            
        }
    }
    

    /// <summary>
    /// 发展fly武器
    /// </summary>
    public void Shootflyweapon()
    {
        if (flyweapon)
        {
            flyweapon.Ready();
            timeCounting = 0f;
        }
    }

    public void AutoShoot()
    {
        autoShoot = !autoShoot;
        animationcontrol.uicontrol.SetAutoShoot(autoShoot,true);
        animationcontrol.uicontrol.Notice("自动射击已" + (autoShoot ? "启动" : "关闭"));
    }


    public void ShootTest()
    {
        if (GameManager.gameproduce == GameProduce.GAMING 
            && animationcontrol.currentAnimation != "hurt"
            && animationcontrol.currentAnimation != "appear" )
        {
            if (playerattribute.hp > 0)
            {

                bool canshoot = false;
                if (!tryweapon)
                {
                    // The ammo check is skipped for a trial weapon, on level 0 and in TRY mode.
                    // Weapons whose bulletcount is 1000 or more are treated as unlimited, matching
                    // the deduction in shoot.
                    if (GameManager.currentLevel != 0 && GameManager.gamemode != GameMode.TRY)
                    {
                        if (Global.savedata.getWeapon(GameManager.nowWeaponID).bulletNumber <= 0 && weaponinfo.bulletcount < 1000)
                        {
                            canshoot = false;
                            if (Time.time - playnobullettime > 1f)
                            {
                                animationcontrol.uicontrol.Notice("子弹不足，请切换武器或者购买子弹");
                                audio.PlayOneShot(SoundsManager.getByName("nodan"));
                                playnobullettime = Time.time;
                            }
                            return;
                        }
                    }
                }

                // Passing the ammo check turns auto fire on even for a single press; see Update.
                autoShoot = true;

                float interval = timeCounting;
                if (GameManager.Burstmode) //狂暴，射速提升50%
                {
                    interval = timeCounting * 1.5f;
                }
                // For example, with weaponupdate.interval 0.3, normal mode needs 0.3 s since the
                // last shot. Burst mode needs 0.2 s, since 0.2 × 1.5 = 0.3.
                if (interval >= weaponupdate.interval)//控制射速
                {
                    canshoot = true;
                    shootCount = 1;
                }
                else
                {
                    shootCount = 0;

                }

                // A shot here only plays the weapon's attack animation, queues idle after that
                // animation's length, and restarts the timer. The bullet itself comes from shoot.
                if (canshoot)
                {

                    animationcontrol.SetAnimation(weaponinfo.anim, false);
                    animationcontrol.AddAnimation(weaponinfo.idle, true, animationcontrol.getAnimationLength(weaponinfo.anim));
                    timeCounting = 0f;

                }
            }
        }
    }

    void Reload()
    {
        animationcontrol.SetAnimation(weaponinfo.reloadanim, false);
        animationcontrol.AddAnimation(weaponinfo.idle, true, animationcontrol.getAnimationLength(weaponinfo.reloadanim));
        // A reloadsound of "null" or "0" means the weapon has no reload sound.
        if (weaponinfo.reloadsound != "null" && weaponinfo.reloadsound != "0")
            AudioSource.PlayClipAtPoint(SoundsManager.getByName(weaponinfo.reloadsound), transform.position);
    }

    public void shoot()
    {
        // With no bullet prefab set, shoot does nothing at all: no muzzle effect, no shell and no
        // ammo use.
        if (bullet)
        {
            //子弹图片往左倾斜，默认子弹飞行方向不变的情况下，人物往左移动，所以发射子弹的位置要移动
            bool left = false;
            if (animationcontrol.controller == JoyControl.P2)
            {
                //测试用
                left = true;
            }

            if (weaponinfo.firebullet == 1)
            {
                // left mirrors the x offset. For P2, shootPosX is subtracted from shootPos instead
                // of added.
                Transform t = gamecontrol.pool.Spawn("shoot", new Vector3(shootPos.position.x + weaponinfo.shootPosX * (left ? -1 : 1), shootPos.position.y + weaponinfo.shootPosY), transform.rotation);
                t.transform.parent = transform;

            }
            // The shell is dropped only for P1, 2 units to the right of the muzzle point.
            if (weaponinfo.dropbullet == 1 && animationcontrol.controller !=JoyControl.P2)
            {
                //掉子弹
                gamecontrol.pool.Spawn("danke", new Vector3(shootPos.position.x+weaponinfo.shootPosX,shootPos.position.y+weaponinfo.shootPosY) + Vector3.right * 2f, bullet.transform.rotation);
            }

            GameObject init;
            // Pooling is used only for P1 and only when the pool knows this prefab. P2 bullets are
            // always instantiated.
            if(gamecontrol.pool.GetPrefabPool(bullet)!=null && animationcontrol.controller ==JoyControl.P1)
            {
                if(weaponinfo.offsetbullet == 1)
                {
                    //射击偏移
                    if((++offsetIdx)>=offsetShootPos.Count)
                    {
                        offsetIdx = 0;
                    }
                    init = gamecontrol.pool.Spawn(bullet.name, new Vector3(shootPos.position.x + weaponinfo.shootPosX * (left ? -1 : 1), shootPos.position.y + weaponinfo.shootPosY + offsetShootPos[offsetIdx] * 0.2f), bullet.transform.rotation).gameObject;

                }
                else
                {
                    init = gamecontrol.pool.Spawn(bullet.name, new Vector3(shootPos.position.x + weaponinfo.shootPosX * (left ? -1 : 1), shootPos.position.y + weaponinfo.shootPosY), bullet.transform.rotation).gameObject;
                }
            }
            else
            {
                init = Instantiate(bullet, new Vector3(shootPos.position.x + weaponinfo.shootPosX * (left ? -1 : 1), shootPos.position.y + weaponinfo.shootPosY), bullet.transform.rotation) as GameObject;
            }

            

            audio.PlayOneShot(SoundsManager.getByName(shootsound));
            WeaponInit weaponinit = init.GetComponent<WeaponInit>();

            // Fire and snow rain bullets are parented to the player so they follow the player's
            // movement.
            if(weaponinit.wt == WeaponType.FIRERAIN || weaponinit.wt == WeaponType.SNOWRAIN)
            {
                init.transform.parent = transform;
            }

            // Each bullet from this shooter gets the next attack id in sequence.
            weaponinit.attID = attid++;
            weaponinit.controller = animationcontrol.controller;

            // Bonuses apply in order: burst ×1.05, pet attack percent, then attBuff ×1.2. For
            // example, att 100 with a 0.2 pet bonus becomes 120, then 144 before
            // GameManager.Round. Crit takes the pet crit percent first, then critBuff adds a flat
            // 5.
            weaponinit.att = weaponupdate.att;

            if (GameManager.Burstmode)//狂暴
            {
                weaponinit.att = GameManager.Round(weaponinit.att * 1.05f);
            }

            weaponinit.speed = weaponinfo.bulletSpeed;
            weaponinit.crital = weaponupdate.crital;
            
            if (playerattribute.petupdateInfo.critaddpercent != 0f)
            {
                weaponinit.crital += Mathf.RoundToInt(weaponinit.crital * playerattribute.petupdateInfo.critaddpercent);
            }
            if (playerattribute.petupdateInfo.attaddpercent != 0f)
            {
                weaponinit.att += Mathf.RoundToInt(weaponinit.att * playerattribute.petupdateInfo.attaddpercent);
            }

            if (playerattribute.attBuff)//伤害加成
            {
                weaponinit.att = GameManager.Round(weaponinit.att * 1.2f);
            }
            if (playerattribute.critBuff)//暴击加成
            {
                weaponinit.crital += 5f;
            }

            weaponinit.canShoot = true;
            // Resetting the name gives the clone the prefab's name instead of Unity's "(Clone)"
            // suffix.
            weaponinit.name = bullet.name;
            if (weaponinit.audio)
                weaponinit.audio.playOnAwake = true;

            if (weaponinit.wt == WeaponType.STAR)
            {
                weaponinit.transform.parent = transform;
            }

            // Ammo is spent only for weapons below the 1000-bullet unlimited mark.
            if (weaponinfo.bulletcount < 1000)
            {
                Global.savedata.useBullet(weaponinfo.id);
            }

            if (animationcontrol.controller == JoyControl.P2)
            {
                weaponinit.ChangeDirecition();
            }

            // A reloadanim of "0" means the weapon plays no reload after each shot.
            if (weaponinfo.reloadanim != "0")
            {
                Reload();
            }
        }
    }


    public void shootgun()
    {
        // The gun shot always instantiates and uses the role's attack and crit rather than the
        // weapon's upgrade stats. Outside AIFLGHT, P2 bullets are flipped. In AIFLGHT with
        // pvpChangeStance, P1 bullets are flipped instead; otherwise P2 bullets are.
        GameObject init = Instantiate(bullet, shootPos.position, bullet.transform.rotation) as GameObject;
        audio.PlayOneShot(SoundsManager.getByName(shootsound));
        WeaponInit weaponinit = init.GetComponent<WeaponInit>();

        weaponinit.att = animationcontrol.roleinfo.att;
        weaponinit.attID = attid++;
        weaponinit.controller = animationcontrol.controller;

        if (GameManager.Burstmode)//狂暴
        {
            weaponinit.att = GameManager.Round(weaponinit.att * 1.05f);
        }

        weaponinit.speed = weaponinfo.bulletSpeed;
        weaponinit.crital = animationcontrol.roleinfo.crital;
        weaponinit.canShoot = true;
        weaponinit.name = bullet.name;
        if (weaponinit.audio)
            weaponinit.audio.playOnAwake = true;

        if (GameManager.gamemode != GameMode.AIFLGHT)
        {
            if (animationcontrol.controller == JoyControl.P2)
            {
                weaponinit.ChangeDirecition();
            }
        }

        else if (GameManager.pvpChangeStance)
        {
            if(animationcontrol.controller == JoyControl.P1)
            {
                weaponinit.ChangeDirecition();
            }
        }
        else
        {
            if (animationcontrol.controller == JoyControl.P2)
            {
                weaponinit.ChangeDirecition();
            }
        }

        EffectManager.initPref(EffectEnum.E_Gun01, GameManager.WorldToUI(shootPos.position));
    }

    public IEnumerator shoothxb()
    {
        // Plays the shot sound once, then spawns Boomerang0 to Boomerang3 0.1 s apart. The loop
        // overwrites the bullet field, so later calls to shoot use Boomerang3 until ChangeBullet
        // sets another bullet.
        audio.PlayOneShot(SoundsManager.getByName(shootsound));
        for (int i = 0; i < 4; i++)
        {
            bullet = Resources.Load("Prefabs/Bullet/Boomerang" + i) as GameObject;
            GameObject init = Instantiate(bullet, shootPos.position, bullet.transform.rotation) as GameObject;
            WeaponInit weaponinit = init.GetComponent<WeaponInit>();

            weaponinit.att = weaponupdate.att;
            weaponinit.attID = attid++;
            if (GameManager.Burstmode)//狂暴
            {
                weaponinit.att = GameManager.Round(weaponupdate.att * 1.05f);
            }
            weaponinit.controller = animationcontrol.controller;

            weaponinit.speed = weaponinfo.bulletSpeed;
            weaponinit.canShoot = true;
            weaponinit.name = bullet.name;
            weaponinit.crital = weaponupdate.crital;
            if (weaponinit.audio)
                weaponinit.audio.playOnAwake = true;

            if (GameManager.gamemode != GameMode.AIFLGHT)
            {
                if (animationcontrol.controller == JoyControl.P2)
                {
                    weaponinit.ChangeDirecition();
                }
            }
            else if (GameManager.pvpChangeStance)
            {
                if (animationcontrol.controller == JoyControl.P1)
                {
                    weaponinit.ChangeDirecition();
                }
            }
            else
            {
                if (animationcontrol.controller == JoyControl.P2)
                {
                    weaponinit.ChangeDirecition();
                }
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    public void ReleaseShoot()
    {
        autoShoot = false;
    }

    public void ChangeBullet(string n, float timing, string s)
    {
        // A positive timing starts the countdown in Update that later restores the weapon's normal
        // bullet. An empty sound keeps the current shootsound.
        bullet = Resources.Load("Prefabs/Bullet/" + n) as GameObject; ;
        SuperBulletTimeCounting = timing;
        if (s != string.Empty)
        {
            shootsound = s;
        }
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.GetComponent<WeaponInit>())
        {
            WeaponInit pivotWeapon = c.GetComponent<WeaponInit>();
            // Only this player's own returning boomerang that has flown for more than one second
            // is caught. Other players' boomerangs pass through.
            if (pivotWeapon.wt == WeaponType.BOOMERANGRETURN && pivotWeapon.controller == animationcontrol.controller && pivotWeapon.timeCounting > 1f)
            {
                if (playerattribute.hp > 0)
                {
                }
                pivotWeapon.destroySelf();//回旋镖接到了
            }
        }
    }

}
