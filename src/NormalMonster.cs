/*
 * Runs a Spine-animated monster or boss each frame as a state machine over path. Update ticks
 * cooldowns, senses the ground with a linecast and refreshes the shadow and bar. It then either
 * glides to targetPos or hands off by monstertype to a routine that moves the monster through
 * entry, balloon flight, arrival near the player and falling or landing deaths; checkHp is the
 * shared switch into the death states and pays the reward through checkCoin. Attacks come in two
 * halves: the frame logic only starts an attack animation, often after picking currentskill, and
 * HandleEvent does the damage, bullets and summons when Spine fires the matching event, so each
 * effect depends on the animation carrying that event and on currentskill being set first. The
 * boss routines also write their state into GameManager.bossState and register spawned bullets and
 * monsters in GameControl's shared lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NormalMonster : MonsterFather
{
  /// <summary>
  /// Scene-view waypoints: OnDrawGizmos draws them as a yellow line and a red path whenever the
  /// array has entries; the movement code steers by needPos and targetPos instead.
  /// </summary>
  public Transform[] paths;
  public bool checkGround = true;

  /// <summary>
  /// Height threshold for leaving the JUMP state in NormalDown and NormalFlghtUp: drawn from 1 to 2
  /// when the jump starts (2 to 2.5 for the "tribble" bullet), and the balloon is spawned once the
  /// monster drops below that y.
  /// </summary>
  public float randomTime;
  /// <summary>
  /// Last result of the ground linecast made in Update, kept so the hit collider's tag can be read
  /// in the same frame.
  /// </summary>
  private RaycastHit2D hit;
  /// <summary>
  /// Wander direction used only by DragonLogic, kept apart from dir so the movetoTarget calls of
  /// the entry run do not disturb it; re-rolled every two seconds and forced back inside x -1..2, y
  /// -2.5..1.
  /// </summary>
  private Vector3 rdir = Vector2.zero;


  //获取技能
  private CD currentskill;
  /// <summary>
  /// One-time boss entry flag: the first frame a boss stands at its stop position it shows its bar,
  /// plays the warning sound and sets the game to GAMING. OnEnable does not clear it.
  /// </summary>
  private bool hasdone;
  /// <summary>
  /// Seconds counter with two uses: the golden egg and the ghost wander for 15 of these before
  /// leaving, and the death boss summons ghosts each time it passes 15, starting from a random 0 to
  /// 3.
  /// </summary>
  private float timeCounting;
  /// <summary>
  /// Seconds since the last random heading for the egg and the ghost (advanced in Update) and for
  /// the dragon (advanced in DragonLogic); passing 2 re-rolls the heading and resets it to 0.
  /// </summary>
  private float timeCountingFly;
  /// <summary>
  /// Countdown advanced in Update for the egg and the ghost only; reaching zero makes the egg play
  /// an appear animation and the ghost switch to idle2, and each of those reloads it.
  /// </summary>
  public float timeCountingRandom;

  /// <summary>
  /// Death boss positioning state: -1 means no repositioning, 2 means moving to y -1.14 for skill1,
  /// 1 means moving to the alternating height for skill2. While it is not -1 the skill branch keeps
  /// running even if state is no longer IDLE.
  /// </summary>
  public int attPosIndex = -1;
  /// <summary>
  /// Height at which the last skill2 was cast. It starts at 0, so the first skill2 goes to -1.5,
  /// the next to 2, then -1.5 again, because a negative value selects 2 and anything else selects
  /// -1.5.
  /// </summary>
  private float lastAttPosY;

  /// <summary>
  /// Guards checkCoin so each instance pays out at most once; it is set on the first call and
  /// nothing in this class clears it.
  /// </summary>
  private bool hadCheckCoin;


  void Awake()
  {

  }
  /// <summary>
  /// Runs on every enable, including reuse from the pool, and puts the monster back to its entry
  /// state: IDLE, not flying to a point, tagged Monster, dynamic body, idle loop, path Move1, zero
  /// attack count, normal time scale and unit scale. All of it is skipped when skeletonAnimation is
  /// missing.
  /// </summary>
  void OnEnable()
  {
    if (skeletonAnimation)
    {
      state = RoleState.IDLE;
      flytopos = false;
      this.tag = "Monster";
      rigidbody2D.isKinematic = false;
      skeletonAnimation.Reset();
      // Subscribed right after Reset; every attack, jump and death effect of this class is
      // triggered from Spine animation events rather than from Update.
      skeletonAnimation.state.Event += HandleEvent;
      this.SetAnimation("idle", true);
      // Move1 is the entry case of every movement state machine below.
      path = MovePath.Move1;
      attackCount = 0;
      this.SetTimeScale(1);
      transform.localScale = Vector3.one;
    }
  }

  void Start()
  {
    getSkills();
    if (monsterHp)
    {
      // The bar starts hidden; the three boss routines switch it on the first time the boss
      // reaches its stop position.
      monsterHp.gameObject.SetActive(false);
    }
    if (skeletonAnimation)
    {
      skeletonAnimation.Reset();
      skeletonAnimation.state.Event += HandleEvent;
    }
  }

  /// <summary>
  /// Callback for named events inside Spine animations. Most combat effects happen here, timed to
  /// the frame of the animation: the frame logic only starts an animation, and this method deals
  /// damage, fires bullets or summons when the event named in that animation arrives. The same
  /// event name means different things depending on monstername and, for bosses, on currentskill.
  /// </summary>
  void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
  {
    switch (e.Data.name)
    {
      case "attack1":
        // attack1 is the summon event for most kinds: dragon02 fires a bullet, boss_death calls
        // CallMonsters(true), and every other monster calls CallMonsters(false); DoorLogic's door
        // skill plays attack1 to reach that last case.
        if (monstername == MonsterName.monster_dragon02)
        {
          // The bullet prefab is loaded from Resources on every event and spawned two units below
          // shootPos; its damage is currentskill.att rounded down, which DragonLogic sets when it
          // starts attack1.
          GameObject weapon = Resources.Load("Prefabs/Bullet/dragon01") as GameObject;
          Vector3 shootpos = new Vector3(shootPos.position.x, shootPos.position.y - 2f);
          GameObject init = Instantiate(weapon, shootpos, new Quaternion()) as GameObject;
          MonsterWeapon mw = init.GetComponent<MonsterWeapon>();
          mw.att = Mathf.FloorToInt(currentskill.att);
          // Registering the bullet in GameControl.monsterweapons lets the death boss clear it with
          // LoseHp(999) when that boss dies.
          GameControl.monsterweapons.Add(mw);
        }
        else if (monstername == MonsterName.boss_death)
        {
          //召唤小怪
          CallMonsters(true);
        }
        else
        {
          //召唤小怪
          CallMonsters(false);
        }

        break;
      case "run":
        // The "run" event shakes the camera, so any run animation carrying this event shakes the
        // screen while the monster walks.
        ThinksquirrelSoftware.Utilities.CameraShake.Shake(4, new Vector3(.6f, .7f, 0), Vector3.zero, .1f, 70f, .2f, 0f, true);
        break;
      case "magic":

        break;
      case "attack":
      case "attack01"://虎王
        // Melee kinds (cows 01/02, tigers 01/02) hurt the player ship directly with
        // infoupdate.att; the ranged kinds fire a bullet, the info.bullet + "ship" variant with
        // true once path is ARRIVE and the plain bullet with false before that.
        switch (monstername)
        {
          case MonsterName.monster_cow01:
          case MonsterName.monster_cow02:
          case MonsterName.monster_tiger01:
          case MonsterName.monster_tiger02:
            playership.LoseHp(infoupdate.att);
            break;
          case MonsterName.monster_robot01:
          case MonsterName.monster_crocodile01:
          case MonsterName.monster_bear01:
          case MonsterName.monster_cow03:
          case MonsterName.monster_crocodile02:
            // A bear reaches this with hp at or below zero only through checkHp, which queues
            // "bomb" then "attack" for it; the attack event then fires the SuperMoon spread, a
            // fire hit and the explosion death.
            if (monstername == MonsterName.monster_bear01 && hp <= 0)
            {
              SuperMoon();
              EffectManager.initPref(EffectEnum.E_Firehit, transform.position);
              Dead(DeadType.EXPLOSE);
            }
            else if (monstername == MonsterName.monster_robot01)
            {
              // The robot fires half-way through its current animation instead of on the event
              // frame; path is read when the delayed action runs, so a switch to ARRIVE in between
              // selects the ship bullet.
              StartCoroutine(WaitDo ((getAnimationLength (currentAnimation) / 2), () => {
                if (path == MovePath.ARRIVE)
                {
                  Attack (info.bullet + "ship", true);
                }
                else
                {
                  Attack (info.bullet, false);
                }

              }));
            }
            else
            {
              if (path == MovePath.ARRIVE)
              {
                Attack (info.bullet + "ship", true);
              }
              else
              {
                Attack (info.bullet, false);
              }
            }
            break;
          case MonsterName.monster_ship01:
            // On level 10 the ship uses the three-argument Attack overload with 19 as the extra
            // value; elsewhere it uses the two-argument one.
            if (GameManager.currentLevel == 10)
              this.Attack ("bomb01ship", false, 19);
            else
              this.Attack ("bomb01ship", false);
            break;
          case MonsterName.monster_ghost01:
            invincible = false;
            if (path == MovePath.ARRIVE)
            {
              Attack (info.bullet + "ship", true);
            }
            else
            {
              Attack (info.bullet, false);
            }
            break;
          default:
            this.Attack("bomb01", true);
            break;
        }

        if (monstername == MonsterName.monster_ghost01)
        {
          invincible = false;
        }
        else if (monstername == MonsterName.monster_robot01)
        {
          // Each robot attack event opens a six-second window without invincibility, after which
          // WaitDo turns it back on; the Move1 states are where the robot first becomes
          // invincible.
          invincible = false;
          StartCoroutine(WaitDo(6, () => {
            invincible = true;
          }));
        }

        break;
      case "attack8":
        // Charge hit of monster_wolf08: arriveAttackMethod plays attack8 after the charge reaches
        // x 11, and this event applies the damage, removes the bar and puts the monster in GOD
        // state.
        playership.LoseHp(infoupdate.att);
        if (monsterHp)
        {
          Destroy(monsterHp.gameObject);
        }

        this.state = RoleState.GOD;
        break;
      case "disappear":
        // Setting path to STOP makes NormalDown call Dead on the next frame; in NormalFly and
        // NormalFlghtUp STOP does nothing.
        hp = 0;
        path = MovePath.STOP;


        break;
      case "attack2":
      case "attack10":
      case "attack13":
      case "attack02":
        // The door boss reuses these events for two skills: with currentskill set to skill2 one
        // ice ball is fired; otherwise, as when SuperPao plays attack2 under skill1, a fire-ball
        // volley coroutine starts.
        if (monstername == MonsterName.monster_door01)
        {
          if (currentskill.skillName == "skill2")
          {
            SuperIceBall(Mathf.FloorToInt(currentskill.att));
          }
          else
          {
            StartCoroutine(SuperFireBall());
          }

        }
        else if (monstername == MonsterName.monster_dragon02)
        {
          // For the dragon only skill2 acts on these events, firing the three-way aimed shot; its
          // skill1 works through the attack1 event instead.
          if (currentskill.skillName == "skill2")
          {
            dragonAttact2(Mathf.FloorToInt(currentskill.att));
          }

        }
        else if (monstername == MonsterName.monster_wolf15)
        {
          // monster_wolf15 plays attack2 from arriveAttackMethod; at ARRIVE it fires one ship
          // bullet, before that the three-shot SmallFireBall burst.
          if (path == MovePath.ARRIVE)
          {
            Attack(info.bullet + "ship", true);
          }
          else
          {
            StartCoroutine(SmallFireBall());
          }
          
        }
        else if (monstername == MonsterName.boss_death)
        {
          // The death boss plays attack2 for skill2, which throws a sickle whose damage is
          // currentskill.att rounded down.
          if (currentskill.skillName == "skill2")
          {
            DeathBossAttack2(Mathf.FloorToInt(currentskill.att));
          }
          
        }
        else
        {
          if (path == MovePath.ARRIVE)
          {
            // monster_wolf16 is the one default kind that uses bomb01 at ARRIVE instead of its
            // ship bullet.
            if (monstername == MonsterName.monster_wolf16)
            {
              Attack("bomb01", true);
            }
            else
            {
              Attack(info.bullet + "ship", true);
            }

          }
          else
          {
            Attack(info.bullet, false);
          }
        }
        break;
      case "attack12"://狼放盾
        // The "attack12" event fires one bullet at ARRIVE; otherwise it fires a fan of three with
        // offsets (1, 0), (1, 0.35) and (1, -0.35), passed to the Vector3 overload of Attack.
        if (path == MovePath.ARRIVE)
        {
          Attack(info.bullet, true);
        }
        else
        {
          for (int i = 0; i < 3; i++)
          {
            Vector3 otherpos = Vector3.zero;
            if (i == 0)
            {
              otherpos = new Vector3(1, 0f);
            }
            if (i == 1)
            {
              otherpos = new Vector3(1f, .35f);
            }
            if (i == 2)
            {
              otherpos = new Vector3(1f, -.35f);
            }
            Attack(info.bullet, otherpos);
          }
        }

        break;
      //死神boss大招
      case "attack3":
        if (monstername == MonsterName.boss_death)
        {
          // Rounded with RoundToInt here, while the other boss skills use FloorToInt;
          // DeathBossAttack3 takes its bullet damage from currentskill.att.
          StartCoroutine(DeathBossAttack3(Mathf.RoundToInt(currentskill.att)));
        }
        break;
      case "attack03":
        //尼卡卡卡牙齿
        Attack("bomb01", head);
        break;
      case "balloon_dead01":
        // Played by checkHp's default death and by lost-balloon falls; at this event the body is
        // made dynamic again so it drops, with the fall sound.
        rigidbody2D.isKinematic = false;
        AudioSource.PlayClipAtPoint(SoundsManager.getByName("fall1"), transform.position);
        break;
      case "dead":
        // The dragon is left out because DragonLogic finishes it in its FALL state once it has
        // fallen below -11; every other monster dies here, with a smoke effect except for the
        // golden egg.
        if (monstername != MonsterName.monster_dragon02)
        {
          if (monstername != MonsterName.monster_goldenAgg01)
            EffectManager.initPref(EffectEnum.E_Smoke, transform.position);
          Dead(DeadType.FALLDEAD);
        }
        break;
      case "dead01":
        Dead(DeadType.FALLDEAD);
        break;
      case "jumpforce_up":
        // Both jump-force events turn gravity on and add an upward push: 450 for jumping up, 150
        // for jumping down.
        rigidbody2D.AddForce(new Vector2(0, 450));
        rigidbody2D.gravityScale = 1;
        break;
      case "jumpforce_down":
        rigidbody2D.AddForce(new Vector2(0, 150));
        rigidbody2D.gravityScale = 1;
        break;
      case "jump":
        SetAnimation("jump_02", false);
        AddAnimation("idle", true);
        break;
      case "jump1":
        SetAnimation("jump_02", false);
        AddAnimation("idle", true);
        // jump1 faces with a negative x scale and jump2 with a positive one; movetoTarget uses the
        // negative sign when the target lies at a larger x.
        this.transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * -1, this.transform.localScale.y, 1);
        break;
      case "jump2":
        SetAnimation("jump_02", false);
        AddAnimation("idle", true);
        this.transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x), this.transform.localScale.y, 1);
        break;

      // The ghost's invincibility follows its idle animations: idle clears it, idle2 sets it, and
      // GhostLogic switches the ghost into idle2 for five seconds at a time.
      case "idle":
        if (monstername == MonsterName.monster_ghost01)
        {
          invincible = false;
        }
        break;
      case "idle2":
        if (monstername == MonsterName.monster_ghost01)
        {
          invincible = true;
        }
        break;
    }
  }

  void OnDrawGizmos()
  {
    if (paths.Length > 0)
    {
      iTween.DrawLine(paths, Color.yellow);
      iTween.DrawPath(paths, Color.red);//箭头

    }
  }

  /// <summary>
  /// Per-frame driver: tick skill cooldowns, detect a finished animation, sense the ground, update
  /// the shadow and bar, then either fly straight to targetPos or run the state machine chosen by
  /// monstertype. The branches read the currentAnimation and grounded values set earlier in this
  /// method, so that order matters.
  /// </summary>
  void Update()
  {
    // Cooldowns tick only while path is not Null.
    if (path != MovePath.Null)
    {
      foreach (CD c in cds)
      {
        c.update();
      }
    }
    // Shared attack timer: NormalAttackMethod fires after 1 second, arriveAttackMethod after 2,
    // ShipMemberAttackMethod after 10, and each resets it to 0. Callers set it to 2 to allow an
    // arrival attack almost at once.
    skilltimeCounting += Time.deltaTime;
    if (monstername == MonsterName.monster_goldenAgg01 || monstername == MonsterName.monster_ghost01)
    {
      timeCountingFly += Time.deltaTime;
      timeCountingRandom -= Time.deltaTime;
    }
    if (skeletonAnimation)
    {
      // An empty track 0 means a non-looping animation ended with nothing queued. The object is
      // then destroyed, except the door boss in NORMAL mode, which freezes on its last frame with
      // timeScale 0; the return keeps the rest of Update off this object for the frame.
      if (skeletonAnimation.state.GetCurrent(0) == null)
      {
        if (monstername == MonsterName.monster_door01)
        {
          if (GameManager.gamemode == GameMode.NORMAL)
            skeletonAnimation.timeScale = 0;
          else
            DestroyImmediate(gameObject);

        }
        else
        {
          DestroyImmediate(gameObject);
        }
        return;
      }
      // currentAnimation is the name the logic compares to decide whether a monster is free to
      // start a skill.
      currentAnimation = skeletonAnimation.state.GetCurrent(0).animation.name;

    }

    // Line from the transform to the groundcheck child, tested only against the "Ground" layer;
    // shifting 1 by the layer index builds the mask.
    hit = Physics2D.Linecast(transform.position, groundcheck.position, 1 << LayerMask.NameToLayer("Ground"));
    // A RaycastHit2D converts to true only when the line hit a collider.
    grounded = hit;
    if (hit)
    {
      groundTag = hit.transform.tag;
    }
    else
    {
      // groundTag is cleared while airborne; the FALL states land only on ground tagged
      // "DownGround".
      groundTag = "";
    }

    // The door boss keeps its shadow on even off the ground.
    if (grounded || monstername == MonsterName.monster_door01)
    {
      shadow.enabled = true;
    }
    else
    {
      shadow.enabled = false;
    }

    if (monsterHp)
    {
      // The cast makes this a floating division even if both values are whole numbers: hp 30 of
      // maxHp 120 gives 0.25.
      monsterHp.SetSliderValue((float)hp / maxHp);
    }

    // While flytopos is set, the type logic is suspended and the monster glides to targetPos at
    // 2.2 units per second. Within 0.3 units it either dies with GOINSIDE, when its x scale has
    // shrunk below 0.45, or stops flying and resumes its state machine.
    if (flytopos)
    {
      if (Vector2.Distance(transform.position, targetPos) > 0.3f)
      {
        Vector3 dir = ((Vector3)targetPos - transform.position).normalized;
        transform.position += dir * 2.2f * Time.deltaTime;
      }
      else if (Mathf.Abs(transform.localScale.x) < 0.45f)
      {
        Dead(DeadType.GOINSIDE);
      }
      else
      {
        flytopos = false;
      }

    }
    else
    {
      // FLGHTDOWN shares NormalDown, whose ARRIVE state branches on monstertype to send it off to
      // the right.
      switch (monstertype)
      {
        case MonsterType.NORMALFLY:
          NormalFly();
          break;
        case MonsterType.NORMALDOWN:
          NormalDown();
          break;
        case MonsterType.SHIPMEMBER:
          ShipMemberAttack();
          break;
        case MonsterType.CAPTAIN:
          CaptainLogic();
          break;
        case MonsterType.FLGHTUP:
          NormalFlghtUp();
          break;
        case MonsterType.FLGHTDOWN:
          NormalDown();
          break;
        case MonsterType.DOOR:
          DoorLogic();
          break;
        case MonsterType.DRAGON:
          DragonLogic();
          break;
        case MonsterType.DEATH:
          DeathBossLogic();
          break;
      }
    }
  }

  void OnTriggerEnter2D(Collider2D c)
  {
    switch (c.tag)
    {
      case "Player":
      case "Player2p":

        break;
    }
  }

  //队长逻辑
  private void CaptainLogic()
  {
    // Only Move2 acts; checkHp switches path to FALL when hp runs out, so the gravity change
    // happens once and the switch matches nothing afterwards.
    switch (path)
    {
      case MovePath.Move2:
        this.transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * -1, this.transform.localScale.y, 1);
        if (checkHp())
        {
          //fall
          rigidbody2D.gravityScale = 1;
          rigidbody2D.isKinematic = false;
        }
        break;
    }
  }
  //飞船飞行攻击脚本
  private void ShipMemberAttack()
  {
    // Ship crew: in Move2 it faces larger x, attacks while idle, and leaves its parent on death.
    // checkHp moves it to FALL, where it drops under gravity and, on landing on DownGround, either
    // goes to STOP3 when its skeleton is stopped or plays dead_jump and parks in STOP.
    switch (path)
    {
      case MovePath.Move2:
        this.transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * -1, this.transform.localScale.y, 1);
        if (checkHp())
        {
          transform.parent = null;
        }
        else
        {
          if (currentAnimation == "idle")
          {
            ShipMemberAttackMethod();
          }
        }
        break;
      case MovePath.FALL:
        rigidbody2D.isKinematic = false;
        rigidbody2D.gravityScale = 1;
        if (monsterHp)
        {
          Destroy(monsterHp.gameObject);
        }
        if (grounded)
        {
          if (groundTag == "DownGround")
          {
            // A skeleton with time scale 0 counts as frozen: landing then goes to STOP3, the
            // ice-ground death, instead of the normal landing.
            if (skeletonAnimation.state.TimeScale == 0)
            {
              //从天而降进入积冰
              path = MovePath.STOP3;
            }
            else
            {
            if (monstername != MonsterName.monster_ghost01)
            {
              SetAnimation("dead_jump", false);
            }
              rigidbody2D.isKinematic = true;
              path = MovePath.STOP;
              AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.land131), transform.position);
            }
          }
        }
        break;
      case MovePath.STOP:

        break;
    }
  }

  /// <summary>
  /// Spawns the balloon named by balloonName at balloonPos and records it in balloonInit, which the
  /// Move2 states watch: once it becomes null the monster is treated as having lost its balloon. If
  /// no prefab is found nothing is spawned and balloonInit keeps its old value.
  /// </summary>
  private void initBalloon(BalloonType type)
  {
    GameObject bb = Global.foodielocation.getBalloonobj(balloonName);
    if (bb)
    {
      GameObject balloon = Instantiate(bb, balloonPos.position, new Quaternion()) as GameObject;
      Balloon bl = balloon.GetComponent<Balloon>();
      // A balloonscale of 0 keeps the prefab scale; any other value multiplies it.
      if (info.balloonscale != 0)
      {
        balloon.transform.localScale = balloon.transform.localScale * info.balloonscale;
      }
      balloonInit = bl;
      bl.btype = type;
      bl.mf = this;
      bl.speed = balloonSpeed;
      if (monstername != MonsterName.monster_goldenAgg01 && monstername != MonsterName.monster_ghost01)
      {
        DistanceJoint2D joint = balloon.AddComponent<DistanceJoint2D>();
        joint.connectedBody = rigidbody2D;
        // The joint ties the balloon to this body: ship balloons keep almost no gap (0.005),
        // others keep the distance they were spawned at, so the monster hangs where it was.
        if (type == BalloonType.SHIP)
        {
          joint.distance = 0.005f;
        }
        else
        {
          joint.distance = Vector2.Distance(balloonPos.position, transform.position);
        }
      }
      else
      {
        // The egg and the ghost get no joint; their balloon gets HideSkeleton(false) and its
        // collider disabled, so it takes no collisions.
        bl.HideSkeleton(false);
        Collider2D cc = bl.transform.GetComponent<Collider2D>();
        if (cc)
          cc.enabled = false;
      }
    }
  }



  /// <summary>
  /// Death check polled from the JUMP and Move2 states, false while hp is above zero. On the first
  /// call with hp at or below zero it tags the monster DEAD, releases the balloon, detaches, sets
  /// path to FALL (FALL_INSTANTLY for the bear), pays coins and points, picks death animations,
  /// kicks the body and clears its rope, root and fakers. Changing path stops those states from
  /// calling it again.
  /// </summary>
  private bool checkHp()
  {
    if (hp <= 0)
    {
      tag = "DEAD";
      if (balloonInit)
        balloonInit.fly();
      transform.parent = null;

      path = MovePath.FALL;

      if (monstername == MonsterName.monster_bear01)
      {
        path = MovePath.FALL_INSTANTLY;
      }
      else
      {
        path = MovePath.FALL;
      }

      // The ghost pays no coins or points on this path.
      if (gamecontrol && monstername != MonsterName.monster_ghost01)
      {
        checkCoin();
        UpdatePointvalue();

        // Points appear between the UI positions of pointInitTrans and the monster, using the
        // value UpdatePointvalue just refreshed.
        gamecontrol.InitPoint(GameManager.WorldToUI(pointInitTrans.position), GameManager.WorldToUI(transform.position), Color.white, pointvalue
          , false, joycontrol);
      }

      AudioSource.PlayClipAtPoint(SoundsManager.getByName("fall1"), transform.position);
      switch (monstername)
      {
        case MonsterName.boss_airship01:
          SetAnimation("dead01", false);
          AddAnimation("dead_fall", true);
          break;
        case MonsterName.monster_bear01:
          // A bear not killed by an explosion, a black hole or the robot plays bomb then attack;
          // the attack event in HandleEvent then performs its self-explosion. Otherwise it only
          // falls with a fire hit.
          if (deadtype != DeadType.EXPLOSE && deadtype != DeadType.BLACKHOLE && deadtype != DeadType.KILLByAIROBOT)
          {
            SetAnimation("bomb", false);
            AddAnimation("attack", false);
          }
          else
          {
            SetAnimation("dead_fall", false);
            EffectManager.initPref(EffectEnum.E_Firehit, transform.position);
          }
          break;
        case MonsterName.monster_goldenAgg01:
          SetAnimation("dead", false);
          break;
        case MonsterName.monster_ghost01:
          SetAnimation("dead01", false);
          break;
        default:
          SetAnimation("balloon_dead01", false);
          AddAnimation("dead_fall", true);
          break;
      }
      // Sideways kick of 100 with the sign of the x scale (a negative scale pushes toward smaller
      // x) plus 400 upward.
      rigidbody2D.AddForce(new Vector2(transform.localScale.x < 0 ? -100 : 100, 400));

      if (ropebear)
      {
        transform.parent = null;
        Destroy(ropebear);
      }
      if (root)
      {
        Destroy(root);
      }
      // Followers in fakers get hp 0 and the list is cleared, so they go down with this monster.
      foreach (MonsterFather f in fakers)
      {
        if (f)
        {
          f.hp = 0;
        }
      }
      fakers.Clear();
      return true;
    }
    return false;
  }

  /// <summary>
  /// Pays the kill reward at most once, and nothing in AIFLGHT mode. info.gold holds "min,max";
  /// Random.Range on ints excludes the upper bound, hence the +1, so "3,5" yields 3, 4 or 5, plus
  /// one with coinBuff. A value without a comma pays nothing. The golden egg pays att instead. Both
  /// add to the saved account coin total and play the coin sound.
  /// </summary>
  private void checkCoin()
  {
    if (!hadCheckCoin)
    {
      hadCheckCoin = true;
      if (GameManager.gamemode != GameMode.AIFLGHT)
      {
        if (monstername != MonsterName.monster_goldenAgg01 && info.gold != null)
        {
          //初始化金币
          string[] coin = info.gold.Split(new char[] { ',' });
          if (coin != null && coin.Length > 1)
          {
            int num = UnityEngine.Random.Range(int.Parse(coin[0]), int.Parse(coin[1]) + 1);
            if (GameManager.coinBuff)
            {
              num++;
            }
            gamecontrol.GetCoin(num, transform.position);
            Global.savedata.account.coin += num;
            AudioSource.PlayClipAtPoint(SoundsManager.getByName("getcoin"), transform.position);
          }

        }
        else if (monstername == MonsterName.monster_goldenAgg01)
        {
          int num = att;
          if (GameManager.coinBuff)
          {
            num++;
          }
          gamecontrol.GetCoin(num, transform.position, true);
          Global.savedata.account.coin += num;
          AudioSource.PlayClipAtPoint(SoundsManager.getByName("getcoin"), transform.position);
        }

      }
    }
  }



  //最为普通的逻辑 普通飞行怪
  private void NormalFly()
  {
    // Rising balloon flyer: enter (Move1), optionally jump (JUMP), rise under a balloon (Move2),
    // pass y 3.5 and walk to the arrival spot (ARRIVE), with FALL, STOP2, STOP3 and EXPLOSIONSELF
    // for the deaths. Nothing runs while needPos is empty, which keeps the needPos[0] reads valid.
    if (needPos.Count > 0)
    {
      switch (path)
      {
        case MovePath.Move1:
          // The egg and the ghost skip the walk: they appear at x -5 and a random y from 1 to 5,
          // get a balloon of type NONE and start Move2 at once; the ghost also gets its first 2 to
          // 6 second idle timer.
          if (monstername == MonsterName.monster_goldenAgg01 || monstername == MonsterName.monster_ghost01)
          {
            initBalloon(BalloonType.NONE);
            rigidbody2D.isKinematic = false;
            rigidbody2D.gravityScale = 1.5f;
            transform.position = new Vector3(-5, UnityEngine.Random.Range(1f, 5f));
            transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * -1, this.transform.localScale.y, 1);
            path = MovePath.Move2;
            if (monstername == MonsterName.monster_ghost01)
            {
              timeCountingRandom = UnityEngine.Random.Range(2f, 6f);
            }
            return;
          }


          // Set before initBalloon reads balloonName, so the robot rises under the god balloon and
          // starts invincible.
          if (monstername == MonsterName.monster_robot01)
          {
            invincible = true;
            balloonName = "Balloon_god01";
          }
          if (grounded)
          {

            // Walks horizontally, since its own y is passed, until it is within 0.1 of
            // needPos[0].x.
            if (movetoTarget(new Vector3(needPos[0].x, transform.position.y)))
            {


              if (GameManager.gamemode == GameMode.INFINITE2P)
              {
                // Range(0, 100) <= 50 holds for 51 of its 100 values, so in two-player mode the
                // monster turns to the positive side and sets p2 about half the time while player
                // two lives, and always when player one is dead.
                if ((UnityEngine.Random.Range(0, 100) <= 50 && GameManager.playerState2p != RoleState.DEAD) || GameManager.playerState == RoleState.DEAD)
                {
                  transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * 1, this.transform.localScale.y, 1);
                  p2 = true;

                }
                else
                {
                  transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * -1, this.transform.localScale.y, 1);
                }
              }
              else
              {
                transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * -1, this.transform.localScale.y, 1);
              }

              // From here on the box collider is a trigger.
              GetComponent<BoxCollider2D>().isTrigger = true;
              if (canJump)
              {
                SetAnimation("jump_up", false);
                AddAnimation("idle", true);
                path = MovePath.JUMP;
              }
              else
              {
                initBalloon(BalloonType.NORMAL);
                path = MovePath.Move2;
                rigidbody2D.gravityScale = 1;
                SetAnimation("idle", true);
              }

            }

          }


          break;
        case MovePath.JUMP:
          if (!checkHp())
          {
            // The threshold is drawn anew each frame, so the balloon appears somewhere between y
            // -2 and -1 on the way up.
            if (transform.position.y > UnityEngine.Random.Range(-2f, -1f))
            {
              initBalloon(BalloonType.NORMAL);
              path = MovePath.Move2;

            }
          }

          break;
        case MovePath.Move2:

          // A null balloonInit means the balloon was destroyed or never spawned. The bear runs
          // checkHp with hp forced to 0 and then waits in EXPLOSIONSELF for its explosion; other
          // kinds except egg and ghost fall with an upward pop of 200. Coins go through checkCoin,
          // then points are shown.
          if (balloonInit == null)
          {
            tag = "DEAD";
            hp = 0;
            if (monstername == MonsterName.monster_bear01)
            {
              checkHp();
              path = MovePath.EXPLOSIONSELF;
            }
            else if (monstername != MonsterName.monster_goldenAgg01 && monstername != MonsterName.monster_ghost01)
            {
              path = MovePath.FALL;
              SetAnimation("balloon_dead01", false);
              AddAnimation("dead_fall", true);
              rigidbody2D.AddForce(new Vector2(0, 200));
            }
            checkCoin();
            if (gamecontrol)
            {
              UpdatePointvalue();
              gamecontrol.InitPoint(GameManager.WorldToUI(pointInitTrans.position), GameManager.WorldToUI(transform.position), Color.white
                , pointvalue, false, joycontrol);
            }
          }
          else
          {
            // Above y 3.5 the balloon is sent off, the monster joins the danger list and gets its
            // arrival spot from gamecontrol. The golden egg returns before this, so it never
            // arrives.
            if (transform.position.y > 3.5f)
            {
              if (monstername == MonsterName.monster_goldenAgg01)
              {
                return;
              }
              balloonInit.BalloonGo();
              path = MovePath.ARRIVE;
              gamecontrol.AddDangerMonster(this);
              targetPos = gamecontrol.getArrivePos(this);
            }
            else
            {
              if (checkHp())
              {
                return;
              }
              else
              {
                // Scene effects are found by their instance names: while a slow-down effect exists
                // the monster is frozen, and a big dark hole pulls it with (5, 0). Both lookups
                // run every frame.
                if (GameObject.Find("E_SlowDown(Clone)") != null)
                {
                  StartCoroutine(Froze(JoyControl.NONE));
                }
                if (GameObject.Find("E_DarkHoleBig(Clone)") != null)
                {
                  Bigsorption(new Vector2(5f, 0), JoyControl.NONE);
                }
                NormalAttackMethod();
                if (monstername == MonsterName.monster_goldenAgg01)
                {
                  GlodEggLogic();
                }
                else if (monstername == MonsterName.monster_ghost01)
                {
                  GhostLogic();
                }
              }
            }
          }
          break;
        // Move3 is the rise-only variant: no balloon or hp checks, only the 3.5 height switch to
        // ARRIVE.
        case MovePath.Move3:
          //1,先上升，升到一定高度瞬移
          if (transform.position.y > 3.5)
          {
            balloonInit.BalloonGo();
            path = MovePath.ARRIVE;
            gamecontrol.AddDangerMonster(this);
            targetPos = gamecontrol.getArrivePos(this);
          }
          break;
        case MovePath.ARRIVE:
          // Detaches and removes the bar; with hp gone it goes to STOP2, which kills it on the
          // next frame with a smoke effect and removes it from the danger list.
          transform.parent = null;
          if (monsterHp)
          {
            Destroy(monsterHp.gameObject);
          }
          if (hp <= 0)
          {
            if (monstername != MonsterName.monster_ghost01)
            {
              SetAnimation("dead_jump", false);
            }
            path = MovePath.STOP2;
          }
          if (grounded)
          {
            rigidbody2D.gravityScale = 0;

            // Target y is set to the current y so the walk stays horizontal. dir is shared with
            // movetoTarget, which overwrites it, and is only recomputed here when it is zero.
            targetPos = new Vector2(targetPos.x, transform.position.y);
            if (dir == Vector2.zero)
            {
              dir = (targetPos - (Vector2)transform.position).normalized;
            }
            //人物朝向
            if (targetPos.x > transform.position.x)
            {
              transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * -1, this.transform.localScale.y, 1);

            }
            else
            {
              transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x), this.transform.localScale.y, 1);

            }

            // Walks at 2 units per second while farther than 0.2 and not kinematic; on arrival it
            // becomes kinematic, which keeps it in the idle branch on later frames.
            if (Vector2.Distance(transform.position, targetPos) > 0.2f && !rigidbody2D.isKinematic)
            {
              //移动
              rigidbody2D.isKinematic = true;
              rigidbody2D.isKinematic = false;
              transform.position += (Vector3)dir * 2f * Time.deltaTime;
              if (monstername == MonsterName.monster_goldenAgg01 && monstername != MonsterName.monster_ghost01)
              {
                SetAnimation("idle", true);
              }
              else
              {
                SetAnimation("run", true);
              }
            }
            else
            {
              rigidbody2D.isKinematic = true;
              SetAnimation("idle", true);
              //朝向玩家
              transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x), this.transform.localScale.y, 1);
            }

          }

          break;
        case MovePath.FALL:
          if (monsterHp)
          {
            Destroy(monsterHp.gameObject);
          }
          // Landing on DownGround: a frozen skeleton goes to STOP3, the ice death; otherwise
          // dead_jump plays, the body becomes kinematic and path stops at STOP, which does nothing
          // in this routine.
          if (grounded)
          {
            if (groundTag == "DownGround")
            {
              if (skeletonAnimation.state.TimeScale == 0)
              {
                //从天而降进入积冰
                path = MovePath.STOP3;
              }
              else
              {
                if (monstername != MonsterName.monster_ghost01)
                {
                  SetAnimation("dead_jump", false);
                }
                rigidbody2D.isKinematic = true;
                path = MovePath.STOP;
                AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.land131), transform.position);
              }

            }
          }
          break;
        case MovePath.STOP:

          break;
        case MovePath.STOP2:
          Dead(DeadType.FALLDEAD);
          EffectManager.initPref(EffectEnum.E_Smoke, transform.position);
          gamecontrol.RemoveDangerMonster(Initnum, queueNum);
          break;
        case MovePath.STOP3:
          // Child particle systems are switched off before the ice-ground death so they do not
          // linger.
          ParticleSystem[] ps = GetComponentsInChildren<ParticleSystem>();
          foreach (ParticleSystem p in ps)
          {
            p.gameObject.SetActive(false);
          }
          Dead(DeadType.FALLDEAD);
          EffectManager.initPref(EffectEnum.E_IceGround, transform.position);
          gamecontrol.RemoveDangerMonster(Initnum, queueNum);
          break;
        case MovePath.EXPLOSIONSELF:
          if (monsterHp)
          {
            Destroy(monsterHp.gameObject);
          }
          // EXPLOSIONSELF only pins the bear in place; its death comes from the "attack" event
          // queued by checkHp.
          if (!rigidbody2D.isKinematic)
            rigidbody2D.isKinematic = true;
          break;
      }
    }
  }

  /// <summary>
  /// Steps toward targetPos at speed units per second and returns true once within 0.1. The
  /// direction is the full 2D vector, so callers pass their own y to move horizontally; speed 3 at
  /// 0.02 s per frame moves 0.06 per frame. It also faces the target (negative x scale toward
  /// larger x), plays run except for wolf05, egg and ghost, and leaves the direction in dir.
  /// </summary>
  public bool movetoTarget(Vector2 targetPos)
  {
    dir = (targetPos - (Vector2)transform.position).normalized;
    float move = speed * 1f;
    if (monstername != MonsterName.monster_wolf05)
    {
      if (targetPos.x > transform.position.x)
      {
        transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * -1, this.transform.localScale.y, 1);

      }
      else
      {
        transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x), this.transform.localScale.y, 1);

      }
    }
    if (Vector2.Distance(transform.position, targetPos) >= 0.1f)
    {
      transform.position += (Vector3)dir * move * Time.deltaTime;
      if (monstername != MonsterName.monster_wolf05 && monstername != MonsterName.monster_goldenAgg01 && monstername != MonsterName.monster_ghost01)
      {
        SetAnimation("run", true);
      }
      return false;

    }
    return true;
  }

  //最为普通的下降逻辑 普通往下跳 为地面怪 和 骨鸡
  private void NormalDown()
  {
    // Sinking counterpart of NormalFly: walk to needPos[0].x, jump or drop, sink under a balloon,
    // pass y -3 and land at y -3.8 near the ship. FLGHTDOWN monsters instead walk off to the right
    // in ARRIVE. Nothing runs while needPos is empty.
    if (needPos.Count > 0)
    {
      switch (path)
      {
        case MovePath.Move1:
          // monster_wolf05 skips the walk: it hangs from a ship balloon as its child, in GOD
          // state, and starts Move2 at once; the SHIP balloon type gives the near-zero joint
          // length.
          if (monstername == MonsterName.monster_wolf05)
          {
            rigidbody2D.gravityScale = 1.5f;
            path = MovePath.Move2;
            rigidbody2D.isKinematic = false;
            balloonName = "Balloon_ship";
            initBalloon(BalloonType.SHIP);
            transform.parent = balloonInit.transform;
            state = RoleState.GOD;
            return;
          }
          else if (monstername == MonsterName.monster_goldenAgg01 || monstername == MonsterName.monster_ghost01)
          {
            initBalloon(BalloonType.NONE);
            rigidbody2D.isKinematic = false;
            rigidbody2D.gravityScale = 1.5f;
            transform.position = new Vector3(-4, UnityEngine.Random.Range(1f, 4f));
            transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * -1, this.transform.localScale.y, 1);
            path = MovePath.Move2;
            SetAnimation("idle", true);
            if (monstername == MonsterName.monster_ghost01)
            {
              // Integer Range excludes the upper bound, so this ghost timer is 2, 3, 4 or 5
              // seconds, unlike the float 2 to 6 used in the other routines.
              timeCountingRandom = UnityEngine.Random.Range(2, 6);
            }
            return;
          }

          if (monstername == MonsterName.monster_robot01)
          {
            invincible = true;
            balloonName = "Balloon_god01";
          }
          if (grounded)
          {
            // On the ground gravity is switched off and vertical speed zeroed, and a monster that
            // has passed needPos[0].x is snapped back to it.
            if (rigidbody2D.gravityScale != 0)
            {
              rigidbody2D.gravityScale = 0;
              rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, 0);
            }
            if (transform.position.x > needPos[0].x)
            {
              transform.position = new Vector3(needPos[0].x, transform.position.y);
            }
          }
          else
          {
            rigidbody2D.gravityScale = 1;
          }
          if (movetoTarget(new Vector3(needPos[0].x, transform.position.y)))
          {
            transform.position = new Vector3(needPos[0].x, transform.position.y);
            GetComponent<Collider2D>().isTrigger = true;
            if (GameManager.gamemode == GameMode.INFINITE2P)
            {
              if ((UnityEngine.Random.Range(0, 100) <= 50 && GameManager.playerState2p != RoleState.DEAD) || GameManager.playerState == RoleState.DEAD)
              {
                transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * 1, this.transform.localScale.y, 1);
                p2 = true;

              }
              else
              {
                transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * -1, this.transform.localScale.y, 1);
              }
            }
            else
            {

              transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * -1, this.transform.localScale.y, 1);
            }

            if (canJump)
            {
              SetAnimation("jump_down", false);
              AddAnimation("idle", true);
              path = MovePath.JUMP;
              // JUMP ends once the monster falls below randomTime, so this picks a drop height
              // between 1 and 2, or 2 to 2.5 for tribble bullets.
              randomTime = UnityEngine.Random.Range(1f, 2f);
              rigidbody2D.isKinematic = false;

              if (info.bullet == "tribble")
              {
                randomTime = UnityEngine.Random.Range(2f, 2.5f);
              }
            }
            else
            {
              initBalloon(BalloonType.FALL);
              rigidbody2D.gravityScale = 1.5f;
              path = MovePath.Move2;
              rigidbody2D.isKinematic = false;
              SetAnimation("idle", true);
            }

            if (gamecontrol)
            {
              // Counted once per monster, since path leaves Move1 in the same branch.
              gamecontrol.progressMonsterCount++;
            }
          }

          break;
        case MovePath.JUMP:

          if (!checkHp())
          {
            if (transform.position.y < randomTime)
            {
              path = MovePath.Move2;
              if (info.bullet == "tribble")
              {
                Tribble();
              }

              initBalloon(BalloonType.FALL);
              rigidbody2D.isKinematic = false;
            }
          }
          break;
        case MovePath.JUMPWATER:

          if (!checkHp())
          {
            if (transform.position.y < 3f)
            {
              initBalloon(BalloonType.FALL);
              path = MovePath.Move2;
            }
          }
          break;
        case MovePath.Move2:

          // The ghost is excluded from the lost-balloon branch in this routine.
          if (balloonInit == null && (monstername != MonsterName.monster_ghost01))
          {
            tag = "DEAD";
            hp = 0;
            if (monstername == MonsterName.monster_bear01)
            {
              checkHp();
              path = MovePath.EXPLOSIONSELF;
            }
            else if (monstername != MonsterName.monster_goldenAgg01 && monstername != MonsterName.monster_ghost01)
            {
              path = MovePath.FALL;
              SetAnimation("balloon_dead01", false);
              AddAnimation("dead_fall", true);
              rigidbody2D.AddForce(new Vector2(0, 400));
            }
            //删除跟随的怪的hp
            foreach (MonsterFather f in fakers)
            {
              if (f)
              {
                f.hp = 0;
              }
            }
            fakers.Clear();
            checkCoin();
            if (gamecontrol)
            {
              UpdatePointvalue();
              gamecontrol.InitPoint(GameManager.WorldToUI(pointInitTrans.position), GameManager.WorldToUI(transform.position), Color.white
                , pointvalue, false, joycontrol);
            }
          }
          else
          {
            //x轴移动
            if (transform.position.y < -3f)
            {
              // The golden egg stops advancing its state once below -3.
              if (monstername == MonsterName.monster_goldenAgg01)
              {
                return;
              }
              // The balloon leaves and the monster is sent to land at (x + 0.1, -3.8);
              // skilltimeCounting 2 makes the first arrival attack ready one frame later, since
              // the test is > 2. A ghost still in idle2 is switched to idle, which clears its
              // invincibility through the idle event.
              balloonInit.BalloonGo();
              path = MovePath.ARRIVE;
              gamecontrol.AddDangerMonster(this);
              targetPos = new Vector2(transform.position.x + 0.1f, -3.8f);
              skilltimeCounting = 2;
              if (monstername == MonsterName.monster_ghost01 && currentAnimation == "idle2")
              {
                SetAnimation("idle", true);
              }
            }
            else
            {
              if (checkHp())
              {
                return;
              }
              else
              {

                if (GameObject.Find("E_SlowDown(Clone)") != null)
                {
                  StartCoroutine(Froze(JoyControl.NONE));
                }
                // The switch has only a default case, so every type uses NormalAttackMethod here.
                MonsterType monsterPathType = monstertype;
                switch (monsterPathType)
                {
                  default:
                    NormalAttackMethod();
                    break;
                }
                if (monstername == MonsterName.monster_goldenAgg01)
                {
                  GlodEggLogic();
                }
                else if (monstername == MonsterName.monster_ghost01)
                {
                  GhostLogic();
                }
              }
            }
          }

          break;
        case MovePath.Move3:
          //1,先下降，降到一定高度瞬移
          if (transform.position.y < -3f)
          {
            if (monstername == MonsterName.monster_goldenAgg01)
            {
              return;
            }
            balloonInit.BalloonGo();
            path = MovePath.ARRIVE;
            gamecontrol.AddDangerMonster(this);
            targetPos = new Vector2(transform.position.x + 0.1f, -3.8f);
            skilltimeCounting = 2;
          }
          break;
        case MovePath.ARRIVE:
          // With hp gone it falls with an impulse of (-10, 7) and a small spin, its bar removed;
          // STOP2 then drops it from the danger list and kills it only if it is already below y
          // -7.
          if (hp <= 0)
          {
            path = MovePath.STOP2;
            if (monstername != MonsterName.monster_ghost01)
            {
              SetAnimation("dead_fall", true);
            }
            rigidbody2D.isKinematic = false;
            rigidbody2D.gravityScale = 1;
            rigidbody2D.AddForce(new Vector2(-1, 0.7f) * 10, ForceMode2D.Impulse);
            rigidbody2D.AddTorque(1);
            if (monsterHp)
            {
              Destroy(monsterHp.gameObject);
            }
            return;
          }
          // FLGHTDOWN monsters walk right at 2 units per second toward x 1000 once grounded
          // (wolf05 and the ghost need no ground); reaching or passing it sets GOD and STOP3, the
          // ice-ground death.
          if (monstertype == MonsterType.FLGHTDOWN)
          {
            if (grounded || monstername == MonsterName.monster_wolf05 || monstername == MonsterName.monster_ghost01)
            {
              rigidbody2D.gravityScale = 0;



              targetPos = new Vector2(1000, transform.position.y);

              if (dir == Vector2.zero)
              {
                dir = (targetPos - (Vector2)transform.position).normalized;

              }
              //人物朝向
              if (targetPos.x > transform.position.x)
              {
                transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * -1, this.transform.localScale.y, 1);
              }
              else
              {
                transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x), this.transform.localScale.y, 1);

              }
              rigidbody2D.isKinematic = true;

              if (Vector2.Distance(transform.position, targetPos) > 0.5f
                && !((dir.x > 0 && transform.position.x > targetPos.x) || (dir.x < 0 && transform.position.x < targetPos.x)))
              {
                //移动

                transform.position += (Vector3)dir * 2f * Time.deltaTime;
                if (monstername != MonsterName.monster_goldenAgg01 && monstername != MonsterName.monster_ghost01)
                {
                  SetAnimation("run", true);
                }
              }
              else
              {
                state = RoleState.GOD;
                if (Mathf.Abs(targetPos.y - transform.position.y) > 0.1f)
                {
                  dir = Vector2.zero;
                }
                transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * -1, this.transform.localScale.y, 1);
                path = MovePath.STOP3;
              }
            }
          }
          else
          {
            // After the game is over, monsters walk away to the right; wolf05 moves by retargeting
            // its balloon, since it rides it.
            if (GameManager.gameproduce == GameProduce.OVER)
            {
              if (grounded || monstername == MonsterName.monster_wolf05)
              {
                rigidbody2D.gravityScale = 0;
                rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, 0);
              }
              if (monstername == MonsterName.monster_wolf05)
              {
                balloonInit.targetpos = new Vector2(1000, balloonInit.transform.position.y);
              }
              else
              {
                movetoTarget(new Vector2(1000, transform.position.y));
              }
            }
            else
            {
              if (grounded || monstername == MonsterName.monster_wolf05)
              {
                // On level 0 arrived monsters just stop. Elsewhere they walk horizontally to the
                // arrival x and then attack; wolf08, cow01 and tiger01 go straight to
                // arriveAttackMethod, which moves them to x 11 itself.
                if (GameManager.currentLevel == 0)
                {
                  rigidbody2D.gravityScale = 0;
                  rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, 0);
                }
                else
                {
                  rigidbody2D.gravityScale = 0;
                  rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, 0);
                  if (playership)
                  {
                    targetPos = new Vector2(targetPos.x, transform.position.y);

                    if (monstername == MonsterName.monster_wolf08 || monstername == MonsterName.monster_cow01 || monstername == MonsterName.monster_tiger01 || movetoTarget(targetPos))
                    {
                      arriveAttackMethod();
                    }
                  }
                  else
                  {
                    // The ship is looked up by the object name "playership" when missing; attacks
                    // start from the next frame.
                    playership = GameObject.Find("playership").GetComponent<PlayerShip>();
                  }
                }
              }
              else
              {
                // In the air gravity is restored; a ghost also gets a dynamic body back so it can
                // fall.
                if (monstername == MonsterName.monster_ghost01)
                {
                  if (rigidbody2D.isKinematic)
                  {
                    rigidbody2D.isKinematic = false;
                  }
                }
                rigidbody2D.gravityScale = 1;
              }
            }
          }

          break;
        case MovePath.FALL:
          if (monsterHp)
          {
            Destroy(monsterHp.gameObject);
          }
          if (grounded)
          {
            if (groundTag == "DownGround")
            {
              if (skeletonAnimation.state.TimeScale == 0)
              {
                //从天而降进入积冰
                path = MovePath.STOP3;
              }
              else
              {
                if (monstername != MonsterName.monster_ghost01)
                {
                  SetAnimation("dead_jump", false);
                }
                rigidbody2D.isKinematic = true;
                // Landed deaths park in STOPDONOTHING here; unlike NormalFly, STOP in this routine
                // kills the monster.
                path = MovePath.STOPDONOTHING;
                AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.land131), transform.position);
              }
            }
          }
          break;
        case MovePath.STOPDONOTHING:

          break;
        case MovePath.STOP:
          Dead(DeadType.FALLDEAD);
          gamecontrol.RemoveDangerMonster(Initnum, queueNum);
          break;
        case MovePath.STOP2:
          path = MovePath.STOPDONOTHING;
          gamecontrol.RemoveDangerMonster(Initnum, queueNum);
          if(transform.position.y < -7f)
          Dead(DeadType.FALLDEAD);
          break;
        case MovePath.STOP3:
          ParticleSystem[] ps = GetComponentsInChildren<ParticleSystem>();
          foreach (ParticleSystem p in ps)
          {
            p.gameObject.SetActive(false);
          }
          Dead(DeadType.FALLDEAD);
          EffectManager.initPref(EffectEnum.E_IceGround, transform.position);
          gamecontrol.RemoveDangerMonster(Initnum, queueNum);
          break;
        case MovePath.EXPLOSIONSELF:
          if (monsterHp)
          {
            Destroy(monsterHp.gameObject);
          }
          if (!rigidbody2D.isKinematic)
            rigidbody2D.isKinematic = true;
          break;
      }
    }
  }


  /// <summary>
  /// Upward variant: the monster pushes itself up under its balloon, passes y 3.8, then walks to
  /// gamecontrol.initPos, where STOP3 ends it with a BLACKHOLE death.
  /// </summary>
  private void NormalFlghtUp()
  {
    if (needPos.Count > 0)
    {
      switch (path)
      {
        case MovePath.Move1:
          if (monstername == MonsterName.monster_goldenAgg01 || monstername == MonsterName.monster_ghost01)
          {
            initBalloon(BalloonType.NONE);
            rigidbody2D.isKinematic = false;
            rigidbody2D.gravityScale = 1.5f;
            transform.position = new Vector3(-5, UnityEngine.Random.Range(1f, 5f));
            transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * -1, this.transform.localScale.y, 1);
            path = MovePath.Move2;
            if (monstername == MonsterName.monster_ghost01)
            {
              timeCountingRandom = UnityEngine.Random.Range(2f, 6f);
            }
            return;
          }

          if (monstername == MonsterName.monster_robot01)
          {
            invincible = true;
            balloonName = "Balloon_god01";
          }
          if (grounded)
          {
            if (movetoTarget(new Vector3(needPos[0].x, transform.position.y)))
            {
              transform.position = new Vector3(needPos[0].x, transform.position.y);
              GetComponent<Collider2D>().isTrigger = true;
              // In the two flight modes the monster faces the positive side and sets p2 every
              // time, instead of the random pick of the two-player mode.
              if (GameManager.gamemode == GameMode.AIFLGHT || GameManager.gamemode == GameMode.LOCALFLGHT)
              {
                transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * 1, this.transform.localScale.y, 1);
                p2 = true;
              }
              if (canJump)
              {
                SetAnimation("jump_down", false);
                AddAnimation("idle", true);
                path = MovePath.JUMP;
                randomTime = UnityEngine.Random.Range(1f, 2f);

                if (info.bullet == "tribble")
                {
                  randomTime = UnityEngine.Random.Range(2f, 2.5f);
                }
              }
              else
              {
                initBalloon(BalloonType.NORMAL);
                rigidbody2D.gravityScale = 1.5f;
                rigidbody2D.isKinematic = false;
                path = MovePath.Move2;
                SetAnimation("idle", true);
              }

              if (gamecontrol)
              {
                gamecontrol.progressMonsterCount++;
              }
            }

          }
          break;
        case MovePath.JUMP:

          if (!checkHp())
          {
            if (transform.position.y < randomTime)
            {
              path = MovePath.Move2;
              if (info.bullet == "tribble")
              {
                Tribble();
              }

              initBalloon(BalloonType.NORMAL);
              rigidbody2D.isKinematic = false;
            }
          }

          break;
        case MovePath.JUMPWATER:

          if (!checkHp())
          {
            if (transform.position.y < 3f)
            {
              initBalloon(BalloonType.NORMAL);
              path = MovePath.Move2;
            }
          }
          break;
        case MovePath.Move2:
          // Rise speed is half the balloon speed, cut further by the global slow flags:
          // balloonSpeed 2 gives 1 unit per second, 0.5 with SpeedDown and 0.8 with
          // SpeedDownSmall.
          float speedbusiness = balloonSpeed / 2;
          if (balloonInit == null)
          {
            // checkEnergy is called only in this lost-balloon branch.
            checkEnergy();
            tag = "DEAD";
            hp = 0;
            if (monstername == MonsterName.monster_bear01)
            {
              checkHp();
              path = MovePath.EXPLOSIONSELF;
            }
            else if (monstername != MonsterName.monster_goldenAgg01 && monstername != MonsterName.monster_ghost01)
            {
              path = MovePath.FALL;
              SetAnimation("balloon_dead01", false);
              AddAnimation("dead_fall", true);
              rigidbody2D.AddForce(new Vector2(0, 400));
            }
            //删除跟随的怪的hp
            foreach (MonsterFather f in fakers)
            {
              if (f)
              {
                f.hp = 0;
              }
            }
            fakers.Clear();
            checkCoin();
            if (gamecontrol)
            {
              UpdatePointvalue();
              gamecontrol.InitPoint(GameManager.WorldToUI(pointInitTrans.position), GameManager.WorldToUI(transform.position), Color.white
                , pointvalue, false, joycontrol);
            }
          }

          else
          {
            //x轴移动
            if (transform.position.y > 3.8f)
            {
              if (monstername == MonsterName.monster_goldenAgg01)
              {
                return;
              }

              balloonInit.BalloonGo();
              path = MovePath.ARRIVE;
              gamecontrol.AddDangerMonster(this);
              targetPos = gamecontrol.getArrivePos(this);
              // The spot returned by getArrivePos is replaced by gamecontrol.initPos, so upward
              // flyers all head to the same point.
              targetPos = new Vector2(gamecontrol.initPos.position.x, gamecontrol.initPos.position.y);
            }
            else
            {
              if (checkHp())
              {
                // When checkHp first reports death it has already switched path to FALL, so this
                // upward push of 100 is applied once.
                rigidbody2D.AddForce(new Vector2(0, 100));
              }
              else
              {
                if (GameObject.Find("E_SlowDown(Clone)") != null)
                {
                  StartCoroutine(Froze(JoyControl.NONE));
                }
                if (GameManager.SpeedDown)
                {
                  speedbusiness = speedbusiness * 0.5f;
                }
                else if (GameManager.SpeedDownSmall)
                {
                  speedbusiness = speedbusiness * 0.8f;
                }
                transform.position += Vector3.up * speedbusiness * Time.deltaTime;
                MonsterType monsterPathType = monstertype;
                switch (monsterPathType)
                {

                  default:
                    NormalAttackMethod();
                    break;
                }
                if (monstername == MonsterName.monster_goldenAgg01)
                {
                  GlodEggLogic();
                }
                else if (monstername == MonsterName.monster_ghost01)
                {
                  GhostLogic();
                }

              }
            }

          }
          break;
        case MovePath.Move3:
          if (transform.position.y < -3f)
          {
            balloonInit.BalloonGo();
            path = MovePath.ARRIVE;
            gamecontrol.AddDangerMonster(this);
            targetPos = gamecontrol.getArrivePos(this);
          }
          break;
        case MovePath.ARRIVE:
          transform.parent = null;
          if (hp <= 0)
          {
            path = MovePath.STOP2;
          }
          if (monsterHp)
          {
            Destroy(monsterHp.gameObject);
          }
          rigidbody2D.gravityScale = 0;

          // The target is re-read from initPos every frame; movement follows dir, which is kept
          // once non-zero, and stops within 0.5 or after passing the target's x.
          targetPos = new Vector2(gamecontrol.initPos.position.x, gamecontrol.initPos.position.y);
          if (dir == Vector2.zero)
          {
            dir = (targetPos - (Vector2)transform.position).normalized;

          }
          //人物朝向
          if (targetPos.x > transform.position.x)
          {
            transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * -1, this.transform.localScale.y, 1);
          }
          else
          {
            transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x), this.transform.localScale.y, 1);

          }
          rigidbody2D.isKinematic = true;

          if (Vector2.Distance(transform.position, targetPos) > 0.5f
            && !((dir.x > 0 && transform.position.x > targetPos.x) || (dir.x < 0 && transform.position.x < targetPos.x)))
          {
            //移动

            transform.position += (Vector3)dir * 2f * Time.deltaTime;
            if (monstername != MonsterName.monster_goldenAgg01 && monstername != MonsterName.monster_ghost01)
            {
              SetAnimation("run", true);
            }
          }
          else
          {
            state = RoleState.GOD;

            if (Mathf.Abs(targetPos.y - transform.position.y) > 0.1f)
            {
              dir = Vector2.zero;
            }
            //朝向玩家
            transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x) * -1, this.transform.localScale.y, 1);
            path = MovePath.STOP3;

          }

          break;
        case MovePath.FALL:
          if (monsterHp)
          {
            Destroy(monsterHp.gameObject);
          }
          if (grounded)
          {
            if (groundTag == "DownGround")
            {
              if (skeletonAnimation.state.TimeScale == 0)
              {
                //从天而降进入积冰
                path = MovePath.STOP3;
              }
              else
              {
                //关闭气泡
                if (transform.FindChild("E_Qipao(Clone)"))
                {
                  // The bubble effect child is removed on landing so it does not stay on the
                  // fallen monster.
                  Destroy(transform.FindChild("E_Qipao(Clone)").gameObject);
                }
                if (monstername != MonsterName.monster_ghost01)
                {
                  SetAnimation("dead_jump", false);
                }
                rigidbody2D.isKinematic = true;
                path = MovePath.STOP;
                AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.land131), transform.position);
              }


            }
          }
          break;
        case MovePath.STOP:

          break;
        case MovePath.STOP2:
          Dead(DeadType.FALLDEAD);
          EffectManager.initPref(EffectEnum.E_Smoke, transform.position);
          break;
        case MovePath.STOP3:
          // Reaching initPos ends the monster with a BLACKHOLE death after its particle children
          // are switched off.
          ParticleSystem[] ps = GetComponentsInChildren<ParticleSystem>();
          foreach (ParticleSystem p in ps)
          {
            p.gameObject.SetActive(false);
          }
          //成功
          Dead(DeadType.BLACKHOLE);
          break;
        case MovePath.EXPLOSIONSELF:
          if (monsterHp)
          {
            Destroy(monsterHp.gameObject);
          }
          if (!rigidbody2D.isKinematic)
            rigidbody2D.isKinematic = true;
          break;
      }
    }

  }



  private void GetBalloon(BalloonType bt)
  {
    switch (bt)
    {
      case BalloonType.NORMAL:

        break;
    }
  }

  /// <summary>
  /// Regular attack chooser, run at most once per second: past 1 second of skilltimeCounting it
  /// decides by info.bullet and then resets the timer whether or not it attacked. The string "null"
  /// means no attack, and bullets not listed never attack.
  /// </summary>
  private void NormalAttackMethod()
  {
    if (skilltimeCounting > 1)
    {
      string attAnim = info.attAnim;
      int attackTimes = 1;
      if (info.bullet != "null")
      {
        CD cd = new CD("f", 0, 0);
        bool canAttak = false;

        switch (info.bullet)
        {
          case "bomb03":
          case "bomb05":
          case "scoop01":
          case "lajiao01":
          case "beam02":
          case "burger01":
          case "chuiZi01":
          case "pumpkin01":
          case "fireBall01":
          case "lightBall01":
          case "magicBall01":
            cd = getSkillCD(info.bullet);
            if (cd.canUse())
            {
              // A ready cooldown plus a 31 in 100 roll (0 to 30 inclusive). The cooldown is used
              // even when the height test fails; that test only allows firing when the monster is
              // less than 1 unit above the player, any amount below passes. Monster at 2.5 and
              // player at 1.8 gives 0.7, so it fires.
              if (UnityEngine.Random.Range(0, 100) <= 30)
              {
                canAttak = transform.position.y - GameManager.playerObj.transform.position.y < 1f;
                cd.UseSkill();
              }
            }
            break;
          case "door":
            // The door summon takes a random door monster from the pool, places it one unit to the
            // right at this monster's level and sends it straight to ARRIVE with a target x from 2
            // to 6.
            cd = getSkillCD(info.bullet);
            if (cd.canUse())
            {
              canAttak = transform.position.y - GameManager.playerObj.transform.position.y < 1f;
              cd.UseSkill();
              //召唤怪
              GameObject init = gamecontrol.pool.Spawn(gamecontrol.getDoorRandomMonster(false)).gameObject;
              init.transform.position = transform.position + Vector3.right;
              MonsterFather mf = init.GetComponent<MonsterFather>();
              mf.LoadAttribute(infoupdate.level);
              mf.monsterHp = uicontrol.InitMonsterHp(init);
              mf.gamecontrol = gamecontrol;
              mf.monstertype = MonsterType.NORMALDOWN;
              mf.path = MovePath.ARRIVE;
              mf.needPos.Add(needPos[0]);
              gamecontrol.AddDangerMonster(mf);
              mf.targetPos = new Vector2(UnityEngine.Random.Range(2f, 6f), transform.position.y);
              GameControl.monsters.Add(mf);
            }
            break;
          case "call":
            // The call summon only happens before the first attack, so each monster calls at most
            // one wolf05, spawned at (-4.5, 1) with this monster's type.
            if (attackCount == 0)
            {
              cd = getSkillCD(info.bullet);
              if (cd.canUse())
              {
                canAttak = true;
                cd.UseSkill();
                //召唤怪
                GameObject init = gamecontrol.pool.Spawn("monster_wolf05").gameObject;
                init.transform.position = new Vector3(-4.5f, 1f);
                MonsterFather mf = init.GetComponent<MonsterFather>();
                mf.LoadAttribute(1);
                mf.gamecontrol = gamecontrol;
                mf.monstertype = monstertype;
                mf.needPos.Add(needPos[0]);
                GameControl.monsters.Add(mf);
                EffectManager.initPref(EffectEnum.E_CallShip, shootPos.position).transform.parent = transform;
              }
            }
            break;
          case "bomb04":
          case "bomb02":
          case "gun01":
            cd = getSkillCD(info.bullet);
            if (cd.canUse())
            {
              if (UnityEngine.Random.Range(0, 100) <= 30)
              {
                // These bullets compare absolute height, so the monster must be within 1.5 units
                // above or below the player.
                canAttak = Mathf.Abs(transform.position.y - GameManager.playerObj.transform.position.y) < 1.5f;
                cd.UseSkill();
              }
            }
            break;
          case "rock02":
            // rock02 uses no cooldown: a 10 in 100 roll, only before the first attack, and within
            // 1.5 units of the player's height.
            canAttak = UnityEngine.Random.Range(0, 100) < 10 && attackCount < 1 && Mathf.Abs(transform.position.y - GameManager.playerObj.transform.position.y) < 1.5f;
            break;
          case "spacedoor":
            cd = getSkillCD(info.bullet);
            if (cd.canUse())
            {
              // spacedoor fires only when below y 1 and swaps the animation to att_02.
              if (transform.position.y < 1f)
              {
                attAnim = "att_02";
                canAttak = true;
                cd.UseSkill();
              }
            }
            break;
          case "moon":
            cd = getSkillCD(info.bullet);
            if (cd.canUse())
            {
              canAttak = true;
              cd.UseSkill();
            }
            break;


        }

        if (canAttak)
        {
          Attack(attAnim, attackTimes);
          this.attackCount++;
        }
      }
      skilltimeCounting = 0;
    }
  }

  /// <summary>
  /// Attack logic for monsters at their arrival spot; nothing happens while SpeedDown is set.
  /// wolf08 charges once at speed 5 to x 11 and plays attack8, then never uses the timed attack;
  /// tiger01 and cow01 first walk at speed 3 to x 11. The speed field stays changed. After that,
  /// every 2 seconds an animation per kind plays and its Spine event does the damage.
  /// </summary>
  private void arriveAttackMethod()
  {
    if (GameManager.SpeedDown)
    {
      return;
    }
    switch (monstername)
    {
      case MonsterName.monster_wolf08:
        if (attackCount == 0)
        {
          speed = 5;
          if (movetoTarget(new Vector2(11, transform.position.y)))
          {
            SetAnimation("attack8", false);
            state = RoleState.GOD;
            attackCount++;
          }

        }

        return;
      case MonsterName.monster_tiger01:
      case MonsterName.monster_cow01:
        speed = 3;
        if (movetoTarget(new Vector2(11, transform.position.y)))
        {

        }
        else
        {
          return;
        }
        break;

    }
    if (skilltimeCounting > 2)
    {

      string attAnim = "attack";

      switch (monstername)
      {
        case MonsterName.monster_tiger01:
          this.Attack("attack01", 1);
          skilltimeCounting = 0;
          break;
        case MonsterName.monster_wolf15:
          this.Attack("attack2", 1);
          skilltimeCounting = 0;
          break;
        case MonsterName.monster_wolf05:
          // wolf05 calls the base class Attack with the beam directly instead of playing an
          // animation.
          base.Attack ("beam01", true);
          skilltimeCounting = 0;
          break;
        case MonsterName.monster_crocodile02:
        case MonsterName.monster_wolf07:
        case MonsterName.monster_wolf10:
        case MonsterName.monster_wolf12:
        case MonsterName.monster_wolf13:
        case MonsterName.monster_wolf02:
        case MonsterName.monster_crocodile01:
        case MonsterName.monster_tiger02:
        case MonsterName.monster_cow02:
        case MonsterName.monster_cow03:
          this.Attack(info.attAnim, 1);
          skilltimeCounting = 0;
          break;

        default:
          this.Attack(attAnim, 1);
          skilltimeCounting = 0;
          break;
      }
    }

  }

  /// <summary>
  /// Plays anim and queues idle after its length, only while hp is above zero; every caller passes
  /// a count of 1.
  /// </summary>
  private void Attack(string anim, int count)
  {
    for (int i = 0; i < count; i++)
    {
      if (hp > 0)
      {
        SetAnimationBreak(anim, false);
        AddAnimationLate("idle", true, getAnimationLength(anim));

      }
    }
  }

  /// <summary>
  /// Crew attack, every 10 seconds: only "call" bullets act, summoning a wolf05 at (-4.5, 1, -1) in
  /// NORMALDOWN mode whose walk target is this crew member's current position.
  /// </summary>
  private void ShipMemberAttackMethod()
  {
    if (skilltimeCounting > 10)
    {
      if (info.bullet != "null")
      {
        CD cd = new CD("f", 0, 0);
        switch (info.bullet)
        {
          case "call":
            cd = getSkillCD(info.bullet);
            if (cd.canUse())
            {
              cd.UseSkill();
              //召唤怪
              GameObject init = gamecontrol.pool.Spawn("monster_wolf05").gameObject;
              init.transform.position = new Vector3(-4.5f, 1f, -1f);
              MonsterFather mf = init.GetComponent<MonsterFather>();
              mf.LoadAttribute(1);
              mf.gamecontrol = gamecontrol;
              mf.monstertype = MonsterType.NORMALDOWN;
              mf.needPos.Add(transform.position);
              GameControl.monsters.Add(mf);
              EffectManager.initPref(EffectEnum.E_CallShip, shootPos.position).transform.parent = transform;
              Attack(info.attAnim, 1);
              attackCount++;
            }
            break;
        }
      }
      skilltimeCounting = 0;
    }
  }

  IEnumerator waitPlayAnim(float t, string a, string n)
  {
    yield return new WaitForSeconds(t);
    if (hp < 0)
    {
      yield break;
    }
    SetAnimation(a, false);
    AddAnimation(n, true);
    yield return new WaitForSeconds(1);
    state = RoleState.IDLE;


  }

  private float VectorAngle(Vector2 from, Vector2 to)
  {
    float angle;
    Vector3 cross = Vector3.Cross(from, to);
    angle = Vector2.Angle(from, to);
    return cross.z > 0 ? -angle : angle;
  }

  /// <summary>
  /// Bear explosion spread, run from the attack event: at ARRIVE one ship bullet, otherwise three
  /// "small" bullets with offsets (1, -0.6), (1, 0.6) and (1, 0).
  /// </summary>
  void SuperMoon()
  {
    if (path == MovePath.ARRIVE)
    {
      Attack(info.bullet + "ship", true);
    }
    else
    {
      for (int i = 0; i < 3; i++)
      {
        Vector3 otherpos = Vector3.zero;
        if (i == 0)
        {
          otherpos = new Vector3(1, -0.6f);
        }
        else if (i == 1)
        {
          otherpos = new Vector3(1, 0.6f);
        }
        else if (i == 2)
        {
          otherpos = new Vector3(1, 0);
        }
        Attack(info.bullet + "small", otherpos);
      }

    }
  }

  /// <summary>
  /// Golden egg movement, called from Move2 each frame. Every 2 to 4 seconds (integer Range) it
  /// plays appear, or appear2 at half hp or less, and returns to its idle loop. For its first 15
  /// seconds, or always in the flight modes, it wanders in x 1..7.5, y -1.5..1.5; after that it
  /// drifts left and dies past x -5.5.
  /// </summary>
  private void GlodEggLogic()
  {
    timeCounting += Time.deltaTime;
    if (timeCountingRandom <= 0)
    {
      timeCountingRandom = UnityEngine.Random.Range(2, 5);
      string current = currentAnimation;
      if (currentAnimation == "idle" || currentAnimation == "idle2")
      {
        if (hp <= maxHp * 0.5f)
        {
          SetAnimation("appear2", false);
        }
        else
        {
          SetAnimation("appear", false);
        }
        AddAnimation(current, true);
      }
    }

    rigidbody2D.isKinematic = true;
    if (timeCounting < 15 || GameManager.gamemode == GameMode.AIFLGHT || GameManager.gamemode == GameMode.LOCALFLGHT)
    {
      if (timeCountingFly > 2f)
      {
        // A fresh random heading every 2 seconds; the y range -1 to 0.5 favours downward drift,
        // and the edge checks below override each axis to push it back into the box.
        dir = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 0.5f));
        timeCountingFly = 0;
      }

      if (transform.position.x < 1f)
      {
        dir = new Vector3(1, dir.y);
      }
      else if (transform.position.x > 7.5f)
      {
        dir = new Vector3(-1, dir.y);
      }

      if (transform.position.y > 1.5f)
      {
        dir = new Vector3(dir.x, -1);
      }
      else if (transform.position.y < -1.5f)
      {
        dir = new Vector3(dir.x, 1);
      }
      // Left of x 0.3, as right after appearing at x -5 or -4, it moves three times faster.
      if (transform.position.x < 0.3)
      {
        transform.position += (Vector3)dir.normalized * Time.deltaTime * speed * 3f;
      }
      else
      {
        transform.position += (Vector3)dir.normalized * Time.deltaTime * speed;
      }
    }
    else
    {
      dir = new Vector2(-1, dir.y);
      if (transform.position.y > 1.5f)
      {
        dir = new Vector3(-1, -1);
      }
      else if (transform.position.y < -1.5f)
      {
        dir = new Vector3(-1, 1);
      }
      if (transform.position.x < 0.3)
      {
        transform.position += (Vector3)dir.normalized * Time.deltaTime * speed * 3f;
      }
      else
      {
        transform.position += (Vector3)dir.normalized * Time.deltaTime * speed;
      }
      if (transform.position.x < -5.5)
      {
        path = MovePath.STOP;
        Dead(DeadType.FALLDEAD);
      }
    }
    // The collider is enabled only right of x -2.7, so the monster cannot be hit while entering or
    // leaving on the left.
    GetComponent<BoxCollider2D>().enabled = transform.position.x > -2.7f ? true : false;

  }


  /// <summary>
  /// Ghost movement in Move2. When its countdown runs out and it is not attacking or dying, it
  /// switches to idle2 (invincible through the event) and queues idle after 5 seconds. It wanders
  /// like the egg but, on level 100, inside x 4..9 and without a time limit; elsewhere after 15
  /// seconds it heads downward.
  /// </summary>
  private void GhostLogic()
  {
    timeCounting += Time.deltaTime;
    if (path == MovePath.Move2)
    {
      if (timeCountingRandom <= 0 && currentAnimation != "attack" && currentAnimation != "dead01")
      {
        timeCountingRandom = 5f;
        SetAnimation("idle2", true);
        AddAnimationLate("idle", true, 5);
      }

      GetComponent<BoxCollider2D>().enabled = transform.position.x > -2.7f ? true : false;
      if (!rigidbody2D.isKinematic)
      {
        rigidbody2D.isKinematic = true;
      }
      if (timeCounting < 15 || GameManager.gamemode == GameMode.AIFLGHT || GameManager.gamemode == GameMode.LOCALFLGHT || GameManager.currentLevel == 100)
      {
        if (timeCountingFly > 2f)
        {
          dir = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 0.5f));
          timeCountingFly = 0;
        }

        float zuo = GameManager.currentLevel == 100 ? 4 : 1;
        float you = GameManager.currentLevel == 100 ? 9f : 7.5f;
        if (transform.position.x < zuo)
        {
          dir = new Vector3(1, dir.y);
        }
        else if (transform.position.x > you)
        {
          dir = new Vector3(-1, dir.y);
        }

        if (transform.position.y > 1.5f)
        {
          dir = new Vector3(dir.x, -1);
        }
        else if (transform.position.y < -1.5f)
        {
          dir = new Vector3(dir.x, 1);
        }
        transform.position += (Vector3)dir.normalized * Time.deltaTime * speed;
      }
      else
      {
        dir = new Vector2(dir.x, -1);
        if (transform.position.y > 1.5f)
        {
          dir = new Vector3(-1, -1);
        }
        // Left of x -2 it is pushed back to the right.
        if (transform.position.x < -2f)
        {
          dir = new Vector3(1, dir.y);
        }
        transform.position += (Vector3)dir.normalized * Time.deltaTime * speed;
      }
    }


  }

  /// <summary>
  /// Dragon boss: publishes its state to GameManager.bossState each frame. It starts at (-6.84,
  /// -1), runs right to x -0.36, then wanders and casts skill2 when ready, else skill1. At hp zero
  /// it falls slowly and, once the death effect is flagged over and it is below -11, it is removed.
  /// </summary>
  private void DragonLogic()
  {

    GameManager.bossState = state;
    switch (path)
    {
      case MovePath.Move1:
        transform.position = new Vector3(-6.84f, -1);
        path = MovePath.Move2;
        break;
      case MovePath.Move2:
        timeCountingFly += Time.deltaTime;
        if (transform.position.x < -0.36)
        {
          SetAnimation("run", true);
          movetoTarget(new Vector2(1000, transform.position.y));
        }
        else
        {
          if (!hasdone)
          {
            monsterHp.gameObject.SetActive(true);
            hasdone = true;
            AudioSource.PlayClipAtPoint(SoundsManager.getByName("warning"), transform.position);
            SetAnimation("idle", true);
            GameManager.gameproduce = GameProduce.GAMING;

          }
          if (hp <= 0)
          {
            skilltimeCounting = 0;
            path = MovePath.FALL;
            // Stopping coroutines first, then starting waitExplose, cancels pending attack
            // coroutines while keeping the explosion sequence.
            StopAllCoroutines();
            SetAnimation("dead", true);
            StartCoroutine(waitExplose());

            state = RoleState.DEAD;
            if (monsterHp)
              monsterHp.gameObject.SetActive(false);
            checkCoin();
            if (gamecontrol)
            {
              //给玩家积分
              UpdatePointvalue();
              gamecontrol.InitPoint(GameManager.WorldToUI(pointInitTrans.position), GameManager.WorldToUI(transform.position), Color.white, pointvalue, false, joycontrol);
            }
          }
          else if (state == RoleState.IDLE)
          {
            // Skills start only from IDLE and a calm animation, so a running attack is not cut
            // short by the next one.
            if (currentAnimation == "idle" || currentAnimation == "idle2" || currentAnimation == "run" || currentAnimation == "hurt")
            {
              if (timeCountingFly > 2f)
              {
                rdir = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 0.5f));
                timeCountingFly = 0;
              }
              if (transform.position.x < -1f)
              {
                rdir = new Vector3(1, rdir.y);
              }
              else if (transform.position.x > 2f)
              {
                rdir = new Vector3(-1, rdir.y);


              }
              if (transform.position.y > 1f)
              {
                rdir = new Vector3(rdir.x, -1);


              }
              else if (transform.position.y < -2.5f)
              {
                rdir = new Vector3(rdir.x, 1);

              }
              transform.position += rdir * Time.deltaTime * info.speed;
              CD cd = getSkillCD("skill2");
              if (cd.canUse())
              {
                // currentskill is set before attack2 starts, so the attack2 event reads skill2's
                // att and name.
                currentskill = cd;
                SetAnimationBreak("attack2", false);
                AddAnimationLate("idle", true, getAnimationLength("attack2"));
                cd.UseSkill();
              }
              else
              {
                cd = getSkillCD("skill1");
                if (cd.canUse())
                {
                  currentskill = cd;
                  SetAnimationBreak("attack1", false);
                  AddAnimationLate("idle", true, getAnimationLength("attack1"));
                  cd.UseSkill();
                }
              }
            }
          }
        }
        break;
      case MovePath.FALL:
        rigidbody2D.isKinematic = false;
        rigidbody2D.gravityScale = 0.5f;
        // Below y -3 the death effect is flagged as over; from then on falling below -11 removes
        // the dragon.
        if (transform.position.y < -3f)
        {
          GameManager.bossdeadeffectover = true;
        }

        if (GameManager.bossdeadeffectover)
        {
          if (transform.position.y < -11)
          {
            Dead(DeadType.FALLDEAD);
          }

        }
        break;
    }
  }

  /// <summary>
  /// Door boss: enters at (-6.84, -4), runs to x -1.95, plays victory, then casts in priority order
  /// the door summon (attack1 event, CallMonsters), skill2 (ice ball) and skill1 (SuperPao fire
  /// volleys). Its FALL state does nothing; the dead animation's event ends it.
  /// </summary>
  private void DoorLogic()
  {
    GameManager.bossState = state;
    switch (path)
    {
      case MovePath.Move1:
        transform.position = new Vector3(-6.84f, -4);
        path = MovePath.Move2;
        break;
      case MovePath.Move2:
        if (transform.position.x < -1.95f)
        {
          SetAnimation("run", true);
          movetoTarget(new Vector2(1000, transform.position.y));
        }
        else
        {
          if (!hasdone)
          {
            monsterHp.gameObject.SetActive(true);
            hasdone = true;
            AudioSource.PlayClipAtPoint(SoundsManager.getByName("warning"), transform.position);
            SetAnimation("victory", false);
            AddAnimationLate("idle", true, getAnimationLength("victory"));
            GameManager.gameproduce = GameProduce.GAMING;
          }
          if (hp <= 0)
          {
            skilltimeCounting = 0;
            path = MovePath.FALL;
            SetAnimation("dead", false);
            StopAllCoroutines();
            state = RoleState.DEAD;
            if (monsterHp)
              monsterHp.gameObject.SetActive(false);
            checkCoin();
            // Unlike the dragon, the door boss flags the death effect over at once.
            GameManager.bossdeadeffectover = true;
            if (gamecontrol)
            {
              UpdatePointvalue();
              gamecontrol.InitPoint(GameManager.WorldToUI(pointInitTrans.position), GameManager.WorldToUI(transform.position), Color.white, pointvalue, false, joycontrol);
            }
          }
          else if (state == RoleState.IDLE)
          {
            if (currentAnimation == "idle" || currentAnimation == "idle2" || currentAnimation == "run")
            {
              CD cd = getSkillCD("door");
              if (cd.canUse())
              {
                BossAttackAnim("attack1");
                cd.UseSkill();
              }
              else
              {
                cd = getSkillCD("skill2");
                if (cd.canUse())
                {
                  BossAttackAnim("attack2");
                  currentskill = cd;
                  cd.UseSkill();
                }
                else
                {
                  cd = getSkillCD("skill1");
                  if (cd.canUse())
                  {
                    currentskill = cd;
                    // SuperPao sets ATTACK for 6 seconds, which keeps this IDLE-only branch from
                    // casting again meanwhile.
                    StartCoroutine(SuperPao());
                    cd.UseSkill();
                  }
                }
              }
            }
          }
        }
        break;
      case MovePath.FALL:

        break;
    }
  }

  /// <summary>
  /// Death boss: enters at (-8.5, -1.54), runs to x -1.65, then summons ghosts every 15 seconds and
  /// picks skills that need a set height: skill1 at y -1.14 (attack1, a CallMonsters summon),
  /// skill3 from any height (attack3 twice, a moon volley), skill2 at alternating heights (attack2,
  /// a sickle).
  /// </summary>
  private void DeathBossLogic()
  {
    GameManager.bossState = state;
    switch (path)
    {
      case MovePath.Move1:
        transform.position = new Vector3(-8.5f, -1.54f, 0);
        path = MovePath.Move2;
        // A random start of 0 to 3 seconds shortens the wait before the first ghost wave.
        timeCounting = UnityEngine.Random.Range(0, 3f);
        break;
      case MovePath.Move2:
        timeCounting += Time.deltaTime;
        if (transform.position.x < -1.65)
        {
          if (currentAnimation!= "run")
          {
            SetAnimation("run", true);
          }
          movetoTarget(new Vector2(1000, transform.position.y));
        }
        else
        {
          if (state != RoleState.DEAD && timeCounting > 15)
          {
            //刷出幽灵小怪
            int ghoutNum = 0;
            // Ghosts already in GameControl.monsters are counted; with 4 or more none is spawned
            // and the timer keeps running, so the check repeats every frame until one is gone.
            for (int l = 0; l < GameControl.monsters.Count; l++)
            {
              if (GameControl.monsters[l] != null && GameControl.monsters[l].monstername == MonsterName.monster_ghost01)
              {
                ghoutNum++;
              }
            }
            if (ghoutNum < 4)
            {
              timeCounting = 0;
              GameObject DeathGhoutinit = Instantiate(Resources.Load<GameObject>("Prefabs/monster_ghost01"), new Vector3(-4, UnityEngine.Random.Range(1f, 4f)), Quaternion.identity) as GameObject;
              MonsterFather mf2 = DeathGhoutinit.GetComponent<MonsterFather>();
              // Ghost spawn: Initnum is 100 plus the count, the level comes from the current
              // level's monsterlevel text, the balloon is red, and it starts NORMALDOWN at Move1,
              // which takes the egg and ghost entry in NormalDown.
              mf2.Initnum = 100 + ghoutNum;
              mf2.LoadAttribute(int.Parse(Global.foodielocation.getlevelInfo(GameManager.currentLevel).monsterlevel));
              mf2.balloonName = "Balloon_red";
              mf2.monsterHp = uicontrol.InitMonsterHp(DeathGhoutinit);
              mf2.gamecontrol = gamecontrol;
              mf2.monstertype = MonsterType.NORMALDOWN;
              mf2.path = MovePath.Move1;
              mf2.needPos.Add(needPos[0]);
              GameControl.monsters.Add(mf2);
            }


          }
          if (!hasdone)
          {
            monsterHp.gameObject.SetActive(true);
            hasdone = true;
            AudioSource.PlayClipAtPoint(SoundsManager.getByName("warning"), transform.position);
            SetAnimation("appear", false);
            AddAnimationLate("idle", true, getAnimationLength("appear"));
            GameManager.gameproduce = GameProduce.GAMING;
          }
          if (hp <= 0)
          {
            skilltimeCounting = 0;
            path = MovePath.FALL;
            attPosIndex = -1;
            SetAnimation("dead", false);
            StopAllCoroutines();
            state = RoleState.DEAD;
            if (monsterHp)
              monsterHp.gameObject.SetActive(false);
            checkCoin();
            GameManager.bossdeadeffectover = true;
            if (gamecontrol)
            {
              UpdatePointvalue();
              gamecontrol.InitPoint(GameManager.WorldToUI(pointInitTrans.position), GameManager.WorldToUI(transform.position), Color.white, pointvalue, false, joycontrol);
            }
            BoxCollider2D b = GetComponent<BoxCollider2D>();
            if (b)
            {
              // On death the body becomes solid and dynamic so it drops.
              b.isTrigger = false;
              rigidbody2D.gravityScale = 1;
              rigidbody2D.isKinematic = false;
            }

            //删除boss之前拥有的怪
            if (GameManager.gamemode == GameMode.NORMAL)
              if (GameControl.monsters.Count > 0)
              {
                // In NORMAL mode every other monster has invincible cleared and is exploded with
                // 999999, and every monster weapon gets LoseHp(999); null entries are skipped in
                // both loops.
                for (int i = 0; i < GameControl.monsters.Count; i++)
                {
                  if (GameControl.monsters[i] != null && GameControl.monsters[i] != this)
                  {
                    GameControl.monsters[i].invincible = false;
                    GameControl.monsters[i].Explose(999999, joycontrol);
                  }
                }
                if (GameControl.monsterweapons.Count > 0)
                {
                  for (int w = 0; w < GameControl.monsterweapons.Count; w++)
                  {
                    if (GameControl.monsterweapons[w] != null)
                    {
                      GameControl.monsterweapons[w].LoseHp(999);
                    }
                  }
                }
              }
          }
          else if ((state == RoleState.IDLE && currentAnimation != "dead") || attPosIndex != -1)
          {
            CD cd = getSkillCD("skill1");
            // skill1 is blocked while a skill2 move is pending (attPosIndex 1). Choosing it sets
            // target y -1.14; the boss moves at speed units per second and snaps once within 0.1
            // (speed 2 at 0.02 s per frame steps 0.04, inside that window). The return holds off
            // every other skill during the move.
            if (cd.canUse() && attPosIndex != 1)
            {
              if (attPosIndex == -1)
              {
                targetPos = new Vector3(transform.position.x, -1.14f, transform.position.z);
                attPosIndex = 2;
              }
              if (attPosIndex == 2 && currentAnimation != "attack2" && currentAnimation != "attack3")
              {
                if (Mathf.Abs(transform.position.y - targetPos.y) < 0.1f)
                {
                  transform.position = new Vector3(transform.position.x, targetPos.y, transform.position.z);
                  currentskill = cd;
                  SetAnimationBreak("attack1", false);
                  AddAnimationLate("idle", true, getAnimationLength("attack1"));
                  cd.UseSkill();
                  attPosIndex = -1;
                }
                else
                {
                  if (transform.position.y < targetPos.y)
                  {
                    transform.position += Vector3.up * speed * Time.deltaTime;
                  }
                  else
                  {
                    transform.position += Vector3.down * speed * Time.deltaTime;
                  }
                }
                return;
              }
            }
            cd = getSkillCD("skill3");
            if (cd.canUse() && currentAnimation != "attack1" && currentAnimation != "attack2")
            {
              SetAnimationBreak("attack3", false);
              // attack3 is queued once more after its own length and idle after twice that length,
              // so the volley animation plays twice.
              AddAnimationLate("attack3", true, getAnimationLength("attack3"));
              AddAnimationLate("idle", true, getAnimationLength("attack3") * 2);
              currentskill = cd;
              cd.UseSkill();
            }
            else
            {
              cd = getSkillCD("skill2");
              if (cd.canUse() && attPosIndex != 2)
              {
                if (attPosIndex == -1)
                {
                  // Alternating height: a negative last height selects 2, anything else -1.5.
                  float k = lastAttPosY < 0 ? 2 : -1.5f;
                  targetPos = new Vector3(transform.position.x, k, transform.position.z);
                  attPosIndex = 1;
                }
                if (attPosIndex == 1 && currentAnimation != "attack1" && currentAnimation != "attack3")
                {
                  if (Mathf.Abs(transform.position.y - targetPos.y) < 0.1f)
                  {
                    transform.position = new Vector3(transform.position.x, targetPos.y, transform.position.z);
                    lastAttPosY = transform.position.y;
                    SetAnimationBreak("attack2", false);
                    AddAnimationLate("idle", true, getAnimationLength("attack2"));
                    currentskill = cd;
                    cd.UseSkill();
                    attPosIndex = -1;
                  }
                  else
                  {
                    if (currentAnimation != "attack1" && currentAnimation != "attack2" && currentAnimation != "attack3")
                    {
                      if (transform.position.y < targetPos.y)
                      {
                        transform.position += Vector3.up * speed * Time.deltaTime;
                      }
                      else
                      {
                        transform.position += Vector3.down * speed * Time.deltaTime;
                      }
                    }
                  }
                }
              }

            }
          }

        }
        break;
      case MovePath.FALL:

        break;
    }
  }

  /// <summary>
  /// Door skill1: three attack2 animations two seconds apart; with currentskill still skill1, each
  /// event starts SuperFireBall. state stays ATTACK for the whole 6 seconds.
  /// </summary>
  IEnumerator SuperPao()
  {
    state = RoleState.ATTACK;
    for (int i = 0; i < 3; i++)
    {
      BossAttackAnim("attack2");
      yield return new WaitForSeconds(2);
    }
    state = RoleState.IDLE;
  }

  /// <summary>
  /// Three volleys of three fire balls at speed 2, 0.1 s between shots and another 0.1 s between
  /// volleys. Each volley draws a spread r from 0.2 to 0.6 and uses directions (1, r), (1, 0), (1,
  /// -r); r = 0.4 gives (1, 0.4), (1, 0), (1, -0.4).
  /// </summary>
  IEnumerator SuperFireBall()
  {
    GameObject paoObject2 = Resources.Load("Prefabs/Bullet/pao05") as GameObject;
    for (int i = 0; i < 3; i++)
    {
      float randomangle = UnityEngine.Random.Range(0.2f, 0.6f);
      for (int j = 0; j < 3; j++)
      {
        GameObject init = Instantiate(paoObject2, shootPos.position, new Quaternion()) as GameObject;
        MonsterWeapon mw = init.GetComponent<MonsterWeapon>();
        mw.direction = new Vector3(1, randomangle - j * randomangle);
        mw.att = currentskill.att;
        mw.speed = 2;
        GameControl.monsterweapons.Add(mw);
        yield return new WaitForSeconds(0.1f);
      }

      yield return new WaitForSeconds(0.1f);
    }
  }


  /// <summary>
  /// Three shots of info.bullet 0.2 s apart, with damage from the first skill entry; they join
  /// GameControl.monsterweapons only when gamecontrol is set.
  /// </summary>
  IEnumerator SmallFireBall()
  {
    for (int i = 0; i < 3; i++)
    {
      GameObject weapon = Instantiate(Resources.Load("Prefabs/Bullet/" + info.bullet), shootPos.position, Quaternion.identity) as GameObject;
      MonsterWeapon mw = weapon.GetComponent<MonsterWeapon>();
      mw.att = cds[0].att;
      if (gamecontrol)
      {
        mw.gamecontrol = gamecontrol;
        GameControl.monsterweapons.Add(mw);
      }
      mw.p2 = p2;
      yield return new WaitForSeconds(0.2f);
    }
  }

  /// <summary>
  /// At or above half hp the plain animation plays and returns to idle; below it the "_2" variant
  /// plays and returns to idle2. With maxHp 1000, hp 499 plays "attack2_2".
  /// </summary>
  private void BossAttackAnim(string a)
  {
    if (hp >= maxHp * 0.5f)
    {
      SetAnimationBreak(a, false);
      AddAnimationLate("idle", true, getAnimationLength(a));
    }
    else
    {
      SetAnimationBreak(a + "_2", false);
      AddAnimationLate("idle2", true, getAnimationLength(a + "_2"));
    }
  }
  void SuperIceBall(int a)
  {
    GameObject pao = Resources.Load("Prefabs/Bullet/bomb06") as GameObject;
    GameObject init = Instantiate(pao, shootPos.position, new Quaternion()) as GameObject;
    MonsterWeapon mw = init.GetComponent<MonsterWeapon>();
    mw.att = a;
    GameControl.monsterweapons.Add(mw);
  }
  /// <summary>
  /// Three bullets aimed at the player: y offsets -0.3, 0 and 0.3 are added to the normalized aim
  /// without renormalizing, so aim (0.8, -0.6) gives (0.8, -0.9), (0.8, -0.6) and (0.8, -0.3).
  /// </summary>
  void dragonAttact2(int a)
  {
    GameObject pao1 = Resources.Load("Prefabs/Bullet/dragon02") as GameObject;
    float[] offset = new float[3] { -0.3f, 0, 0.3f };
    Vector3 attackdir = (GameManager.playerObj.transform.position - shootPos.position).normalized;
    for (int i = 0; i < 3; i++)
    {
      GameObject init2 = Instantiate(pao1, shootPos.position, new Quaternion()) as GameObject;
      MonsterWeapon mw = init2.GetComponent<MonsterWeapon>();
      mw.direction = new Vector3(attackdir.x, attackdir.y + offset[i]);
      mw.att = a;
      mw.speed = 3;
      GameControl.monsterweapons.Add(mw);
    }
  }

  /// <summary>
  /// Three volleys of three moon shards, 0.16 s apart, launched one unit above shootPos with a
  /// spread r from 0.29 to 0.8 and directions (1, r), (1, 0), (1, -r); damage comes from
  /// currentskill.att, and UseSkill is called after every shard, nine times per cast.
  /// </summary>
  IEnumerator DeathBossAttack3(int attNum)
  {

    GameObject paoObject2 = Resources.Load("Prefabs/Bullet/moonsmall") as GameObject;
    for (int i = 0; i < 3; i++)
    {
      float randomangle = UnityEngine.Random.Range(0.29f, 0.8f);
      for (int j = 0; j < 3; j++)
      {
        GameObject init = Instantiate(paoObject2, shootPos.position + new Vector3(0, 1), new Quaternion()) as GameObject;
        MonsterWeapon mw = init.GetComponent<MonsterWeapon>();
        mw.direction = new Vector3(1, randomangle - j * randomangle);
        mw.att = currentskill.att;
        GameControl.monsterweapons.Add(mw);
        currentskill.UseSkill();
      }

      yield return new WaitForSeconds(0.16f);
    }
  }

  //死亡boss大后摇
  private void DeathBossAttack2(int attNum)
  {
    // One sickle two units right of shootPos with the given damage.
    GameObject weapon = Resources.Load("Prefabs/Bullet/sickle01") as GameObject;
    GameObject init = Instantiate(weapon, shootPos.position + new Vector3(2, 0), new Quaternion()) as GameObject;
    MonsterWeapon mw = init.GetComponent<MonsterWeapon>();
    mw.att = attNum;
    GameControl.monsterweapons.Add(mw);
  }

  //召唤小怪
  private void CallMonsters(Boolean death)
  {
    // Integer Range excludes 3, so one or two monsters are summoned.
    int l = UnityEngine.Random.Range(1, 3);
    for (int i = 0; i < l; i++)
    {
      string doormonster = gamecontrol.getDoorRandomMonster(death);
      Transform doormonsterTrans = Resources.Load<Transform>("Prefabs/" + doormonster);
      GameObject m;
      // Uses the spawn pool when it already has a pool for that prefab, otherwise a plain
      // Instantiate.
      if (gamecontrol.pool.GetPrefabPool(doormonsterTrans) != null)
      {
        m = gamecontrol.pool.Spawn(doormonster).gameObject;
      }
      else
      {
        m = ((Transform)Instantiate(doormonsterTrans)).gameObject;
      }

      if (m)
      {

        if (monstername == MonsterName.boss_death)
        {
          m.transform.position = transform.FindChild("callMonsterPos").position;
        }
        else
        {
          m.transform.position = transform.position + Vector3.right * 6;
        }
        // Mirrors the summon on x, then sends it straight to ARRIVE with skilltimeCounting 2 so
        // its first arrival attack comes almost at once; death boss summons target x 6.5 to 8,
        // other summons 4 to 6.
        m.transform.localScale = new Vector3(m.transform.localScale.x * -1, m.transform.localScale.y, m.transform.localScale.z);
        MonsterFather mf = m.GetComponent<MonsterFather>();
        mf.LoadAttribute(infoupdate.level);
        mf.monsterHp = uicontrol.InitMonsterHp(m);
        mf.gamecontrol = gamecontrol;
        mf.monstertype = MonsterType.NORMALDOWN;
        mf.path = MovePath.ARRIVE;
        mf.needPos.Add(needPos[0]);
        mf.skilltimeCounting = 2;
        gamecontrol.AddDangerMonster(mf);
        if (monstername == MonsterName.boss_death)
        {
          mf.targetPos = new Vector2(UnityEngine.Random.Range(6.5f, 8f), transform.position.y);
        }
        else
        {
          mf.targetPos = new Vector2(UnityEngine.Random.Range(4f, 6f), transform.position.y);
        }

        GameControl.monsters.Add(mf);
      }
    }
  }

  /// <summary>
  /// Runs ac after waittime seconds; as a coroutine of this component it is cancelled by
  /// StopAllCoroutines.
  /// </summary>
  private IEnumerator WaitDo(float waittime, Action ac)
  {
    yield return new WaitForSeconds(waittime);
    ac();
  }

  /// <summary>
  /// Five fire hits 0.4 s apart at random offsets around the dragon (x from -1 to 1, y from -1 to
  /// 1.5), drawn at order 4; about two seconds in all.
  /// </summary>
  private IEnumerator waitExplose()
  {
    for (int i = 0; i < 5; i++)
    {
      Vector3 offsetpos = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1.5f), 0);
      GameObject effectobj = EffectManager.initPref(EffectEnum.E_Firehit, transform.position + offsetpos);
      ParticleRenderOder p = effectobj.GetComponent<ParticleRenderOder>();
      p.order = 4;
      yield return new WaitForSeconds(0.4f);
    }
  }



}
