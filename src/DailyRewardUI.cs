/*
 * Drives one day's slot in the daily-reward panel. Start reads the slot's day number from the
 * object name and looks up the reward. It compares the saved claim time with today and the saved
 * next-day index with this slot, then updateInfo sets the icon, label, greyed state and the
 * cantake flag. A click on TakeReward grants the item list or the weapon, records the claim, and
 * closes the panel one second later through MainMenu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The grey colour used below (135/255, about 0.53 per channel) marks a slot as already claimed.
/// cantake is the only gate TakeReward checks.
/// </summary>
public class DailyRewardUI : MonoBehaviour {
    MainMenu main;
    public GameObject haveTakeReward;
    public UISprite icon;
    public UILabel jewelNumberLabel;
    int dayid=0;
    dailyReward info;
    public bool cantake;

    bool firstday;
    bool secondday;
    SkeletonAnimation skeletonanimation;

    List<int> rewardids=new List<int>();
    List<int> rewardcounts= new List<int>();
    public GameObject lockObj;

    void Awake() {
        // The icon is found by child path in Awake, so it is ready before Start and updateInfo
        // tint it. The optional "weapon" child supplies a Spine preview for weapon rewards.
        icon=transform.FindChild("backgrounds").FindChild("jewelSprite").GetComponent<UISprite>();
        if(transform.FindChild("weapon")) {
            skeletonanimation = transform.FindChild("weapon").GetComponent<SkeletonAnimation>();
            skeletonanimation.transform.gameObject.SetActive(true);
        }
    }

    void Start () {
        lockObj.SetActive(false);
        main=GameObject.Find("MainMenu").GetComponent<MainMenu>();
        // Only the last character of the name is used, so "day3" gives 3; day numbers must be
        // single digits.
        dayid=int.Parse(name[name.Length-1]+"");
        info=Global.foodielocation.getDailyrewardInfo(dayid);
        jewelNumberLabel.text = info.itemname;
        System.DateTime tempd;
        // A stored time that does not parse (for example, nothing saved yet) counts as a
        // first-ever claim. '=' is swapped for a space before parsing.
        firstday=!System.DateTime.TryParse(Global.savedata.account.takerewardtime.Replace('=',' '),out tempd);
        secondday = false;
        if(!firstday) {
            // A later year, or a later day in the same year, means a new day has started since the
            // last claim.
            if(System.DateTime.Now.Year>tempd.Year||System.DateTime.Now.DayOfYear>tempd.DayOfYear&&System.DateTime.Now.Year==tempd.Year) {
                secondday = true;
            }
            else if(tempd.DayOfYear==System.DateTime.Now.DayOfYear) {
                secondday = false;
                haveTakeReward.SetActive(true);
                icon.color = new Color(135f/255,135f/255,135f/255,1f);
            }
        }

        // Only the slot whose day matches the saved next-reward index can be claimed, and only on
        // a new day or a first claim.
        if(Global.savedata.account.dailyreward==dayid) {
            if(firstday||secondday) {
                cantake = true;
                haveTakeReward.SetActive(false);
                icon.color=Color.white;
            }
            else {
                haveTakeReward.SetActive(true);
                icon.color = new Color(135f / 255, 135f / 255, 135f / 255, 1f);
            }
        }
        // rewarditem is "id*count" pairs joined by commas, so "3*100,5*2" gives ids [3,5] and
        // counts [100,2].
        string[] t1=info.rewarditem.Split(',');
        rewardids.Clear();
        rewardcounts.Clear();
        for(int i=0;i<t1.Length;i++) {
            string[] t2=t1[i].Split('*');
            rewardids.Add(int.Parse(t2[0]));
            rewardcounts.Add(int.Parse(t2[1]));
        }
        updateInfo();
    }

    void OnEnable() {
    }

    /// <summary>
    /// A weapon reward is shown as the weapon while the player lacks that weapon or weapon 7;
    /// otherwise the plain item icon and name are shown. The slot state then follows the saved
    /// index: earlier days are greyed, the current day is white and claimable on a new day, later
    /// days are white and not claimable.
    /// </summary>
    void updateInfo() {
        if(info.rewardweapon!=0) {
            if(Global.savedata.getWeapon(info.rewardweapon).id==0||Global.savedata.getWeapon(7).id==0) {
                weaponInfo tweapon = Global.foodielocation.getWeaponInfo(info.rewardweapon);
                if(skeletonanimation) {
                    skeletonanimation.transform.gameObject.SetActive(true);
                    skeletonanimation.state.SetAnimation(0,tweapon.region,true);
                }
                icon.spriteName=tweapon.image;
                jewelNumberLabel.text=tweapon.name;
            }
            else {
                icon.spriteName = info.iconname;
                jewelNumberLabel.text = info.itemname;
                if(skeletonanimation) {
                    skeletonanimation.transform.gameObject.SetActive(false);
                }
            }

        }
        else {
            icon.spriteName=info.iconname;
            jewelNumberLabel.text=info.itemname;
            if(skeletonanimation) {
                skeletonanimation.transform.gameObject.SetActive(false);
            }
        }
        icon.MakePixelPerfect();

        if(dayid<Global.savedata.account.dailyreward) {
            haveTakeReward.SetActive(true);
            icon.color = new Color(135f / 255, 135f / 255, 135f / 255, 1f);
            cantake = false;

        }
        else if(dayid==Global.savedata.account.dailyreward) {
            haveTakeReward.SetActive(false);
            icon.color=Color.white;
            if(firstday||secondday) {
                cantake = true;
            }
        }
        else {
            icon.color=Color.white;
            haveTakeReward.SetActive(false);
            lockObj.SetActive(false);
            cantake = false;
        }
    }

    //领取奖励
    public void TakeReward() {
        // cantake is cleared first so a second click cannot claim twice. An unowned weapon is
        // bought outright; an owned weapon or a non-weapon reward grants every parsed id/count
        // pair.
        if(cantake) {
            cantake = false;
            haveTakeReward.SetActive(true);
            lockObj.SetActive(false);
            icon.color=new Color(135f/255,135f/255,135f/255,1f);
            if(info.rewardweapon!=0) {
                if(Global.savedata.getWeapon(info.rewardweapon).id==0) {
                    Global.savedata.buyWeapon(info.rewardweapon);
                }
                else {
                    for(int i=0;i<rewardids.Count;i++) {
                        Global.savedata.TakeReward(rewardids[i],rewardcounts[i]);
                    }
                }
            }
            else {
                for(int i=0;i<rewardids.Count;i++) {
                    Global.savedata.TakeReward(rewardids[i],rewardcounts[i]);
                }

            }

            AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);

            // The claim is recorded after the items are granted. The one-second wait leaves the
            // greyed slot visible before the panel closes.
            Global.savedata.TakeDailyReward();

            StartCoroutine(WaitCloseDailyRewardPanel());
        }
        else {
            main.Notice("无法领取");
        }
    }

    void SetChooseBtn() {
        ControlUITV temp = transform.parent.parent.GetComponent<ControlUITV>();
        temp.nowBtn = null;
        foreach(TVBtn b in temp.buttons) {
            if(b) {
                b.Choose(false);
            }
            // The day picks the start cell of the TV-control grid: days 1–4 give columns 0–3 of
            // row 0, and days 5–7 give columns 0–2 of row 1.
            switch(dayid) {
                case 1:
                    temp.XInit=0;
                    temp.YInit=0;
                    break;
                case 2:
                    temp.XInit=1;
                    temp.YInit=0;
                    break;
                case 3:
                    temp.XInit=2;
                    temp.YInit=0;
                    break;
                case 4:
                    temp.XInit=3;
                    temp.YInit=0;
                    break;
                case 5:
                    temp.XInit=0;
                    temp.YInit=1;
                    break;
                case 6:
                    temp.XInit=1;
                    temp.YInit=1;
                    break;
                case 7:
                    temp.XInit=2;
                    temp.YInit=1;
                    break;
                default:
                    break;

            }
        }
        lockObj.SetActive(false);
        temp.OnEnable();
    }

    IEnumerator WaitCloseDailyRewardPanel() {
        yield return new WaitForSeconds(1f);
        main.CloseDailyRewardPanel();
    }
}
