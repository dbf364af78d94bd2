/*
 * Shows one achievement entry in the main menu and lets the player claim its reward. updateState
 * reads completion, claimed status and progress from Global.savedata, then sets the labels, the
 * slider, the claim button and the flags that takeReward checks. takeReward grants the reward,
 * records it and, half a second later, asks MainMenu to rebuild and re-sort the list. Awake caches
 * the button parts, so achieveInfo, main and takeBtn must be set before Start runs.
 */
using UnityEngine;
using System.Collections;

public class AchievementUI : MonoBehaviour {
	[HideInInspector]public MainMenu main;
	public Achievement achieveInfo;
	public UILabel titleLabel;
	public UILabel noteLabel;
	public UILabel btnSateLabel;
	public UILabel progressLabel;
	public UISprite coinJewelSprite;
	public UILabel rewardCount;
	public GameObject takeRewardSprite;
	public SliderShowEffectUI progressSlider;
	public bool showRed=false;
	/// <summary>
	/// Set only by updateState; takeReward refuses to pay out while it is false.
	/// </summary>
	private bool finishAchieveInfo=false;
	public bool haveTakeReward=false;
	public bool canTakeReward=false;
	public float currentValue=0f;
	public TVBtn takeBtn;
	private UISprite btnSprite;
	private UILabel btnLabel;
	private TweenScale tweenscale;

	void Awake(){
		btnSprite=takeBtn.GetComponent<UISprite>();
		// Needs a child named "stateLabel" under takeBtn, or GetComponent runs on a null result.
		btnLabel=takeBtn.transform.FindChild("stateLabel").GetComponent<UILabel>();
		tweenscale=GetComponent<TweenScale>();
		// The unfocused scale; OnDeselect restores it and OnSelect raises it to 1.
		transform.localScale=new Vector3(0.9f,0.9f,1f);
	}

	// Use this for initialization
	void Start () {

		if(GameManager.showFightTouchButtons) {
			// With the fight touch buttons showing, the entry loses its collider and so stops
			// receiving pointer events.
			GetComponent<BoxCollider>().enabled = false;
		}
		updateState();
		// Clamps currentValue to 0..1, so 1.3 becomes 1 and -0.2 becomes 0.
		if(currentValue<0)
			currentValue = 0;
		if(currentValue > 1)
			currentValue = 1;
	}

	public void updateState()
	{
		//成就道具类型的颜色不一样
		if(achieveInfo.rewardid==-1){//金币
			coinJewelSprite.spriteName="jb1";
		}else{
			coinJewelSprite.spriteName="cz_zuanshi01";
		}
		if(Global.savedata.isCompleteAchieve(achieveInfo.id))
		{
			// The claimed flag is reloaded from save data only in this completed branch; the other
			// branch keeps the field's current value.
			if(Global.savedata.HaveTakeAchievement(achieveInfo.id))
				haveTakeReward=true;
			else
				haveTakeReward=false;

			if(haveTakeReward)
			{
				takeRewardSprite.SetActive(true);
				canTakeReward=false;
				btnSateLabel.text="已领取";
			}
			else
			{
				btnSateLabel.text="领取";
				takeRewardSprite.SetActive(false);
				// The progress text is hidden only while the reward is waiting to be claimed.
				progressLabel.gameObject.SetActive(false);
				canTakeReward=true;
			}
			progressSlider.SetValue(1,0f);
			finishAchieveInfo=true;
		}
		else
		{
			finishAchieveInfo=false;
			int currentprogress=Global.savedata.getAchieveProgress(achieveInfo.name, achieveInfo.targetid);
			// Float ratio for the slider, e.g. 3 of 10 gives 0.3.
			float pro=(float)currentprogress/(float)achieveInfo.targetcount;
			progressSlider.SetValue(pro,0f);
			if(currentprogress<achieveInfo.targetcount)
			{
				SetBtnState(false);
				finishAchieveInfo=false;
				// Negative progress shows as zero, e.g. -2 of 10 shows "0/10".
				if(currentprogress<0)
					progressLabel.text=0+"/"+achieveInfo.targetcount;
				else
					progressLabel.text=currentprogress+"/"+achieveInfo.targetcount;
				progressLabel.gameObject.SetActive(true);
			}
			else
			{
				// Progress has reached the target, but save data does not yet mark the achievement
				// complete; the button shows and claiming becomes possible.
				progressLabel.gameObject.SetActive(false);
				SetBtnState(true);
				progressSlider.SetValue(1,0f);
				if(haveTakeReward==false)
				{
					canTakeReward=true;
					btnSateLabel.text="领取";
				}	
				else
				{
					takeRewardSprite.SetActive(true);
					btnSateLabel.text="已领取";
				}
				//沒有領取獎勵
				showRed=true;
				finishAchieveInfo=true;
			}
		}
	}

	//用以挂载每一个成就的数据
	public void SetValue(string tile,string note,string progress,string icon,string rewardicon,string rewardcount)
	{
		titleLabel.text=tile;
		noteLabel.text=note;
		// Fills the title, note and reward-count labels and sets the slider speed to 30.
		rewardCount.text=""+rewardcount;
		
		if(progressSlider){
			progressSlider.SetSpeed(30f);
		}
	}
	
	//挂在按钮上，领取成就奖励
	public void takeReward()
	{
		//已经完成
		if(finishAchieveInfo)
		{
			//还没有领取
			if(haveTakeReward==false)
			{
				showRed=true;
				// The reward is granted first, and FinishAchieve then records that it was claimed.
				Global.savedata.TakeReward(achieveInfo.rewardid, achieveInfo.rewardcount);
				Global.savedata.FinishAchieve(achieveInfo.id);
				AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood),transform.position);
				haveTakeReward=true;
				btnSateLabel.text="已领取";
				canTakeReward=false;
				main.Notice("领取成功！");
				// The list is refreshed after 0.5 seconds instead of at once.
				StartCoroutine(WaitUpdateAchievement());
			}
			//已经领取
			else
			{
				main.Notice("您已经领取过奖励了！");
			}
		}
		else 
		{
			main.Notice("请先完成此成就！");
		}
	}
	
	private void SetBtnState(bool bo){
		// Hides or shows the button's sprite and label, but not the button object.
		btnSprite.enabled=bo;
		btnLabel.enabled=bo;
	}
	public void OnSelect(){
		if(GameManager.showFightTouchButtons)
			return;
		transform.localScale=Vector3.one;
		// Starts the scale tween again from its first frame.
		tweenscale.ResetToBeginning();
	}
	
	public void OnDeselect(){
		if(GameManager.showFightTouchButtons)
			return;
		// Stops the tween so it does not overwrite the 0.9 scale set next.
		tweenscale.enabled=false;
		transform.localScale=new Vector3(0.9f,0.9f,1f);
	}


	IEnumerator WaitUpdateAchievement()
	{
		yield return new WaitForSeconds(0.5f);
		// Rebuilds the achievement data first, then orders the list.
		main.UpdateAchievements();
		main.orderLocalAchieve();
	}
	
}
