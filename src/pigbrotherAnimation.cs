/*
 * Drives a helper character whose behaviour is chosen by type and run from Update. ROPE only picks
 * Spine animations from the game phase and 1P up/down input. BULLET fires a special bullet from
 * the first owned weapon whenever its timer elapses or that controller's weapon energy reaches
 * 100, resetting both. DROPROCK patrols sideways and drops a Rock each time the CD skill is ready.
 * setAnim and addAnim record currentAnim so the same animation is not restarted every frame.
 */
using UnityEngine;

public class pigbrotherAnimation : MonoBehaviour
{
    public BrotherType type;
    public JoyControl controller;

    public SkeletonAnimation skeletonAnimation;
    private weaponInfo weaponinfo;


    /// <summary>
    /// For the BULLET type, Start overwrites this with the weapon's bulletspecialcd.
    /// </summary>
    public float TimetoInitB = 5f;//初始化特殊子弹计时

    private GameObject specialB;
    private WeaponInit weaponInit;
    private float TimeCountingB;//初始化特殊子弹计时

    public Transform initBPos;

    public UISlider weaponReadySlider;

    Vector3 dir;
    float speed = 2f;
    MoveDirection direction = MoveDirection.RIGHT;
    CD skill;
    GameObject rockObj;


    void Start()
    {
        rockObj = Resources.Load("Prefabs/Bullet/Rock") as GameObject;
        skill = new CD("skill",4f,1);
        
        // Only the BULLET type loads a weapon, special bullet and slider. For other types
        // weaponinfo and specialB stay null.
        if (type == BrotherType.BULLET)
        {
            weaponinfo = Global.foodielocation.getWeaponInfo(Global.savedata.GetFirstWeaponID());
            specialB = Resources.Load("Prefabs/Bullet/" + weaponinfo.bulletSpecial) as GameObject;
            TimetoInitB = weaponinfo.bulletspecialcd;
            // The slider is found by tag per controller; any other controller keeps the slider
            // assigned in the inspector.
            switch (controller)
            {
                case JoyControl.P1:
                    weaponReadySlider = GameObject.FindWithTag("weaponSlider").GetComponent<UISlider>();
                    break;
                case JoyControl.P2:
                    weaponReadySlider = GameObject.FindWithTag("weaponSlider2P").GetComponent<UISlider>();
                    break;
            }
        }
    }

    void Update()
    {
        switch (type)
        {
            case BrotherType.ROPE:
                ropeBrother();
                break;
            case BrotherType.BULLET:
                bulletBrother();
                break;
            case BrotherType.DROPROCK:
                droprockBrother();
                break;
        }
    }

    void droprockBrother()
    {
        skill.update();
        // Each target lies beyond its turning point: x 10 going right with a turn past 6, and x -1
        // going left with a turn at 2. The helper therefore walks back and forth between x 2 and 6
        // and never reaches either target.
        switch(direction)
        {
            case MoveDirection.RIGHT:
                if(transform.position.x < 6f)
                {
                  movetoTarget(new Vector2(10,transform.position.y));
                }
                else
                {
                    direction = MoveDirection.LEFT;
                }
                break;
            case MoveDirection.LEFT:
                if(transform.position.x > 2f)
                {
                    movetoTarget(new Vector2(-1, transform.position.y));
                }
                else
                {
                    direction = MoveDirection.RIGHT;
                }
                break;
        }
        // When the skill reports ready, the helper plays hurt, queues idle, drops a rock at its
        // own position, and UseSkill starts the next cooldown.
        if(skill.canUse())
        {
            setAnim("hurt", false);
            addAnim("idle", true);
            Instantiate(rockObj,transform.position,rockObj.transform.rotation);
            skill.UseSkill();
        }

    }

    string currentAnim = string.Empty;
    bool movetoTarget(Vector2 targetPos)
    {

        // Moves toward the target at speed units per second. It returns false while farther than
        // 0.1 and true once within it, without moving on that frame.
        dir = (targetPos - (Vector2)transform.position).normalized;
        float move = speed * 1f;

        if(targetPos.x > transform.position.x)
        {
            // The x scale is negated when the target lies to the right and made positive
            // otherwise; the z scale is forced to 1.
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x) * -1, transform.localScale.y, 1);
        }
        else
        {
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, 1);
        }
        if (Vector2.Distance((Vector2)transform.position, targetPos) >= 0.1f)
        {

            transform.position += dir * move * Time.deltaTime;
            setAnim("pull_idle", true);
            return false;
        }
        else
        {
            return true;
        }
    }
    void ropeBrother()
    {
        // During GAMING with the player dead, no branch above matches, so the helper falls through
        // to the victory or fail animation based on gameresult.
        if (GameManager.gameproduce == GameProduce.PREPARE)
        {
            setAnim("shout", true);
        }
        else if (GameManager.gameproduce == GameProduce.GAMING && GameManager.playerState != RoleState.DEAD)
        {
            if (PlayerEventRecieve.PressUp1P)
            {
                setAnim("pull_rope", true);

            }
            else if (PlayerEventRecieve.PressDown1P)
            {
                setAnim("put_rope", true);

            }
            else
            {
                setAnim("pull_idle", true);
            }
        }
        else if (GameManager.gameresult == GameResult.WIN)
        {
            setAnim("victory", true);
        }
        else
        {
            setAnim("fail", true);
        }
    }
    void bulletBrother()
    {
        // The timer advances every frame and firing is not gated on game phase, so a special
        // bullet can also fire outside GAMING. Only the slider update checks the phase.
        TimeCountingB += Time.deltaTime;
        if(GameManager.gameproduce == GameProduce.GAMING && weaponReadySlider)
        {
            if (controller == JoyControl.P1)
            {
                // Energy runs on a 0 to 100 scale; for example, 45 shows the slider at 0.45.
                weaponReadySlider.value = GameManager.weaponEnergy1P / 100f;
            }
            else
            {
                weaponReadySlider.value = GameManager.weaponEnergy2P / 100f;
            }
        }

        if (controller == JoyControl.P1)
        {
            // Fires when the energy is full or the special-bullet timer has run out. Both are
            // reset after firing. TimeCountingB is increased each frame at the start of this method.
            if (GameManager.weaponEnergy1P / 100f >= 1f || TimeCountingB >= TimetoInitB)
            {
                GameObject init = Instantiate(specialB, initBPos.position, specialB.transform.rotation) as GameObject;
                weaponInit = init.GetComponent<WeaponInit>();
                weaponInit.att = weaponinfo.att;
                weaponInit.controller = JoyControl.P1;
                
                TimeCountingB = 0f;
                GameManager.weaponEnergy1P = 0;
                AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
            }
            else
            {

                setAnim("shout", true);
            }
        }
        else
        {
            // Same as the P1 branch, but the bullet's direction is flipped and 2P energy is reset.
            if (GameManager.weaponEnergy2P / 100f >= 1f || TimeCountingB >= TimetoInitB)
            {
                GameObject init = Instantiate(specialB, initBPos.position, specialB.transform.rotation) as GameObject;
                weaponInit = init.GetComponent<WeaponInit>();
                weaponInit.att = weaponinfo.att;
                weaponInit.controller = JoyControl.P2;
                weaponInit.ChangeDirecition();
                TimeCountingB = 0f;
                GameManager.weaponEnergy2P = 0;
                AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
            }
            else
            {
                setAnim("shout", true);
            }
        }
    }

    void setAnim(string anim,bool loop)
    {
        // The animation is restarted only when the name changes, so looping animations requested
        // every frame keep playing smoothly.
        if(currentAnim != anim)
        {
            skeletonAnimation.state.SetAnimation(0, anim, loop);
            currentAnim = anim;
        }
    }
    void addAnim(string anim,bool loop)
    {
        // currentAnim takes the queued name at once. A following setAnim with a different name
        // therefore replaces the still-playing animation instead of being skipped.
        if (currentAnim != anim)
        {
            skeletonAnimation.state.AddAnimation(0, anim, loop,0f);
            currentAnim = anim;
        }
    }


}
