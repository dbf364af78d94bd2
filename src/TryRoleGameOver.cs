/*
 * Lets the player buy the current player-one role from the game-over screen. OnEnable loads the
 * role and shows its note and price. Buy spends rmb if the balance covers the price, records the
 * role, shows a buySuccess popup under uicontrol and returns to the shop. If the balance is short,
 * a notice appears when showDailyLogin is set; otherwise a recharge panel opens.
 */
using UnityEngine;

public class TryRoleGameOver : MonoBehaviour {
	//此处涉及到GameOver界面内部购买UI界面的状态
	public UIControl uicontrol;
	public GameObject rechargeUI;
	public UILabel price;
	public UILabel note;

	Role roleInfo;
	void Start()
	{
	
	}

	void Update()
	{

	}

	void OnEnable()
	{	
		roleInfo = Global.foodielocation.getRoleInfo (GameManager.nowRoleIDP1);
		note.text = roleInfo.note;
		price.text = "X "+roleInfo.rPrice;
	}

	/// <summary>
	/// 从主菜单到試用角色界面函数copy
	/// </summary>
	public void CloseRecharge()
	{
		rechargeUI.SetActive (false);
		uicontrol.ChangeTVControl(gameObject);
	}

	/// <summary>
	/// 从主菜单到試用角色界面函数copy
	/// </summary>
	public void Buy()
	{
		// roleInfo is set only in OnEnable, so Buy needs the panel to have been enabled first.
		if (Global.savedata.account.rmb >= roleInfo.rPrice)
		{
			Global.savedata.updateMoney (0, -roleInfo.rPrice);
			Global.savedata.buyRole (roleInfo.id);

			GameObject buySuccess = (GameObject)Instantiate(Resources.Load("Prefabs/UI/buySuccess"));
			buySuccess.transform.SetParent(uicontrol.transform);
			buySuccess.transform.localPosition = Vector3.zero;
			buySuccess.transform.localScale = Vector3.one;
			buySuccess.SetActive(true);
			uicontrol.BacktoShop();
		} 
		else if (GameManager.showDailyLogin) 
		{
			uicontrol.Notice ("钻石不足！");
		} 
		else 
		{
			uicontrol.OpenSelectRechargePanel (roleInfo.rPrice, 0, string.Empty, () => {
				// The balance is checked again after recharging; if it still falls short, nothing
				// happens and the recharge panel stays open.
				if (Global.savedata.account.rmb >= roleInfo.rPrice)
				{
					Global.savedata.updateMoney (0, -roleInfo.rPrice);
					Global.savedata.buyRole (roleInfo.id);

					GameObject buySuccess = (GameObject)Instantiate(Resources.Load("Prefabs/UI/buySuccess"));
					buySuccess.transform.SetParent(uicontrol.transform);
					buySuccess.transform.localPosition = Vector3.zero;
					buySuccess.transform.localScale = Vector3.one;
					buySuccess.SetActive(true);

					uicontrol.CloseSelectRechargePanel ();

					uicontrol.BacktoShop();
				}
				return;
			});
		}
	}
}
