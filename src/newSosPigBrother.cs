/*
 * Plays a scripted intro scene as a stage machine. The integer gameGoingIndex picks what moves on
 * each fixed tick, and the waitForDoing flag pauses the staged movers while a delayed coroutine
 * waits to set the next stage. Four movers run every tick in a fixed order: moveLeadShip handles
 * the badwolfs arrival and dialogue, moveWolfsburg handles the main ship, the saucer, the pig
 * release and the final exit, moveAllPig walks the cloned pigs out and back, and moveWolfBoss
 * slides the boss away. Speech bubbles are cloned from a template under the UI controller. When
 * the scene ends, the object destroys itself and shows the roads and the player ship's health bar.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class newSosPigBrother : MonoBehaviour
{
    /// <summary>
    /// Found by tag in Awake. It supplies the speech-bubble template and is the parent of every
    /// bubble, and the final stage calls it to start monsters and show its UI.
    /// </summary>
    UIControl uicontrol;
    /// <summary>
    /// 开始进行领舰的移动
    /// </summary>
    public Transform leadShips;
    public SkeletonAnimation leadShip1;
    public SkeletonAnimation leadShip2;
    public SkeletonAnimation leadShip3;
    public SkeletonAnimation leadShip4;
    public GameObject leadShip5;
    /// <summary>
    /// The seven road renderers are hidden in Start and only re-enabled in the final callback of
    /// stage 13.
    /// </summary>
    public SpriteRenderer road1;
    public SpriteRenderer road2;
    public SpriteRenderer road3;
    public SpriteRenderer road4;
    public SpriteRenderer road5;
    public SpriteRenderer road6;
    public SpriteRenderer road7;
    /// <summary>
    /// 飞碟1
    /// </summary>
    public SkeletonAnimation UFO;
    /// <summary>
    /// Saucer target taken from endPost[5]. Stage 4 moves the saucer until its x is no longer below
    /// this x.
    /// </summary>
    Vector3 UFOpost;
    /// <summary>
    /// 飞碟领队
    /// </summary>
    public SkeletonAnimation UFOlead;
    /// <summary>
    /// Set once the saucer stops, 0.6 units above it. Stage 5 raises UFOlead until it reaches this
    /// height.
    /// </summary>
    Vector3 UFOleadpost;
    /// <summary>
    /// 流浪狼头目
    /// </summary>
    public SkeletonAnimation wolfboss;
    /// <summary>
    /// Spine skeleton under the boss's "myship" child. Its event stream drives HandleEvent, and
    /// moveWolfBoss moves this transform rather than the boss root.
    /// </summary>
    SkeletonAnimation wolfbossAnimation;
    /// <summary>
    /// Scene object named "playership". It is hidden and parked at (18, -2) until stage 2 shows it.
    /// </summary>
    GameObject Wolfsburg;
    SkeletonAnimation WolfsburgAnimation;
    /// <summary>
    /// Current target of the main ship: first the ship's starting x at y -2, then, from stage 3 on,
    /// the same x at endPost[4]'s y.
    /// </summary>
    Vector3 WolfsburgPost;

    /// <summary>
    /// Inspector list copied into badwolfs. Entry i targets endPost[i], so at most seven entries
    /// fit, and the dialogue stages index entries 0 to 3, so four are needed.
    /// </summary>
    public SkeletonAnimation[] wolfs;//角色

    /// <summary>
    /// Base speed in units per second. Each mover divides it: the ship uses 8/3 and 8/4, the saucer
    /// and pigs 8/2, and UFOlead and the boss 8/10.
    /// </summary>
    private float rockdogMoveSpeed = 8f;
    /// <summary>
    /// Pigs spawn at this x and return to it before they are hidden.
    /// </summary>
    private float bigPox = 11f;
    GameObject talk;
    SpriteRenderer doorrender;
    /// <summary>
    /// Per-wolf state: the skeleton, its arrival point and a braking speed. The speed stays 0 until
    /// the wolf first comes within 2.5 units in x.
    /// </summary>
    struct badwolf
    {
        public SkeletonAnimation sa;
        public Vector3 movePost;
        public float moveSpeed;
    }
    /// <summary>
    /// One cloned pig, its walk-out target and its phase: 0 walking out, 1 waiting at the target, 2
    /// back home and hidden.
    /// </summary>
    struct pigTeam
    {
        public GameObject pig;
        public Vector3 movePost;
        public int stat;
    }
    badwolf[] badwolfs;
    pigTeam[] mypigTeam;
    /// <summary>
    /// Scene stage. The movers advance it from 0 through 13; 7 and 9 are driven by moveAllPig, and
    /// no shown code sets 20.
    /// </summary>
    int gameGoingIndex;
    /// <summary>
    /// While true, moveLeadShip and moveWolfsburg return at once. Each stage sets it before
    /// starting a delayed callback, which clears it, so the stage body is not re-run during the
    /// wait.
    /// </summary>
    bool waitForDoing;
    /// <summary>
    /// Fixed scene coordinates: rows 0-3 are the wolves' arrival points, row 4 gives the ship's
    /// landing y, row 5 the saucer's stop point and row 6 the boss's stop x.
    /// </summary>
    float[][] endPost;
    /// <summary>
    /// Number of pigs cloned in stage 6. Start lowers it to 1 for one platform string.
    /// </summary>
    int defultPigCount = 6;//默认弱猪数
    void Awake()
    {
        // Must run before endPost is read by the loop below. badwolfs is sized to match the
        // inspector array.
        badwolfs = new badwolf[wolfs.Length];
        endPost = new float[][] {
            new float[]{4.5f, -0.4f },
            new float[]{7.5f,2.5f },
            new float[]{9f, -0.5f },
            new float[]{11f,2.5f  },
            new float[]{8.38f, -4.3f },
            new float[]{0f, 0f },
            new float[]{-4f, 0f }
        };
        UFOpost = new Vector3(endPost[5][0], endPost[5][1]);
        //角色信息
        for (int i = 0; i < wolfs.Length; i++)
        {
            badwolfs[i].sa = wolfs[i];
            badwolfs[i].movePost = new Vector3(endPost[i][0], endPost[i][1]);
            badwolfs[i].moveSpeed = 0f;
            // A wolf whose target lies to its right is turned 180 degrees about y, so it faces the
            // way it will travel.
            if (badwolfs[i].movePost.x - badwolfs[i].sa.transform.position.x > 0)//面部不正确，需要反转
            {
                Quaternion qua = Quaternion.Euler(badwolfs[i].sa.transform.rotation.eulerAngles.x, 180, badwolfs[i].sa.transform.rotation.eulerAngles.z);
                badwolfs[i].sa.transform.rotation = qua;
            }
        }
        uicontrol = GameObject.FindWithTag("UIControl").GetComponent<UIControl>();
        // Template that CreatTalks clones for every speech bubble.
        talk = uicontrol.transform.FindChild("talkInfo").gameObject;
    }
    private PlayerShip PlayerShipCs;
    /// <summary>
    /// Visibility forced on the ship's health slider every tick. It stays false until the scene
    /// ends, which keeps the bar hidden during the intro.
    /// </summary>
    private bool PlayerShipCsBool;
	void Start ()
    {
        if (Global.platformStr == "qianxunTV")
        {
            defultPigCount = 1;
        }
        // The ship is hidden and moved off to x 18 while keeping its original x as the arrival
        // target. For example, a ship placed at (5, 3) ends up with target (5, -2), reached by
        // sliding left at y -2.
        Wolfsburg = GameObject.Find("playership").gameObject;//主船
        WolfsburgAnimation = Wolfsburg.transform.FindChild("New SkeletonAnimation").GetComponent<SkeletonAnimation>();
        Wolfsburg.SetActive(false);
        WolfsburgPost = Wolfsburg.transform.position;
        Wolfsburg.transform.position = new Vector3(18, -2);
        WolfsburgPost = new Vector3(WolfsburgPost.x, Wolfsburg.transform.position.y);
        //bossai
        wolfbossAnimation = wolfboss.transform.FindChild("myship").gameObject.transform.FindChild("New SkeletonAnimation").GetComponent<SkeletonAnimation>();
        // Subscribes to the boss skeleton's Spine events, so HandleEvent can react to keyed
        // animation events.
        wolfbossAnimation.state.Event += HandleEvent;
        //road
        road1.enabled = false;
        road2.enabled = false;
        road3.enabled = false;
        road4.enabled = false;
        road5.enabled = false;
        road6.enabled = false;
        road7.enabled = false;

        PlayerShipCs = Wolfsburg.GetComponent<PlayerShip>();
       
    }
	
	/// <summary>
	/// All movers run every fixed tick. Inside FixedUpdate, Unity's Time.deltaTime returns the
	/// fixed step, so each per-frame distance is speed times that step.
	/// </summary>
	void FixedUpdate () {
        moveLeadShip();
        moveWolfsburg();
        moveAllPig();
        moveWolfBoss();

        if (PlayerShipCs != null && PlayerShipCs.hpslider != null)
        {
            PlayerShipCs.hpslider.gameObject.SetActive(PlayerShipCsBool);
        }
	}



    /// <summary>
    /// A "run" event keyed in the boss animation triggers a camera shake. All other events are
    /// ignored.
    /// </summary>
    void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        switch (e.Data.name)
        {
            case "run":
                ThinksquirrelSoftware.Utilities.CameraShake.Shake(4,
                                                                  new Vector3(0.6f, 0.7f, 0f),
                                                                  Vector3.zero,
                                                                  0.1f,
                                                                  70f,
                                                                  0.2f, 0f, true);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Stage 0 flies every wolf to its endPost point, and stage 1 runs the crew dialogue, then
    /// moves to stage 2 after 12 seconds.
    /// </summary>
    void moveLeadShip()
    {
        if (waitForDoing)
        {
            return ;
        }
        if (gameGoingIndex == 0)
        {
            int Arrivals = 0;
            for (int i = 0; i < badwolfs.Length; i++)
            {//AB运动
                // Unit direction to the target. Far from the target a wolf moves at the full 8
                // units per second.
                Vector3 vector = (badwolfs[i].movePost - badwolfs[i].sa.transform.position).normalized;
                float thisSpeed = rockdogMoveSpeed;
                float thisx=Math.Abs(badwolfs[i].movePost.x - badwolfs[i].sa.transform.position.x);
                float thisy=Math.Abs(badwolfs[i].movePost.y - badwolfs[i].sa.transform.position.y);
                // Within 2.5 units in x, the wolf brakes. The first such frame sets its speed to
                // 8/3 ≈ 2.667 and skips movement. Each later frame multiplies the speed by 0.9999
                // while it is above 1.5 (2.667 becomes about 2.6664), so it slows gently toward
                // 1.5.
                if (thisx <= 2.5)
                {
                    if (badwolfs[i].moveSpeed == 0)
                    {
                        badwolfs[i].moveSpeed = rockdogMoveSpeed / 3f;
                        thisSpeed = 0;
                    }
                    else
                    {
                        if(badwolfs[i].moveSpeed>1.5)
                        {
                        badwolfs[i].moveSpeed = badwolfs[i].moveSpeed - 0.0001f * badwolfs[i].moveSpeed;
                        }
                        thisSpeed = badwolfs[i].moveSpeed;
                    }
                }
                float thisx2 = Math.Abs(vector.x * thisSpeed * Time.deltaTime);
                float thisy2 = Math.Abs(vector.y * thisSpeed * Time.deltaTime);
                // A wolf only steps while the step is strictly shorter than the remaining gap on
                // both axes. Otherwise it snaps onto the target, including when either gap is
                // already exactly 0.
                if (thisx2 < thisx&&thisy2<thisy)
                {
                    badwolfs[i].sa.transform.position = badwolfs[i].sa.transform.position + vector * thisSpeed * Time.deltaTime;
                }
                else
                {
                    Vector3 vt = badwolfs[i].movePost - badwolfs[i].sa.transform.position;
                    badwolfs[i].sa.transform.position = badwolfs[i].sa.transform.position + vt;
               
                    // Arrivals is recounted every frame. The stage only changes once every wolf is
                    // snapped onto its target in the same frame.
                    Arrivals++;
                    if (Arrivals >= badwolfs.Length)
                    {
                        gameGoingIndex = 1;
                    }
                }
            }
        }
        else if (gameGoingIndex == 1)
        {
            waitForDoing = true;
            // The leader is turned to face the others. The bubbles start at 1, 3, 5, 7, 9 and 11
            // seconds and last 2 seconds each, so they appear one after another before the
            // 12-second callback.
            Quaternion qua = Quaternion.Euler(badwolfs[0].sa.transform.rotation.eulerAngles.x, 180, badwolfs[0].sa.transform.rotation.eulerAngles.z);
            badwolfs[0].sa.transform.rotation = qua;
            StartCoroutine(CreatTalks(badwolfs[0].sa.transform.FindChild("head"), "勘测结果怎么样？", 1, 2, "right", 0));
            StartCoroutine(CreatTalks(badwolfs[1].sa.transform.FindChild("head"), "资源很丰富。", 3, 2, "left", 0));
            StartCoroutine(CreatTalks(badwolfs[2].sa.transform.FindChild("head"), "而且没有狼。",5,2, "left", 0));
            StartCoroutine(CreatTalks(badwolfs[3].sa.transform.FindChild("head"), "这个星球很适合我们。",7,2, "left", 0));
            StartCoroutine(CreatTalks(badwolfs[0].sa.transform.FindChild("head"), "那就立即建设堡垒。",9, 2, "right", 0));
            StartCoroutine(CreatTalks(badwolfs[0].sa.transform.FindChild("head"), "在那些尖鼻子还没有追来之前。",11, 2, "right", 0));
            StartCoroutine(waitToboAction(12, () =>
            {
                gameGoingIndex = 2;
                waitForDoing = false;
            }));
        }
    }
    /// <summary>
    /// Drives stages 2 to 13: the ship arrives and lands, the saucer and its leader appear, the
    /// pigs are released and recalled, the boss arrives and leaves, and finally everyone exits and
    /// the scene hands over to the game.
    /// </summary>
    void moveWolfsburg()
    {
        if (waitForDoing)
        {
            return ;
        }
        if (gameGoingIndex == 2)
        {
            if (!Wolfsburg.activeSelf)
            {
                Wolfsburg.SetActive(true);
            }
            // The ship slides left at 8/3 units per second. Once it is at or past the target x,
            // the target drops to endPost[4]'s y (-4.3) and stage 3 starts after one second.
            if (Wolfsburg.transform.position.x > WolfsburgPost.x)
            {
                Vector3 vector3 = (WolfsburgPost - Wolfsburg.transform.position).normalized;
                Wolfsburg.transform.position = Wolfsburg.transform.position + vector3 * (rockdogMoveSpeed / 3) * Time.deltaTime;
                if (Math.Abs(vector3.x) < 0.02)
                {
                    waitForDoing = true;
                    WolfsburgPost = new Vector3(Wolfsburg.transform.position.x, endPost[4][1]);
                    StartCoroutine(waitToboAction(1, () =>
                    {
                        waitForDoing = false;
                        gameGoingIndex = 3;
                    }));
                }
            }
            else
            {
                waitForDoing = true;
                WolfsburgPost = new Vector3(Wolfsburg.transform.position.x, endPost[4][1]);
                StartCoroutine(waitToboAction(1, () =>
                {
                    waitForDoing = false;
                    gameGoingIndex = 3;
                }));
            }

        }
        else if (gameGoingIndex == 3)
        {
            // Descends at 2 units per second with no snap, so the last step may pass the target y.
            // The one-shot "down" animation plays on that step, and the next tick moves on to
            // stage 4.
            if (Wolfsburg.transform.position.y > WolfsburgPost.y)
            {
                Vector3 vector3 = (WolfsburgPost - Wolfsburg.transform.position).normalized;
                Wolfsburg.transform.position = Wolfsburg.transform.position + vector3 * (rockdogMoveSpeed) / 4 * Time.deltaTime;
                if (Wolfsburg.transform.position.y <= WolfsburgPost.y)
                {
                    WolfsburgAnimation.state.SetAnimation(0, "down", false);
              
                }
            }
            else
            {
                gameGoingIndex = 4;
            }
        }
        else if(gameGoingIndex ==4)
        {
            // The saucer moves at 4 units per second until its x is no longer below endPost[5]'s x
            // (0). Then the point 0.6 above it becomes UFOlead's target, and stage 5 starts after
            // one second.
            if (UFOpost.x > UFO.transform.position.x)
            {
                Vector3 vector3 = (UFOpost - UFO.transform.position).normalized;
                UFO.transform.position = UFO.transform.position + vector3 * (rockdogMoveSpeed) / 2 * Time.deltaTime;
            }
            else
            {
                waitForDoing = true;
                UFOleadpost = new Vector3(UFO.transform.position.x, UFO.transform.position.y + 0.6f);
                StartCoroutine(waitToboAction(1, () =>
                {
                    gameGoingIndex = 5;
                    waitForDoing = false;
                }));
            }
        }
        else if (gameGoingIndex == 5)
        {
            // UFOlead rises at 0.8 units per second until it is at or above UFOleadpost's y.
            if(UFOleadpost.y>UFOlead.transform.position.y)
            {
                Vector3 vector3 = (UFOleadpost - UFOlead.transform.position).normalized;
                UFOlead.transform.position = UFOlead.transform.position + vector3 * (rockdogMoveSpeed) / 10 * Time.deltaTime;
            }
            else
            {
                waitForDoing = true;
                // All wolves are turned to y 0 to face the saucer. The callback fires at 5
                // seconds, as the third bubble appears.
                for (int i = 0; i < badwolfs.Length; i++)
                {//坏狼朝向
                    Quaternion qua2 = Quaternion.Euler(badwolfs[i].sa.transform.rotation.eulerAngles.x, 0, badwolfs[i].sa.transform.rotation.eulerAngles.z);
                    badwolfs[i].sa.transform.rotation = qua2;
                }

                StartCoroutine(CreatTalks(UFO.transform.FindChild("head"), "这片是我们的了。", 1, 2, "right", 0));
                StartCoroutine(CreatTalks(UFO.transform.FindChild("head"), "识相点的就赶紧离开。", 3, 2, "right", 0));
                StartCoroutine(CreatTalks(badwolfs[2].sa.transform.FindChild("head"), "臭不要脸，应该离开的是你们。", 5, 2, "left", 0));
                StartCoroutine(waitToboAction(5, () =>
                {
                    gameGoingIndex = 6;
                    waitForDoing = false;
                }));
            }


            
        }
        else if (gameGoingIndex == 6)
        {//主船放出弱猪
            waitForDoing = true;
            WolfsburgAnimation.state.SetAnimation(0, "open", false);

            // Each clone of the "lead" child starts hidden at x 11 with a distinct z that shrinks
            // as i grows. Pig i waits at x 9 + 0.3i, so six pigs stop at 9, 9.3, ... 10.5.
            mypigTeam = new pigTeam[defultPigCount];
            GameObject leadPig = leadShip5.transform.FindChild("lead").gameObject;
            for (int i = 0; i < defultPigCount; i++)
            {
                GameObject tempObj = (UnityEngine.GameObject)Instantiate(leadPig);
                tempObj.transform.parent = leadShip5.transform;
                tempObj.transform.position = new Vector3(bigPox, leadPig.transform.position.y, (defultPigCount - i) * 0.001f);
                mypigTeam[i].pig = tempObj;
                mypigTeam[i].movePost = new Vector3(9 + i * 0.3f, tempObj.transform.position.y);
                mypigTeam[i].stat = 0;
                tempObj.SetActive(false);
            }
            StartCoroutine(waitToboAction(1.5f, () =>
            {
                gameGoingIndex = 7;
                waitForDoing = false;
                // Lets moveAllPig walk the pigs out while this method does nothing in stage 7.
                startMove = true;
            }));
        }
        else if (gameGoingIndex == 7)
        {

        }
        else if (gameGoingIndex == 8)
        {
            waitForDoing = true;
            StartCoroutine(CreatTalks(leadShip5.transform.FindChild("head"), "猪猪超人！ 把他们打个稀巴烂！", 1, 2, "left", 0));
            StartCoroutine(waitToboAction(3, () =>
            {

                for (int i = 0; i < mypigTeam.Length; i++)
                {
                    // A negative x scale mirrors the pigs to face back toward x 11 before they run
                    // home in stage 9.
                    mypigTeam[i].pig.transform.localScale = new Vector3(-1.2f, 1.2f, 1.2f);
                    mypigTeam[i].pig.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "run", true);
                }
                gameGoingIndex = 9;
                waitForDoing = false;
                startMove = true;
            }));
        }
        else if (gameGoingIndex == 9)
        {//弱猪回来
        }
        else if (gameGoingIndex == 10)
        {
            // The boss root walks right at 0.8 units per second until its x reaches endPost[6]'s x
            // (-4). It then idles and speaks, and after 3.5 seconds turns around and starts
            // moveWolfBoss.
            if (endPost[6][0] > wolfboss.transform.position.x)
            {
                Vector3 tempvector = new Vector3(endPost[6][0], wolfboss.transform.position.y);
                Vector3 vector3= (tempvector - wolfboss.transform.position).normalized;
                wolfboss.transform.position = wolfboss.transform.position + vector3 * (rockdogMoveSpeed) / 10 * Time.deltaTime;
            }
            else
            {
                waitForDoing = true;
                wolfbossAnimation.state.SetAnimation(0, "idle", true);
                StartCoroutine(CreatTalks(wolfboss.transform.FindChild("head"), "狼队长你去把他们给我摆平了！", 1, 2, "right",2));
                StartCoroutine(waitToboAction(3.5f, () =>
                {
                    WolfBossGOBACK = true;
                    Quaternion qua = Quaternion.Euler(wolfboss.transform.rotation.eulerAngles.x, 0, wolfboss.transform.rotation.eulerAngles.z);
                    wolfboss.transform.rotation = qua;
                    wolfbossAnimation.state.SetAnimation(0, "run", true);
                    gameGoingIndex = 11;
                    waitForDoing = false;
                }));
            }
        }
        else if (gameGoingIndex == 11)
        {
            waitForDoing = true;
            // After 3 seconds the saucer speaks and wolves 1 and up turn to y 180 (wolf 0 keeps
            // its facing). Then stage 12 starts.
            StartCoroutine(CreatTalks(badwolfs[1].sa.transform.FindChild("head"), "猪猪超人，我们先去准备武器。",1,2, "left",0));
            StartCoroutine(waitToboAction(3, () =>
            {
                StartCoroutine(CreatTalks(UFO.transform.FindChild("head"), "弟兄们，给他们点颜色瞧瞧！",0, 1.5f, "right",0));
                for (int i = 1; i < badwolfs.Length; i++)
                {
                    Quaternion qua1 = Quaternion.Euler(badwolfs[i].sa.transform.rotation.eulerAngles.x, 180, badwolfs[i].sa.transform.rotation.eulerAngles.z);
                    badwolfs[i].sa.transform.rotation = qua1;
                }
                gameGoingIndex = 12;
                waitForDoing = false;
            }));
        }
        else if (gameGoingIndex == 12)
        {
            // The stage moves to 13 in this same tick, so the wolves start leaving at once. The
            // saucer and boss only flip, and UFOGOBACK only turns on, when the 2-second callback
            // fires.
            waitForDoing = true;
            StartCoroutine(waitToboAction(2, () =>
            {
                Quaternion qua2 = Quaternion.Euler(UFO.transform.rotation.eulerAngles.x, 180, UFO.transform.rotation.eulerAngles.z);
                UFO.transform.rotation = qua2;
                Quaternion qua1 = Quaternion.Euler(wolfboss.transform.rotation.eulerAngles.x, 0, wolfboss.transform.rotation.eulerAngles.z);
                wolfboss.transform.rotation = qua1;
                UFOGOBACK = true;
            }));
            gameGoingIndex = 13;
            waitForDoing = false;
        }
        else if (gameGoingIndex == 13)
        {
            // thisgo counts finished exits: wolves 1 and up at x 20 or beyond, plus the saucer
            // once UFOGOBACK is set and it is at x -12 or less, or its direction's x is under
            // 0.02. With four wolves the threshold of 4 means three wolves plus the saucer.
            int thisgo = 0;
            for (int i = 1; i < badwolfs.Length; i++)
            {
                Vector3 tempvector = new Vector3(20, badwolfs[i].sa.transform.position.y);
                if (badwolfs[i].sa.transform.position.x < tempvector.x)
                {
                    Vector3 vector3 = (tempvector - badwolfs[i].sa.transform.position).normalized;
                    badwolfs[i].sa.transform.position = badwolfs[i].sa.transform.position + vector3 * (rockdogMoveSpeed) / 2 * Time.deltaTime;
                }
                else
                {
                    thisgo++;
                }
            }
            if (UFOGOBACK)
            {
                Vector3 tempvector = new Vector3(-12, UFO.transform.position.y);
                if (UFO.transform.position.x > tempvector.x)
                {
                    Vector3 vector3 = (tempvector - UFO.transform.position).normalized;
                    UFO.transform.position = UFO.transform.position + vector3 * (rockdogMoveSpeed) / 2 * Time.deltaTime;
                    if (Math.Abs(vector3.x) < 0.02)
                    {
                        thisgo++;
                    }
                }
                else
                {
                    thisgo++;
                }
            }
            if (thisgo >= 4)
            {
                // Holding waitForDoing stops this stage from calling BeginUpdateMonster again
                // during the 0.8-second delay.
                waitForDoing = true;
                uicontrol.BeginUpdateMonster();
                StartCoroutine(waitToboAction(0.8f, () =>
                {
                    // Unity defers Destroy until the end of the frame, so the rest of this
                    // callback still runs: the roads and UI are shown and the health bar is
                    // enabled.
                    Destroy(this.gameObject);
                    uicontrol.ShowOrHideGameObject(true);
                    road1.enabled = true;
                    road2.enabled = true;
                    road3.enabled = true;
                    road4.enabled = true;
                    road5.enabled = true;
                    road6.enabled = true;
                    road7.enabled = true;
                    this.PlayerShipCsBool = true;
                    this.PlayerShipCs.hpslider.gameObject.SetActive(PlayerShipCsBool);
                }));
                
            }
        }
        else if (gameGoingIndex == 20)
        {
        }
    }
    bool UFOGOBACK;
    bool WolfBossGOBACK;
    /// <summary>
    /// Slides the boss skeleton left at 0.8 units per second to x -9.3, then clears the flag so it
    /// stops.
    /// </summary>
    void moveWolfBoss()
    {
        if (WolfBossGOBACK)
        {
            Vector3 tempvector = new Vector3(-9.3f, wolfbossAnimation.transform.position.y);
            if (tempvector.x < wolfbossAnimation.transform.position.x)
            {
                Vector3 vector3 = (tempvector - wolfbossAnimation.transform.position).normalized;
                wolfbossAnimation.transform.position = wolfbossAnimation.transform.position + vector3 * (rockdogMoveSpeed) / 10 * Time.deltaTime;

            }
            else
            {
                WolfBossGOBACK = false;
            }
        }
    }
    bool startMove;
    /// <summary>
    /// Runs only while startMove is set. Stage 7 walks pigs out, and stage 9 walks them home and
    /// then starts the boss stage.
    /// </summary>
    void moveAllPig()
    {
       
        if (!startMove) {
            return;
        }
        for (int i = 0; i < mypigTeam.Length; i++)
        {
            switch (mypigTeam[i].stat)
            {
                case 0:
                    MoveToA(i);
                    break;
                case 1:
                    if (gameGoingIndex == 9)
                    {
                        MoveToB(i);
                    }
                    break;
                case 2:
                    break;
            }

            // In stage 7 the loop stops at the first pig still walking, so the pigs leave one
            // after another rather than together.
            if (gameGoingIndex == 7 && i < mypigTeam.Length && mypigTeam[i].stat == 0)
            {
                break;
            }
            // Stage 8 starts only when the last pig has reached its spot, which needs every
            // earlier pig to have arrived as well.
            if (gameGoingIndex == 7 && i == mypigTeam.Length - 1 && mypigTeam[i].stat == 1)
            {
                gameGoingIndex = 8;
                startMove = false;
            }
        }
        if (gameGoingIndex == 9)
        {
            int thisgo = 0;
            for (int i = 0; i < mypigTeam.Length; i++)
            {
                if (mypigTeam[i].stat == 2)
                {
                    thisgo++;
                }
            }
            if (thisgo >= mypigTeam.Length)
            {
                // The guard makes sure the 0.5-second callback is started only once, even though
                // this check runs every tick while all pigs are home.
                if (!isAllPigmoveback)
                {
                    isAllPigmoveback = true;
                    StartCoroutine(waitToboAction(0.5f, () =>
                    {
                        WolfsburgAnimation.state.SetAnimation(0, "idle", false);
                        Quaternion qua = Quaternion.Euler(wolfboss.transform.rotation.eulerAngles.x, 180, wolfboss.transform.rotation.eulerAngles.z);
                        wolfboss.transform.rotation = qua;
                        wolfbossAnimation.state.SetAnimation(0, "run", true);
                        gameGoingIndex = 10;
                        startMove = false;
                    }));
                }
            }
        }
    }
    /// <summary>
    /// Activates a pig on its first call and plays "run". It moves left at 4 units per second with
    /// z kept fixed, and once its x reaches movePost.x it switches to phase 1 and idles.
    /// </summary>
    void MoveToA(int index)
    {//准备出战
        if (mypigTeam[index].stat == 0)
        {
            if (!mypigTeam[index].pig.activeSelf)
            {
                mypigTeam[index].pig.SetActive(true);
                mypigTeam[index].pig.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "run", true);
            }
            if (mypigTeam[index].movePost.x < mypigTeam[index].pig.transform.position.x)
            {
                Vector3 vector3 = (mypigTeam[index].movePost - mypigTeam[index].pig.transform.position).normalized;
                vector3 = new Vector3(vector3.x,vector3.y,0);
                mypigTeam[index].pig.transform.position = mypigTeam[index].pig.transform.position + vector3 * (rockdogMoveSpeed) / 2 * Time.deltaTime;
            }
            else
            {
                mypigTeam[index].stat = 1;
                mypigTeam[index].pig.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "idle", true);
            }
        }
    }
    /// <summary>
    /// Walks a phase-1 pig right at 4 units per second, ignoring z, until its x reaches 11. It then
    /// switches to phase 2 and is hidden.
    /// </summary>
    void MoveToB(int index)
    {//战斗胜利
        if (mypigTeam[index].stat == 1)
        {
            if (bigPox > mypigTeam[index].pig.transform.position.x)
            {
                Vector3 tVector = new Vector3(bigPox, mypigTeam[index].pig.transform.position.y);
                Vector3 vector3 = (tVector - mypigTeam[index].pig.transform.position).normalized;
                vector3 = new Vector3(vector3.x, vector3.y, 0);
                mypigTeam[index].pig.transform.position = mypigTeam[index].pig.transform.position + vector3 * (rockdogMoveSpeed) / 2 * Time.deltaTime;
            }
            else
            {
                mypigTeam[index].stat = 2;
                mypigTeam[index].pig.SetActive(false);
            }
        }
    }

      /// <summary>
      /// 移动到指定坐标（先运动方向再运动坐标）
      /// </summary>
      /// <param name="obj">要运动的obj</param>
      /// <param name="post">目标点</param>
      /// <param name="speed">运动速度</param>
    public bool moveToPost(GameObject obj, Vector3 post, float speed)
    {
        Vector3 Avector = (post - obj.transform.position).normalized;
        float chacX = Math.Abs(post.x - obj.transform.position.x);
        float chacY = Math.Abs(post.y - obj.transform.position.y);
        float realValueX=Math.Abs(Avector.x * speed * Time.deltaTime);
        float realValueY = Math.Abs(Avector.y * speed * Time.deltaTime);
        if (realValueX < chacX && realValueY >= chacY)
        {
            obj.transform.position = new Vector3(obj.transform.position.x + Avector.x * speed * Time.deltaTime, post.y);
            return false;
        }
        else if (realValueX >= chacX && realValueY < chacY)
        {
            obj.transform.position = new Vector3(post.x, obj.transform.position.y + Avector.y * speed * Time.deltaTime);
            return false;
        }
        else if (realValueX < chacX && realValueY < chacY)
        {
            obj.transform.position = obj.transform.position + Avector * speed * Time.deltaTime;
            return false;
        }
        else
        {
            obj.transform.position = post;
            return true;
        }

    }
    /// <summary>
    /// Waits the given seconds in scaled game time, then runs the callback if one was given. The
    /// stages use this to advance gameGoingIndex and clear waitForDoing.
    /// </summary>
    IEnumerator waitToboAction(float tim, Action ac)
    {
        yield return new WaitForSeconds(tim);
        if (ac != null)
        {
            ac();
        }
    }
    /// <summary>
    /// After the start delay, clones the bubble template and points it at target with the text. It
    /// sets DestroySelf's time to the display length, parents the clone under the UI controller,
    /// activates it, and then applies the side string and size.
    /// </summary>
    IEnumerator CreatTalks(Transform target, string str, float starttalktime, float waitdestroytime, string vor, float size)
    {
        yield return new WaitForSeconds(starttalktime);
        GameObject initobj = (GameObject)Instantiate(talk);
        TalkInfoUI talkuii = initobj.GetComponent<TalkInfoUI>();
        talkuii.SetValue(target, str);
        DestroySelf ds = initobj.GetComponent<DestroySelf>();
        ds.time = waitdestroytime;
        initobj.transform.parent = uicontrol.transform;
        initobj.SetActive(true);
        talkuii.SetLocalScale(vor,size);
    }
    /// <summary>
    /// Set once all pigs are back, so the boss stage is only scheduled once.
    /// </summary>
    bool isAllPigmoveback;
}
