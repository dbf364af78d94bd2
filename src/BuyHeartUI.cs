/*
 * Runs the stamina ("heart") purchase panel under either MainMenu or UIControl, whichever Awake
 * finds. When GameManager.showDailyLogin is false, Buy1Heart or Buy5Heart stores the pack size and
 * opens secondBuyPanel. Buy then builds a PayInfo and starts a GSDK payment. The callback closes
 * the panel and, on success, restores hearts through Global.savedata and refreshes AccountUI. When
 * showDailyLogin is true, the same buttons spend 10 or 28 rmb at once instead. Notice spawns the
 * Note prefab under this panel.
 */
using UnityEngine;
using System;
using GSDKUnityLib;
using GSDKUnityLib.Pay;

public class BuyHeartUI : MonoBehaviour {
	private MainMenu mainmenu;
	private UIControl uicontrol;

	private GameObject noticeObj;
	public GameObject secondBuyPanel;
	
	/// <summary>
	/// Either 1 or 5, written by Buy1Heart and Buy5Heart; Buy ignores any other value.
	/// </summary>
	private int recoverheartcount=1;
	
	/// <summary>
	/// Hearts granted by each pack; InitActivetyValue raises them to 10 and 2.
	/// </summary>
	private int heartNumber5or10=5;
	private int heartNumber1or2=1;

	public GameObject x10obj;
	public GameObject x2obj;
	public GameObject x5obj;
	public GameObject x1obj;

	public UILabel secondBuyLabel;

	void Awake(){
		noticeObj = Resources.Load("Prefabs/UI/Note") as GameObject;
		// Either controller may be absent, so every use below checks it first.
		if(GameObject.Find("MainMenu")){
			mainmenu=GameObject.Find("MainMenu").GetComponent<MainMenu>();
		}
		
		if(GameObject.FindGameObjectWithTag("UIControl")){
			uicontrol=GameObject.FindGameObjectWithTag("UIControl").GetComponent<UIControl>();
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	

	public void Buy(){
		if(recoverheartcount==1){
			onPay1Heart();
		}else if(recoverheartcount==5){
			onPay5Heart();	
		}
	}

	/// <summary>
	/// Hides the confirm panel and hands TV focus back to this panel, like CloseSecondBuyPanel.
	/// </summary>
	public void Close(){
		secondBuyPanel.SetActive(false);
		if(mainmenu){
			mainmenu.ChangeTVControl(this.gameObject);
		}
		if(uicontrol){
			uicontrol.ChangeTVControl(this.gameObject);
		}
	}
	public void CloseSecondBuyPanel(){
		secondBuyPanel.SetActive(false);
		if(mainmenu){
			mainmenu.ChangeTVControl(this.gameObject);
		}
		if(uicontrol){
			uicontrol.ChangeTVControl(this.gameObject);
		}
	}

	private void onPay1Heart()
	{		
		PayInfo oinfo = new PayInfo();
		{
			oinfo.PropID = "0009";//购买1点体力
			// Amount in fen, following the note at the 5-heart price; 300 matches the "3元" confirm
			// text.
			oinfo.PriceInCurrency = 300; 
			oinfo.PropName = "购买体力" + heartNumber1or2 +"点";
			oinfo.UserID = ServerUrl.accountID;
			oinfo.ServerID = "1";
			oinfo.UserAccount = ServerUrl.accountID;
			oinfo.PropDesc = "购买体力" + heartNumber1or2 +"点";
		}
		
		// Keeps the current order in StartMenu.payinfoNow before the payment starts.
		StartMenu.payinfoNow = oinfo;
		
		GSDKUnityLib.GSDK.Instance.StartPayAsync(oinfo,
                                                 new Action<PayResultInfo>(payResult =>
                                                                           {
			// Runs for every result, so the panel closes on success, cancel and failure alike.
			Close();

			if (payResult.Status == EPayResultStatus.PAY_SUCCESS)
			{
				// MainMenu is preferred, and UIControl is used only when there is no MainMenu.
				if (mainmenu)
				{
					mainmenu.Notice("购买成功");
					mainmenu.CloseBuyHeart();
				}
				else if (uicontrol)
				{
					uicontrol.Notice("购买成功");
				}
                                                 
				AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood),transform.position);
				Global.savedata.RecoverHeart(heartNumber1or2, "");
				if (GameObject.FindWithTag("Account") != null) {
					GameObject.FindWithTag("Account").GetComponent<AccountUI>().updateHeart();
				}
			}
			else if(payResult.Status ==EPayResultStatus.PAY_CANCEL){
				// With IsCheckOrder set, the message also points the player to the shop's "补单"
				// option.
				if(StartMenu.IsCheckOrder){
					this.Notice("支付取消，若已付款请在商店点击'补单'！");
				}
				else{
					this.Notice("支付取消!");
				}
			}else{
				if(StartMenu.IsCheckOrder){
					this.Notice("支付失败，若已付款请在商店点击'补单'！");
				}
				else{
					this.Notice("支付失败！");
				}
				
				Debug.Log(String.Format("支付失败 {0} {1} {2}",
				                        payResult.Status,
				                        payResult.InfoStr,
				                        payResult.InternalErrorStr));
			}
		}));
	}
	//购买体力方法
	//5点体力
    private void onPay5Heart()
    {
        PayInfo oinfo = new PayInfo();
        {
            oinfo.PropID = "0007";//购买5点体力
            oinfo.PriceInCurrency = 1000;//分
            oinfo.PropName = "购买体力" + heartNumber5or10 + "点";
            oinfo.UserID = ServerUrl.accountID;
            oinfo.ServerID = "1";
            oinfo.UserAccount = ServerUrl.accountID;
            oinfo.PropDesc = "购买体力" + heartNumber5or10 + "点";
        }

        StartMenu.payinfoNow = oinfo;

        GSDKUnityLib.GSDK.Instance.StartPayAsync(oinfo,
                                                 new Action<PayResultInfo>(payResult =>
                                                                           {
            Close();

            if (payResult.Status == EPayResultStatus.PAY_SUCCESS)
            {
                if (mainmenu)
                {
                    mainmenu.Notice("购买成功");
                    mainmenu.CloseBuyHeart();
                }
                else if (uicontrol)
                {
                    uicontrol.Notice("购买成功");
                }            

				if(GameManager.openData){
					// Integer division, so 1000 fen is reported as 10.
					DCVirtualCurrency.paymentSuccess("ID"+payResult.OrderIDStr, "5heart", oinfo.PriceInCurrency/100, "RMB", "only");
				}

                AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                // This path passes an empty string, while the 5-heart diamond purchase passes the
                // current time.
                Global.savedata.RecoverHeart(heartNumber5or10, "");
                if (GameObject.FindWithTag("Account") != null)
                {
                    GameObject.FindWithTag("Account").GetComponent<AccountUI>().updateHeart();
                }
            }
			else if (payResult.Status == EPayResultStatus.PAY_CANCEL)
            {
                if (StartMenu.IsCheckOrder)
                {
                    this.Notice("支付取消，若已付款请在商店点击'补单'！");
                }
                else
                {
                    this.Notice("支付取消！");
                }
            }
            else
            {
                if (StartMenu.IsCheckOrder)
                {
                    this.Notice("支付失败，若已付款请在商店点击'补单'！");
                }
                else
                {
                    this.Notice("支付失败！");
                }

                Debug.Log(String.Format("支付失败 {0} {1} {2}",
                                        payResult.Status,
                                        payResult.InfoStr,
                                        payResult.InternalErrorStr));
            }
        }));
    }

	public void Buy1Heart(){
		// Outside the daily-login mode, hearts cost a real payment behind a confirm step.
		if(!GameManager.showDailyLogin)
		{
			recoverheartcount=1;
			if(mainmenu){
				mainmenu.ChangeTVControl(secondBuyPanel);
			}
			if(uicontrol){
				uicontrol.ChangeTVControl(secondBuyPanel);
			}
			secondBuyPanel.SetActive(true);
			// On this one platform, the confirm panel's TV cursor starts at (0,1).
			if(Global.platformStr=="topwaytv"){
				ControlUITV ctv=secondBuyPanel.GetComponent<ControlUITV>();
				ctv.setPos(0,1);
			}

			// Fixed yuan text when the exchange name is "Currency"; otherwise GSDK converts the
			// price and names the unit.
			if (GSDK.Instance.GetExchangeName() == "Currency")
				secondBuyLabel.text="你将花费3元购买"+heartNumber1or2+"点体力";
			else
				secondBuyLabel.text="你将花费"+ GSDK.Instance.GetExchangePrice(100f) +GSDK.Instance.GetExchangeName() + "购买" + heartNumber1or2 + "点体力";
		}else{
			// Diamond mode: 10 rmb buy the 1-heart pack, and nothing is taken when the balance is
			// short.
			if(Global.savedata.account.rmb>= 10){
				Global.savedata.updateMoney(0,-10);
				Global.savedata.RecoverHeart(heartNumber1or2,"");
				if (GameObject.FindWithTag("Account") != null) {
					GameObject.FindWithTag("Account").GetComponent<AccountUI>().updateHeart();
				}
				this.Notice("购买成功");
			}else{
				if(GameManager.showDailyLogin){
					this.Notice("钻石不足！");
				}
				else{
					if(mainmenu){
						mainmenu.OpenSelectRechargePanel(10, 0, " ", ()=>{
							if(Global.savedata.account.rmb>= 10){
								Global.savedata.updateMoney(0,-10);
								Global.savedata.RecoverHeart(heartNumber1or2,"");
								if (GameObject.FindWithTag("Account") != null) {
									GameObject.FindWithTag("Account").GetComponent<AccountUI>().updateHeart();
								}
								mainmenu.CloseSelectRechargePanel();
							}
						});
					}else if(uicontrol){
						uicontrol.OpenSelectRechargePanel(10, 0, "", ()=>{
							if(Global.savedata.account.rmb>= 10){
								Global.savedata.updateMoney(0,-10);
								Global.savedata.RecoverHeart(heartNumber1or2,"");
								if (GameObject.FindWithTag("Account") != null) {
									GameObject.FindWithTag("Account").GetComponent<AccountUI>().updateHeart();
								}
								uicontrol.CloseSelectRechargePanel();
							}
						});
					}
				}
			}
		}
	}

	public void Buy5Heart(){ 
		if(!GameManager.showDailyLogin)
		{
			recoverheartcount=5;
			if(mainmenu){
				mainmenu.ChangeTVControl(secondBuyPanel);
			}
			if(uicontrol){
				uicontrol.ChangeTVControl(secondBuyPanel);
			}
			secondBuyPanel.SetActive(true);
			if(Global.platformStr=="topwaytv"){
				ControlUITV ctv=secondBuyPanel.GetComponent<ControlUITV>();
				ctv.setPos(0,1);
			}

			if (GSDK.Instance.GetExchangeName() == "Currency")
				secondBuyLabel.text="你将花费10元购买"+heartNumber5or10+"点体力";
			else
				secondBuyLabel.text="你将花费"+ GSDK.Instance.GetExchangePrice(300f) +GSDK.Instance.GetExchangeName() + "购买" + heartNumber5or10 + "点体力";
		}else{
			// Diamond mode: 28 rmb buy the larger pack.
			if(Global.savedata.account.rmb>= 28){
				Global.savedata.updateMoney(0,-28);
				Global.savedata.RecoverHeart(heartNumber5or10, System.DateTime.Now.ToString());
				if (GameObject.FindWithTag("Account") != null) {
					GameObject.FindWithTag("Account").GetComponent<AccountUI>().updateHeart();
				}
				if(mainmenu){
					mainmenu.Notice("购买成功");
					mainmenu.CloseBuyHeart();
				}else if(uicontrol){
					uicontrol.Notice("购买成功");
				}
			}else{
				if(GameManager.showDailyLogin){
					this.Notice("钻石不足！");
				}
				else{
					if(mainmenu){
						mainmenu.OpenSelectRechargePanel(28, 0, " ", ()=>{
							if(Global.savedata.account.rmb>= 28){
								Global.savedata.updateMoney(0,-28);
								Global.savedata.RecoverHeart(heartNumber5or10, System.DateTime.Now.ToString());
								if (GameObject.FindWithTag("Account") != null) {
									GameObject.FindWithTag("Account").GetComponent<AccountUI>().updateHeart();
								}
								mainmenu.CloseSelectRechargePanel();
							}
						});
					}else if(uicontrol){
						uicontrol.OpenSelectRechargePanel(28, 0, "", ()=>{
							if(Global.savedata.account.rmb>= 28){
								Global.savedata.updateMoney(0,-28);
								Global.savedata.RecoverHeart(heartNumber5or10, System.DateTime.Now.ToString());
								if (GameObject.FindWithTag("Account") != null) {
									GameObject.FindWithTag("Account").GetComponent<AccountUI>().updateHeart();
								}
								uicontrol.CloseSelectRechargePanel();
							}
						});
					}
				}
			}
		}
	}

	public void Notice(string n){
		// Each call creates a new Note from the prefab loaded in Awake.
		GameObject noticeObject=Instantiate(noticeObj) as GameObject;
		noticeObject.transform.parent=this.transform;
		noticeObject.GetComponent<Notice>().setNote(n);
	}

	/// <summary>
	/// Switches both packs to the larger amounts, shows the x2 and x10 markers and moves the x5 and
	/// x1 markers.
	/// </summary>
	private void InitActivetyValue(){
		heartNumber1or2=2;
		heartNumber5or10=10;

		x2obj.SetActive(true);
		x10obj.SetActive(true);

		x5obj.transform.localPosition=new Vector3(-47f,132f,0f);
		x1obj.transform.localPosition =new Vector3(-52.7f,133.1f,0f);
	}
}
