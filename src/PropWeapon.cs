/*
 * Shows one purchasable weapon's icon and price, and buys and equips it on request. If the save
 * data already holds this weapon, the item removes itself.
 */
using UnityEngine;
using LitJson;

public class PropWeapon : MonoBehaviour {

    public UIControl uicontrol;
    public int weaponID;
    private weaponInfo weaponinfo; //武器信息
    public UISprite icon;
    public UILabel priceLabel;
    public GameObject have;    //已拥有武器要销毁
    public GameObject buy;    //需购买可显示此物体

	// Use this for initialization
	void Start () {
        // weaponID must be set before Start runs. A later SetWeapon call does not reload the info,
        // icon or price.
        weaponinfo = Global.foodielocation.getWeaponInfo(weaponID);
        // A non-zero id from getWeapon is taken to mean the weapon is owned. Destroy is deferred,
        // so the rest of Start still runs.
        if (Global.savedata.getWeapon(weaponID).id != 0)
        {
            Destroy (gameObject);
        }
        icon.spriteName = weaponinfo.image;
        // A positive rPrice means the weapon costs diamonds (account.rmb). Otherwise it costs
        // coins (cPrice).
        if (weaponinfo.rPrice > 0) {
            priceLabel.text = weaponinfo.rPrice + string.Empty;
        } else {
            priceLabel.text = weaponinfo.cPrice + string.Empty;
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void SetWeapon(int id) {
		weaponID = id;
	}

	public void Buy() {
		if (weaponinfo.rPrice>0) {
			if (Global.savedata.account.rmb >= weaponinfo.rPrice) {
					// updateMoney takes the coin change first and the diamond change second. Here
					// only diamonds are deducted.
					Global.savedata.updateMoney(0, - weaponinfo.rPrice);
                    Global.savedata.buyWeapon(weaponinfo.id);
                    uicontrol.Notice("装备成功！");
                // The weapon is bought and then equipped at once. The buy and owned markers are
                // then swapped.
                Global.savedata.useWeapon(weaponinfo.id);   //装备立刻使用
                    buy.SetActive(false);
                    have.SetActive(true);
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
			}else{
                uicontrol.Notice("钻石不足！");
			}
		} else {
			if (Global.savedata.account.coin >= weaponinfo.cPrice) {
					// Only coins are deducted here, matching the first argument of updateMoney.
					Global.savedata.updateMoney(- weaponinfo.cPrice, 0);
                    Global.savedata.buyWeapon(weaponinfo.id);
                    uicontrol.Notice("装备成功！");
                Global.savedata.useWeapon(weaponinfo.id);   //装备立刻使用
                    buy.SetActive(false);
                    have.SetActive(true);
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
			}else{
                uicontrol.Notice("金币不足！");
			}
		}
	}
}
