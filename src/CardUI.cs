/*
 * Drives one face-down reward card in a card-draw screen, used from the main menu and, once
 * InitAtPvpPanel has run, from the PVP game-over panel. A click draws a reward from the owning
 * panel, grants it through Global.savedata, flips the card with tweenrotation and reveals the
 * matching icon, label or Spine animation. WaitShow swaps the back and the content halfway through
 * the flip. The reward on display lives in randomreward, which SetValue, UpdateState, WaitShow and
 * the sprite helpers all read, and isHaveTake marks a card as already drawn.
 */
using UnityEngine;
using System.Collections;

public class CardUI : MonoBehaviour 
{
	public UISprite iconSpirte;
	public UISprite backSprite;
	public UISprite rectBackground;
	public UISprite getEffectSprite;
	public GameObject lockSprite;
	public GameObject effect;
	public UILabel valueLabel;
	public TweenRotation tweenrotation;
	public TweenPosition tweenposition;
	public SkeletonAnimation weaponSpineAnima;
	public SkeletonAnimation robotSpineAnima;
	public SkeletonAnimation[] playersSpineAnimaArr;
	public SkeletonAnimation[] petsSpineAnimaArr;
	public Transform infoTrans;
	public AudioClip rotationcardSound;

	private weaponInfo weaponinfo;
	/// <summary>
	/// Set once this card has been drawn; both click handlers refuse a second draw while it is
	/// true, and UpdateState only shows getEffectSprite when it is set.
	/// </summary>
	public bool isHaveTake;

	private MainMenu mainmenu;
	public PVPNetGameOverPanel pvpnetgameoverpanel;
	private BoxCollider boxcollider;
	private RandomReward randomreward;
	public RandomRewardType typer;

	/// <summary>
	/// False while a position tween started by StartPositionTween is running; SetHero, SetPet,
	/// SetItem and SetWeapon then keep their Spine content hidden until Finish sets it back.
	/// </summary>
	private bool isfinishTween=true;
	/// <summary>
	/// Stays true unless InitAtPvpPanel runs; it selects main-menu or PVP behaviour in Start and
	/// RefreshStateWhenRotationFinish.
	/// </summary>
	private bool isAtMainMenuPanel=true;
	private void Awake()
	{
		// isAtMainMenuPanel is still at its initial true here, because InitAtPvpPanel uses
		// boxcollider and so only works after Awake.
		if(isAtMainMenuPanel&&GameObject.Find("MainMenu"))
			mainmenu = GameObject.Find("MainMenu").GetComponent<MainMenu>();
		
		boxcollider = GetComponent<BoxCollider>();
		
		// The position tween starts from the card's placed position in the layout.
		tweenposition.from.x = transform.localPosition.x;
		tweenposition.from.y = transform.localPosition.y;
	}

	private void Start()
	{
		// Main-menu cards stay unclickable until a reverse StartPositionTween enables the
		// collider; PVP cards get a 180-to-0 flip on the Y axis.
		if(isAtMainMenuPanel)
			boxcollider.enabled = false;
		else
		{
			tweenrotation.from.y = 180f;
			tweenrotation.to.y = 0f;
		}
		// Only card0 listens for the end of its position tween, so TweenposFinish fires once per
		// move rather than once per card.
		if(name=="card0")
			tweenposition.AddOnFinished(()=>{TweenposFinish();});
	}

	private void Update()
	{	
		// Copies the current reward type into the public typer field every frame.
		typer = randomreward.type;
	}

	/// <summary>
	/// Shows a given reward without drawing or granting it: the switch fills label and content for
	/// the reward's type, then the icon and frame sprites come from GetTypeSprite and
	/// GetRectBackgroundSprite. A MOUNT reward or an unlisted type sets only icon and frame.
	/// </summary>
	public void SetValue(RandomReward reward)
	{
		randomreward = reward;
		
		switch (randomreward.type)
		{
		case RandomRewardType.COIN:
				SetCoin(randomreward.coinCount);
		        break;
		case RandomRewardType.JEWEL:
				SetJewel(randomreward.jewelCount);
		        break;
		case RandomRewardType.WEAPON:
				SetWeapon(randomreward.weaponId); 
		        break;
		case RandomRewardType.ROLE:
				SetHero(randomreward.infoId);
		        break;
		case RandomRewardType.PET:
				SetPet(randomreward.infoId);
		        break;
		case RandomRewardType.ITEM:
				SetItem(randomreward.itemCount);
		        break;
		default: 
		        break;
		}

		iconSpirte.spriteName = GetTypeSprite();
		iconSpirte.MakePixelPerfect();
		rectBackground.spriteName = GetRectBackgroundSprite();
	}


	private void SetCoin(int coinnum)
	{
		iconSpirte.spriteName = GetIconSpriteByNumber(0,coinnum);
		iconSpirte.enabled = true;
		valueLabel.text = "金币X"+coinnum;
		valueLabel.gameObject.SetActive(true);
			
	}
	private void SetJewel(int jewelnum)
	{
		iconSpirte.spriteName = GetIconSpriteByNumber(jewelnum,0);
		iconSpirte.enabled = true;
		valueLabel.text = "钻石X"+jewelnum;
		valueLabel.gameObject.SetActive(true);
	}
	/// <summary>
	/// Activates only the Spine object at index id-1, so id 2 enables element 1 and hides the rest;
	/// while a position tween runs (isfinishTween false) all of them stay hidden.
	/// </summary>
	private void SetHero(int id)
	{
		valueLabel.text = Global.foodielocation.getRoleInfo(id).name;
		valueLabel.gameObject.SetActive(true);
		iconSpirte.enabled = false;
		for(int i=0;i<playersSpineAnimaArr.Length;i++)
		{
			if(i==id-1)
			{
				if(isfinishTween)
					playersSpineAnimaArr[i].gameObject.SetActive(true);
			}
			else
				playersSpineAnimaArr[i].gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Same index rule as SetHero, applied to petsSpineAnimaArr.
	/// </summary>
	private void SetPet(int id)
	{
		valueLabel.text = Global.foodielocation.getPetInfo(id).name;
		valueLabel.gameObject.SetActive(true);
		iconSpirte.enabled = false;
		for(int i=0;i<petsSpineAnimaArr.Length;i++)
		{
			if(i==id-1)
			{
				if(isfinishTween)
					petsSpineAnimaArr[i].gameObject.SetActive(true);
			}
			else
				petsSpineAnimaArr[i].gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Item id 3 replaces the icon with robotSpineAnima at a fixed scale of 54; other items keep
	/// the icon picked by GetTypeSprite.
	/// </summary>
	private void SetItem(int count)
	{
		valueLabel.text = Global.foodielocation.getItemInfo(randomreward.itemId).name+"X"+count;
		iconSpirte.enabled = true;
		valueLabel.gameObject.SetActive(true);
		if(randomreward.itemId==3)
		{
			iconSpirte.enabled = false;
			if(robotSpineAnima.transform.localScale!=new Vector3(54,54)&&isfinishTween)
				robotSpineAnima.transform.localScale = new Vector3(54,54);
		}
	}
			
	/// <summary>
	/// weaponinfo is cached here so WaitShow can replay the weapon's animation; the animation is
	/// only set and restarted once the Spine state exists.
	/// </summary>
	private void SetWeapon(int id)
	{
		iconSpirte.enabled = false;
		weaponinfo = Global.foodielocation.getWeaponInfo(id);
		
		if(weaponSpineAnima.transform.localScale!=new Vector3(88,88) &&isfinishTween)
			weaponSpineAnima.transform.localScale = new Vector3(88,88);
		if(weaponSpineAnima.state!=null)
		{
			weaponSpineAnima.AnimationName = weaponinfo.region;
			weaponSpineAnima.Reset();
		}
		valueLabel.text = weaponinfo.name;
		valueLabel.gameObject.SetActive(true);
	}


	/// <summary>
	/// Reveals a card at the end of a draw: an undrawn card snaps face up with its rotation tween
	/// stopped, shows its lock and its reward through UpdateState; a drawn card is played forward
	/// and then has its rotation tween disabled.
	/// </summary>
	public void OverTakeReward()
	{
		if(!isHaveTake)
		{
			infoTrans.localRotation = new Quaternion(0,0,0,0);
			tweenrotation.ResetToBeginning();
			tweenrotation.enabled = false;
			
			lockSprite.SetActive(true);
			backSprite.gameObject.SetActive(false);
			UpdateState();
		}
		else
		{
			tweenrotation.PlayForward();
			tweenrotation.enabled = false;
			infoTrans.localRotation = new Quaternion(0,0,0,0);
		}
	}

	/// <summary>
	/// Rebuilds the card face from randomreward. The branch is chosen by the first non-zero field
	/// in the order coin, jewel, weapon, info, item rather than by type, so coinCount 0 with
	/// jewelCount 25 shows the jewel label; only the info branch also checks type to pick role or
	/// pet. With every field zero all content is hidden and both Spine scales set to zero.
	/// </summary>
	public void UpdateState()
	{	
		iconSpirte.spriteName = GetTypeSprite();
		iconSpirte.MakePixelPerfect();
		rectBackground.spriteName = GetRectBackgroundSprite();
		if(randomreward.coinCount!=0)
		{
			iconSpirte.enabled = true;
			valueLabel.text = "金币X"+randomreward.coinCount;
			valueLabel.gameObject.SetActive(true);
		}
		else if(randomreward.jewelCount!=0)
		{
			iconSpirte.enabled = true;
			valueLabel.text = "钻石X"+randomreward.jewelCount;
			valueLabel.gameObject.SetActive(true);
		}
		else if(randomreward.weaponId!=0)
		{
			weaponinfo = Global.foodielocation.getWeaponInfo(randomreward.weaponId);
			iconSpirte.enabled = false;
			weaponSpineAnima.transform.localScale = new Vector3(88,88);
			if(weaponSpineAnima.state!=null)
			{
				weaponSpineAnima.AnimationName = weaponinfo.region;
				weaponSpineAnima.Reset();
			}
			valueLabel.text = weaponinfo.name;
			valueLabel.gameObject.SetActive(true);
			if(isHaveTake)
			{
				// The highlight sprite appears only on drawn weapon, role or pet cards, the types
				// GetSpriteName has a sprite for.
				getEffectSprite.spriteName = GetSpriteName();
				getEffectSprite.gameObject.SetActive(true);
			}
		}
		else if(randomreward.infoId!=0)
		{
			if (randomreward.type == RandomRewardType.ROLE)
			{
				valueLabel.text = Global.foodielocation.getRoleInfo(randomreward.infoId).name;
				valueLabel.gameObject.SetActive(true);
				iconSpirte.enabled = false;
				for(int i=0;i<playersSpineAnimaArr.Length;i++)
				{
					if(i==randomreward.infoId-1)
						playersSpineAnimaArr[i].gameObject.SetActive(true);
					else
						playersSpineAnimaArr[i].gameObject.SetActive(false);
				}
			}
			else if (randomreward.type == RandomRewardType.PET)
			{
				valueLabel.text = Global.foodielocation.getPetInfo(randomreward.infoId).name;
				valueLabel.gameObject.SetActive(true);
				iconSpirte.enabled = false;
				for(int i=0;i<petsSpineAnimaArr.Length;i++)
				{
					if(i==randomreward.infoId-1)
						petsSpineAnimaArr[i].gameObject.SetActive(true);
					else
						petsSpineAnimaArr[i].gameObject.SetActive(false);
				}
			}
			if(isHaveTake)
			{
				getEffectSprite.spriteName = GetSpriteName();
				getEffectSprite.gameObject.SetActive(true);
			}
		}
		else if(randomreward.itemId!=0)
		{
			valueLabel.text = Global.foodielocation.getItemInfo(randomreward.itemId).name+"X"+randomreward.itemCount;
			iconSpirte.enabled = true;
			valueLabel.gameObject.SetActive(true);
			if(randomreward.itemId==3)
			{
				iconSpirte.enabled = false;
				robotSpineAnima.transform.localScale = new Vector3(54,54);
			}
			
		}
		else
		{
			valueLabel.text = " ";
			iconSpirte.enabled = true;
			valueLabel.gameObject.SetActive(false);
			weaponSpineAnima.transform.localScale = new Vector3 (0, 0,0);
			robotSpineAnima.transform.localScale = new Vector3 (0, 0,0);
			for(int i=0;i<playersSpineAnimaArr.Length;i++)
				playersSpineAnimaArr[i].gameObject.SetActive(false);
			for(int i=0;i<petsSpineAnimaArr.Length;i++)
				petsSpineAnimaArr[i].gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Main-menu draw, allowed only while this card is undrawn and the menu's draw count is below
	/// its limit; otherwise focus moves back to the start button.
	/// </summary>
	public void OnClickTakeReward()
	{
		if(!isHaveTake&&mainmenu.takeCardConut<mainmenu.limittakeCount)
		{
			// isHaveTake is set before UpdateState so the highlight sprite shows for the new
			// reward.
			isHaveTake = true;
			randomreward = mainmenu.GetRandomRewardByWeight();
			UpdateState();
			AudioSource.PlayClipAtPoint(rotationcardSound,transform.position);
			mainmenu.takeCardConut++;
			mainmenu.UpdateTakeCardNum();
			// Plays the rotation tween in reverse; WaitShow reveals the content halfway through.
			StartRotationTween(false);
			lockSprite.SetActive(false);
			effect.SetActive(true);
			// Grants the reward and posts a message. Weapons, roles and pets always trigger the
			// celebration; coins need at least 50000, jewels at least 75 and items at least 3, so
			// 49999 coins do not. MOUNT grants nothing here.
			switch (randomreward.type)
			{
			case RandomRewardType.COIN:
				Global.savedata.updateMoney(randomreward.coinCount,randomreward.jewelCount);
				mainmenu.SetGetRewardMessage("获得金币X"+randomreward.coinCount+"\n");
				
				if(randomreward.coinCount>=50000)
					mainmenu.PlayCelebrateEffect();
				break;
			case RandomRewardType.JEWEL:
				Global.savedata.updateMoney(randomreward.coinCount,randomreward.jewelCount);
				mainmenu.SetGetRewardMessage("获得钻石X"+randomreward.jewelCount+"\n");
				if(randomreward.jewelCount>=75)
					mainmenu.PlayCelebrateEffect();
				break;
			case RandomRewardType.WEAPON:
				Global.savedata.buyWeapon(randomreward.weaponId);
				Global.savedata.ShuffleRandomRewardIdToAccountListID();
				mainmenu.SetGetRewardMessage("获得武器："+
					Global.foodielocation.getWeaponInfo(randomreward.weaponId).name+"\n");
				mainmenu.PlayCelebrateEffect();
				break;
			case RandomRewardType.ROLE:
				Global.savedata.buyRole(randomreward.infoId);
				Global.savedata.ShuffleRandomRewardIdToAccountListID();
				mainmenu.SetGetRewardMessage("获得角色："+
					Global.foodielocation.getRoleInfo(randomreward.infoId).name+"\n");
				mainmenu.PlayCelebrateEffect();
				break;
			case RandomRewardType.PET:
				Global.savedata.buyPet(randomreward.infoId);
				Global.savedata.ShuffleRandomRewardIdToAccountListID();
				mainmenu.SetGetRewardMessage("获得宠物："+
					Global.foodielocation.getPetInfo(randomreward.infoId).name+"\n");
				mainmenu.PlayCelebrateEffect();
				break;
			case RandomRewardType.MOUNT:
				
				break;
			case RandomRewardType.ITEM:
				Global.savedata.putItemIntoBag(randomreward.itemId,randomreward.itemCount);
				mainmenu.SetGetRewardMessage("获得"+Global.foodielocation.getItemInfo(randomreward.itemId).name+"X"+
					randomreward.itemCount+"\n");
				if(randomreward.itemCount>=3)
					mainmenu.PlayCelebrateEffect();
				break;
			default: 
				break;
			}
			// CostPay runs after every successful draw, whatever the reward type.
			mainmenu.CostPay();
			
		}
		else
		{
			mainmenu.ChangeTvControlToStartBtn();
		}
	}
	
	/// <summary>
	/// PVP draw: the panel's takeCount allows one card per panel, and a second click only shows a
	/// notice. The drawn reward is passed to RemoveCard before the flip, and after the rotation
	/// tween's duration the panel opens the remaining cards.
	/// </summary>
	public void OnClickTakeRewardPvp()
	{
		if(!isHaveTake && pvpnetgameoverpanel.takeCount==0)		{
			pvpnetgameoverpanel.takeCount++;
			isHaveTake = true;
			randomreward = pvpnetgameoverpanel.GetRandomRewardByWeight();
			pvpnetgameoverpanel.RemoveCard(randomreward);
			UpdateState();
			AudioSource.PlayClipAtPoint(rotationcardSound,transform.position);
			tweenrotation.PlayForward();
			StartCoroutine(WaitShow(false));
			lockSprite.SetActive(false);
			
			effect.SetActive(true);
			switch (randomreward.type)
			{
			case RandomRewardType.COIN:
				Global.savedata.updateMoney(randomreward.coinCount,randomreward.jewelCount);
				break;
			case RandomRewardType.JEWEL:
				Global.savedata.updateMoney(randomreward.coinCount,randomreward.jewelCount);
				break;
			case RandomRewardType.WEAPON:
				Global.savedata.buyWeapon(randomreward.weaponId);
				Global.savedata.ShuffleRandomRewardIdToAccountListID();
				break;
			case RandomRewardType.ROLE:
				Global.savedata.buyRole(randomreward.infoId);
				Global.savedata.ShuffleRandomRewardIdToAccountListID();
				break;
			case RandomRewardType.ITEM:
				Global.savedata.putItemIntoBag(randomreward.itemId,randomreward.itemCount);
				break;
			default: 
				break;
			}
			pvpnetgameoverpanel.SetBtnActive(true);
			StartCoroutine(waitTodo(tweenrotation.duration,()=>{pvpnetgameoverpanel.OpenOthersCard();}));
		}
		else
		{
			pvpnetgameoverpanel.Notice("只能翻取一张卡片");
		}
	}
	/// <summary>
	/// Reveals a card the player did not pick on the PVP panel: it draws and shows a reward like
	/// OnClickTakeRewardPvp but writes nothing to Global.savedata and leaves the lock visible.
	/// </summary>
	public void overTakenPvp()
	{
		isHaveTake = true;
		randomreward = pvpnetgameoverpanel.GetRandomRewardByWeight();
		pvpnetgameoverpanel.RemoveCard(randomreward);
		UpdateState();
		AudioSource.PlayClipAtPoint(rotationcardSound,transform.position);
		tweenrotation.PlayForward();
		StartCoroutine(WaitShow(false));
		lockSprite.SetActive(true);
	}
	
	/// <summary>
	/// WaitShow receives the same direction, so forward shows the back and reverse shows the reward
	/// at the tween's midpoint.
	/// </summary>
	public void StartRotationTween(bool isForward)
	{
		if(isForward)
			tweenrotation.PlayForward();
		else
			tweenrotation.PlayReverse();
		StartCoroutine(WaitShow(isForward));
	}

	/// <summary>
	/// Forward moves the card and makes it unclickable; reverse moves it back and enables clicks.
	/// isfinishTween stays false until Finish is called.
	/// </summary>
	public void StartPositionTween(bool isForward)
	{
		isfinishTween = false;
		if(isForward)
		{
			tweenposition.PlayForward();
			boxcollider.enabled = false;
		}
		else
		{
			tweenposition.PlayReverse();
			boxcollider.enabled = true;
		}
	}
	
	/// <summary>
	/// Only a drawn main-menu card asks the menu to refresh.
	/// </summary>
	public void RefreshStateWhenRotationFinish()
	{
		if(isHaveTake&&isAtMainMenuPanel)
			mainmenu.RefreshState();
	}
	/// <summary>
	/// Moves TV focus to card selection only when the finished move was a reverse one and Finish
	/// has already set isfinishTween.
	/// </summary>
	public void TweenposFinish()
	{
		if(isfinishTween&&tweenposition.direction==AnimationOrTween.Direction.Reverse)
			mainmenu.ChangeTVToSelectCard();
	}
	public void Finish()
	{
		isfinishTween = true;
	}
	/// <summary>
	/// Returns the card to an undrawn state: reward fields zeroed, back, lock, effect, label, icon
	/// and every Spine object hidden, collider disabled, and isfinishTween cleared, so Spine
	/// content stays hidden until Finish runs.
	/// </summary>
	public void Reset()
	{
		weaponinfo.id = 0;
		randomreward.weaponId=randomreward.coinCount=randomreward.jewelCount=randomreward.itemId=randomreward.itemCount=randomreward.infoId=0;
		backSprite.gameObject.SetActive(false);
		lockSprite.SetActive(false);
		isfinishTween = isHaveTake = false;
		if(boxcollider)boxcollider.enabled = false;
		robotSpineAnima.transform.localScale = weaponSpineAnima.transform.localScale = Vector3.zero;
		iconSpirte.enabled = false;
		getEffectSprite.gameObject.SetActive(false);
		valueLabel.text = string.Empty;
		valueLabel.gameObject.SetActive(false);
		isHaveTake = false;
		infoTrans.localRotation = new Quaternion(0,0,0,0);
		effect.SetActive(false);
		for(int i=0;i<playersSpineAnimaArr.Length;i++)
			playersSpineAnimaArr[i].gameObject.SetActive(false);
		for(int i=0;i<petsSpineAnimaArr.Length;i++)
			petsSpineAnimaArr[i].gameObject.SetActive(false);
	}
	/// <summary>
	/// Only stops the flip and marks the card undrawn; displayed content and reward fields are
	/// kept.
	/// </summary>
	public void ResetTweenAnimation()
	{
		infoTrans.localRotation = new Quaternion(0,0,0,0);
		tweenrotation.ResetToBeginning();
		tweenrotation.enabled = false;
		isHaveTake = false;
	}
	
	/// <summary>
	/// Zeroes the reward and clears isHaveTake without touching any display object.
	/// </summary>
	public void ClearInfo()
	{
		weaponinfo.id = 0;
		randomreward.weaponId=randomreward.coinCount=randomreward.jewelCount=randomreward.itemId=randomreward.itemCount=randomreward.infoId=0;
		isHaveTake = false;
	}
	
	
	/// <summary>
	/// Coins and jewels get an amount-based sprite; weapons, roles and pets get an empty name
	/// because Spine objects show them; item id 1 has its own sprite and other items and types get
	/// a placeholder name.
	/// </summary>
	private string GetTypeSprite()
	{
		switch (randomreward.type)
		{
		case RandomRewardType.COIN:
			return GetIconSpriteByNumber(0,randomreward.coinCount);
		case RandomRewardType.JEWEL:
			return GetIconSpriteByNumber(randomreward.jewelCount,0);
		case RandomRewardType.WEAPON:
			return string.Empty;
		case RandomRewardType.ROLE:
			return string.Empty;
		case RandomRewardType.PET:
			return string.Empty;
		case RandomRewardType.ITEM:
			if(randomreward.itemId==1)
				return "bomb";
			else
				return "nullsprite";
		default: 
			return "nullsprite";
		}
	}
	
	/// <summary>
	/// Coin and jewel share one frame sprite, as do role and pet.
	/// </summary>
	private string GetRectBackgroundSprite()
	{
		switch (randomreward.type)
		{
		case RandomRewardType.COIN:
			return "cj-jbk";
		case RandomRewardType.JEWEL:
			return "cj-jbk";
		case RandomRewardType.WEAPON:
			return "cj-wqk";
		case RandomRewardType.ROLE:
			return "cj-jsk";
		case RandomRewardType.PET:
			return "cj-jsk";
		case RandomRewardType.ITEM:
			return "cj-djk";
		default: 
			return "jbk";
		}
	}
	private string GetSpriteName()
	{
		switch (randomreward.type)
		{
		case RandomRewardType.COIN:
			return "  ";
		case RandomRewardType.JEWEL:
			return "  ";
		case RandomRewardType.WEAPON:
			return "cj-wqkg";
		case RandomRewardType.ROLE:
			return "cj-jskg";
		case RandomRewardType.PET:
			return "cj-jskg";
		case RandomRewardType.ITEM:
			return "  ";
		default: 
			return "  ";
		}
	}
	
	/// <summary>
	/// A positive jewel count decides alone and the coin count is ignored; otherwise the coin count
	/// is matched. Jewel 25 gives cz_zuanshi02, jewel 3 gives cz_zuanshi01, jewel 0 with coin 4500
	/// gives jb1, and any unlisted amount falls to the last sprite of its kind.
	/// </summary>
	private string GetIconSpriteByNumber(int jewel,int coin)
	{
		if(jewel>0)
		{
			switch(jewel)
			{
			case 2:
			case 3:
			case 6:
			case 10:
				return "cz_zuanshi01";
			case 25:
				return "cz_zuanshi02";
			case 75:
			case 150:
				return "cz_zuanshi03";
			default: 
				return "cz_zuanshi03";
			}
		}
		switch(coin)
			{
			case 2500:
			case 4500:
			case 6000:
			case 7500:
				return "jb1";
			case 25000:
				return "jinbi2";
			case 50000:
			case 150000:
				return "coinaaa";
			default: 
				return "coinaaa";
			}
	}
	
	
	
	/// <summary>
	/// Waits half the rotation duration (0.3 s for a 0.6 s tween), then swaps faces: forward shows
	/// the back and hides content, reverse hides the back and shows the reward's weapon, role, pet
	/// or item-3 Spine object.
	/// </summary>
	private IEnumerator WaitShow(bool isforward)
	{
		yield return new WaitForSeconds(tweenrotation.duration/2);
		
		backSprite.gameObject.SetActive(isforward);
		
		if(randomreward.weaponId!=0)
		{
			weaponSpineAnima.transform.localScale = isforward?Vector3.zero:new Vector3(88,88);
			if(weaponSpineAnima.state!=null)
			{
				weaponSpineAnima.AnimationName = weaponinfo.region;
				weaponSpineAnima.Reset();
			}
		}
		else
		{
			weaponSpineAnima.transform.localScale = Vector3.zero;
		}
		// Every role and pet object is hidden first so only the one for infoId is re-enabled
		// below; infoId 1 maps to element 0.
		for(int i=0;i<playersSpineAnimaArr.Length;i++)
			playersSpineAnimaArr[i].gameObject.SetActive(false);
		for(int i=0;i<petsSpineAnimaArr.Length;i++)
			petsSpineAnimaArr[i].gameObject.SetActive(false);
		if(randomreward.infoId!=0)
		{
			if (randomreward.type == RandomRewardType.ROLE)
				playersSpineAnimaArr[randomreward.infoId-1].gameObject.SetActive(!isforward);
			else if (randomreward.type == RandomRewardType.PET)
				petsSpineAnimaArr[randomreward.infoId-1].gameObject.SetActive(!isforward);
		}
		if(randomreward.itemId == 3)
		{
			robotSpineAnima.transform.localScale = isforward?Vector3.zero:new Vector3(54,54);
		}
	}
	
	/// <summary>
	/// Runs ac after watiTime seconds; a null action is skipped.
	/// </summary>
	private IEnumerator waitTodo(float watiTime,System.Action ac)
	{
		yield return new WaitForSeconds(watiTime);
		if(ac!=null)ac();
	}
	/// <summary>
	/// Puts this card in PVP mode; it needs Awake to have run because it uses boxcollider. It
	/// resets the card, shows the back, sets a 180-to-0 flip, and points the UIButton's first
	/// onClick entry at OnClickTakeRewardPvp, so that list needs at least one entry.
	/// </summary>
	public void InitAtPvpPanel(PVPNetGameOverPanel pvpnet)
	{
		isAtMainMenuPanel = false;
		pvpnetgameoverpanel = pvpnet;
		boxcollider.enabled = true;
		Reset();
		backSprite.gameObject.SetActive(true);
		infoTrans.rotation = new Quaternion(0,180,0,0);
		tweenrotation.from = new Vector3(0f,180f,0f);
		tweenrotation.to = new Vector3(0f,0f,0f);
		UIButton btn = GetComponent<UIButton>();
		if(btn)
			btn.onClick[0].methodName="OnClickTakeRewardPvp";
	}
}
