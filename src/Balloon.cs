/*
 * A balloon moves by its type: rising, falling, or a ship that wanders and then sinks. It takes
 * damage through ShootBalloon and ends by popping, flying away or passing y 10. Start loads hp,
 * animations and points from Global.foodielocation by bname and adds the balloon to the shared
 * GameControl.balloons list. Removal is often deferred: ShootBalloon and explose start the pop
 * animation and drop the collider, then HandleEvent acts on Spine events to report the kill, free
 * a carried monster mf, or destroy the object and its hp slider. COMPLEX balloons act through
 * childBalloons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine;
using UnityEngine.UI;

public class Balloon : MonoBehaviour {
    /// <summary>
    /// COMPLEX balloons use these in the death check and in fly, and HideSkeleton covers them too.
    /// </summary>
    public Balloon[] childBalloons;
    private string poAnim=string.Empty;
    private string flyAnim = string.Empty;
    private GameControl gamecontrol;
    public BalloonType btype;
    public BalloonName bname;
    public BalloonFunction function;

    public float speed;
    public Transform ComboPoint;
    public Transform PointPoint;
    /// <summary>
    /// Monster hanging from this balloon; BalloonGo clears it, and the pop event clears the
    /// monster's link back.
    /// </summary>
    public MonsterFather mf;
    public Color bColor;
    public int point;

    public int hp;
    private int maxHp;
    public SkeletonAnimation skeletonAnim;
    /// <summary>
    /// When set, the balloon pops by itself above highExplose, and its pop event skips
    /// Shootballoon.
    /// </summary>
    public bool destroySelf = false;
    private MonsterHp hpslider;
    /// <summary>
    /// Random height in [0, 4) at which a destroySelf balloon explodes.
    /// </summary>
    private float highExplose;
    private BalloonAtt balloonatt;
    private bool flytotargetpos = false;
    public Vector2 targetpos;
    private Vector3 dir;
    private JoyControl joyControl;
    private float timeCounting=0f;
    private float timeCountingFly = 0f;
    // Use this for initialization
    void Start () {
        loadAttribute();
        gamecontrol = GameObject.FindWithTag("GameControl").GetComponent<GameControl>();
        // The slider starts hidden, and only a ship shows it after a hit.
        hpslider = GameObject.FindWithTag("UIControl").GetComponent<UIControl>().InitBalloonHp(gameObject);
        hpslider.gameObject.SetActive(false);
        highExplose=UnityEngine.Random.Range(0f,4f);
        if (skeletonAnim)
        {
            skeletonAnim.state.Event += new Spine.AnimationState.EventDelegate(HandleEvent);
        }
        GameControl.balloons.Add(this);
    }
    private void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        switch (e.Data.name)
        {
            // On pop, shows a burst effect and, unless destroySelf, reports the balloon id. A
            // carried monster loses its joint and rigidbody, and its balloonInit is cleared.
            case "balloon_bo":
                EffectManager.initPref(EffectEnum.E_Bo,GameManager.WorldToUI(transform.position));
                if (!destroySelf)
                {
                    gamecontrol.Shootballoon(balloonatt.id);
                }
                if (mf)
                {
                    Destroy(GetComponent<Joint2D>());
                    Destroy(rigidbody2D);
                    mf.balloonInit = null;
                }
            
                break;
            // These fly and disappear events destroy the balloon and its slider.
            case "balloon_fly":
            case "fly":
                Destroy(gameObject);
                if (hpslider)
                {
                    Destroy(hpslider.gameObject);
                }
                break;
            case "balloon_disa":
            case "bomb2":
                Destroy(gameObject);
                if (hpslider)
                {
                    Destroy(hpslider.gameObject);
                }
                break;
            // Only this event removes the balloon from GameControl.balloons. BIGBOMB calls
            // BigBoom, and other balloons call Boom with the last controller that hit them.
            case "balloon_bow01_disa":
                GameControl.balloons.Remove(this);
                if (function == BalloonFunction.BIGBOMB)
                {
                    GameManager.BigBoom(transform.position, 5f, 30);
                }
                else
                {
                    GameManager.Boom(transform.position, 3.4f, 20, joyControl);
                }
                Destroy(gameObject);
                break;
        }
    }
    private void loadAttribute()
    {
        // Looks up the attribute by the enum's name, so bname must match a key in that data.
        balloonatt = Global.foodielocation.getBalloonAttribute(bname.ToString());
        hp = maxHp = balloonatt.hp;
        poAnim = balloonatt.poanim;
        flyAnim = balloonatt.flyanim;
        point = balloonatt.point;
    }
    public void SetHp(int h)
    {
        // Sets both values so the slider ratio restarts at 1.
        hp = maxHp = h;
    }
    /// <summary>
    /// Passing true shows and false hides the renderers of this balloon and each child.
    /// </summary>
    public void HideSkeleton(bool b)
    {
        if (skeletonAnim)
            skeletonAnim.renderer.enabled = b;
        foreach (Balloon ba in childBalloons)
        {
            if (ba.skeletonAnim)
                ba.skeletonAnim.renderer.enabled = b;
        }
    }
    private void SetUpDiff()
    {
        int lev = GameManager.currentLevel + GameManager.diffimprove;
        if (balloonatt.followlevel)
        {
            // lev/5 is integer division. Lev 3 gives 3/5 = 0, a factor of 1 + 2*0.2 = 1.4, so 100
            // hp becomes 140; lev 6 gives 6/5 = 1, a factor of 1 + 5*0.3 = 2.5, so 100 becomes
            // 250.
            hp = maxHp = Mathf.FloorToInt(hp*(1+(lev-1)*(0.2f+lev/5*0.1f)));
        }
        
    }
	// Update is called once per frame
	void Update () {
        timeCounting += Time.deltaTime;
        timeCountingFly += Time.deltaTime;
	    if(hpslider)
        {
            // The float cast keeps the ratio fractional: 30/100 gives 0.3, not 0.
            hpslider.SetSliderValue((float)hp/maxHp);
        }
        // explose removes the collider, so this fires only once.
        if (destroySelf && GetComponent<Collider2D>())
        {
            if (transform.position.y > highExplose)
            {
                explose();
            }
        }
        if (transform.position.y > 10f)
        {
            Destroy(gameObject);
            if (hpslider)
            {
                Destroy(hpslider.gameObject);
            }
        }
        // Moves at half of speed. SpeedDown halves that again and takes priority over
        // SpeedDownSmall's 0.8, so speed 2 gives 1, then 0.5 or 0.8.
        float tmpspeed = speed/2;
        switch (btype)
        {
	        case BalloonType.NORMAL:
	            if (GameManager.SpeedDown)
	            {
	                tmpspeed *= 0.5f;
	            }
                else if (GameManager.SpeedDownSmall)
                {
                    tmpspeed *= 0.8f;
                }
	            transform.position += Vector3.up * tmpspeed * Time.deltaTime;
	            break;
	        case BalloonType.FALL:
                if (GameManager.SpeedDown)
                {
                    tmpspeed *= 0.5f;
                }
	            else if (GameManager.SpeedDownSmall)
	            {
	                tmpspeed *= 0.8f;
	            }
	            // After Sorption it moves toward targetpos at 2 units per second until within 0.5,
	            // then falls again.
	            if (flytotargetpos)
	            {
	                dir = ((Vector3)targetpos - transform.position).normalized;
	                transform.position += dir * Time.deltaTime * 2f;
	                if (Vector3.Distance(transform.position, targetpos) < 0.5f)
	                {
	                    flytotargetpos = false;
	                }
	            }
	            else
	            {
	                transform.position += Vector3.down*tmpspeed*Time.deltaTime;
	            }
	            break;
	        case BalloonType.SHIP:
                // Forces a negative x scale; this two-value constructor also sets z scale to 0.
                transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x)*(-1f), transform.localScale.y);
				if (timeCounting<10f||GameManager.gamemode == GameMode.AIFLGHT || GameManager.gamemode == GameMode.LOCALFLGHT)
				{
					if (timeCountingFly > 1f)
					{
                        // Picks a new heading each second, with x in [-1, 1] and y in [-1, 0.5].
                        // The heading is not normalized, so the speed of 4 per unit of heading
                        // reaches up to about 5.66.
                        dir = new Vector3(UnityEngine.Random.Range(-1f,1f),UnityEngine.Random.Range(-1f,0.5f));
                        timeCountingFly = 0f;
                    }
					// Turns the heading back toward x [0, 7] and y [-1.5, 1.5].
					if (transform.position.x < 0f)
					{
                        dir = new Vector3(1f,dir.y);
					}
					else if (transform.position.x > 7f)
					{
                        dir = new Vector3(-1f, dir.y);
					}
					if (transform.position.y > 1.5f)
					{
                        dir = new Vector3(dir.x, -1f);
					}
					else if (transform.position.y < -1.5f)
					{
                        dir = new Vector3(dir.x, 1f);
					}
					transform.position += dir*Time.deltaTime*4f;
				}
				else
				{
					// After that it sinks straight down to y -4.1; once the game is OVER,
					// targetpos stops updating.
					if (GameManager.gameproduce != GameProduce.OVER)
					{
						targetpos = new Vector3(transform.position.x, -4.1f);
					}
					
					if (Vector2.Distance(transform.position, targetpos) > 0.3)
					{
						dir = ((Vector3)targetpos - transform.position).normalized;
						transform.position += dir * Time.deltaTime * 2f;
					}
				}
				
	            break;
	    }
        // Destroyed when no child has hp above 0, so an empty childBalloons array destroys it on
        // the first update.
        if (function == BalloonFunction.COMPLEX)
        {
            bool allChildDie = true;
            foreach (Balloon cb in childBalloons)
            {
                if (cb.hp > 0)
                {
                    allChildDie = false;
                }
            }
            if (allChildDie)
            {
                Destroy(gameObject);
            }
        }
        else if (function == BalloonFunction.BIGBOMB)
        {
            // BIGBOMB balloons are removed once above y 1.
            if (transform.position.y > 1f)
            {
                Destroy(gameObject);
            }
        }
	}

    public void explose()
    {
        if (hpslider)
        {
            Destroy(hpslider.gameObject);
        }
        // The attribute data uses the text "null" to mean no sound.
        if (balloonatt.posound != "null")
        {
            AudioSource.PlayClipAtPoint(SoundsManager.getByName(balloonatt.posound), transform.position); 
        }
        if (skeletonAnim)
        {
            // The pop animation plays and the collider goes; HandleEvent finishes the removal.
            skeletonAnim.state.SetAnimation(0, poAnim, false);
            Destroy(collider2D);
            
        }
        else
        {
            EffectManager.initPref(EffectEnum.E_Bo, transform.position);
            Destroy(gameObject);
        }
    }

    public bool ShootBalloon(int att,int attid,WeaponInit wi,JoyControl controller)
    {
        // These two names ignore hits and return false.
        if(bname == BalloonName.Balloon_god01 || bname == BalloonName.Balloon_water01)
        {
            return false;
        }
        joyControl = controller;
	    hp -= att;
		if (hp <= 0)
		{
            if (mf)
            {
                mf.joycontrol = controller;
                mf.checkEnergy();
                // Freezes only on a SNOWRAIN hit against a monster that is not invincible, and the
                // coroutine runs on the monster.
                if (wi && wi.wt == WeaponType.SNOWRAIN && mf && !mf.invincible)
                {
                    mf.StartCoroutine(mf.Froze(joyControl));
                }
            }
            // A monster parented under the balloon is detached and set to IDLE.
            if (GetComponentInChildren<MonsterFather>())
            {
                MonsterFather mfsonchild = GetComponentInChildren<MonsterFather>();
                mfsonchild.transform.parent = null;
                mfsonchild.state = RoleState.IDLE;
            }
		    gamecontrol.totalkillbyone(attid);
            transform.parent = null;
            if (hpslider)
            {
                Destroy(hpslider.gameObject);
            }
            if (balloonatt.posound != "null")
            {
                AudioSource.PlayClipAtPoint(SoundsManager.getByName(balloonatt.posound), transform.position); 
            }
		    if (balloonatt.combo && ComboPoint)
		    {
		        gamecontrol.ShootCombo(true, GameManager.WorldToUI(ComboPoint.position), controller);
		    }
		    // On this path Shootballoon is called from the balloon_bo event rather than here.
		    if (skeletonAnim)
		    {
                if (mf)
                {
                    mf.hp = 0;
                }
                skeletonAnim.state.SetAnimation(0, poAnim, false);
                Destroy(collider2D);
		    }
            else if (function == BalloonFunction.BOMB)
            {
                // A bomb without a skeleton explodes without calling Shootballoon.
                GameManager.Boom(transform.position, 3.4f, 20,joyControl);
                Destroy(gameObject);
            }
		    else
		    {
                EffectManager.initPref(EffectEnum.E_Bo, transform.position);
		        Destroy(gameObject);
                gamecontrol.Shootballoon(balloonatt.id);
		    }
		}
        else
        {
            // If the balloon survives, hitanim plays once and then idleanim loops.
            if (balloonatt.hitanim != "null" && skeletonAnim)
            {
                skeletonAnim.state.SetAnimation(0, balloonatt.hitanim, false);
                skeletonAnim.state.AddAnimation(0, balloonatt.idleanim, true, 0f);
                AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.towerselect), transform.position);
            }
            // A ship must have skeletonAnim; it shows its slider and a fire effect.
            if (bname == BalloonName.Balloon_ship)
            {
                if (hpslider)
                {
                    hpslider.gameObject.SetActive(true);
                }
                EffectManager.initPref(EffectEnum.E_Firehit, transform.position);
                //如果船血量小于最大值一半
                if (hp <= maxHp*0.5f)
                {
                    if (skeletonAnim.state.GetCurrent(0).animation.name != "idle2" && skeletonAnim.state.GetCurrent(0).animation.name != "bomb")
                    {
                        skeletonAnim.state.SetAnimation(0, "bomb", false);
                    }
			        skeletonAnim.state.AddAnimation(0, "idle2", true, 0f);
                }
            }
        }
	    // Returns true for every hit except the two immune names, dead or not.
	    return true;
	}
    IEnumerator waitAnim()
    {
        yield return new WaitForSeconds(0.5f);
        skeletonAnim.state.SetAnimation(0, poAnim, false);
    }
    public void BalloonGo()//气球动了，如果绑有怪则解绑 
    {
        // Ships keep their tether. Other balloons drop mf, and if held by a DistanceJoint2D they
        // lose it, switch to NORMAL and double their speed.
        if (btype != BalloonType.SHIP)
        {
            if (mf)
            {
                mf = null;
            }
            if (GetComponent<DistanceJoint2D>())
            {
                Destroy(GetComponent<DistanceJoint2D>());
                btype = BalloonType.NORMAL;
                speed *= 2;
            }
        }
    }
    public void fly()//气球被打破点击， 如果炸弹气球则产生爆炸 如果不是则升天
    {
        if(GetComponent<DistanceJoint2D>())
        {
            Destroy(GetComponent<DistanceJoint2D>());
            Destroy(collider2D);
        }
        if (skeletonAnim)
        {
            if (function == BalloonFunction.BOMB)
            {
                GameManager.Boom(transform.position, 3.4f, 20, joyControl);
                Destroy(gameObject);
            }
            else
            {
                // When flyAnim is empty or "null", the balloon is destroyed at once instead.
                if (skeletonAnim && flyAnim != "null" && flyAnim != string.Empty)
                {
                    skeletonAnim.state.SetAnimation(0, flyAnim, false);
                    if (GetComponentInChildren<MonsterFather>())
                    {
                        MonsterFather mfsonchild = GetComponentInChildren<MonsterFather>();
                        mfsonchild.transform.parent = null;

                    }
                }
                else
                {
                    Destroy(gameObject);
                }
                AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.ballon_fly), transform.position);
            }
        }
        else
        {
            // Without a skeleton, a COMPLEX balloon forwards fly to each existing child and is not
            // destroyed here.
            if (function == BalloonFunction.COMPLEX)
            {
                foreach (Balloon ba in childBalloons)
                {
                    if (ba)
                    {
                        ba.fly();
                    }
                }
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
    /// <summary>
    /// Only FALL balloons read this flag in Update.
    /// </summary>
    public void Sorption(Vector2 target) {
	    flytotargetpos = true;
        targetpos = target;
    }
}
