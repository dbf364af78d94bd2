/*
 * Drives one mission row in a mission list. It shows the reward type, the progress and a claim
 * button from an Achievement record and the save data, and lets the player claim the reward once.
 * Start calls updateState, which reads completion and daily progress from Global.savedata and sets
 * the canTakeReward, haveTakeReward and showRed flags. takeReward relies on those flags and writes
 * the reward and completion back to save data. Half a second later it asks the owning MainMenu to
 * rebuild and reorder its achievements. OnSelect and OnDeselect scale the row between 0.9 and full
 * size as it gains or loses focus.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MissionUI : MonoBehaviour
{
    /// <summary>
    /// Mission的总MonoBehavior脚本
    /// </summary>

    public MainMenu main;
    /// <summary>
    /// MissionUI的附属数值数据类,包含了其具体数值
    /// </summary>

    public Achievement achieveInfo;

    /// <summary>
    /// MissionUI的主要内容,内容,进度,和按钮文字的标签
    /// </summary>

    public UILabel titleLabel;
    public UILabel noteLabel;
    public UILabel btnSateLabel;

    public UILabel rewardCount;
    
    public UILabel sliderValueLabel;

    /// <summary>
    /// MissionUI的进度条
    /// </summary>

    public SliderShowEffectUI progressSlider;

    /// <summary>
    /// MissionUI的标识(红点),剑指何种奖励(金币/钻石)
    /// </summary>


    public UISprite coinJewelSprite;

    /// <summary>
    /// 显红点标识
    /// </summary>

    public bool showRed;

    /// <summary>
    /// 可领取奖励的状态
    /// </summary>
    public bool canTakeReward;

    /// <summary>
    /// 已领取奖励的状态
    /// </summary>
    public bool haveTakeReward;

    /// <summary>
    /// 领取按钮
    /// </summary>

    public TVBtn takeBtn;

    private UISprite btnSprite;
    private UILabel btnLabel;

    /// <summary>
    /// 防止机子不够快, 回调比进度条的进程快, 致使数值出错, 就用 该变量 作个 缓存
    /// </summary>
    
    public float currentValue = 0;

    private TweenScale tweenscale;

    void Awake()
    {
        btnSprite = takeBtn.GetComponent<UISprite>();
        // The button's state label is found by the child name stateLabel, so Awake depends on that
        // child keeping its name.
        btnLabel = takeBtn.transform.FindChild("stateLabel").GetComponent<UILabel>();
        tweenscale = GetComponent<TweenScale>();
        // Rows start at 0.9 scale, the unfocused size that OnDeselect also restores.
        transform.localScale = new Vector3(0.9f, 0.9f, 1);
    }

    // Use this for initialization
    void Start()
    {
        if (GameManager.showFightTouchButtons)
        {
            // In touch-button mode the row's collider is turned off, and OnSelect and OnDeselect
            // also do nothing.
            GetComponent<BoxCollider>().enabled = false;
        }

        updateState(); 
    }

    public void updateState()
    {
      
        if(achieveInfo.rewardid == -1)
        {
            coinJewelSprite.spriteName = "jb1";
        }
        else
        {
            coinJewelSprite.spriteName = "cz_zuanshi01";
        }
        // A finished mission always shows as claimed with a full bar, whatever its daily progress.
        if (Global.savedata.isCompleteMission(achieveInfo.id))
        {
            canTakeReward = false;
            haveTakeReward = true;
            btnSateLabel.text = "已领取";
            progressSlider.SetValue(1, 0f);
        }
        else
        {
            int record = Global.savedata.getDailyProgress(achieveInfo.name, achieveInfo.targetid);
            // Example: record 3 with targetcount 5 gives 0.6 and the label 3/5. A record of 5 or
            // more takes the claimable branch instead.
            float progress = (float)record / (float)achieveInfo.targetcount;

            haveTakeReward = false;
            progressSlider.SetValue(progress, 0f);
            if (record < achieveInfo.targetcount)
            {

                SetBtnState(false);
                canTakeReward = false;
               

                // A negative record is shown as 0 in the count label.
                if(record < 0)
                {
                    sliderValueLabel.text = (0 + "/" + achieveInfo.targetcount).ToString();
                }
                else
                {
                    sliderValueLabel.text = (record + "/" + achieveInfo.targetcount).ToString();
                }
                sliderValueLabel.gameObject.SetActive(true);
            }
            else
            {
                // Once the target is reached, the button is shown, the count label is hidden and
                // the bar is drawn full, even if record exceeds targetcount.
                SetBtnState(true);
                sliderValueLabel.gameObject.SetActive(false);
               
                showRed = true;
                canTakeReward = true;
                haveTakeReward = false;
                btnSateLabel.text = "领取";
                progressSlider.SetValue(1, 0f);
            }
        }
    }

    /// <summary>
    /// 设置数值
    /// </summary>
    /// <param name="tile"></param>
    /// <param name="note"></param>
    /// <param name="progress"></param>
    /// <param name="icon"></param>
    /// <param name="rewardicon"></param>
    /// <param name="rewardcount"> 由于有可能跟 进度数值   进度数值格式相同 (都是 n/total) , 于是不用 文本数组了</param>
    public void SetValue(string tile, string note, string progress, string icon, string rewardicon, string rewardcount)
    {
        titleLabel.text = tile;
        noteLabel.text = note;
        rewardCount.text = rewardcount;
    }

    public void takeReward()
    {

        // The flags are cleared before the save calls, so a second press takes the claimed branch
        // instead of granting the reward again.
        if (canTakeReward)
        {
            haveTakeReward = true;
            canTakeReward = false;
            showRed = false;
            btnSateLabel.text = "已领取";

            Global.savedata.TakeReward(achieveInfo.rewardid,achieveInfo.rewardcount);
            Global.savedata.FinishMission(achieveInfo.id);

            main.Notice("领取成功！");
            AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), this.transform.position);
            StartCoroutine(WaitUpdateAchievement());
        }
        else if (btnSateLabel.text == "已领取")
        {
            // Reached when the button label holds the claimed text that updateState or the claim
            // branch writes.
            main.Notice("您已领取过奖励！");
        }
        else
        {
            main.Notice("请先完成此任务！");
        }
    }
    private void SetBtnState(bool bo)
    {
        btnSprite.enabled = bo;
        btnLabel.enabled = bo;
    }

    public void OnSelect()
    {
        if (GameManager.showFightTouchButtons)
        {
            return;
        }

        transform.localScale = Vector3.one;
        tweenscale.ResetToBeginning();
        tweenscale.PlayForward();

    }

    public void OnDeselect()
    {
        if (GameManager.showFightTouchButtons)
        {
            return;
        }

        // The tween is disabled before the scale is set, so it no longer drives localScale and the
        // 0.9 size sticks.
        tweenscale.enabled = false;
        transform.localScale = new Vector3(0.9f, 0.9f, 1);
    }

    IEnumerator WaitUpdateAchievement()
    {
        yield return new WaitForSeconds(0.5f);
        main.UpdateAchievements();
        main.orderLocalAchieve();
    }

}
