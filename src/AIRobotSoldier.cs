/*
 * A helper soldier walks in from the right to a stand point. For a limited time it then moves up
 * and down toward the nearest monster and fires bullets, and finally walks off to the right and
 * removes itself. Update runs a state machine on path: Move1 walks toward defultStandPos, ARRIVE
 * runs Fight, CheckFightPos and a vertical MoveToTargetPos each frame, and STOP runs GoBack. Fight
 * sums the fight time and shoots through Attack, and CheckFightPos refreshes targetKillMonster and
 * targetAttPos. Start sets gamecontrol.isHaveAIRobotSoldier to true and Dead sets it back to
 * false.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine;

public class AIRobotSoldier : MonoBehaviour
{
    private string currentAnimation = string.Empty;
    /// <summary>
    /// Move1 ends within 1 unit of this point, and ARRIVE hovers toward its height when no target
    /// is held.
    /// </summary>
    private Vector3 defultStandPos = new Vector3(11f, 2.73f, 0f);
    /// <summary>
    /// Only canUse, UseSkill and update are called on it: Fight fires while canUse() is true, and
    /// Update calls update() once per gaming frame.
    /// </summary>
    private CD cd = new CD(string.Empty,0.1f,1f);

    [HideInInspector]
    public GameControl gamecontrol;
    private string bulletName = "Bullet04";
    private Transform shootPos;
    private Vector3 targetAttPos;
    /// <summary>
    /// Once the seconds summed in Fight exceed this, Update switches to STOP.
    /// </summary>
    private float fightTime = 30f;
    /// <summary>
    /// MoveToTargetPos clamps y to this range after every move, in both Move1 and ARRIVE.
    /// </summary>
    private float posUpLimit = 3f;
    private float posDownLimit = -3.9f;
    private SkeletonAnimation skeletonAnimation;

    private List<MonsterFather> nearMonsterList;
    /// <summary>
    /// These three accumulate frame time: timeCountig for the fight limit, lookforTimeCounting for
    /// the 0.2 second target scan, and moveoffsetTimeCounting for the 2 second offsetY re-roll.
    /// </summary>
    private float timeCountig = 0f;
    private float lookforTimeCounting = 0f;
    private float moveoffsetTimeCounting = 0f;

    private int speed = 4;
    private int weaponSpeed = 15;
    private int attackNum = 3000;
    private float offsetY = 0f;

    public MonsterFather targetKillMonster = null;
    private MovePath path;
    void Awake()
    {
        // Needs a child named shootPos, since bullets spawn at its position.
        shootPos = transform.FindChild("shootPos").transform;
        skeletonAnimation = GetComponentInChildren<SkeletonAnimation>();

        gamecontrol = GameObject.FindGameObjectWithTag("GameControl").GetComponent<GameControl>();
        if (skeletonAnimation)
        {
            skeletonAnimation.Reset();
            skeletonAnimation.state.Event += new Spine.AnimationState.EventDelegate(HandleEvent);
        }
    }
    void Start()
    {
        gamecontrol.isHaveAIRobotSoldier = true;
        // The soldier starts at x 18 on the stand point's height, so Move1 first walks 7 units
        // left.
        transform.position = new Vector3(18f, 2.73f, 0f);
        transform.localScale = Vector3.one;
        timeCountig = 0f;
        path = MovePath.Move1;
        // A random start in [0, 2) varies the delay before the first offsetY re-roll.
        moveoffsetTimeCounting = UnityEngine.Random.Range(0f, 2f);
    }
    private void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        switch (e.Data.name)
        {
            case "run":
                break;
            case "idle1":
                break;
            case "idle2":
                break;
        }
    }

    void Update()
    {
        if (GameManager.gameproduce == GameProduce.GAMING)
        {
            // A finished game or an expired fight time forces STOP, and GoBack then runs every
            // frame until Dead.
            if (GameManager.gameresult == GameResult.WIN || GameManager.gameresult == GameResult.LOSE)
            {
                path = MovePath.STOP;
            }
            if (timeCountig > fightTime)
            {
                path = MovePath.STOP;
            }
            switch (path)
            {
                case MovePath.Move1:
                    MoveToTargetPos(defultStandPos);
                    break;
                case MovePath.Move2:
                    break;
                case MovePath.Move3:
                    break;
                case MovePath.ARRIVE:
                    Fight();
                    CheckFightPos();
                    // With no target it hovers back toward the stand point's height; targetAttPos
                    // keeps its last value between scans.
                    MoveToTargetPos(targetKillMonster == null ? defultStandPos : targetAttPos);
                    break;
                case MovePath.STOP:
                    GoBack();
                    break;
                case MovePath.FALL:
                    break;
                case MovePath.STOP2:
                    break;
                case MovePath.JUMP:
                    break;
                case MovePath.STOP3:
                    break;
                case MovePath.STOPDONOTHING:
                    break;
                case MovePath.JUMPWATER:
                    break;
            }
            cd.update();
        }
    }

    private void Fight()
    {
        timeCountig += Time.deltaTime;
        // Reads the animation actually on track 0, so SetAnimation's name check compares against
        // what is playing; track 0 must hold an entry here.
        currentAnimation = skeletonAnimation.state.GetCurrent(0).animation.name;
        if (currentAnimation != "idle")
        {
            AddAnimation("idle", true);
        }
        // When cd allows, it plays attack once, fires one bullet and calls UseSkill.
        if (cd.canUse())
        {
            SetAnimation("attack", false);
            Attack(bulletName);
            cd.UseSkill();
        }
        else
        {
            if (currentAnimation != "idle")
            {
                AddAnimation("idle", true);
            }
        }
    }

    private void MoveToTargetPos(Vector3 pos)
    {
        // offsetY is re-rolled in [-1, 1] once the counter passes 2 seconds; for example 1.99 +
        // 0.02 = 2.01 resets the counter and picks a new value.
        moveoffsetTimeCounting += Time.deltaTime;
        if (moveoffsetTimeCounting > 2f)
        {
            moveoffsetTimeCounting = 0f;
            offsetY = UnityEngine.Random.Range(-1f,1f);
        }
        // Coming within 1 unit of the stand point switches to ARRIVE and skips movement for this
        // frame.
        if (path == MovePath.Move1 && Vector3.Distance(defultStandPos, transform.position) < 1f)
        {
            path = MovePath.ARRIVE;
            return;
        }
        if (path == MovePath.ARRIVE)
        {
            // In ARRIVE, movement stops once y is within 0.3 of the target height plus offsetY.
            if (Mathf.Abs(transform.position.y - (pos.y+offsetY)) < 0.3f)
            {
                return;
            }
        }
        
        if (path == MovePath.Move1)
        {
            transform.position = Vector3.MoveTowards(transform.position, pos, speed * Time.deltaTime);
        }
        else if (path == MovePath.ARRIVE)
        {
            // Moves only vertically, at speed units per second, so x stays fixed while fighting.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, pos.y + offsetY, 0f), speed * Time.deltaTime);
        }
        // Example: target y 2.73 with offsetY 0.8 aims at 3.53, and the clamp holds y at 3. Since
        // 3 is 0.53 away, the 0.3 check never stops the move and the soldier rests at the top
        // limit.
        if (transform.position.y > posUpLimit)
        {
            transform.position = new Vector3(transform.position.x, posUpLimit, 0f);
        }
        else if (transform.position.y < posDownLimit)
        {
            transform.position = new Vector3(transform.position.x, posDownLimit, 0f);
        }
    }

    /// <summary>
    /// Each frame it sets idle, faces right by negating a positive x scale, and moves right at 4
    /// units per second; past x 20 it calls Dead.
    /// </summary>
    private void GoBack()
    {
        SetAnimation("idle", true);
        if (transform.position.x > 20f)
        {
            Dead();
        }
        if (transform.localScale.x > 0)
        {
            transform.localScale = new Vector3(transform.localScale.x * (-1), transform.localScale.y, 1f);
        }
        transform.position += Vector3.right * Time.deltaTime * 4f;
    }

    private void CheckFightPos()
    {
        // Scans every 0.2 seconds, and an empty list leaves the current target unchanged.
        lookforTimeCounting += Time.deltaTime;
        if (lookforTimeCounting > 0.2f)
        {
            lookforTimeCounting = 0f;
            nearMonsterList = gamecontrol.nearestMonsters();
            if (nearMonsterList.Count > 0)
            {
                int chooseTargeIndex = 0;
                // A monster_goldenAgg01 at the front is skipped when a second monster exists;
                // [goldenAgg01, door01] picks door01.
                if (nearMonsterList.Count > 1 && nearMonsterList[chooseTargeIndex].monstername == MonsterName.monster_goldenAgg01 && chooseTargeIndex + 1 < nearMonsterList.Count)
                {
                    chooseTargeIndex++;
                }
                // If the chosen monster has hp 0 or less, the target is cleared rather than
                // another entry being tried.
                if (nearMonsterList[chooseTargeIndex].hp > 0)
                {
                    targetKillMonster = nearMonsterList[chooseTargeIndex];
                    // Aims at a door01's head, else at the attached balloon, else at the monster
                    // itself.
                    if (targetKillMonster.monstername == MonsterName.monster_door01)
                    {
                        targetAttPos = targetKillMonster.head.position;
                    }
                    else if (targetKillMonster.balloonInit != null)
                    {
                        targetAttPos = targetKillMonster.balloonInit.gameObject.transform.position;
                    }
                    else
                    {
                        targetAttPos = targetKillMonster.gameObject.transform.position;
                    }
                }
                else
                {
                    targetKillMonster = null;
                }
            }
        }
    }
    public void Attack(string n)
    {
        GameObject bullet;
        string realPath = "Prefabs/Bullet/" + n;
        Transform oo = Resources.Load<Transform>(realPath);
        // Spawns from the pool when it has a prefab pool for this Resources prefab, otherwise
        // instantiates a new copy.
        if (gamecontrol.pool.GetPrefabPool(oo) != null)
        {
            bullet = gamecontrol.pool.Spawn(n, shootPos.position, new Quaternion()).gameObject;
        }
        else
        {
            bullet = Instantiate(Resources.Load(realPath), shootPos.position, new Quaternion()) as GameObject;
        }
        
        WeaponInit wi = bullet.GetComponent<WeaponInit>();
        // Without WeaponInit the bullet keeps its own values and no sound plays.
        if (wi == null)
        {
            return;
        }
        wi.speed = weaponSpeed;
        wi.att = attackNum;
        AudioSource.PlayClipAtPoint(SoundsManager.getByName("weapon_gun02"), transform.position);
    }
    public void Dead()//回收系统
    {
        // Objects the pool knows are despawned only if currently spawned, and objects it does not
        // know are destroyed.
        if(gamecontrol)
        {
            if(gamecontrol.pool.GetPrefab(transform))
            {
                if(gamecontrol.pool.IsSpawned(transform))
                {
                    gamecontrol.pool.Despawn(transform);
                }
            }
            else
            {
                Destroy(gameObject);
            }
            gamecontrol.isHaveAIRobotSoldier=false;
        }
        
    }
    public void SetAnimation(string anim,bool loop)
    {
        // Restarts only when the name differs, so GoBack calling it every frame does not restart
        // idle.
        if (currentAnimation != anim && skeletonAnimation)
        {
            skeletonAnimation.state.SetAnimation(0, anim, loop);
            currentAnimation = anim;
        }
    }
    public void AddAnimation(string anim, bool loop)
    {
        if (skeletonAnimation)
        {
            // Queues after the current track-0 entry with no delay; unlike SetAnimation it leaves
            // currentAnimation unchanged.
            skeletonAnimation.state.AddAnimation(0, anim, loop, 0f);
        }
    }
}
