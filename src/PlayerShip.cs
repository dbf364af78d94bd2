/*
 * Runs a stationary player ship that fires at monsters during play. Start reads four
 * comma-separated level ids from the saved account and takes hp, attack, fire interval and
 * regeneration from the ship table. It then picks a Spine skin by scene index and subscribes to
 * the skeleton's animation events. Update counts the fire cooldown and plays "attack" while danger
 * monsters exist; that animation's "attack" event is what calls shoot, so bullets leave in step
 * with the animation. LoseHp, Relive and godTime form the damage side: hits are ignored while
 * godTime is positive.
 */
using UnityEngine;
using System.Collections;

public class PlayerShip : MonoBehaviour
{
    private GameObject ship2;
    private GameControl gamecontrol;
    private Transform shootpos;
    private string bulletname = "Bullet04";
    private int maxhp;
    public float hp;
    private float hprecover;
    private int att;
    private float interval;

    /// <summary>
    /// Starts above the 3-second threshold used in Update, so regeneration is active from the first
    /// frame until the ship is first hurt.
    /// </summary>
    private float timeCountingNotHurt = 13f;

    public float GodTime
    {
        get { return godTime; }
        set { godTime = value; }
    }

    public float Hprecover
    {
        get { return hprecover; }
        set { hprecover = value; }
    }

    Transform  bulletObj;

    void Start()
    {
        ship2 = transform.FindChild("ship2").gameObject;
        gamecontrol = GameObject.Find("GameControl").GetComponent<GameControl>();
        uicontrol = GameObject.FindWithTag("UIControl").GetComponent<UIControl>();
        hpslider = uicontrol.InitShipHp(this.gameObject, 1);
        skeletonanimation = GetComponentInChildren<SkeletonAnimation>();
        shootpos = transform.FindChild("shootPos");
        bulletObj = Resources.Load<Transform>("Prefabs/Bullet/"+bulletname);
        string[] lines = Global.savedata.account.shiplevel.Split(',');
        // Entries 0 to 3 are level ids for hp, attack, interval and regeneration respectively.
        // With fewer than four entries no lookup runs and all four stats keep their field
        // defaults. int.Parse throws on any entry that is not a number.
        if (lines.Length >= 4)
        {
            hp = maxhp = Global.foodielocation.getShipInfo(int.Parse(lines[0])).hp;
            att = Global.foodielocation.getShipInfo(int.Parse(lines[1])).att;
            interval = Global.foodielocation.getShipInfo(int.Parse(lines[2])).interval;
            hprecover = Global.foodielocation.getShipInfo(int.Parse(lines[3])).hprecover;
        }

        // Scenes 1, 7 and 8 use the "ship1" skin and hide the ship2 child. Scenes 2 to 6, 9 and 10
        // use "ship2" and show it. Any other index leaves both skin and child as they were.
        switch (GameManager.Sceneindex)
        {
            case 1:
            case 7:
            case 8:
                skeletonanimation.initialSkinName = "ship1";
                ship2.gameObject.SetActive(false);
                break;
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 9:
            case 10:
                skeletonanimation.initialSkinName = "ship2";
                ship2.gameObject.SetActive(true);
                break;
        }
        // Reset applies initialSkinName. The event handler is attached after it, so it is bound to
        // the animation state in use after the reset.
        skeletonanimation.Reset();
        skeletonanimation.state.Event += HandleEvent;
    }

    /// <summary>
    /// Only the "attack" event does anything here; every other event name falls through the switch.
    /// </summary>
    void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        switch (e.Data.name)
        {
            case "attack":
                shoot();
                break;
        }

    }

    public void Hide()
    {
        
        if (hpslider)
        {
            hpslider.gameObject.SetActive(false);
        }
        gameObject.SetActive(false);
    }

    float cdCounting;
    float godTime;
    void Update()
    {
        if (hpslider)
        {
            hpslider.SetSliderValue(hp / (float)maxhp);
        }
        if (GameManager.gameproduce == GameProduce.GAMING)
        {
            // godTime only counts down while the game is running. Relive sets it to 2, so a
            // revived ship ignores damage for two seconds of play.
            godTime -= Time.deltaTime;
            // cdCounting is reset only when a volley starts, and it keeps growing outside GAMING
            // (see the end of Update). For example, with interval 0.5 and a five-second pause, the
            // ship fires on the first gaming frame that sees a danger monster.
            if (gamecontrol.getDangerMonsterCount() > 0 && cdCounting >= interval)
            {
                skeletonanimation.state.SetAnimation(0, "attack", false);
                skeletonanimation.state.AddAnimation(0, "idle", true, 1);
                cdCounting = 0;
            }
            if (hp > 0)
            {
                timeCountingNotHurt += Time.deltaTime;
                // After 3 seconds without damage, hp grows by hprecover per second. For example,
                // hprecover 10 over a 0.02 s frame adds 0.2 hp. One step can pass maxhp; the next
                // frame clamps it back.
                if (timeCountingNotHurt > 3f)
                {
                    if (hp < maxhp)
                    {
                        hp += hprecover * Time.deltaTime;
                    }
                    else
                    {
                        hp = maxhp;
                    }
                }
            }
        }
        cdCounting += Time.deltaTime;
    }

    public void changeSkin()
    {

    }


    void shoot()
    {
        // The "shoot" spawn is a muzzle effect from the pool. The bullet comes from the pool only
        // if a pool exists for bulletObj; otherwise it is instantiated directly.
        gamecontrol.pool.Spawn("shoot", shootpos.position,transform.rotation);

        GameObject init;
        if(gamecontrol.pool.GetPrefabPool(bulletObj) != null)
        {
            init = gamecontrol.pool.Spawn(bulletname, shootpos.position, bulletObj.rotation).gameObject;
        }
        else
        {
            init = Instantiate(bulletObj.gameObject, shootpos.position, bulletObj.rotation) as GameObject;
        }
        
        audio.PlayOneShot(SoundsManager.getByName("weapon_gun02"));
        WeaponInit weapon = init.GetComponent<WeaponInit>();

        // Ship bullets use fixed settings: attack id 500, speed 20 and no crit. Only att comes
        // from the ship's level data.
        weapon.attID = 500;
        weapon.castleBullet = true;
        weapon.att = att;
        weapon.speed = 20f;
        weapon.crital = 0;
        weapon.canShoot = true;
        if (weapon.audio)
            weapon.audio.playOnAwake = true;

        // STAR bullets are parented to the ship so they move with it.
        if (weapon.wt == WeaponType.STAR)
        {
            weapon.transform.parent = this.transform;
        }
    }

    UIControl uicontrol;
    public int totalDamage;
    public MonsterHp hpslider;
    void OnTriggerStay2D(Collider2D c)
    {

        // Once the game is over, any Monster or Balloon still touching the ship is destroyed.
        if (GameManager.gameproduce == GameProduce.OVER)
        {
            if (c.tag == "Monster" || c.tag == "Balloon")
            {
                Destroy(c.gameObject);
            }
        }
    }

    public void LoseHp(int v)
    {
        if (godTime > 0)
        {
            return;
        }
        // totalDamage sums every accepted hit, and hp may drop below zero. Zeroing
        // timeCountingNotHurt delays regeneration for another 3 seconds.
        totalDamage += v;
        hp -= v;
        timeCountingNotHurt = 0;
    }

    public float GetHp()
    {
        return hp;
    }

    public void Relive()
    {
        godTime = 2;
        hp = maxhp;
    }

    public void Lose()
    {
        skeletonanimation.state.SetAnimation(0, "bomb", false);
        skeletonanimation.state.AddAnimation(0, "idle", true, 0f);
    }

    /// <summary>
    /// For about 0.15 s this sets _TextureFade to 0.7 on each fixed step, then sets _Color to gray.
    /// As a coroutine it does nothing unless started with StartCoroutine.
    /// </summary>
    IEnumerator hitEffect()
    {
        float timcount = 0;
        while (true)
        {
            timcount += Time.deltaTime;
            if (timcount > 0.15f)
            {
                break;
            }
            skeletonanimation.GetComponent<MeshRenderer>().material.SetFloat("_TextureFade", .7f);
            yield return new WaitForFixedUpdate();
        }
        skeletonanimation.GetComponent<MeshRenderer>().material.SetColor("_Color", Color.gray);
    }


    private static System.Collections.Generic.Dictionary<string, int> od;

    private SkeletonAnimation skeletonanimation;
    private SkeletonAnimation pigbrotherskeletonanimation;
}
