/*
 * Runs the in-game weapon bar. Start maps each child slot to an entry of the saved weapon list and
 * hides slots beyond the list or holding "0". Clicking a slot either switches the player's weapon
 * or, if that weapon is already held, buys more ammo. Update keeps the selected slot's ammo count
 * current, and nowidx ties the highlight and that label together.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameEquipWindow : MonoBehaviour {
	string[] equips;
	List<GameObject> chooseEffects=new List<GameObject>();
	List<UILabel> labels=new List<UILabel>();
	List<UILabel> bulletLabels=new List<UILabel>();

    GameObject subNumberObj;

    int nowidx=0;
    List<SkeletonAnimation> weaponskeletonAnimationArr=new List<SkeletonAnimation>();

    public void Start() {
        subNumberObj=Resources.Load("Prefabs/UI/subNumberObj")as GameObject;
		equips=	Global.savedata.account.weapon.Split(',');
		// Each child is a slot that needs "choose", "Label", "bullet" and "0" children. Slot order
		// matches the order of the saved list.
		foreach(Transform t in transform) {
			chooseEffects.Add(t.FindChild("choose").gameObject);
            labels.Add(t.FindChild("Label").GetComponent<UILabel>());
            bulletLabels.Add(t.FindChild("bullet").GetComponent<UILabel>());
            weaponskeletonAnimationArr.Add(t.FindChild("0").GetComponent<SkeletonAnimation>());
		}

		for(int i=0;i<labels.Count;i++) {
            if(i >= equips.Length || equips[i] == "0") {
				labels[i].transform.parent.gameObject.SetActive(false);
                weaponskeletonAnimationArr[i].gameObject.SetActive(false);
			}
			else {
				labels[i].text=equips[i];
                int weaponID=int.Parse(equips[i]);
                ShowWeaponSpine(weaponID,i);
			}
		}

		for(int i=0;i<bulletLabels.Count;i++) {
			if(i >= equips.Length || equips[i] == "0") {
                bulletLabels[i].transform.parent.gameObject.SetActive(false);
			} else {
				bulletLabels[i].text=Global.savedata.getWeapon(int.Parse(equips[i])).bulletNumber+"";
			}
		}

		for(int i=0;i<chooseEffects.Count;i++) {
			chooseEffects[i].SetActive(false);
		}
		chooseEffects[nowidx].SetActive(true);
	}
	void Update() {
        // Only the selected slot is refreshed each frame; other labels keep the counts set in
        // Start.
        bulletLabels[nowidx].text = Global.savedata.getWeapon(int.Parse(equips[nowidx])).bulletNumber + "";
	}

	public void ClickEquip(GameObject obj) {
		// The slot comes from the last character of the clicked name and is 1-based, so "equip2"
		// reads equips[1].
		int idx=int.Parse(obj.name[obj.name.Length-1]+"");
        int weaponID=int.Parse(equips[idx-1]);
		if(weaponID!=0) {
			if(GameManager.nowWeaponID!=weaponID) {
                // The highlight moves only if PlayerAnimation accepts the change.
                if(GameManager.playerObj.GetComponent<PlayerAnimation>().changeWeapon(weaponID,false)) {
					GameManager.nowWeaponID=weaponID;
					for(int i=0;i<chooseEffects.Count;i++) {
						chooseEffects[i].SetActive(false);
					}
					nowidx=idx-1;
					chooseEffects[nowidx].SetActive(true);
				}
			}
			else {
				weaponInfo tempw=Global.foodielocation.getWeaponInfo(weaponID);
                // Ammo is bought only for counts under 1000 and when coins cover the price. Counts
                // over 1000 have their label hidden in ShowWeaponSpine, so exactly 1000 shows a
                // label but cannot be bought.
                if(tempw.bulletcount<1000&&Global.savedata.account.coin>=tempw.bulletmoney) {
					Global.savedata.updateMoney(-tempw.bulletmoney,0);
					Global.savedata.buyBullet(weaponID,tempw.bulletcount);
					InitSubCoinObj(obj.transform,tempw.bulletmoney);
				}
			}
		}
	}

    /// <summary>
    /// Spawns the "-N" coin popup on the clicked slot's origin at a fixed 1.535 scale.
    /// </summary>
    private void InitSubCoinObj(Transform pos, int submnumber) {
        GameObject obj = Instantiate(subNumberObj) as GameObject;
        obj.transform.parent = pos;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = new Vector3(1.535f, 1.535f, 0);
        obj.transform.FindChild("Number").GetComponent<UILabel>().text = "-" + submnumber;
    }


    private void ShowWeaponSpine(int weaponID,int index) {
        weaponInfo tweapon = Global.foodielocation.getWeaponInfo(weaponID);
        weaponskeletonAnimationArr[index].gameObject.SetActive(true);
        weaponskeletonAnimationArr[index].AnimationName = tweapon.region;
        weaponskeletonAnimationArr[index].Reset();
        if(tweapon.bulletcount > 1000) {
            bulletLabels[index].gameObject.SetActive(false);
		}
    }
	
	/// <summary>
	/// Moves the highlight without changing the equipped weapon.
	/// </summary>
	public void SetChoose(int idx) {
		nowidx=idx;
		for(int i=0;i<chooseEffects.Count;i++) {
			if(i==idx) {
				chooseEffects[i].SetActive(true);
			}
			else {
				chooseEffects[i].SetActive(false);
			}
		}

	}

}
