/*
 * A flying monster built on MonsterFather. Start looks up the controllers, the Spine skeleton, two
 * bullet prefabs and the skill cooldown list. Update then refreshes the HP bar and runs Logic each
 * frame. Logic is a state machine on path: Move1 passes straight to Move2, where the monster
 * wanders, fires skills and checks for death; death leads to FALL, then STOP, then the object is
 * destroyed. While the SuperPao coroutine runs, state is ATTACK, which halts both movement and new
 * skill use until it sets IDLE again.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Spine;

public class DoubleShipMonster : MonsterFather {

	/// <summary>
	/// Extra skeletons that are switched to "dead_fall" and drawn behind the hull when the monster
	/// dies.
	/// </summary>
	public SkeletonAnimation[] shipmembers;
	public float speedX;
	public float speedy;

    public GameObject smokedark;

    private GameObject paoObject;
    private GameObject paoObject2;

    /// <summary>
    /// Seconds since the last random heading change. It is reset once it passes 2.
    /// </summary>
    float timeCountingFly = 0;

    SkeletonAnimation skeletonanimation;


	// Use this for initialization
	void Start () {
        uicontrol = GameObject.FindWithTag("UIControl").GetComponent<UIControl>();
        if (gamecontrol == null) gamecontrol = GameObject.Find("GameControl").GetComponent<GameControl>();
        // setAnim, addAnim and the death sorting order act on this child skeleton, not on the
        // field Update reads currentAnimation from.
        skeletonanimation = transform.FindChild("New SkeletonAnimation").GetComponent<SkeletonAnimation>();

        // Spine events arrive in HandleEvent. Its "attack01" case currently does nothing.
        skeletonanimation.state.Event += HandleEvent;
        getSkills();

        speedX = UnityEngine.Random.Range(0.0f, 0.0f);
        speedy = 0.2f;
        paoObject = Resources.Load("Prefabs/Bullet/pao03") as GameObject;
        paoObject2 = Resources.Load("Prefabs/Bullet/pao04") as GameObject;
        // Logic ticks every entry of cds and looks up "pao03" and "pao04" in it, so this must be
        // filled before the first Update.
        cds = Global.foodielocation.getMonsterSkill(info.monsterName);
        if (monsterHp) monsterHp.transform.localScale *= 3;
    }

    private static Dictionary<string, int> lm;
    void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e) {
        switch (e.Data.name)
        {
            case "attack01":
                break;
        }
    }

	// Update is called once per frame
	void Update () {

        if (skeletonAnimation)
        {
            currentAnimation = skeletonAnimation.state.GetCurrent(0).animation.name;
        }
        if (monsterHp)
        {
            // The float cast keeps the ratio fractional. For example, 300 / 1200 gives 0.25 rather
            // than integer 0.
            monsterHp.SetSliderValue(hp / (float)maxHp);
        }

        //開始運作
        Logic();
	}

    /// <summary>
    /// Replaces track 0 at once. Paired with addAnim, a one-shot animation plays and then the
    /// queued loop takes over.
    /// </summary>
    private void setAnim(string a, bool b)
    {

        skeletonanimation.state.SetAnimation(0, a, b);
    }

    private void addAnim(string a, bool b)
    {
        // Queues after the current track 0 entry with zero delay.
        skeletonanimation.state.AddAnimation(0, a, b, 0);
    }


    private void Logic()
    {

        // Cooldowns tick every frame in every path, including while falling.
        foreach (CD cd in cds)
        {
            cd.update();
        }

        switch (path)
        {
            case MovePath.Move1:
                {
                    path = MovePath.Move2;
                }
                break;
            case MovePath.Move2:
                {
                    timeCountingFly += Time.deltaTime;
                    skilltimeCounting += Time.deltaTime;
                    //狀態結束，播放死亡動畫
                    if (hp <= 0)
                    {
                        // This block runs once, because path becomes FALL and Move2 is never
                        // entered again. The low gravity scale, with FALL making the body
                        // non-kinematic, gives a slow sink.
                        checkCoin();
                        StopAllCoroutines();
                        if (monsterHp) Destroy(monsterHp.gameObject);
                        state = RoleState.DEAD;
                        path = MovePath.FALL;
                        rigidbody2D.gravityScale = 0.05f;
                        if (smokedark) smokedark.SetActive(true);
                        SetAnimation("bomb2", false);
                        // "dead" is queued to start once "bomb2" has had its full length.
                        AddAnimationLate("dead", true, getAnimationLength("bomb2"));
                        skeletonanimation.renderer.sortingOrder = -1;
                        foreach (SkeletonAnimation skill in shipmembers)
                        {
                            skill.renderer.sortingOrder = -2;
                            skill.state.SetAnimation(0, "dead_fall", true);

                        }

                        //擊殺數
                        gamecontrol.killNumsID.Add(info.monsterID);
                        if (gamecontrol)
                        {
                            UpdatePointvalue();
                            gamecontrol.InitPoint((Vector2)GameManager.WorldToUI(pointInitTrans.position), (Vector2)GameManager.WorldToUI(this.transform.position), Color.white, pointvalue, false, joycontrol);

                        }
                    }

                    // Only IDLE acts. ATTACK (during SuperPao) and DEAD both skip shooting and
                    // movement.
                    if (state == RoleState.IDLE)
                    {

                        //技能
                        CD pao03 = getSkillCD("pao03");
                        // pao03 has priority. pao04 is only checked in frames where pao03 is not
                        // ready.
                        if (pao03.canUse())
                        {
                            ShootPao((int)pao03.att);
                            pao03.UseSkill();
                        }
                        else
                        {
                            CD pao04 = getSkillCD("pao04");
                            if (pao04.canUse())
                            {
                                StartCoroutine(SuperPao((int)pao04.att));
                                pao04.UseSkill();
                            }
                        }



                        if (timeCountingFly > 2.0f)
                        {
                            // Picks a new heading every 2 s: x in [-1, 1], y in [-1, 0.5], so
                            // wandering drifts downward on average.
                            dir = new Vector3(UnityEngine.Random.Range(-1.0f, 1.0f), UnityEngine.Random.Range(-1.0f, 0.50f));
                            timeCountingFly = 0;
                        }
                        //超出螢幕時反方向移動
                        if (this.transform.position.x < 0.0f)
                        {
                            dir = new Vector3(1.0f, dir.y);
                        }
                        else if (this.transform.position.x > 2.1f)
                        {
                            dir = new Vector3(-1.0f, dir.y);
                        }
                        if (this.transform.position.y > 3.5f)
                        {
                            dir = new Vector3(dir.x, -1.0f);
                        }
                        else if (this.transform.position.y < -1.5f)
                        {
                            dir = new Vector3(dir.x, 1.0f);

                        }

                        // For example, dir (1, -1), speed 2 and deltaTime 0.02 move it by (0.04,
                        // -0.04).
                        transform.position += (Vector3)dir * Time.deltaTime * info.speed;



                    }
                }
                break;
            case MovePath.FALL:
                {
                    rigidbody2D.isKinematic = false;
                    // The fall ends below y -3, and STOP removes the object below y -7.
                    if (transform.position.y < -3.0f)
                    {
                        path = MovePath.STOP;
                    }
                }
                break;
            case MovePath.STOP:
                {
                    if (transform.position.y < -7.0f)
                    {

                        Destroy(this.gameObject);
                    }
                }
                break;


        }
    }

    /// <summary>
    /// Plays attack then idle three times, one second apart, without firing anything.
    /// </summary>
    IEnumerator shootPaocontinuity()
    {
        for (int i = 0; i < 3; i++)
        {
            setAnim("attack", false);
            addAnim("idle", true);
            yield return new WaitForSeconds(1.0f);
        }
    }
    /// <summary>
    /// 怪物死亡時，確認是否會產生金幣
    /// </summary>
    void checkCoin() {
        // Gold is "min,max" and both ends are inclusive. For example, "3,5" calls Random.Range(3,
        // 6) and yields 3 to 5, plus 1 with coinBuff. A single value gives no coins, and a
        // non-numeric part makes Int32.Parse throw.
        if (GameManager.gamemode != GameMode.AIFLGHT) {
            string[] coinrange = info.gold.Split(new char[] {','});
            if (coinrange != null && coinrange.Length > 1) {
                int randomgold = UnityEngine.Random.Range(Int32.Parse(coinrange[0]), Int32.Parse(coinrange[1])+1);

                if(GameManager.coinBuff)
                    randomgold += 1; //GOLD2出金幣
                gamecontrol.GetCoin(randomgold, (Vector2)this.transform.position,false);

                // The coins go straight into the saved account total, as well as being spawned
                // visually by GetCoin.
                Global.savedata.account.coin +=  randomgold;

                //金幣音效
                AudioSource.PlayClipAtPoint(SoundsManager.getByName("getcoin"), this.transform.position);
            }
        }
    }
    private void ShootPao(int a) {
        // Above half HP it uses attack1/idle, otherwise attack2/idle2. While a hurt animation
        // plays, the animation is skipped but the shot still fires.
        if (hp > maxHp * 0.5f)
        {
            if (currentAnimation != "hurt" && currentAnimation != "hurt2")
            {
                setAnim("attack1", false);
                addAnim("idle", true);
            }
        }
        else
        {
            if (currentAnimation != "hurt" && currentAnimation != "hurt2")
            {
                setAnim("attack2", false);
                addAnim("idle2", true);
            }
        }


        AudioSource.PlayClipAtPoint(SoundsManager.getByName("weapon_gun05"), this.transform.position);
        // The bullet's direction is left to the prefab, and only its damage is set.
        GameObject init = Instantiate(paoObject, shootPos.position, new Quaternion()) as GameObject;
        MonsterWeapon mw = init.GetComponent<MonsterWeapon>();
        mw.att = a;



    }
    /// <summary>
    /// Fires 3 volleys of 3 shots, with 0.1 s after each shot and another 0.1 s after each volley,
    /// about 1.2 s in all.
    /// </summary>
    IEnumerator SuperPao(int a) {

        // ATTACK blocks the IDLE branch in Logic, so the monster stands still and uses no other
        // skill until the end.
        state=RoleState.ATTACK;
        for(int i=0;i<3;i++)
        {
            for (int j = 0; j < 3; j++)
            {
                GameObject init = Instantiate(paoObject2, shootPos.position, new Quaternion()) as GameObject;
                MonsterWeapon mw = init.GetComponent<MonsterWeapon>();
                // j = 0, 1, 2 gives direction y of 0.5, 0 and -0.5 with x fixed at 1, a three-way
                // spread.
                mw.direction = new Vector3(1.0f, 0.5f-j*0.5f);
                mw.att = a;

                if (hp > maxHp * 0.5f)
                {
                    if (currentAnimation != "hurt" && currentAnimation != "hurt2")
                    {
                        setAnim("attack1", false);
                        addAnim("idle", true);
                    }
                }
                else
                {
                    if (currentAnimation != "hurt" && currentAnimation != "hurt2")
                    {
                        setAnim("attack2", false);
                        addAnim("idle2", true);
                    }
                }


                AudioSource.PlayClipAtPoint(SoundsManager.getByName("weapon_gun02"), this.transform.position);

                yield return new WaitForSeconds(0.1f);
            }
            yield return new WaitForSeconds(0.1f);
        }
        // Returns control to the IDLE branch. If StopAllCoroutines cuts this short on death, state
        // has already been set to DEAD.
        state = RoleState.IDLE;
    }

}
