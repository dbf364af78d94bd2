/*
 * Controls one monster in play: its stats are loaded from config data by monster name and level,
 * several damage entry points (ordinary hits, bombs, freezing, black holes, lightning, special
 * kills) lower hp and report kills and score to the GameControl, Spine animation wrappers play hit
 * and phase reactions, and the Attack overloads spawn bullet prefabs aimed by horizontal distance
 * to a player. The fields hp, maxHp, joycontrol, flytopos and currentAnimation are shared across
 * these paths: damage calls record which player hit last in joycontrol, and score and energy code
 * later read it. LoadAttribute must run before any damage call because it fills info, hp and
 * maxHp, and getSkills must run before an Attack overload that reads cds[0]. Removal goes through
 * Dead, which despawns pooled instances or destroys the object and then unregisters it by Initnum.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Spine;

/// <summary>
/// Unity serializes the public fields, so they can be set on the prefab in the inspector as well as
/// by code.
/// </summary>
public class MonsterFather : MonoBehaviour {
//mainAttribute
    public int Initnum;
    /// <summary>
    /// Filled by LoadAttribute; supplies hitsound, bullet, monsterID, attAnim and pointValue to the
    /// hit, attack and score code. A hitsound equal to the literal text "null" means no hit sound
    /// is played.
    /// </summary>
    public monsterInfo info;
    /// <summary>
    /// Stats for the loaded level; its att becomes the bullet damage when Attack(string, bool)
    /// fires at a ship.
    /// </summary>
    public MonsterUpdate infoupdate;
    /// <summary>
    /// LoadAttribute looks up the config with monstername.ToString(), so the enum member name must
    /// match the key in the data.
    /// </summary>
    public MonsterName monstername;//对应json中“monsterName
    public MonsterType monstertype;//依据在游戏基本体系上的分工不同划分的类型
    public MovePath path;
    public MoveDirection rootDir;
    public DeadType deadtype;
    /// <summary>
    /// Not clamped by every path: Explose, Froze, Bigsorption and LightingHit can leave it
    /// negative. LoseHp and SpecialLoseHp set it to 0 in their own cases.
    /// </summary>
    public int hp = 0;
    /// <summary>
    /// Set together with hp by LoadAttribute; half of it is the threshold for the second-phase
    /// animations in HitEffect and BossLoseHp.
    /// </summary>
    public int maxHp = 0;
    public float speed = 0;
    public float balloonSpeed = 0;
    public int att = 0;
    /// <summary>
    /// While GOD, LoseHp returns true without subtracting hp. WoodSKill sets GOD for its hidden
    /// phase.
    /// </summary>
    public RoleState state;
//Control
    public bool grounded = false;
    public string groundTag = string.Empty;
    public Transform groundcheck;
    public Transform head;
    public Transform balloonPos;
    public MonsterHp monsterHp;
    /// <summary>
    /// When present, lethal damage goes through the balloon (ShootBalloon or fly) rather than
    /// through Dead.
    /// </summary>
    public Balloon balloonInit;
    /// <summary>
    /// Its world position is converted with WorldToUI as the origin of score popups and combos, and
    /// the kill paths read it without a null check whenever balloonInit is set.
    /// </summary>
    public Transform pointInitTrans;
    public Transform shootPos;
    public GameControl gamecontrol;
    public UIControl uicontrol;
    public Vector2 dir = Vector2.zero;
    /// <summary>
    /// Cleared when the monster is despawned to the pool, so a reused instance starts with an empty
    /// list.
    /// </summary>
    public List<Vector2> needPos = new List<Vector2>();
    /// <summary>
    /// Starts as the base pointValue from LoadAttribute, and each UpdatePointvalue call scales it
    /// again.
    /// </summary>
    public int pointvalue = 0;
	public Color balloonColor;
//moveController attribute
    public SkeletonAnimation skeletonAnimation;
	/// <summary>
	/// Holds the name last set through SetAnimation or SetAnimationBreak. AddAnimation and
	/// AddAnimationLate do not update it, so after a queued animation starts playing, this field
	/// still names the animation that was set directly.
	/// </summary>
	public string currentAnimation = string.Empty;
    /// <summary>
    /// Destination used while flytopos is true. It is set by sorption and Bigsorption.
    /// </summary>
    public Vector2 targetPos;
    public int queueNum = 0;
    public Animator animator;
    public int attackCount = 0;
    /// <summary>
    /// Replaced by getSkills. The Attack overloads that read cds[0].att need at least one entry.
    /// </summary>
    public List<CD> cds = new List<CD>();
    /// <summary>
    /// When not empty, checkEnergy spawns an energy object of this name and then clears the field,
    /// so the drop happens once.
    /// </summary>
    public string boomEnergy = string.Empty;
	public GameObject absorbWeapon;
    public GameObject root;
    public GameObject ropebear = null;
    public DistanceJoint2D joint;
    public string balloonName;
    public SpriteRenderer shadow;
    public bool canJump = false;
    

    /// <summary>
    /// Also chooses which player's x position the Attack overloads measure their throw distance
    /// against.
    /// </summary>
    public bool p2 = false;//客户端判定monster归属与p1还是p2
    public float skilltimeCounting = 0f;
    /// <summary>
    /// The player credited with the latest damage. LoseHp, Explose, Froze and Bigsorption set it,
    /// and UpdatePointvalue and checkEnergy read it.
    /// </summary>
    public JoyControl joycontrol;


    /// <summary>
    /// Bigsorption tests this flag, so a monster that is already flying toward a target is not
    /// scored a second time.
    /// </summary>
    public bool flytopos = false;
    public bool beenTraced = false;


    /// <summary>
    /// In the code here it only suppresses the blood effect in HitEffect; LoseHp still subtracts
    /// hp.
    /// </summary>
    public bool invincible = false;//无敌

    /// <summary>
    /// Clones created by Tribble are added here.
    /// </summary>
    public List<MonsterFather>  fakers = new List<MonsterFather>(); 

    public PlayerShip playership=null;

    /// <summary>
    /// A pooled instance goes back to the pool only if the pool knows the prefab and reports the
    /// instance as spawned. Any other case destroys the GameObject.
    /// </summary>
    public void Dead(DeadType dt)
    {
        if(gamecontrol)
        {
            if (gamecontrol.pool.GetPrefab(this.transform))
            {
                if (gamecontrol.pool.IsSpawned(this.transform))
                {
                    gamecontrol.pool.Despawn(this.transform);
                    needPos.Clear();
                }
                else
                    Destroy(this.gameObject);
            }
            else
                Destroy(this.gameObject);
        }
        // Unregisters by Initnum after despawning. Destroy is deferred to the end of the frame, so
        // this object's fields are still readable at this point.
        if (gamecontrol) {
            gamecontrol.RemoveMonster(Initnum);
        }
    }

    public void Explose(int damage, JoyControl controller) { // being bombed
        if (this != null)  // fix bug "destoryed object being bomb"
            if (transform != null)
            {
                // The bombing player is recorded first, so later scoring and energy drops credit
                // that player.
                joycontrol = controller;
                if (gamecontrol)
                {
                    gamecontrol.totalkillbyone(2000);// 2000代表被炸死加分
                }
                // Reveals the hit-point bar if it was hidden before the first hit.
                if (monsterHp)
                    if (!monsterHp.gameObject.activeSelf)
                        monsterHp.gameObject.SetActive(true);
                EffectManager.initPref(EffectEnum.E_Firehit, transform.position);
                // For example, with hp 30 and damage 40, hp becomes -10. The branch below then
                // shoots the balloon, but only if the monster carries one.
                hp -= damage;
                // At zero or below, so a bomb that leaves hp at exactly 0 also pops the
                // balloon.
                if (hp <= 0)
                {
                    if (balloonInit)
                    {
                        gamecontrol.ShootCombo(true, GameManager.WorldToUI(pointInitTrans.position), controller);
                        balloonInit.ShootBalloon(damage, 556655, null, controller);
                    }
                }
            }
    }

    /// <summary>
    /// Coroutine started by LoseHp when a SNOWRAIN weapon kills. Every call subtracts a fixed 20,
    /// and the freeze runs only when that is lethal and the monster is none of the three excluded
    /// names.
    /// </summary>
    public IEnumerator Froze(JoyControl controller) {
        joycontrol = controller;
        hp -= 20;
        if (hp <= 0) {
            if (monstername != MonsterName.monster_ship02&& monstername != MonsterName.monster_door01&& monstername != MonsterName.boss_death)
            {
                gamecontrol.totalkillbyone(1000);// 1000代表被冻死加分
                // Two calls compound the bonus. With pointvalue 100 and a P1 percent of 0.5, the
                // first call gives 150 and the second gives 225.
                UpdatePointvalue();
                UpdatePointvalue();
                gamecontrol.InitPoint(GameManager.WorldToUI(pointInitTrans.position), GameManager.WorldToUI(transform.position), Color.white, pointvalue,false,joycontrol);
                if (balloonInit)
                {
                    balloonInit.fly();
                    // The monster is unparented from the balloon so the balloon can fly off alone.
                    transform.parent = null;
                }
                GameObject iceEff =  EffectManager.initPref(EffectEnum.E_Ice, transform.position);
                iceEff.transform.parent = this.transform;
                // Physics is paused and the Spine time scale set to 0 so the body hangs frozen
                // while the ice effects play.
                gameObject.rigidbody2D.isKinematic = true;
                path = MovePath.FALL;
				SetTimeScale(0f);
                yield return new WaitForSeconds(0.5f);
                iceEff = EffectManager.initPref(EffectEnum.E_Ice2, transform.position);
                iceEff.transform.parent = this.transform;
                yield return new WaitForSeconds(1f);
                // After 1.5 seconds in total, physics resumes and the monster falls with path set
                // to FALL.
                gameObject.rigidbody2D.isKinematic = false;
            }
        }
    }

    /// <summary>
    /// A monster with a balloon hands the pull to the balloon. Without one, only monsters that are
    /// neither SHIPMEMBER nor CAPTAIN fly to the target.
    /// </summary>
    public void sorption(Vector2 targetpos) {
        if (balloonInit)
        { 
            balloonInit.Sorption(targetpos);
        }
        else if( this.monstertype != MonsterType.SHIPMEMBER && this.monstertype != MonsterType.CAPTAIN)
        {
            flytopos = true;
            targetPos = targetpos;
        }
    }

    /// <summary>
    /// Subtracts the full maxHp, so the hit is lethal whenever hp is at most maxHp. For example, hp
    /// 30 and maxHp 50 gives -20.
    /// </summary>
    public void Bigsorption(Vector2 targetpos, JoyControl controller) {
        joycontrol = controller;
        hp -= maxHp;
        if (hp <= 0) {
            // The dead type is recorded even when flytopos was already set and the rest of the
            // block is skipped.
            deadtype = DeadType.BLACKHOLE;
            if (!flytopos)
            {
                gamecontrol.totalkillbyone(3000);// 3000代表被黑洞吸死加分
                targetPos = targetpos;
                flytopos = true;
                // hp is reset to 0 so a negative value left by the subtraction is not kept.
                hp = 0;
                if (balloonInit)
                {
                    transform.parent = null;
                    balloonInit.fly();
                }
                if (gamecontrol)
                {
                    // Monsters that have reached ARRIVE were also tracked as dangerous, so they
                    // are removed from that list here.
                    if (path == MovePath.ARRIVE)
                    {
                        gamecontrol.removeDangerMonster(this);
                    }
                    if (pointInitTrans)
                    {
                        UpdatePointvalue();
                        gamecontrol.InitPoint(GameManager.WorldToUI(pointInitTrans.position), GameManager.WorldToUI(transform.position), Color.white, pointvalue, false,joycontrol);
                    }
                }
                // The spin-and-shrink coroutine finishes the death. The hp bar object is destroyed
                // right away because it is no longer needed.
                StartCoroutine(RotateAndSmall());
                if (monsterHp)
                    Destroy(monsterHp.gameObject);
            }
        }
    }

    /// <summary>
    /// Each step after a fixed update divides the scale by (1 + deltaTime) and turns the body 360
    /// degrees per second. With deltaTime 0.02, a scale of 1 needs about 116 steps, roughly 2.3 s,
    /// to fall below 0.1.
    /// </summary>
    IEnumerator RotateAndSmall()
    {
        gameObject.rigidbody2D.isKinematic = true;
        // Uses the absolute x scale, so a mirrored monster with negative scale also shrinks to the
        // end.
        while (Mathf.Abs(transform.localScale.x)>0.1f)
        {
            transform.localScale = transform.localScale / (1+Time.deltaTime);
            transform.Rotate(new Vector3(0,0,180)*Time.deltaTime*2);
            yield return new WaitForFixedUpdate();
        }
        if (gamecontrol) {
            gamecontrol.RemoveMonster(Initnum);
        }
        Dead(DeadType.BLACKHOLE);
    }
    /// <summary>
    /// Shrinks four times slower and without rotation: with deltaTime 0.02 each step divides by
    /// 1.005, about 460 steps from 1 to 0.1. At the end it destroys the object directly, with no
    /// pool despawn or RemoveMonster call.
    /// </summary>
    public IEnumerator Small()
    {
        gameObject.rigidbody2D.isKinematic = true;
        while (Mathf.Abs(transform.localScale.x)>0.1f)
        {
            transform.localScale = transform.localScale / (1+Time.deltaTime/4);
            yield return new WaitForFixedUpdate();
        }
        Destroy (this.gameObject);
    }

    /// <summary>
    /// Removes the monster and also takes it out of the danger list.
    /// </summary>
    public void landKill() {
        Dead(DeadType.EXPLOSE);
        gamecontrol.removeDangerMonster(this);
    }

    /// <summary>
    /// Only sets hp to 0 and, with a balloon, credits the combo to P1. Removing the monster is left
    /// to the caller.
    /// </summary>
    public void SpecialKill() {
        if (info.hitsound != "null")
        {
            AudioSource.PlayClipAtPoint(SoundsManager.getByName(info.hitsound), this.transform.position);
        }
        hp = 0;
        if (balloonInit)
        {           
            gamecontrol.ShootCombo(true, GameManager.WorldToUI(pointInitTrans.position), JoyControl.P1);
        }
    }

    /// <summary>
    /// In ordinary modes the energy is sent to P1. In AIFLGHT and LOCALFLGHT it goes to the last
    /// player who hit the monster. In INFINITE2P it is created but not shot.
    /// </summary>
    public void checkEnergy() {
        if (boomEnergy != string.Empty)
        {
            GameObject e = gamecontrol.InitEnergy(transform.position + new Vector3(0,2), boomEnergy);
            if (e.GetComponent<Energy>())
            {
                if (GameManager.gamemode != GameMode.INFINITE2P && GameManager.gamemode != GameMode.AIFLGHT && GameManager.gamemode != GameMode.LOCALFLGHT)
                {
                    e.GetComponent<Energy>().Shoot(JoyControl.P1);
                }
                if (GameManager.gamemode == GameMode.AIFLGHT || GameManager.gamemode == GameMode.LOCALFLGHT)
                {
                    e.GetComponent<Energy>().Shoot(joycontrol);
                }
            }
            // Removes a child effect found by its instance name "E_lightgreen(Clone)".
            if (transform.FindChild("E_lightgreen(Clone)"))
            {
                Destroy(transform.FindChild("E_lightgreen(Clone)").gameObject);
            }
            boomEnergy = string.Empty;
        }
    }


    /// <summary>
    /// Applies damage with a floor of 0. SetAnimation skips the hurt animation when
    /// currentAnimation already equals "hurt", but the idle loop is still queued.
    /// </summary>
    public void SpecialLoseHp(int count)
    {
        if (info.hitsound != "null")
        {
            AudioSource.PlayClipAtPoint(SoundsManager.getByName(info.hitsound), this.transform.position);
        }
        SetAnimation("hurt", false);
        AddAnimation("idle", true);
        hp -= count;
        if (hp < 0)
        {
            hp = 0;
        }
        EffectManager.initPref(EffectEnum.E_Blood, this.transform.position);
    }

    /// <summary>
    /// Unlike LoseHp, the damage is not clamped, and the balloon shot is always credited to P1.
    /// </summary>
    public void LightingHit(int damage)
    {
        EffectManager.initPref(EffectEnum.E_Thunder, this.transform.position);
        hp -= damage;
        if(balloonInit)
        { 
            balloonInit.ShootBalloon(damage,556655, null,JoyControl.P1);
        }
    }

    /// <summary>
    /// Returns false only when the hit starts a freeze; every other path returns true. The door
    /// monster skips all of the logic below and uses the boss half-hp handling instead.
    /// </summary>
    public bool LoseHp(int count, Vector2 weaponPos, bool singerpos, int attid, bool triggerSkill, WeaponInit weapon, JoyControl control) { // 虚假攻击控制
        if (monstername == MonsterName.monster_door01)
        {
            BossLoseHp(count);
            return true;
        }
        joycontrol = control;
        // The hit-point bar is revealed for every type except the fake clones.
        if (monsterHp)
            if (!monsterHp.gameObject.activeSelf&& monstertype != MonsterType.FAKEDOWN && monstertype != MonsterType.FAKECAT)
                monsterHp.gameObject.SetActive(true);
        if (state == RoleState.GOD)
            return true;
        hp -= count;
        // When singerpos is true, a point at x 1000 is passed, so the hit always counts as coming
        // from the front.
        HitEffect(singerpos == false ? weaponPos : new Vector2(1000, 0));
        // The kill block runs only on the hit that crosses zero. For example, hp 10 and count 15
        // gives -5, and -5 + 15 = 10 > 0, so it scores. A later hit of 3 gives -8, and -8 + 3 =
        // -5, so it does not score again.
        if (hp <= 0 && hp + count>0) {
            if (weapon != null)
            {
                if (path != MovePath.ARRIVE)
                {
                    if (balloonInit)
                    {
                        gamecontrol.ShootCombo(true, GameManager.WorldToUI(pointInitTrans.position), control);
                    }
                    // A snow hit freezes the monster instead of killing it outright. A golden egg
                    // returns early, so hp stays negative and no kill score is given.
                    if (weapon.wt == WeaponType.SNOWRAIN)
                    {
                        if (this.monstername != MonsterName.monster_goldenAgg01)
                        {
                            this.StartCoroutine(Froze(joycontrol));
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
            hp = 0;
            if (gamecontrol)
            {
                // attid is passed to totalkillbyone, the same call that receives fixed score
                // amounts in the other death paths.
                gamecontrol.totalkillbyone(attid);
                if (weapon != null && weapon.castleBullet)
                    gamecontrol.shipkillNum++;
            }
        }
        return true;
    }

    /// <summary>
    /// Plays the hit effects and sound and subtracts hp. The phase change fires only on the hit
    /// that crosses half of maxHp. For example, with maxHp 100, hp 55 hit for 10 becomes 45; since
    /// 55 &gt;= 50 and 45 &lt; 50, it switches to lv2.
    /// </summary>
    private void BossLoseHp(int count)
    {
        EffectManager.initPref(EffectEnum.E_Blood, this.pointInitTrans.position);
        AudioSource.PlayClipAtPoint(SoundsManager.getByName(info.hitsound), this.transform.position);
        AudioSource.PlayClipAtPoint(SoundsManager.getByName("monster_Expo3"), this.transform.position);
        hp -= count;
        if (hp + count >= maxHp * 0.5f && hp < maxHp * 0.5f)
        {
            state = RoleState.IDLE;
            // Stops every coroutine running on this behaviour before the phase-two animations
            // start.
            StopAllCoroutines();
            SetAnimation("lv2", false);
            AddAnimationLate("idle2", true, getAnimationLength("lv2"));
        }
        else
        { }
    }

    /// <summary>
    /// Turns a player's weapon into a monster weapon aimed at the players. The new MonsterWeapon is
    /// added before the WeaponInit component is destroyed, so the object keeps a weapon script.
    /// Only the component is destroyed, not the GameObject.
    /// </summary>
    public void Rebound(string anim, WeaponInit wi) {
        if (anim != string.Empty)
            if (currentAnimation != anim)
            {
                SetAnimationBreak(anim, false);
                AddAnimation("idle", true);
            }
        GameObject go = wi.gameObject;
        MonsterWeapon mw = go.AddComponent<MonsterWeapon>();
        mw.mwt = MonsterWeaponType.TOPLAYER;
        // The bullet's owner side follows the controller of the reflected weapon.
        mw.p2 = wi.controller == JoyControl.P2;
        mw.att = wi.att;
        Destroy(wi);
    }

    /// <summary>
    /// The attack animation plays only for monsters whose bullet is "rebound", that are alive,
    /// carry a balloon, and are not already in att_01.
    /// </summary>
    private void WeaponTrigger(Collider2D c) {
        if (info.bullet == "rebound")
            if (hp > 0)
                if (balloonInit)
                    if (currentAnimation != "att_01")
                {
                    SetAnimationBreak("att_01", false);
                    AddAnimation("idle", true);
                }
    }

    /// <summary>
    /// Coroutine that hides the monster, balloon and hp bar and makes it immune for 0.75 s, then
    /// shows it again with an effect. The position is moved down and not moved back.
    /// </summary>
    private IEnumerator WoodSKill() {
        flytopos = false;
        state = RoleState.GOD;
        EffectManager.initPref(EffectEnum.E_wood, this.transform.position);
        // balloon handling
        if (balloonInit)
        {
            balloonInit.HideSkeleton(false);
            balloonInit.transform.Translate(0, -1, 0);
        }
        // hpslider handling
        if (monsterHp)
            monsterHp.gameObject.SetActive(false);
        //visiable
        if (skeletonAnimation)
            skeletonAnimation.renderer.enabled = false;

        // Drops 2 units but not below y -4. For example, y -3 becomes -5 and is then clamped to
        // -4.
        transform.Translate(0, -2, 0);
        if (transform.position.y < -4)
            transform.position = new Vector3(transform.position.x, -4);

        yield return new WaitForSeconds(0.75f);
        if (monsterHp)
            monsterHp.gameObject.SetActive(true);

        EffectManager.initPref(EffectEnum.E_rolechange, this.transform.position);
        state = RoleState.IDLE;

        if (skeletonAnimation)
            skeletonAnimation.renderer.enabled = true;
        if (balloonInit)
        {
            balloonInit.HideSkeleton(true);
        }

    }

    // Skill

    // type 2
    public void Tribble() { // SKILL
        // Three positions are offered: the current spot, 2.5 units below, and one down and to the
        // left. The two clones each take a random one, and the original takes the last.
        Vector3 org = transform.position;
        Vector3 down = transform.position + new Vector3(0, -2.5f);
        Vector3 left = transform.position + new Vector3(-1, -1.25f);
        List<Vector3> list = new List<Vector3>();
        list.Add(org);list.Add(down);list.Add(left);
        
        for(int i=0;i<2;i++)
        {
            // Each clone copies this GameObject and then becomes a one-hit FAKEDOWN decoy with
            // skin "shu3" and no hp bar reference.
            GameObject go = Instantiate(this.gameObject) as GameObject;
            MonsterFather mf = go.GetComponent<MonsterFather>();
            mf.monstertype = MonsterType.FAKEDOWN;
            mf.hp = 1;
            mf.path = MovePath.Move1;
            mf.skeletonAnimation.initialSkinName = "shu3";
            mf.skeletonAnimation.Reset();
            mf.monsterHp = null;
            mf.gameObject.rigidbody2D.isKinematic = false;
            fakers.Add(mf);
            // Random.Range with ints excludes the upper bound, so r is always a valid index into
            // the shrinking list.
            int r = UnityEngine.Random.Range(0,list.Count);
            mf.transform.position = list[r];
            list.RemoveAt(r);
            EffectManager.initPref(EffectEnum.E_rolechange, mf.transform.position);
        }
            

        // After two removals exactly one position is left at index 0.
        transform.position = list[0];
        EffectManager.initPref(EffectEnum.E_rolechange, list[0]);

    }

	

    /// <summary>
    /// The named ship and boss cases play their own reactions and return. The golden egg falls
    /// through to the generic reaction for monsters with a non-zero monsterID. The blood effect is
    /// skipped only while invincible.
    /// </summary>
    public void HitEffect(Vector2 weaponPos) {
        switch (monstername) { // type 1
            // From idle, a ship at or below half hp plays "bomb" and then loops idle2 as its
            // damaged look. Above half hp it plays hurt. From idle2 it plays hurt2. In any other
            // current animation it gets no new animation.
            case MonsterName.monster_ship02:
            case MonsterName.monster_ship03:
                if (currentAnimation == "idle") {
                    if (hp <= maxHp * 0.5f) {
                        SetAnimationBreak("bomb", false);
                        AddAnimationLate("idle2", true, getAnimationLength("bomb"));
                    } else {
                        SetAnimationBreak("hurt", false);
                        AddAnimationLate("idle", true, getAnimationLength("hurt"));
                    }
				} else if (currentAnimation == "idle2") {
                    SetAnimationBreak("hurt2", false);
					AddAnimationLate("idle2", true, getAnimationLength("hurt2"));
				}
                return;
            // Bosses do not flinch while attacking or dying.
            case MonsterName.boss_dragon01:
                if (currentAnimation != "attack1" && currentAnimation != "attack2" && currentAnimation != "dead") {
                    SetAnimationBreak("hurt", false);
                    AddAnimationLate("idle", true, getAnimationLength("hurt"));
                }
                return;
            case MonsterName.boss_death:
                if (currentAnimation != "attack1" && currentAnimation != "attack2" && currentAnimation != "attack3" && currentAnimation != "dead") {
                    SetAnimationBreak("hurt", false);
                    AddAnimationLate("idle", true, getAnimationLength("hurt"));
                }
                return;
            // Switches to the damaged idle loop once at half hp, then continues to the generic
            // reaction below.
            case MonsterName.monster_goldenAgg01:
                if (currentAnimation == "idle" && hp <= maxHp * 0.5f)
                    SetAnimation("idle2", true);
                break;
        }
        if (info.monsterID != 0) { // type 2
            // No flinch while the configured attack animation is playing.
            if (currentAnimation != info.attAnim) {
                if (info.hitsound != "null" && path != MovePath.ARRIVE)
                {
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(info.hitsound), this.transform.position);
                }
                AudioSource.PlayClipAtPoint(SoundsManager.getByName("monster_Expo3"), this.transform.position);
				// A monster that has arrived reacts only when currentAnimation is idle.
				if (path != MovePath.ARRIVE || currentAnimation == "idle") {
					string hitdirection = string.Empty;
					string idle = "idle";
					// A weapon to the right of the monster picks the "front" animations; anything
					// else picks "back".
					if (weaponPos.x > transform.position.x) {
						hitdirection = "front";
					} else {
						hitdirection = "back";
					}
					// A damaged golden egg uses the "2" variants, for example hurt_front2 and
					// idle2.
					if (monstername == MonsterName.monster_goldenAgg01 && hp <= maxHp * 0.5f) {
						hitdirection += "2";
						idle += "2";
					}
                    if (monstername == MonsterName.boss_death || monstername == MonsterName.boss_kitty01)
                    {
                        SetAnimationBreak("hurt", false);
                        AddAnimationLate(idle, true, getAnimationLength("hurt"));
                    }
                    else
                    {
                        SetAnimationBreak("hurt_" + hitdirection, false);
                        AddAnimationLate(idle, true, getAnimationLength("hurt_" + hitdirection));
                    }
					
				}
					
			}
        }
        if (!invincible)
        {
            EffectManager.initPref(EffectEnum.E_Blood, this.transform.position);
        }
    }

    /// <summary>
    /// The name must exist in the skeleton data; the result is read without a null check. Callers
    /// use it to start a queued loop when a one-shot animation ends.
    /// </summary>
    public float getAnimationLength(string n) {
        Spine.Animation a =  skeletonAnimation.skeleton.data.FindAnimation(n);
        return a.duration;
    }

    /// <summary>
    /// Adds the player's bonus percentage, rounded, to the current value. For example, 200 with a
    /// percent of 0.25 becomes 250. The value is unchanged when joycontrol is neither player.
    /// </summary>
    public void UpdatePointvalue() {
        if (joycontrol == JoyControl.P1) {
            pointvalue = Mathf.RoundToInt(pointvalue * GameManager.scoreAddPercentP1) + pointvalue;
        }
        else if (joycontrol == JoyControl.P2) {
            pointvalue = Mathf.RoundToInt(pointvalue * GameManager.scoreAddPercentP2) + pointvalue;
        }
    }

    /// <summary>
    /// Queues on track 0 behind the current animation with no delay. currentAnimation is left
    /// unchanged.
    /// </summary>
    public void AddAnimation(string anim, bool loop) {
        if (skeletonAnimation)
            skeletonAnimation.state.AddAnimation(0, anim, loop, 0);
    }

    /// <summary>
    /// Callers pass the length of the animation they just set, so the queued loop starts when that
    /// one finishes.
    /// </summary>
    public void AddAnimationLate(string anim, bool loop, float t) {
        if (skeletonAnimation)
            skeletonAnimation.state.AddAnimation(0, anim, loop, t);
    }

    /// <summary>
    /// Skips the call when the name is already current, so a running loop is not restarted.
    /// </summary>
    public void SetAnimation(string anim, bool loop) {
        if (currentAnimation != anim)
            if (skeletonAnimation) {
                skeletonAnimation.state.SetAnimation(0, anim, loop);
				currentAnimation = anim;
            }
    }

    /// <summary>
    /// Always restarts, so repeated hits replay the same hurt animation.
    /// </summary>
    public void SetAnimationBreak(string anim, bool loop) {
        if (skeletonAnimation) {
            skeletonAnimation.state.SetAnimation(0, anim, loop);
            currentAnimation = anim;
        }
    }


    /// <summary>
    /// Spawns the effect at the muzzle and confuses each player object that exists.
    /// </summary>
    public void Shout() { // SKILL
        EffectManager.initPref(EffectEnum.E_Shout, shootPos.position);
        if (GameManager.playerObj)
        {
            GameManager.playerObj.GetComponent<PlayerEventRecieve>().Confused();
        }
        if (GameManager.playerObj2p)
        {
            GameManager.playerObj2p.GetComponent<PlayerEventRecieve>().Confused();
        }
    }

    /// <summary>
    /// Coroutine form that fires one bullet, since attcount is 1. Unlike the overloads, it does not
    /// register the bullet in GameControl.monsterweapons or apply the pvpChangeStance swap.
    /// </summary>
    public IEnumerator Attack() {

        int attcount = 1;
        for (int i = 0; i < attcount; i++) {
            AudioSource.PlayClipAtPoint(SoundsManager.getByName("monsteratt01"), this.transform.position);

            GameObject weapon = Instantiate(Resources.Load("Prefabs/Bullet/" + info.bullet), shootPos.position, new Quaternion(0, 0, 0, 0)) as GameObject;
            MonsterHp mh = gamecontrol.initHpslider(weapon);
            MonsterWeapon mw = weapon.GetComponent<MonsterWeapon>();
            mw.hpSlider = mh;
            mw.gamecontrol = gamecontrol;
            mw.p2 = p2;
            mw.att = cds[0].att;

            float playerX = 0;
            if (p2 == true) {
                playerX = GameManager.playerObj2p.transform.position.x;
            } else {
                playerX = GameManager.playerObj.transform.position.x;
            }

            float _x = Mathf.Abs(shootPos.transform.position.x - playerX);
            // The horizontal force grows with the distance to the player. For example, Force (10,
            // 8) with a distance of 3 gives (30, 8) / 5 = (6, 1.6).
            mw.Force = new Vector2(mw.Force.x * _x, mw.Force.y) / 5;

            yield return new WaitForSeconds(0.1f);
        }

    }

    public void Attack(string n, bool aship) {
        AudioSource.PlayClipAtPoint(SoundsManager.getByName("monsteratt01"), this.transform.position);
        GameObject weapon = Instantiate(Resources.Load("Prefabs/Bullet/" + n), shootPos.position, new Quaternion(0, 0, 0, 0)) as GameObject;

        float playerX = 0;
        if (p2 == true) {
            playerX = GameManager.playerObj2p.transform.position.x;
        } else {
            playerX = GameManager.playerObj.transform.position.x;
        }
        // In AIFLGHT with pvpChangeStance set, the aim is swapped to the other player.
        if (GameManager.gamemode == GameMode.AIFLGHT && GameManager.pvpChangeStance) {
            if (p2 == true) {
                playerX = GameManager.playerObj.transform.position.x;
            } else {
                playerX = GameManager.playerObj2p.transform.position.x;
            }
        }
        // Without a gamecontrol, the bullet is spawned but not configured.
        if (gamecontrol) {
            MonsterHp mh = gamecontrol.initHpslider(weapon);
            MonsterWeapon mw = weapon.GetComponent<MonsterWeapon>();
            GameControl.monsterweapons.Add(mw);
            mw.hpSlider = mh;
            mw.gamecontrol = gamecontrol;
            mw.p2 = p2;
            mw.attackship = aship;
            if (!aship) {
                float _x = Mathf.Abs(shootPos.transform.position.x - playerX);
                mw.Force = new Vector2(mw.Force.x * _x, mw.Force.y) / 5;
                mw.att = cds[0].att;
            } else {
                mw.att = infoupdate.att;
                float _x = Mathf.Abs(shootPos.transform.position.x - playerX);
                mw.Force = new Vector2(mw.Force.x * _x, mw.Force.y) / 1;
                mw.tag = "MonsterWeaponN";
            }
        }
    }

    /// <summary>
    /// Same as the two-argument form, except the damage is the given a for both ship and player
    /// attacks.
    /// </summary>
    public void Attack(string n, bool aship, int a) {
        AudioSource.PlayClipAtPoint(SoundsManager.getByName("monsteratt01"), this.transform.position);
        GameObject weapon = Instantiate(Resources.Load("Prefabs/Bullet/" + n), shootPos.position, new Quaternion(0, 0, 0, 0)) as GameObject;

        float playerX = 0;
        if (p2 == true) {
            playerX = GameManager.playerObj2p.transform.position.x;
        } else {
            playerX = GameManager.playerObj.transform.position.x;
        }
        if (GameManager.gamemode == GameMode.AIFLGHT && GameManager.pvpChangeStance) {
            if (p2 == true) {
                playerX = GameManager.playerObj.transform.position.x;
            } else {
                playerX = GameManager.playerObj2p.transform.position.x;
            }
        }
        if (gamecontrol) {
            MonsterHp mh = gamecontrol.initHpslider(weapon);
            MonsterWeapon mw = weapon.GetComponent<MonsterWeapon>();
            GameControl.monsterweapons.Add(mw);
            mw.hpSlider = mh;
            mw.gamecontrol = gamecontrol;
            mw.p2 = p2;
            mw.attackship = aship;
            if (!aship) {
                float _x = Mathf.Abs(shootPos.transform.position.x - playerX);
                mw.Force = new Vector2(mw.Force.x * _x, mw.Force.y) / 5;
            } else {
                float _x = Mathf.Abs(shootPos.transform.position.x - playerX);
                mw.Force = new Vector2(mw.Force.x * _x, mw.Force.y) / 1;
                mw.tag = "MonsterWeaponN";
            }
            mw.att = a;
        }
    }

    // for death boss, direct attack
    public void Attack(string n, Transform pos) {
        // The bullet spawns at pos, but the distance is measured from shootPos. No att is set, and
        // the bullet is not added to monsterweapons.
        AudioSource.PlayClipAtPoint(SoundsManager.getByName("monsteratt01"), this.transform.position);
        GameObject weapon = Instantiate(Resources.Load("Prefabs/Bullet/" + n), pos.position, new Quaternion(0, 0, 0, 0)) as GameObject;
        MonsterHp mh = gamecontrol.initHpslider(weapon);
        MonsterWeapon mw = weapon.GetComponent<MonsterWeapon>();
        mw.hpSlider = mh;
        mw.gamecontrol = gamecontrol;
        mw.p2 = p2;
        float playerX = 0;
        if (p2 == true) {
            playerX = GameManager.playerObj2p.transform.position.x;
        } else {
            playerX = GameManager.playerObj.transform.position.x;
        }
        if (GameManager.gamemode == GameMode.AIFLGHT && GameManager.pvpChangeStance) {
            if (p2 == true) {
                playerX = GameManager.playerObj.transform.position.x;
            } else {
                playerX = GameManager.playerObj2p.transform.position.x;
            }
        }

        float _x = Mathf.Abs(shootPos.transform.position.x - playerX);
        mw.Force = new Vector2(mw.Force.x * _x, mw.Force.y) / 1;
    }

    /// <summary>
    /// Player-style bullet with full force and an explicit direction; the damage comes from cds[0].
    /// </summary>
    public void Attack(string n, Vector3 dir) {
        AudioSource.PlayClipAtPoint(SoundsManager.getByName("monsteratt01"), this.transform.position);
        GameObject weapon = Instantiate(Resources.Load("Prefabs/Bullet/" + n), shootPos.position, new Quaternion(0, 0, 0, 0)) as GameObject;
        MonsterHp mh = gamecontrol.initHpslider(weapon);
        MonsterWeapon mw = weapon.GetComponent<MonsterWeapon>();
		GameControl.monsterweapons.Add(mw);
        mw.hpSlider = mh;
        mw.gamecontrol = gamecontrol;
        mw.p2 = p2;
        mw.att = cds[0].att;
        float playerX = 0;
        if (p2 == true) {
            playerX = GameManager.playerObj2p.transform.position.x;
        } else {
            playerX = GameManager.playerObj.transform.position.x;
        }
        if (GameManager.gamemode == GameMode.AIFLGHT && GameManager.pvpChangeStance) {
            if (p2 == true) {
                playerX = GameManager.playerObj.transform.position.x;
            } else {
                playerX = GameManager.playerObj2p.transform.position.x;
            }
        }

        float _x = Mathf.Abs(shootPos.transform.position.x - playerX);
        mw.Force = new Vector2(mw.Force.x * _x, mw.Force.y) / 1;
        mw.direction = dir;
    }

    /// <summary>
    /// Reads info.monsterName, so LoadAttribute must have run first.
    /// </summary>
    public void getSkills() {
        cds = Global.foodielocation.getMonsterSkill(info.monsterName);
    }

    public void SetUpDiff() { // skillCD
    }

    /// <summary>
    /// Linear search that returns the first skill with that name, or null if none matches.
    /// </summary>
    public CD getSkillCD(string n) {
        foreach (CD c in cds) {
            if (c.skillName == n) {
                return c;
            }
        }
        return null;
    }

    /// <summary>
    /// Restores hp to full and resets pointvalue to the base value, discarding any earlier
    /// UpdatePointvalue scaling.
    /// </summary>
    public void LoadAttribute(int level) {
        monsterInfo temp = Global.foodielocation.getMonsterInfo(monstername.ToString());
        MonsterUpdate temp2 = Global.foodielocation.getMonsterUpdateInfo(monstername.ToString(), level);
        pointvalue = temp.pointValue;
        info = temp; infoupdate = temp2;
        canJump = temp.jump;
        hp = maxHp = temp2.hp;
        att = temp2.att;
        speed = temp2.speed;
        balloonSpeed = temp2.balloonSpeed;
    }
	/// <summary>
	/// Same as the other overload, but hp and maxHp come from mhp instead of the level data.
	/// </summary>
	public void LoadAttribute(int level,int mhp) {
		monsterInfo temp = Global.foodielocation.getMonsterInfo(monstername.ToString());
		MonsterUpdate temp2 = Global.foodielocation.getMonsterUpdateInfo(monstername.ToString(), level);
		pointvalue = temp.pointValue;
		info = temp; infoupdate = temp2;
		canJump = temp.jump;
        hp = maxHp = mhp;
		att = temp2.att;
		speed = temp2.speed;
		balloonSpeed = temp2.balloonSpeed;
	}

	/// <summary>
	/// Sets the Spine animation speed; 0 freezes the pose, as used by Froze.
	/// </summary>
	public void SetTimeScale(float t){
		skeletonAnimation.state.TimeScale = t;
	}
}
