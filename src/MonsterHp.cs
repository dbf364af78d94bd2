/*
 * Drives a health bar for a player, the second player, a weapon pig or a boss. Start binds the bar
 * to a tagged target, hands it to that target's PlayerAttribute and hides it. After that,
 * SetSliderValue feeds it values. Non-boss bars follow the target's head on screen. Boss bars snap
 * a front overlay to the new value and let a trailing overlay drain toward it in Update.
 */
using UnityEngine;

public class MonsterHp : MonoBehaviour
{
    public bool bossHp;
    /// <summary>
    /// NONE binds the bar to the "Player" object and P2 to "Player2P". For other values, Cube keeps
    /// whatever was assigned.
    /// </summary>
    public JoyControl isplayer = JoyControl.NONE;
    public UISprite headSprite;
    public bool isweaponpig = false;
    public Transform Cube;
    Transform UI;
    public Transform Head;
    public UISprite overlay;
    public UISprite[] overlaysArr;
    public UISprite overlayEffect;
    /// <summary>
    /// Multiplier for the trailing overlay's drain rate; at 1, a full bar drains in 12 seconds.
    /// </summary>
    int LoseHpSpeed = 1;
    UISlider slider;      //玩家和怪物头上的血量条
    TweenPosition tweenPos;
    /// <summary>
    /// Latest value given to SetSliderValue; it starts at 1 so the trailing overlay holds full
    /// until the first hit.
    /// </summary>
    float tempHp;
    public UILabel numLabel;
    public bool movetotarget = true;

    // Use this for initialization
    void Start()
    {
        tempHp = 1;
        if (isplayer == JoyControl.NONE)
        {
            Cube = GameObject.FindWithTag("Player").transform;

            GameObject.FindWithTag("Player").GetComponent<PlayerAttribute>().hpSlider = this;
            // The bar starts hidden, but the rest of Start still runs after SetActive(false).
            gameObject.SetActive(false);
        }
        else if (isplayer == JoyControl.P2)
        {
            if (GameManager.gamemode == GameMode.INFINITE2P || GameManager.gamemode == GameMode.AIFLGHT || GameManager.gamemode == GameMode.LOCALFLGHT)
            {

                Cube = GameObject.FindWithTag("Player2P").transform;

                GameObject.FindWithTag("Player2P").GetComponent<PlayerAttribute>().hpSlider = this;
                gameObject.SetActive(false);
            }
            else
            {
                // Outside the two-player modes the second bar is removed, and the return skips the
                // head and slider lookups.
                DestroyImmediate(gameObject);
                return;
            }

        }
        // A weapon pig bar follows the tagged pig instead of the player found above.
        if (isweaponpig)
        {
            if (isplayer == JoyControl.NONE)
            {
                Cube = GameObject.FindWithTag("weaponpig1p").transform;

            }
            else if (isplayer == JoyControl.P2)
            {
                Cube = GameObject.FindWithTag("weaponpig2p").transform;
            }
        }


        // Boss bars track no head; other bars use Cube's child "head" unless one was assigned.
        if (!Head && !bossHp)
        {
            Head = Cube.FindChild("head");
        }
        UI = transform;

        slider = GetComponent<UISlider>();

        if (bossHp)
        {
            tweenPos = GetComponent<TweenPosition>();
        }
    }



    // Update is called once per frame
    void Update()
    {
        if (!bossHp)       //为非boss的情况
        {

            // When the target or its head is gone, the bar removes itself.
            if (!Cube || !Head)
            {
                Destroy(gameObject);
                return;
            }

            if (movetotarget)
            {
                UI.position = GameManager.WorldToUI(Head.position);
                // Zeroing local z keeps the bar on the UI plane after the conversion.
                UI.localPosition = new Vector3(UI.localPosition.x, UI.localPosition.y, 0);
            }

        }
        else
        {
            // From 1.0 down to 0.4 at speed 1, the drain takes 0.6 * 12 = 7.2 seconds, then snaps
            // exactly; a rise snaps at once.
            if (overlayEffect.fillAmount > tempHp)
            {
                overlayEffect.fillAmount -= (Time.deltaTime * LoseHpSpeed) / 12;

            }
            else
            {
                overlayEffect.fillAmount = tempHp;
            }

        }

    }





    public void SetSliderValue(float v)    //设置血量条的值
    {
        tempHp = v;
        if (!bossHp)
        {
            if (slider)
            {
                slider.value = v;
            }

        }
        else
        {
            if (v <= 0)
            {
                PlayHpBarSpineAnimation();
            }

            if (overlay)
            {
                // Only a drop shakes the bar; the front overlay jumps to v while overlayEffect
                // catches up in Update.
                if (overlay.fillAmount > v)
                {
                    DoShake();
                }

                overlay.fillAmount = v;
            }

        }

    }

    public void SetHeadSprite(string n)     //设置血量条头像
    {
        headSprite.spriteName = n;
    }

    void DoShake()       //shake表现
    {

        if (tweenPos)
        {
            // Disabling and resetting restarts the tween from its start, even mid-play.
            tweenPos.enabled = false;
            tweenPos.ResetToBeginning();
            tweenPos.PlayForward();
        }
    }

    void SetBarSprite(int num)       //设置血量条的值
    {


        // Zero hides the count label; any other number shows, such as "X 3".
        if (num == 0)
        {
            numLabel.gameObject.SetActive(false);
        }
        else
        {
            numLabel.text = "X " + num;
        }


    }

    #region 血量表现
    void PlayHpBarSpineAnimation()
    {
    }

    #endregion
}
