/*
 * Keeps game-wide state in public static fields and offers static helpers that any script can
 * call. The helpers grant purchased items by product ID, record payment orders, convert points
 * between the main camera and the UI camera, and reset per-run state. They also apply area skills
 * (bomb, vortex, slow-down, tracing) by walking GameControl's monster, obstacle, balloon and
 * monster-weapon lists, and poll keyboard and joystick input. Reload branches on gamemode, so the
 * mode for the next run must be set before Reload is called.
 */
using UnityEngine;
using ThinksquirrelSoftware.Utilities;
using System.Collections.Generic;
using GSDKUnityLib.Pay;

public class GameManager
{
    public static bool testMode = true;

    public static bool IsInternalNetworkPlatform = true;  //是否连接内网服务器

    /**打开资料界面状态或者未打开状态**/
    public static bool openData = false;
    /**击杀boss后打开虚拟按键**/
    public static bool showFightTouchButtons = false;
    /**打开连续登陆界面状态**/
    public static bool showDailyLogin = false;
    /**每日限额20元的限制状态**/
    public static bool isLimitCost20 = false;
    /**设为方向控制器是否显示**/
    public static bool ShowJoystickP2Control = false;

    public static string userIDLocal = string.Empty;//OpenUDID for local single game
    public static string uuid = string.Empty;//UUID获取的UUID，用于PVP模式

    public static bool ok = false;//没有虚拟键盘的时候，在游戏界面中对射击的模拟
    /// <summary>
    /// Reload clears ok, left, right, up and down together, so a simulated direction or fire press
    /// does not carry over into the next run.
    /// </summary>
    public static bool left = false;
    public static bool right = false, up = false, down = false;

    public static int tryroleid = 2;
    public static int tryWeaponID = 2;
    public static int currentLevel = 1;
    public static int startTime = 0;

    public static bool isFirst = false;
    public static bool MusicOpen = true;

    /// <summary>
    /// Reload and is2pMode both branch on this value, so it must hold the new mode before either is
    /// called.
    /// </summary>
    public static GameMode gamemode = GameMode.INFINITE;

    public static int nowRoleIDP1 = 1;
    public static int nowRoleIDP2 = 1;

    public static bool unlocklevel = false;
    public static GameResult gameresult = GameResult.NONE;
    public static FlghtGameResult flghtGameResult = FlghtGameResult.NONE;
    public static BackToMainType backtype = BackToMainType.normalgame;
    public static int diffimprove = 0;
    public static int maxLevel = 0;

    public static GameProduce gameproduce;

    public static RoleState playerState, playerState2p, bossState;
    /// <summary>
    /// Reload resets this flag, deadeffectover2p and bossdeadeffectover to false, but it leaves
    /// playerState, playerState2p and bossState as they are.
    /// </summary>
    public static bool deadeffectover = false;
    public static bool deadeffectover2p = false;
    public static bool bossdeadeffectover = false;

    public static MapType maptype;

    public static bool SpeedDown = false, SpeedDownSmall = false;
    public static GameObject playerObj;
    public static GameObject playerObj2p;
    public static bool Burstmode = false;
    public static bool coinBuff = false;
    /// <summary>
    /// AddCoinPercent adds to this value instead of replacing it, so two calls with 0.1 give 0.2;
    /// only Reload sets it back to zero.
    /// </summary>
    public static float coinAddPercent = 0f;
    /// <summary>
    /// AddScorePercent adds to this field or to scoreAddPercentP2, depending on the controller, and
    /// Reload zeroes both.
    /// </summary>
    public static float scoreAddPercentP1 = 0f;
    public static float scoreAddPercentP2 = 0f;

    public static int nowWeaponID = 0;//the weaponsprite scene camera blink
    /// <summary>
    /// WorldToUI returns Vector3.zero while this camera is unset or destroyed. UIToWorld does not
    /// use this field.
    /// </summary>
    public static Camera uicamera;

    /**
    * PVP 模式属性 
    * */
    public static float totalGameTime = 80f;
    public static int pvpCurrentRoleID = 1;
    public static int weaponEnergy1P = 0;
    public static int weaponEnergy2P = 0;
    public static int aiPlayerIntegral = 0;
    public static int pvpNetRank = 0;
    public static int singleRank = 0;//飞机大战时用到
    public static int doubleRank = 0;//飞机大战时用到
    public static int pvpCurrentAIRank;//飞机大战时用到
    public static int pvpCurrentScene;//飞机大战时用到
    public static string pvpAINickName;//飞机大战时用到
    public static string pvpAIspriteName;//飞机大战时用到
    public static bool pvpChangeStance = false;//飞机大战时用到
    public static bool isPvpNetBack = false;//飞机大战时用到
    public static int pvpNetWinNumber = 0;
    public static int Sceneindex = 1;

    /// <summary>
    /// isKeyEnter checks this key along with the other confirm keys.
    /// </summary>
    public static KeyCode DPAD_CENTER = (KeyCode)10;

    //分析订单商品ID
    public static string GetItemByProID(string proid)
    {
        // The name stays empty for unknown IDs and for "0015". The "0015" case still grants its
        // reward through TakeBigGift, so an empty result does not mean nothing was granted.
        string name = string.Empty;
        // The reward is granted inside this lookup. Every call runs the grant again, so it must be
        // called only once per completed order.
        switch (proid)
        {
            case "0100":
                name = "(1毛)测试";
                // The first argument carries the coin amounts and the second the diamond amounts,
                // as the paired labels show; "0014" passes both.
                Global.savedata.updateMoney(0, 1);
                break;
            case "0001":
                name = "40个钻石(4元)";
                Global.savedata.updateMoney(0, 40);
                break;
            case "0002":
                name = "100个钻石(10元)";
                Global.savedata.updateMoney(0, 100);
                break;
            case "0003":
                name = "300个钻石(28元)";
                Global.savedata.updateMoney(0, 300);
                break;
            case "0004":
                name = "648个钻石(58元)";
                Global.savedata.updateMoney(0, 648);
                break;
            case "0005":
                name = "1688个钻石(128元)";
                Global.savedata.updateMoney(0, 1688);
                break;
            case "0006":
                name = "40000个金币(4元)";
                Global.savedata.updateMoney(40000, 0);
                break;
            case "0007":
                name = "100000个金币(10元)";
                Global.savedata.updateMoney(100000, 0);
                break;
            case "0008":
                name = "300000个金币(30元)";
                Global.savedata.updateMoney(300000, 0);
                break;
            case "0009":
                name = "648000个金币(58元)";
                Global.savedata.updateMoney(648000, 0);
                break;
            case "0010":
                name = "萌羊羊(5元)";
                // Each single-role purchase buys the role and then switches to it with useRole.
                Global.savedata.buyRole(2);
                Global.savedata.useRole(2);
                break;
            case "0011":
                name = "钢铁熊猫(10元)";
                Global.savedata.buyRole(3);
                Global.savedata.useRole(3);
                break;
            case "0012":
                name = "齐天猴王(15元)";
                Global.savedata.buyRole(4);
                Global.savedata.useRole(4);
                break;
            case "0013":
                name = "黄金神牛(30元)";
                Global.savedata.buyRole(5);
                Global.savedata.useRole(5);
                break;
            case "0014":
                name = "150个钻石加150000个金币(20元)";
                Global.savedata.updateMoney(150000, 150);
                break;
            case "0015":
                Global.savedata.TakeBigGift();
                break;
            case "0016":
                // The bundle buys roles 2 to 5 but makes only role 5 active.
                name = "英雄大礼包(58元)";
                Global.savedata.buyRole(2);
                Global.savedata.buyRole(3);
                Global.savedata.buyRole(4);
                Global.savedata.buyRole(5);
                Global.savedata.useRole(5);
                break;
        }
        return name;
    }

    /// <summary>
    /// 记录GSDK支付序列号（必须记录,防止XX修改手机时间欺骗游戏）
    /// </summary>
    /// <param name="payInfo">本次支付时候的payInfo</param>
    public static void RecordPayStr(PayInfo payInfo, PayResultInfo payResult)
    {
        // An order is stored only when StartMenu.IsCheckOrder is on and the result carries a
        // non-empty order ID; otherwise nothing is recorded.
        if (StartMenu.IsCheckOrder && !string.IsNullOrEmpty(payResult.OrderIDStr))
        {
            paystrInfo info = new paystrInfo();
            // The record starts with hasSendMessage set to false, which marks it as not yet sent.
            info.hasSendMessage = false;
            info.orderid = payResult.OrderIDStr;
            info.propid = payInfo.PropID;
            Debug.Log("记录订单号" + payResult.OrderIDStr);
            Global.InsertPayStr(info);
        }
    }

    public static Color RandomBalloonColor()
    {
        // The int overload of Range excludes the upper bound, so a is 0, 1 or 2. The white default
        // is never reached with this range.
        int a = UnityEngine.Random.Range(0, 3);
        switch (a)
        {
            case 0:
                return Color.red;
            case 1:
                return Color.blue;
            case 2:
                return Color.yellow;
            default:
                return Color.white;
        }
    }

    public static Vector3 WorldToUI(Vector3 point)
    {
        // The point goes from world space to screen space through Camera.main, then back to world
        // space through the UI camera. z is set to 0 so the result lies in the UI plane.
        if (uicamera)
        {
            Vector3 correctpos = Camera.main.WorldToScreenPoint(point);

            Vector3 uipos = uicamera.ScreenToWorldPoint(correctpos);
            uipos.z = 0f;
            return uipos;
        }
        return Vector3.zero;
    }

    public static Vector3 UIToWorld(Vector3 point)
    {
        // This is the reverse of WorldToUI. It uses UICamera.currentCamera instead of the uicamera
        // field, and it returns Vector3.zero when that camera is unset.
        if (UICamera.currentCamera)
        {
            Vector3 correctpos = UICamera.currentCamera.WorldToScreenPoint(point);

            Vector3 worldpos = Camera.main.ScreenToWorldPoint(correctpos);
            worldpos.z = 0f;
            return worldpos;
        }
        return Vector3.zero;
    }

    public static void Reload()
    {
        ok = left = right = down = up = false;

        gameproduce = GameProduce.WAITTOSTART;

        SpeedDown = SpeedDownSmall = false;

        deadeffectover = false;
        deadeffectover2p = false;

        Burstmode = false;

        coinBuff = false;
        coinAddPercent = 0f;
        scoreAddPercentP1 = scoreAddPercentP2 = 0f;
        bossdeadeffectover = false;

        diffimprove = 0;
        gameresult = GameResult.NONE;

        /** pvp模式结束后将双方状态优先            **/
        weaponEnergy1P = weaponEnergy2P = 0;
        // The level returns to 1 only in the infinite and flight modes; TRY and any other mode
        // keep currentLevel as it was.
        if (gamemode == GameMode.INFINITE || gamemode == GameMode.INFINITE2P)
        {
            currentLevel = 1;
        }
        else if (gamemode == GameMode.LOCALFLGHT || gamemode == GameMode.AIFLGHT)
        {
            totalGameTime = 80f;
            flghtGameResult = FlghtGameResult.NONE;
            currentLevel = 1;
        }
        // In TRY mode both players go back to role 1.
        if (gamemode == GameMode.TRY)
        {
            nowRoleIDP1 = nowRoleIDP2 = 1;
        }
    }

    /**
 *  求向量之间相对与水平方向的夹角
 * @param s
 * @param e
 * @return
 */
    public static float Angle(Vector2 s, Vector2 e)
    {
        // Atan2 returns radians in (-π, π], and the difference is not normalized, so the result
        // can lie anywhere in (-2π, 2π). For example, s = (0,1) and e = (1,0) give 0 - π/2 = -π/2.
        float startx = Mathf.Atan2(s.y, s.x);
        float endx = Mathf.Atan2(e.y, e.x);
        return endx - startx;
    }

    /**
     * 四舍五入计算当前小数位数值
     * @param value 需要被处理的数据
     * @return 
     */
    public static int Round(float value)
    {
        //乘数流程
        float times = (float)Mathf.Pow(10, 0);
        // times is 10^0 = 1, so this rounds half up: 2.5 becomes floor(3.0) = 3, 2.4 becomes 2,
        // and -2.5 becomes floor(-2.0) = -2.
        float tempValue = value * times + 0.5f;//为后续的向下颠倒去整做的人工乘法除法流程

        return Mathf.FloorToInt(tempValue);//为了全屏记住使用四舍五入的原则一定要用摇篮卷直接取整处理
    }


    /**
     * 当4p or 炸弹被使用(爆炸范围)
     */
    public static void Boom(Vector3 boomPos, float range, int att, JoyControl controller)
    {
        // The camera shake and the bomb effect play before any damage is applied, even when
        // nothing is in range.
        CameraShake.Shake(4, new Vector3(0.6f, 0.7f, 0), Vector3.zero, 0.1f, 70, .2f, .0f, true);
        EffectManager.initPref(EffectEnum.E_Bomb, boomPos);
        foreach (MonsterFather mf in GameControl.monsters)
        {
            if (mf)
            {
               // monster_wolf05 is never hit. A door is measured from its head and is hit even
               // when invincible. Every other monster is measured from its transform and is
               // skipped while invincible.
               if (mf.monstername != MonsterName.monster_wolf05)
                {
                    if (mf.monstername == MonsterName.monster_door01)
                    {
                        // The range check is inclusive: a target exactly range units away is hit.
                        if (Vector2.Distance((Vector2)mf.head.position, (Vector2)boomPos) <= range)
                        {
                            // Only monsters whose path is Move2, JUMP or ARRIVE can be damaged.
                            if (mf.path == MovePath.Move2 || mf.path == MovePath.JUMP || mf.path == MovePath.ARRIVE)
                            {
                                mf.Explose(att,controller);
                            }
                        }
                    }
                    else
                    {
                        if (Vector2.Distance((Vector2)mf.transform.position, (Vector2)boomPos) <= range)
                        {
                            if (mf.path == MovePath.Move2 || mf.path == MovePath.JUMP || mf.path == MovePath.ARRIVE)
                            {
                                if (!mf.invincible)
                                {
                                    mf.Explose(att,controller);
                                }
                            }
                        }
                    }
                }
            }

        }

        // Obstacles and balloons are walked from the end, so an entry removed at index i leaves
        // the lower indices that are still to be visited unchanged.
        for (int i = GameControl.obstacles.Count - 1; i >= 0; i--)
        {
            if (Vector2.Distance(GameControl.obstacles[i].transform.position, (Vector2)boomPos) <= range)
            {
                GameControl.obstacles[i].LoseHp(att);
            }
        }

        for (int i = GameControl.balloons.Count - 1; i >= 0; i--)
        {
            if (!GameControl.balloons[i])
            {
                // Destroyed balloons are removed from the shared list here, instead of being
                // skipped.
                GameControl.balloons.RemoveAt(i);
                continue;
            }
            if (Vector2.Distance(GameControl.balloons[i].transform.position, (Vector2)boomPos) <= range)
            {
                GameControl.balloons[i].ShootBalloon(att, 2000, null, controller);
            }
        }

    }


    /**
 * 当Bigbomb被使用(爆炸范围)
 */
    public static void BigBoom(Vector3 boomPos, float range, int att)
    {

    }

    /**
     * 当吸星大法被使用(爆炸范围)
     */
    public static void VortexBig(Vector2 boomPos,JoyControl controller)
    {
         EffectManager.initPref(EffectEnum.E_DarkHoleBig, boomPos);

        for (int i = GameControl.monsters.Count - 1; i >= 0; i--)
        {
            if (GameControl.monsters[i] != null)
            {
                // Unlike Boom, this skips monsters tagged "AirShip", doors and boss_death. It also
                // pulls only monsters on Move2 or ARRIVE, not JUMP.
                if (GameControl.monsters[i].tag != "AirShip" && GameControl.monsters[i].monstername != MonsterName.monster_door01 && GameControl.monsters[i].monstername != MonsterName.boss_death)
                {
                    if (GameControl.monsters[i].path == MovePath.Move2 || GameControl.monsters[i].path == MovePath.ARRIVE)
                    {
                       GameControl.monsters[i].Bigsorption(boomPos, controller);
                    }
                }

            }

        }
        // Null monster weapons are removed from the list; every remaining weapon takes 100000
        // damage.
        for (int i = GameControl.monsterweapons.Count - 1; i >= 0; i--)
        {
            if (GameControl.monsterweapons[i] == null)
            {
                GameControl.monsterweapons.RemoveAt(i);
                continue;
            }
            GameControl.monsterweapons[i].LoseHp(100000);

        }
    }

    /**
         * 当火雨被使用
         */
    public static void FireRain(JoyControl control)
    {
        // The slow-down effect plays at the origin. Froze runs as a coroutine on each monster's
        // own component, so it ends if that monster is destroyed.
        EffectManager.initPref(EffectEnum.E_SlowDown, Vector3.zero);
        foreach (MonsterFather mf in GameControl.monsters)
        {
            // Only monsters on Move2 or JUMP are frozen. Unlike Boom, this loop does not check for
            // destroyed entries.
            if (mf.path == MovePath.Move2 || mf.path == MovePath.JUMP)
            {
                mf.StartCoroutine(mf.Froze(control));
            }
        }
    }

    /**
 * 当导弹被使用
 */
   public static MonsterFather getmonsterTrace()
    {
        // This returns the first monster on Move2 or JUMP that is not yet traced and marks it as
        // traced. Successive calls therefore hand out different targets, and the result is null
        // once none is left.
        foreach (MonsterFather mf in GameControl.monsters)
        {
            if (mf.path == MovePath.Move2 || mf.path == MovePath.JUMP)
            {
                if (!mf.beenTraced)
                {
                    mf.beenTraced = true;
                    return mf;
                }
            }
        }
        return null;
    }

    /**
        积分增加
    */
    public static void AddScorePercent(float percentValue, JoyControl joycontrol)
    {
        // Controller values other than P1 and P2 change nothing.
        if (joycontrol == JoyControl.P1)
        {
            scoreAddPercentP1 += percentValue;
        }
        else if (joycontrol == JoyControl.P2)
        {
            scoreAddPercentP2 += percentValue;
        }
    }

    /**
        按键金币
    */
    public static void AddCoinPercent(float percentValue)
    {
        coinAddPercent += percentValue;
    }

    /**
    * 是否是double时的输入验证（Xbox360与PC）
    */
    public static bool is2pMode()
    {
        // Only INFINITE2P and LOCALFLGHT count as two-player; AIFLGHT is treated as single-player.
        if (gamemode == GameMode.INFINITE2P || gamemode == GameMode.LOCALFLGHT)
        {
            return true;
        }
        return false;
    }

    public static bool isKeyEnter()
    {
        // Each confirm key fires only on the frame it goes down.
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)
            || Input.GetKeyDown(DPAD_CENTER) || Input.GetKeyDown(KeyCode.JoystickButton0)
            || Input.GetKeyDown(KeyCode.JoystickButton1))
        {
            return true;
        }
        return false;
    }

    public static bool isKeyUp()
    {
        // The direction checks use GetKey and axis values, so they stay true while held, unlike
        // isKeyEnter and isKeyEscape. Raw axes need more than 0.1 and smoothed axes more than 0.2.
        // On Axis 6 a negative value means up, the opposite sign of Axis 2.
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetAxisRaw("Axis 2") > 0.1
            || Input.GetAxis("Axis 6") < -0.2f)
        {
            return true;
        }
        return false;
    }

    public static bool isKeyDown()
    {
        // Down mirrors isKeyUp: Axis 2 below -0.1 or Axis 6 above 0.2.
        if (Input.GetKey(KeyCode.DownArrow)
            || Input.GetAxisRaw("Axis 2") < -0.1 || Input.GetAxis("Axis 6") > .2f)
        {
            return true;
        }
        return false;
    }

    public static bool isKeyLeft()
    {
        // On Axis 5 and Axis 1, negative values mean left.
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetAxis("Axis 5") < -0.2f
            || Input.GetAxisRaw("Axis 1") < -0.1)
        {
            return true;
        }
        return false;
    }

    public static bool isKeyRight()
    {
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetAxis("Axis 5") > 0.2f
            || Input.GetAxisRaw("Axis 1") > 0.1)
        {
            return true;
        }
        return false;
    }
    public static bool isKeyEscape()
    {
        // Escape or joystick button 3 counts as back, and only on the frame the key goes down.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            return true;
        }
        return false;
    }

    public static bool isLimitPay()
    {
        // Payment is limited only on the "Cyber" and "dortetia" platform strings. The comparison
        // is exact and case-sensitive.
        if (Global.platformStr == "Cyber" || Global.platformStr == "dortetia")
        {
            return true;
        }
        return false;
    }


    /** key = MonsterName为怪物名字，value为将要掉落道具 */
    static Dictionary<string, int> qp;
}
