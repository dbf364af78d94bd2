/*
 * Shop entry for one item, chosen by id. Start looks up its ItemInfo and fills the labels. The
 * icon is greyed when the bag holds none of the item. A positive rPrice is paid from rmb;
 * otherwise cPrice is paid in coins and one item goes into the bag. OnClick runs setValue again.
 */
using UnityEngine;


public class BattleItem : MonoBehaviour {
	public MainMenu mainmenu;
	public int id;	
	private ItemInfo info;
	public UILabel nameLabel;
	public UILabel noteLabel;
	public UILabel buypriceLabel;
	public UILabel countLabel;
	public UISprite icon;
	public UISprite  detailicon;
	public UISprite backSprite;
	public UIButton buyBtn;

	itemBag ib=new itemBag();
	void Start () {
		info=Global.foodielocation.getItemInfo(id);		
		setValue();
	}

	public void setValue() {
		// Sends the first click handler of the buy button to this component.
		buyBtn.onClick[0].target=this;

		detailicon.spriteName=icon.spriteName=info.image;
		
		nameLabel.text=info.name;
		noteLabel.text=info.note;
		buypriceLabel.text=info.rPrice+"";


		ib=Global.savedata.SearchIteminBag(info.id);
		if(ib.count>0){
			icon.color =Color.white;
			backSprite.spriteName="kg_12";
		}
		else{
			// Grey tint and alternate background when the bag count is zero or less.
			icon.color =new Color(0.627451f,0.627451f,0.627451f);
			backSprite.spriteName="kg_12_1";
		}
	}


	public void Buy(){
 		// Only a positive rPrice takes this branch; zero or a negative value falls through to the
 		// coin branch.
 		if(info.rPrice>0){//钻石商品
			if(Global.savedata.account.rmb>= info.rPrice){
				// The first argument of updateMoney is coins and the second is rmb, as the coin
				// branch below shows.
				Global.savedata.updateMoney(0,-info.rPrice);
				icon.color =Color.white;
				mainmenu.Notice("购买成功！");
				mainmenu.ChangeTVControl(mainmenu.readyPanel);
				buyBtn.transform.parent.gameObject.SetActive(false);
				backSprite.spriteName="kg_12";
			}else{
				if(GameManager.showDailyLogin){
					mainmenu.Notice("钻石不足！");
				}
				else{
					mainmenu.Notice("钻石不足！");
					// The callback checks the balance again after a recharge before it charges.
					mainmenu.OpenSelectRechargePanel(info.rPrice, 0, " ", ()=>{
						if(Global.savedata.account.rmb>= info.rPrice){
							Global.savedata.updateMoney(0,-info.rPrice);
							icon.color =Color.white;
							mainmenu.CloseSelectRechargePanel();
							mainmenu.ChangeTVControl(mainmenu.readyPanel);
							buyBtn.transform.parent.gameObject.SetActive(false);
							backSprite.spriteName="kg_12";
						}
					});
				}
			}
		}else{//金币商品
			if(Global.savedata.account.coin>= info.cPrice){
				Global.savedata.updateMoney(-info.cPrice,0);
				// This local ib hides the field of the same name.
				itemBag ib=Global.savedata.putItemIntoBag(info.id,1);
				countLabel.text=ib.count+"";	
				mainmenu.Notice("购买成功！");
			}else{
				mainmenu.Notice("金币不足！");
			}
		}
	}
	void OnClick(){
		setValue();
	}
}
