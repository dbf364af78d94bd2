/*
 * Runs an in-game recharge shop. Each Buy method fills one shared PayInfo and records the jewels,
 * coins or role to grant, then calls onPay. In auto mode (autoSelectRecharge) onPay starts the
 * GSDK payment at once; otherwise it writes a confirmation text and opens a confirm panel, and the
 * charge later runs through OnPayRalriMex. A successful payment callback either credits jewels and
 * coins or unlocks and equips a role, then runs the one-shot customBuy. Prices are held in
 * hundredths of a yuan, and two arrow-key sequences start extra purchases, while CheckOrder
 * re-verifies stored orders.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GSDKUnityLib;
using System;
using GSDKUnityLib.Common;//参数EPlatformType
using GSDKUnityLib.Pay;
using GSDKUnityLib.Pay.CheckOrder;

public class RechargeUI : MonoBehaviour
{
    /// <summary>
    /// Refreshed every frame by Update with account.rmb, the jewel balance, but only when
    /// autoSelectRecharge is false.
    /// </summary>
    public UILabel myJewelNumber;
    public UILabel timeLabel;
    public GameObject timeDiscountSprite;
    public GameObject privilegeSprite;
    public TweenPosition tweenposition;

    public UILabel rmb4Jewel;
    public UILabel rmb12Jewel;
    public UILabel rmb20Jewel;
    public UILabel rmb30Jewel;
    public UILabel rmb48Jewel;
    public UILabel rmb98Jewel;

    public UILabel[] priceLabels;
    /// <summary>
    /// Six prices in hundredths of a yuan, set in Awake: three jewel tiers, then three coin tiers.
    /// SetPriceValue pairs them with priceLabels by index, so priceLabels must not hold more than
    /// six entries.
    /// </summary>
    float[] rmbArr;
    /// <summary>
    /// jewelPay and coinPay are what updateMoney credits after a successful payment and what the
    /// confirmation text quotes. For role purchases jewelPay instead holds the role's jewel price,
    /// which GetRmbByRoleJewel turns into money.
    /// </summary>
    private int jewelPay=0;
    private int coinPay=0;

    public UILabel showBuyMessageLabel;
	public UILabel noteLabel;
    MainMenu mainmenu;
    UIControl uicontrol;
    public UIButton buyBtn;
    /// <summary>
    /// Invoked once after a successful payment in onPay or OnPayRalriMex and then set to null, so a
    /// caller must assign it again for each purchase it wants to follow.
    /// </summary>
    public System.Action customBuy;

    /// <summary>
    /// Target totals compared with the current balance by SelectRecharge. payRMBPrice is checked
    /// first, so payCOINPrice is used only when payRMBPrice is zero or less.
    /// </summary>
    public int payRMBPrice = 0;
    public int payCOINPrice = 0;
    /// <summary>
    /// When true, OnEnable picks a package, onPay charges without a confirm panel, and Update skips
    /// the balance label and the key-sequence checks.
    /// </summary>
    public bool autoSelectRecharge = false;
    Role roleinfo;

	public GameObject checkOrderBtn;//补单按钮
	/// <summary>
	/// Kept apart from mainmenu. The order-check callback fills it lazily with
	/// GameObject.Find("MainMenu").
	/// </summary>
	MainMenu main;
    /// <summary>
    /// One instance reused and overwritten by every Buy method. Payment callbacks read payinfo,
    /// nowPayType, roleinfo, jewelPay and coinPay only when they fire, so another Buy call made
    /// before a callback arrives changes what that callback reports and grants.
    /// </summary>
    PayInfo payinfo = new PayInfo();

	
	/// <summary>
	/// Target sequence that compareinput compares with inputlog; rebuilt in Awake.
	/// </summary>
	public List<string> secrets = new List<string>();//输入
	public List<string> inputlog = new List<string>();//输入记录
	
	public List<string> secrets2 = new List<string>();//输入
	public List<string> inputlog2 = new List<string>();//输入记录

    string log = string.Empty;

	/// <summary>
	/// Holds "jewel", "coin" or "role". Only "role" is tested; any other value credits coinPay and
	/// jewelPay on success.
	/// </summary>
	string nowPayType = "jewel";

	/// <summary>
	/// Starts at 10 so the first CheckOrder call passes its 3-second gate.
	/// </summary>
	float checktimecounting = 10f;
    #region BUTTON ACTION

    /// <summary>
    /// Sets the price table and tier labels from two GameManager flags, then builds the two key
    /// sequences. isLimitCost20 takes precedence over showFightTouchButtons.
    /// </summary>
    void Awake()
    {
        if (GameManager.isLimitCost20)
        {
            // Limited mode lowers the third tier to 1800 (18 yuan), matching Buy28RMB and
            // Buy28RMBCoin, which grant 200 jewels or 200000 coins in that mode.
            rmbArr = new float[] { 400, 1000, 1800, 400, 1000, 1800 };
            if (rmb4Jewel)
            {
                rmb4Jewel.text = "40";
            }
            if (rmb12Jewel)
            {
                rmb12Jewel.text = "100";
            }
            if (rmb20Jewel)
            {
                rmb20Jewel.text = "200";
            }
            if (rmb30Jewel)
            {
                rmb30Jewel.text = "40000";
            }
            if (rmb48Jewel)
            {
                rmb48Jewel.text = "100000";
            }
            if (rmb98Jewel)
            {
                rmb98Jewel.text = "200000";
            }
        }
        else
        {
            // showFightTouchButtons raises the third tier from 2800 to 3000, the same switch
            // Buy28RMB and Buy28RMBCoin use for their prices.
            rmbArr = GameManager.showFightTouchButtons ?
            new float[6] { 400, 1000, 3000, 400, 1000, 3000 }
            :
            new float[6] { 400, 1000, 2800, 400, 1000, 2800 };
            if (rmb4Jewel)
            {
                rmb4Jewel.text = "40";
            }
            if (rmb12Jewel)
            {
                rmb12Jewel.text = "100";
            }
            if (rmb20Jewel)
            {
                rmb20Jewel.text = "300";
            }
            if (rmb30Jewel)
            {
                rmb30Jewel.text = "40000";
            }
            if (rmb48Jewel)
            {
                rmb48Jewel.text = "100000";
            }
            if (rmb98Jewel)
            {
                rmb98Jewel.text = "300000";
            }
        }
        
        // In auto mode priceLabels are left unfilled.
        if (!autoSelectRecharge)
        {
            SetPriceValue();
        }
		
		// Clearing first keeps Init, which calls Awake again, from appending a second copy of each
		// sequence.
		secrets.Clear();
		secrets2.Clear();
		// secrets becomes Up Up Down Down Right Right Left Left, and secrets2 swaps the last two
		// pairs. KeyCode names such as "UpArrow" are stored because OnGUI logs keys in that same
		// string form.
		for(int i = 0;i < 2; i++)
		{
			secrets.Add(KeyCode.UpArrow.ToString() + string.Empty);
		}
		for(int i = 0;i < 2; i++)
		{
			secrets.Add(KeyCode.DownArrow.ToString() + string.Empty);
		}
		for(int i = 0;i < 2; i++)
		{
			secrets.Add(KeyCode.RightArrow.ToString() + string.Empty);
		}
		for(int i = 0;i < 2; i++)
		{
			secrets.Add(KeyCode.LeftArrow.ToString() + string.Empty);
		}
		
		for(int i = 0;i < 2; i++)
		{
			secrets2.Add(KeyCode.UpArrow.ToString() + string.Empty);
		}
		for(int i = 0;i < 2; i++)
		{
			secrets2.Add(KeyCode.DownArrow.ToString() + string.Empty);
		}
		for(int i = 0;i < 2; i++)
		{
			secrets2.Add(KeyCode.LeftArrow.ToString() + string.Empty);
		}
		for(int i = 0;i < 2; i++)
		{
			secrets2.Add(KeyCode.RightArrow.ToString() + string.Empty);
		}
    }

    // Use this for initialization
    void Start()
    {
        // Either reference may stay null. Notice, onPay and the panel methods try mainmenu first
        // and fall back to uicontrol.
        if (GameObject.Find("MainMenu") != null)
        {
            mainmenu = GameObject.Find("MainMenu").GetComponent<MainMenu>();
        }
        if (GameObject.FindGameObjectWithTag("UIControl") != null)
        {
            uicontrol = GameObject.FindGameObjectWithTag("UIControl").GetComponent<UIControl>();
        }

		// The check-order button is shown only when StartMenu.IsCheckOrder is set.
		if(StartMenu.IsCheckOrder)
        {
			checkOrderBtn.SetActive(true);
        }
        else
        {
            checkOrderBtn.SetActive(false);
            // When the button is hidden, index 1 of ControlUITV.buttons is set to null. This needs
            // the component on the same object and an array of at least two entries.
            if (this.transform.GetComponent<ControlUITV>().buttons.Length>0)
            {
                this.transform.GetComponent<ControlUITV>().buttons[1] = null;
            }
        }
    }
    /// <summary>
    /// Runs both lifecycle steps by hand, rereading the price flags, rebuilding the sequences and
    /// finding the menu objects again.
    /// </summary>
    public void Init()
    {
        Awake();
        Start();
    }
	
	/// <summary>
	/// Each key-down event is appended as its KeyCode name to both logs. The logs only shrink when
	/// compareinput or compareinput2 clears them.
	/// </summary>
	void OnGUI()
	{
		Event e = Event.current;
        if (e.type.Equals(EventType.KeyDown))
        {
            if (e.isKey)
            {
				inputlog.Add(e.keyCode + string.Empty);
            }
        }
		
		Event e2 = Event.current;
        if (e2.type.Equals(EventType.KeyDown))
        {
            if (e2.isKey)
            {
				inputlog2.Add(e2.keyCode + string.Empty);
            }
        }
	}
	
    /// <summary>
    /// With the exchange name "Currency", 2800 becomes "￥28". Any other name passes the hundredths
    /// value to GetExchangePrice and appends the exchange name.
    /// </summary>
    void SetPriceValue()
    {
        if(GSDK.Instance.GetExchangeName() == "Currency")
        {
            for (int i = 0; i < priceLabels.Length; i++)
            {
                priceLabels[i].text = "￥" + rmbArr[i] / 100;
            }
        }
        else
        {
            for (int i = 0; i < priceLabels.Length; i++)
            {
                priceLabels[i].text = GSDK.Instance.GetExchangePrice(rmbArr[i]) + GSDK.Instance.GetExchangeName();
            }
        }
    }

    void Update()
    {
		// This timer runs in both modes, and only CheckOrder resets it.
		checktimecounting += Time.deltaTime;
		
        if (!autoSelectRecharge)
        {
            myJewelNumber.text = Global.savedata.account.rmb + "";
			compareinput();
			compareinput2();
        }
    }
	
	/// <summary>
	/// Walks secrets position by position. While the log is shorter, it waits for more keys; the
	/// first mismatch clears the whole log, including the wrong key. Trace: after Up Up Down Down
	/// Right, inputlog keeps matching, then Left Left completes all eight, so the log is cleared
	/// and Buy1RMBTEST runs.
	/// </summary>
	void compareinput()
    {
		bool goingin = true;
		for(int i = 0; i < secrets.Count; i++)
        {
			if(i > inputlog.Count - 1)
            {
				goingin = false;
				break;
			}
			if(inputlog[i] != secrets[i])
            {
				inputlog.Clear();
				goingin = false;
				break;
			}
		}
		
		if(goingin)
        {
			inputlog.Clear();
			Buy1RMBTEST();
		}
	}
	
	/// <summary>
	/// Same matching against secrets2. After Up Up Down Down Right, inputlog2 fails at index 4 (it
	/// expects LeftArrow) and is cleared, so only the Left Left Right Right ending reaches
	/// Buy2RMBRelive.
	/// </summary>
	void compareinput2()
    {
		bool goingin = true;
		for(int i = 0; i < secrets2.Count; i++)
        {
			if(i > inputlog2.Count - 1)
            {
				goingin = false;
				break;
			}
			if(inputlog2[i] != secrets2[i])
            {
				inputlog2.Clear();
				goingin = false;
				break;
			}
		}
		
		if(goingin)
        {
			inputlog2.Clear();
			Buy2RMBRelive();
		}
	}

    /// <summary>
    /// Maps a jewel package size to its price in hundredths, for confirmation texts. 150 is the
    /// jewel-and-coin bundle (2000), and 200 is the limited-mode third tier (1800). Any other
    /// count, including 10, gives 0.
    /// </summary>
    float getRmbByJewel(int count)
    {
        switch (count)
        {
            case 40:
                return 400f;
            case 100:
                return 1000f;
            case 150:
                return 2000f;
            case 200:
                return GameManager.isLimitCost20 ? 1800f: 2000f;
            case 300:
                return GameManager.showFightTouchButtons ? 3000f:2800f;
            case 648:
                return 5800f;
            case 1688:
                return 12800f;
        }

        return 0;
    }

    /// <summary>
    /// 获取需要的价钱（/100 是元）
    /// </summary>
    /// <param name="count"></param>
    /// <returns></returns>
    public int GetRmbByRoleJewel(int count)
    {
        // Maps a role's jewel price to its charge in hundredths, mirroring the role Buy methods.
        // For example, 150 gives 1000 when either flag is set and 1500 otherwise, and 280 gives
        // 3000, 2000 or 2800. 200 is the value BuyMonkey forces in touch-button mode, and unknown
        // prices give 0.
        switch (count)
        {
            case 50:
                return 500;
            case 150:
                return (GameManager.showFightTouchButtons||GameManager.isLimitCost20) ? 1000 : 1500;
            
            case 250:
                return (GameManager.showFightTouchButtons || GameManager.isLimitCost20) ? 1500 : 2500;
            case 280:
                return GameManager.showFightTouchButtons ? 3000:(GameManager.isLimitCost20 ? 2000:2800);
            case 200:
                return 2000;
        }
        return 0;
    }

    /// <summary>
    /// Unlike the two tables above, this returns whole yuan. Callers multiply by 100 before
    /// GetExchangePrice and skip the /100 in the ￥ text; for example, 200000 gives 18, which
    /// becomes 1800 hundredths.
    /// </summary>
    int getRmbByCoin(int coinNumber)
    {
        switch (coinNumber)
        {
            case 40000:
                return 4;
            case 100000:
                return 10;
            case 200000:
                return 18;
            case 300000:
                return GameManager.showFightTouchButtons ?30:28;
            case 648000:
                return 58;
        }
        return 0;
    }

    public void onPay()
    {
        // Auto mode charges at once, without a confirmation step.
        if (autoSelectRecharge)
        {
            // Blocks closing the select-recharge panel while the payment is pending. The callback
            // lifts the block for every result status before handling it.
            if (mainmenu != null)
            {
                mainmenu.canCloseSelectRechargePanel = false;
            }
            else if (uicontrol != null)
            {
                uicontrol.canCloseSelectRechargePanel = false;
            }
            // Set before StartPayAsync so StartMenu can see the PayInfo being paid while the
            // payment runs.
            StartMenu.payinfoNow = payinfo;
            GSDK.Instance.StartPayAsync(payinfo,
                  (PayResultInfo payResult) =>
                  {
                      if (mainmenu != null)
                      {
                          mainmenu.canCloseSelectRechargePanel = true;
                      }
                      else if(uicontrol != null)
                      {
                          uicontrol.canCloseSelectRechargePanel = true;
                      }
                      if (payResult.Status == EPayResultStatus.PayResultSuccess)
                      {
                          // The order is reported to DCVirtualCurrency, with "ID" prefixed to its
                          // order id, only when GameManager.openData is set.
                          if (GameManager.openData)
                          {
                              DCVirtualCurrency.paymentSuccess("ID" + payResult.OrderIDStr, "normal", payinfo.PriceInCurrency / 100, "RMB", "only");
                          }
                          // A role purchase unlocks and equips the role. The shop view is
                          // refreshed only when a MainMenu was found, and the reward-list shuffle
                          // runs only on this role path.
                          if (nowPayType == "role")
                          {
                              Global.savedata.buyRole(roleinfo.id);
                              Global.savedata.useRole(roleinfo.id);//按新逻辑，直接使用
                              print("buyrole" + Global.savedata.account.role);
                              if (mainmenu != null)
                              {
                                  mainmenu.UpdateAchievements();
                              }
                              Debug.Log("购买英雄名"+roleinfo.name);
                              Notice("角色购买成功！");
                              if (mainmenu != null)
                              {
                                  mainmenu.shopmanager.UpdateUiInfo();
                                  mainmenu.shopmanager.ChangeRoleDetailTvBtn();
                              }

                              Global.savedata.ShuffleRandomRewardIdToAccountListID();
                          }
                          else
                          {
                              // Coins are passed first, then jewels. Only the bundle has both
                              // non-zero.
                              Global.savedata.updateMoney(coinPay, jewelPay);
                              Notice("充值成功！");
                          }
                          AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                          if (customBuy != null)
                          {
                              customBuy();
                              customBuy = null;
                          }
                      }
                      else if (payResult.Status == EPayResultStatus.PayResultCancel)
                      {
                          // The hint about the '补单' button appears only when order checking is
                          // enabled.
                          if (StartMenu.IsCheckOrder)
                          {
                              Notice("支付取消，若已付款请在商店点击'补单'！");
                          }
                          else
                          {
                              Notice("支付取消！");
                          }
                      }
                      else
                      {
                          if (StartMenu.IsCheckOrder)
                          {
                              Notice("支付失败，若已付款请在商店点击'补单'！");
                          }
                          else
                          {
                              Notice("支付失败");
                          }
                          Debug.Log(string.Format("支付失败 {0} {1} {2}", payResult.Status, payResult.InfoStr, payResult.InternalErrorStr));
                      }
                  });
        }
        else
        {
			// Non-auto mode only builds the confirmation text and opens the confirm panel. The
			// charge itself happens later in OnPayRalriMex, using the fields as they are at that
			// time.
			if (GSDK.Instance.GetExchangeName() == "Currency")
			{
				if (nowPayType == "role")
				{
					showBuyMessageLabel.gameObject.SetActive(false);
					// Integer division gives whole yuan; for example, jewelPay 280 gives 2800,
					// shown as "￥28".
					showBuyMessageLabel.text = "确认使用￥" + GetRmbByRoleJewel(jewelPay) / 100 + " 兑换当前选择角色";
					showBuyMessageLabel.gameObject.SetActive(true);
				}
				else
				{
					showBuyMessageLabel.gameObject.SetActive(false);
					// A positive jewelPay selects the jewel text even when coinPay is also set, as
					// in the bundle: 150 jewels read as ￥20 plus 150000 coins. With zero jewels,
					// the coin package is priced by getRmbByCoin in whole yuan.
					if (jewelPay > 0)
					{
						if (coinPay > 0)
						{
							showBuyMessageLabel.text = "确认使用￥" + (getRmbByJewel(jewelPay) / 100f) + " 兑换" + jewelPay + "个钻石加" + coinPay + "个金币？";
						}
						else
						{
							showBuyMessageLabel.text = "确认使用￥" + (getRmbByJewel(jewelPay) / 100f) + " 兑换" + jewelPay + "个钻石?";
						}
					}
					else
					{
						showBuyMessageLabel.text = "确认使用￥" + getRmbByCoin(coinPay) + " 兑换" + coinPay + "个金币?";
					}
					showBuyMessageLabel.gameObject.SetActive(true);
				}
			}
			else
			{
				showBuyMessageLabel.gameObject.SetActive(false);
				if (nowPayType == "role")
				{
					showBuyMessageLabel.text = "确认使用" + GSDK.Instance.GetExchangePrice(GetRmbByRoleJewel(jewelPay)) + GSDK.Instance.GetExchangeName()+ "兑换当前选择角色";
				}
				else
				{
					if (jewelPay > 0)
					{
						if (coinPay > 0)
						{
							showBuyMessageLabel.text = "确认使用" + GSDK.Instance.GetExchangePrice(getRmbByJewel(jewelPay)) + GSDK.Instance.GetExchangeName() + "兑换" + jewelPay + "个钻石加" + coinPay + "个金币？";
						}
						else
						{
							showBuyMessageLabel.text = "确认使用" + GSDK.Instance.GetExchangePrice(getRmbByJewel(jewelPay)) + GSDK.Instance.GetExchangeName() + "兑换" + jewelPay + "个钻石?";
						}
					}
					else
					{
						// Multiplying by 100 turns getRmbByCoin's whole yuan into the hundredths
						// that GetExchangePrice is given everywhere else.
						showBuyMessageLabel.text = "确认使用" + GSDK.Instance.GetExchangePrice(getRmbByCoin(coinPay) * 100) + GSDK.Instance.GetExchangeName() + "兑换" + coinPay + "个金币?";
					}
				}
			}
			showBuyMessageLabel.gameObject.SetActive(true);

            // The confirm panel opens through whichever menu object was found; if neither was
            // found, only the label changes.
            if (mainmenu != null)
            {
                mainmenu.OpenEnterRechargePanel();
            }
            else if (uicontrol != null)
            {
                uicontrol.OpenEnterRechargePanel();
            }
        }
    }

	public void CheckOrder()
    {
		// Calls within 3 seconds of the previous run are ignored.
		if(checktimecounting < 3)
        {
			return;
		}
        Debug.Log("点击补单按钮" + Global.savedata.paystrList.Count);
        // Walks paystrList from its last entry back. It skips entries already sent, entries with a
        // count of 3 or more, and entries without an order id. Each remaining order is flagged
        // with UpdatePayStatus(id, true) before its check starts, and callback flags it false
        // again.
        for (int i = Global.savedata.paystrList.Count - 1;i>= 0;i--)
        {
			if(Global.savedata.paystrList[i].hasSendMessage)
            {
                continue;
            }
            if (Global.savedata.paystrList[i].count >= 3)
            {
                continue;
            }

            if(!string.IsNullOrEmpty(Global.savedata.paystrList[i].orderid))
            {
				Global.UpdatePayStatus(Global.savedata.paystrList[i].orderid, true);
				Debug.Log("开始验证订单" + Global.savedata.paystrList[i].orderid);
				GSDK.Instance.StartCheckOrderAsync(Global.savedata.paystrList[i].orderid,callback);
            }
        }
		// The timer resets after the loop, even when no order was sent.
		checktimecounting = 0;
    }
    void callback(CheckOrderResultInfo result)
    {
        Debug.Log("收到回调" + result.Status + "订单号" + result.Order);
			Global.UpdatePayStatus(result.Order ,false);
        if (result.Status == ECheckOrderResultStatus.CheckSuccess)
        {
            //验证成功
            Debug.Log("验证成功，发货: "+result.Order);
			// The propid is read while this order can still be found in paystrList, before
			// DeletePayStr is given the same order id. If no entry matches, the empty string is
			// still passed to GetItemByProID.
			string propid = string.Empty;
			for(int i = 0;i < Global.savedata.paystrList.Count ;i++)
            {
				if(Global.savedata.paystrList[i].orderid == result.Order)
				{
					propid = Global.savedata.paystrList[i].propid;
					break;
				}
			}
			string pro = GameManager.GetItemByProID(propid);
			Global.DeletePayStr(result.Order);
			
            // This path uses its own main field and needs an object named "MainMenu" in the scene,
            // unlike Notice, which also accepts UIControl.
            if (main == null)
            {
                main = GameObject.Find("MainMenu").GetComponent<MainMenu>();
            }
			main.NoticePay("补单成功" + pro);
        }
        else
        {
			// On failure the entry stays in paystrList and is passed to UpdatePayStr with 1.
			// CheckOrder stops retrying entries whose count is 3 or more.
			Global.UpdatePayStr(result.Order , 1);
            Debug.Log(string.Format("验证失败 {0} {1}", result.Status, (int)result.Status));
        }
    }

	/// <summary>
	/// Started by the secrets2 sequence. It charges 200 directly in both modes and leaves jewelPay,
	/// coinPay, nowPayType and customBuy as they are. Its callback only posts notices and does not
	/// log failure details.
	/// </summary>
	public void Buy2RMBRelive()
	{
		payinfo.PropID = "0008";
		payinfo.PriceInCurrency = 200;
		payinfo.PropName = "满血满状态复活（赠送一次全屏技能）";
		payinfo.UserID = ServerUrl.accountID;
		payinfo.ServerID = "1";
		payinfo.UserAccount = ServerUrl.accountID;
		payinfo.PropDesc = "满血满状态复活（赠送一次全屏技能）";
		StartMenu.payinfoNow = payinfo;
		GSDK.Instance.StartPayAsync(payinfo,
                  (PayResultInfo payResult) =>
                  {
                      if (payResult.Status == EPayResultStatus.PayResultSuccess)
                      {
                          Notice("支付成功！");
                      }
                      else if (payResult.Status == EPayResultStatus.PayResultCancel)
                      {
                          if (StartMenu.IsCheckOrder)
                          {
                              Notice("支付取消，若已付款请在商店点击'补单'！");
                          }
                          else
                          {
                              Notice("支付取消！");
                          }
                      }
                      else
                      {
                          if (StartMenu.IsCheckOrder)
                          {
                              Notice("支付失败，若已付款请在商店点击'补单'！");
                          }
                          else
                          {
                              Notice("支付失败！");
                          }
                      }
                  });
	}

    /// <summary>
    /// Started by the secrets sequence: 10 hundredths for 10 jewels. It goes through onPay, so
    /// outside auto mode it shows the confirmation panel first.
    /// </summary>
    public void Buy1RMBTEST()
    {
        
        payinfo.PropID = "0100";
        payinfo.PriceInCurrency = 10;
        payinfo.PropName = "10个钻石(1毛)";
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "获得10个钻石";
        jewelPay = 10;
        coinPay = 0;
		nowPayType = "jewel";
        onPay();

    }

    /// <summary>
    /// Each Buy method fills payinfo, sets what to grant and calls onPay. PropID depends on
    /// showFightTouchButtons, so the same package carries a different id in each mode.
    /// </summary>
    public void Buy1RMB()
    {
        payinfo.PropID = GameManager.showFightTouchButtons ? "0000" : "0001";
        payinfo.PriceInCurrency = 400;
        payinfo.PropName = "40个钻石(4元)";
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "获得40个钻石";
        jewelPay = 40;
        coinPay = 0;
		nowPayType = "jewel";
        onPay();

    }

    public void Buy10RMB()
    {
        payinfo.PropID = GameManager.showFightTouchButtons ? "0001" : "0002";
        payinfo.PriceInCurrency = 1000;
        payinfo.PropName = "100个钻石(10元)";
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "获得100个钻石";
        jewelPay = 100;
        coinPay = 0;
		nowPayType = "jewel";
        onPay();
    }

    /// <summary>
    /// Limited mode overrides the price, name, description and amount to 1800 and 200 jewels.
    /// getRmbByJewel(200) also gives 1800 in that mode, so the confirmation text agrees with the
    /// charge.
    /// </summary>
    public void Buy28RMB()
    {
        payinfo.PropID = GameManager.showFightTouchButtons ? "0002" : "0003";
        payinfo.PriceInCurrency = GameManager.showFightTouchButtons ? 3000:2800;
        if (GameManager.isLimitCost20)
        {
            payinfo.PriceInCurrency = 1800;
        }
        payinfo.PropName = GameManager.showFightTouchButtons ? "300个钻石(30元)" : "300个钻石(28元)";
        if (GameManager.isLimitCost20)
        {
            payinfo.PropName = "200个钻石(18元)";
        }
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "获得300个钻石";
        if (GameManager.isLimitCost20)
        {
            payinfo.PropDesc = "获得200个钻石";
        }
        jewelPay = 300;
        if (GameManager.isLimitCost20)
        {
            jewelPay = 200;
        }
        coinPay = 0;
		nowPayType = "jewel";
        onPay();
    }

    public void Buy58RMB()
    {
        // This package keeps one PropID and one price in every mode.
        payinfo.PropID = "0004";
        payinfo.PriceInCurrency = 5800;
        payinfo.PropName = "648个钻石(58元)";
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "获得648个钻石";
        jewelPay = 648;
        coinPay = 0;
		nowPayType = "jewel";
        onPay();
    }

    public void Buy128RMB()
    {
        payinfo.PropID = "0005";
        payinfo.PriceInCurrency = 12800;
        payinfo.PropName = "1688个钻石(128元)";
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "获得1688个钻石";
        jewelPay = 1688;
        coinPay = 0;
		nowPayType = "jewel";
        onPay();
    }

    /// <summary>
    /// Coin packages set nowPayType to "coin", so on success only coinPay is credited, with
    /// jewelPay at 0.
    /// </summary>
    public void Buy1RMBCoin()
    {

        payinfo.PropID = GameManager.showFightTouchButtons?"0003":"0006";
        payinfo.PriceInCurrency = 400;
        payinfo.PropName = "40000个金币(4元)";
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "获得40000个金币";
        jewelPay = 0;
        coinPay = 40000;
		nowPayType = "coin";
        onPay();
    }

    public void Buy10RMBCoin()
    {

        payinfo.PropID = GameManager.showFightTouchButtons?"0004":"0007";
        payinfo.PriceInCurrency = 1000;
        payinfo.PropName = "100000个金币(10元)";
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "获得100000个金币";
        jewelPay = 0;
        coinPay = 100000;
		nowPayType = "coin";
        onPay();
    }

    public void Buy28RMBCoin()
    {

        // In limited mode this becomes 200000 coins for 1800. getRmbByCoin(200000) gives 18, which
        // is 1800 after the ×100, so the text agrees.
        payinfo.PropID = GameManager.showFightTouchButtons? "0005":"0008";
        payinfo.PriceInCurrency = GameManager.showFightTouchButtons ? 3000:2800;
        if (GameManager.isLimitCost20)
        {
            payinfo.PriceInCurrency =1800;
        }
        payinfo.PropName = GameManager.showFightTouchButtons ? "300000个金币(30元)" : "300000个金币(28元)";
        if (GameManager.isLimitCost20)
        {
            payinfo.PropName = "200000个金币(18元)";
        }
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "获得300000个金币";

        if (GameManager.isLimitCost20)
        {
            payinfo.PropDesc = "获得200000个金币";
        }
        jewelPay = 0;
        coinPay = 300000;
        if (GameManager.isLimitCost20)
        {
            coinPay = 200000;
        }
		nowPayType = "coin";
        onPay();
    }

    public void Buy58RMBCoin()
    {
        payinfo.PropID = "0009";
        payinfo.PriceInCurrency = 5800;
        payinfo.PropName = "648000个金币(58元)";
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "获得648000个金币";
        jewelPay = 0;
        coinPay = 648000;
		nowPayType = "coin";
        onPay();
    }

    public void Buy20RMBGetJewelsAndCoins()
    {
        // The bundle keeps nowPayType "jewel", so the success path credits both 150000 coins and
        // 150 jewels.
        payinfo.PropID = GameManager.showFightTouchButtons ? "0010" : "0014";
        payinfo.PriceInCurrency = 2000;
        payinfo.PropName = "150个钻石加150000个金币(20元)";
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "获得150个钻石加150000个金币";
        jewelPay = 150;
        coinPay = 150000;
		nowPayType = "jewel";
        onPay();
    }

    /// <summary>
    /// For role purchases, jewelPay holds rlo.rPrice and feeds only the confirmation text through
    /// GetRmbByRoleJewel. For example, rPrice 50 gives 500, shown as ￥5 and matching
    /// PriceInCurrency. roleinfo is stored for the success callback.
    /// </summary>
    public void BuySheep(Role rlo)
    {
        payinfo.PropID = GameManager.showFightTouchButtons ? "0006" : "0010";
        payinfo.PriceInCurrency = 500;
        payinfo.PropName = "获得角色：萌羊羊(5元)";
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "获得角色：萌羊羊";
        jewelPay = rlo.rPrice;
        coinPay = 0;
		nowPayType = "role";
		roleinfo = rlo;
        onPay();
    }

    public void BuyPanda(Role rlo)
    {
        payinfo.PropID = GameManager.showFightTouchButtons ? "0007" : "0011";
        // 1000 in touch-button or limited mode and 1500 otherwise, the same values
        // GetRmbByRoleJewel returns for 150.
        payinfo.PriceInCurrency = GameManager.showFightTouchButtons ? 1000:1500;
        if (GameManager.isLimitCost20)
        {
            payinfo.PriceInCurrency = 1000;
        }
        payinfo.PropName = GameManager.showFightTouchButtons ? "获得角色：钢铁熊猫(10元)" : "获得角色：钢铁熊猫(15元)";
        if (GameManager.isLimitCost20)
        {
            payinfo.PropName = "获得角色：钢铁熊猫(10元)";
        }
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "获得角色：钢铁熊猫";
        jewelPay = rlo.rPrice;
        coinPay = 0;
		nowPayType = "role";
		roleinfo = rlo;
        onPay();
    }

    public void BuyMonkey(Role rlo)
    {
        payinfo.PropID = GameManager.showFightTouchButtons ? "0008" : "0012";
        payinfo.PriceInCurrency = GameManager.showFightTouchButtons ? 2000:2500;
        if (GameManager.isLimitCost20)
        {
            payinfo.PriceInCurrency = 1500;
        }
        payinfo.PropName = GameManager.showFightTouchButtons ? "获得角色：齐天猴王(20元)" : "获得角色：齐天猴王(25元)";
        if (GameManager.isLimitCost20)
        {
            payinfo.PropName = "获得角色：齐天猴王(15元)";
        }
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "获得角色：齐天猴王";
        // In touch-button mode jewelPay is forced to 200, and GetRmbByRoleJewel(200) gives 2000,
        // equal to PriceInCurrency. Otherwise rPrice 250 maps to 1500 in limited mode or 2500.
        jewelPay = rlo.rPrice;
        if (GameManager.showFightTouchButtons)
        {
            jewelPay = 200;
        }
        coinPay = 0;
		nowPayType = "role";
		roleinfo = rlo;
        onPay();
    }

    public void BuyBull(Role rlo)
    {
        payinfo.PropID = GameManager.showFightTouchButtons ? "0009" : "0013";
        // GetRmbByRoleJewel(280) gives the same 3000, 2000 or 2800 as these assignments.
        payinfo.PriceInCurrency = GameManager.showFightTouchButtons ? 3000:2800;
        if (GameManager.isLimitCost20)
        {
            payinfo.PriceInCurrency = 2000;
        }
        payinfo.PropName = GameManager.showFightTouchButtons ? "获得角色：黄金神牛(30元)" : "获得角色：黄金神牛(28元)";
        if (GameManager.isLimitCost20)
        {
            payinfo.PropName = "获得角色：黄金神牛(20元)";
        }
        payinfo.UserID = ServerUrl.accountID;
        payinfo.ServerID = "1";
        payinfo.UserAccount = ServerUrl.accountID;
        payinfo.PropDesc = "获得角色：黄金神牛";
        jewelPay = rlo.rPrice;
        coinPay = 0;
		nowPayType = "role";
		roleinfo = rlo;
        onPay();
    }

    /// <summary>
    /// Does nothing when neither menu object was found in Start.
    /// </summary>
    public void Notice(string n)
    {
        if (mainmenu != null)
        {
            mainmenu.Notice(n);
        }
        else if (uicontrol != null)
        {
            uicontrol.Notice(n);
        }
    }

    /// <summary>
    /// Acts only through mainmenu; there is no UIControl fallback here.
    /// </summary>
    public void CloseRechargePanel()
    {
        if (mainmenu != null)
        {
            mainmenu.CloseRechargePanel();
        }
    }

    public void CloseEnterRechargePanel()
    {
        if (mainmenu != null)
        {
            mainmenu.CloseEnterRechargePanel();
        }
        else if (uicontrol != null)
        {
            uicontrol.CloseEnterRechargePanel();
        }
    }

    /// <summary>
    /// Charge step of the confirm panel. It pays with whatever payinfo and grant fields the last
    /// Buy call left. The confirm panel closes first for every result status. Unlike auto mode, it
    /// leaves canCloseSelectRechargePanel untouched.
    /// </summary>
    public void OnPayRalriMex()
    {
        
        StartMenu.payinfoNow = payinfo;
        GSDK.Instance.StartPayAsync(payinfo,
            (PayResultInfo payResult) =>
            {
                CloseEnterRechargePanel();
                if (payResult.Status == EPayResultStatus.PayResultSuccess)
                {
                    if (GameManager.openData)
                    {
                        DCVirtualCurrency.paymentSuccess("ID" + payResult.OrderIDStr, "normal", payinfo.PriceInCurrency / 100, "RMB", "only");
                    }
                    if (nowPayType == "role")
                    {
                        Global.savedata.buyRole(roleinfo.id);
                        Global.savedata.useRole(roleinfo.id);//按新逻辑，直接使用
                        Debug.Log("购买英雄名" + roleinfo.name);
                        if (mainmenu != null)
                        {
                            mainmenu.UpdateAchievements();
                        }
                        if (mainmenu != null)
                        {
                            mainmenu.shopmanager.UpdateUiInfo();
                            mainmenu.shopmanager.ChangeRoleDetailTvBtn();
                        }
                        Global.savedata.ShuffleRandomRewardIdToAccountListID();
                        Notice("角色购买成功！");
                    }             
                    else
                    {
                        Global.savedata.updateMoney(coinPay, jewelPay);
                        Notice("充值成功！");
                    }
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    if (customBuy != null)
                    {
                        customBuy();
                        customBuy = null;
                    }
                }
                else if (payResult.Status == EPayResultStatus.PayResultCancel)
                {
                    if (StartMenu.IsCheckOrder)
                    {
                        Notice("支付取消，若已付款请在商店点击'补单'！");
                    }
                    else
                    {
                        Notice("支付取消！");
                    }
                }
                else
                {
                    if (StartMenu.IsCheckOrder)
                    {
                        Notice("支付失败，若已付款请在商店点击'补单'！");
                    }
                    else
                    {
                        Notice("支付失败！");
                    }
                    Debug.Log(string.Format("支付失败 {0} {1} {2}", payResult.Status, payResult.InfoStr, payResult.InternalErrorStr));
                }
            });
    }

    /// <summary>
    /// Picks the smallest package that covers the shortfall and points buyBtn at the matching Buy
    /// method, so a click then charges through onPay's auto path.
    /// </summary>
    public void SelectRecharge()
    {
        showBuyMessageLabel.gameObject.SetActive(false);

        if (payRMBPrice > 0)
        {
            // A zero or negative shortfall falls into the first branch and still offers 40 jewels.
            int needJewel = payRMBPrice - Global.savedata.account.rmb;
            if (needJewel <= 40)
            {
                // Rewrites the method name of the first onClick delegate. jewelPay and coinPay are
                // set here only for the label text; the chosen Buy method sets them again when
                // clicked.
                buyBtn.onClick[0].methodName = "Buy1RMB";
                coinPay = 0;
                jewelPay = 40;
            }
            else if (needJewel > 40 && needJewel <= 100)
            {
                buyBtn.onClick[0].methodName = "Buy10RMB";
                jewelPay = 100;
                coinPay = 0;
            }
            else if (needJewel > 100 && needJewel <= 300)
            {
                // Example: payRMBPrice 250 with a balance of 120 leaves 130, so this branch offers
                // 300 jewels, or 200 in limited mode.
                buyBtn.onClick[0].methodName = "Buy28RMB";
                jewelPay = GameManager.isLimitCost20 ? 200 : 300;
                coinPay = 0;
            }
            else if (needJewel > 300 && needJewel <= 648)
            {
                buyBtn.onClick[0].methodName = "Buy58RMB";
                jewelPay = 648;
                coinPay = 0;
            }
            else if (needJewel > 648 && needJewel <= 1688)
            {
                buyBtn.onClick[0].methodName = "Buy128RMB";
                jewelPay = 1688;
                coinPay = 0;
            }
            else
            {
                // A shortfall above 1688 still offers only the largest package.
                buyBtn.onClick[0].methodName = "Buy128RMB";
                jewelPay = 1688;
                coinPay = 0;
            }

            if (GSDK.Instance.GetExchangeName() == "Currency")
            {
                showBuyMessageLabel.text = "钻石不足，确认使用￥" + (getRmbByJewel(jewelPay) / 100f) + " 兑换" + jewelPay + "个钻石?";
            }
            else
            {
                showBuyMessageLabel.text = "钻石不足，确认使用" + GSDK.Instance.GetExchangePrice(getRmbByJewel(jewelPay)) + GSDK.Instance.GetExchangeName() + "兑换" + jewelPay + "个钻石?";
            }
        }
        else if (payCOINPrice > 0)
        {
            int needCoin = payCOINPrice - Global.savedata.account.coin;
            // Example: a shortfall of 50000 fails this test and lands in the next branch,
            // Buy10RMBCoin for 100000 coins.
            if (needCoin <= 40000)
            {
                buyBtn.onClick[0].methodName = "Buy1RMBCoin";
                coinPay = 40000;
                jewelPay = 0;
            }
            else if (needCoin > 10000 && needCoin <= 100000)
            {
                buyBtn.onClick[0].methodName = "Buy10RMBCoin";
                coinPay = 100000;
                jewelPay = 0;
            }
            else if (needCoin > 100000 && needCoin <= 300000)
            {
                buyBtn.onClick[0].methodName = "Buy28RMBCoin";
                coinPay = 300000;
                jewelPay = 0;
            }
            else if (needCoin > 300000 && needCoin <= 648000)
            {
                buyBtn.onClick[0].methodName = "Buy58RMBCoin";
                coinPay = 648000;
                jewelPay = 0;
            }
            else
            {
                // A shortfall above 648000 still offers only the largest coin package.
                buyBtn.onClick[0].methodName = "Buy58RMBCoin";
                coinPay = 648000;
                jewelPay = 0;
            }

            if (GSDK.Instance.GetExchangeName() == "Currency")
            {
                showBuyMessageLabel.text = "金币不足，确认使用￥" + getRmbByCoin(coinPay) + " 兑换" + coinPay + "个金币?";
            }
            else
            {
                showBuyMessageLabel.text = "金币不足，确认使用" + GSDK.Instance.GetExchangePrice(getRmbByCoin(coinPay) * 100) + GSDK.Instance.GetExchangeName() + "兑换" + coinPay + "个金币?";
            }
           
        }
        // If both targets are zero, the label is shown again with whatever text it already held.
        showBuyMessageLabel.gameObject.SetActive(true);
    }

    void OnEnable()
    {
        // Runs on each enable, so the offer follows the balance and targets current at that
        // moment.
        if (autoSelectRecharge)
        {
            SelectRecharge();
        }
    }

    void OnDisable()
    {

    }

    /// <summary>
    /// 根据当前需要的钻石数，返回下一阶充值需要填的数字
    /// </summary>
    public int NextNeedPayNumber(int rmb, int coin)
    {
        // Returns the jewel shortfall left after the 300-jewel package, or after 200 jewels in
        // limited mode, or 0 if that package covers it. Example: rmb 500 with a balance of 100
        // leaves 400, so the result is 100; a shortfall of 250 gives 0.
        int needToPay = 0;
        if (rmb >0)
        {
            int value = 300;
            if (GameManager.isLimitCost20)
            {
                value = 200;
            }
            needToPay = rmb - Global.savedata.account.rmb;
            if (needToPay > value)
            {
                needToPay -= value;
                return needToPay;
            }
            return 0;

        }
        // The coin path runs only when rmb is 0 or less. Example: coin 500000 with a balance of 0
        // gives 500000 − 300000 = 200000.
        int val = 300000;
        if (GameManager.isLimitCost20)
        {
            val = 200000;
        }
        needToPay = coin - Global.savedata.account.coin;
        if (needToPay > val)
        {
            needToPay -= val;
            return needToPay;
        }

        return 0;
       

    }
    #endregion
}
