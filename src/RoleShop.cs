/*
 * Drives one shop entry for a role, pet or mount. The icon sprite comes from the entry's type and
 * id. Whenever the entry is enabled or given a new type, it selects itself if the save data marks
 * that id as in use. Selecting plays the scale tween forward and passes this entry to the shop
 * manager, and deselecting plays it in reverse.
 */
using UnityEngine;

public class RoleShop : MonoBehaviour {
	public Role roleinfo;
	public Pet petinfo;
	public Mount mountinfo;
	public MainMenu mainmenu;
	/// <summary>
	/// Picks which of roleinfo, petinfo or mountinfo supplies the id; the other two are not read.
	/// </summary>
	public UiInfoType infoType;
	public ShopManager shopmanager;
	public UISprite icon;
	public UISprite choose;
	public UISprite equip;

	private TweenScale tweenscale;
	// Use this for initialization
	void Awake(){
		tweenscale = GetComponent<TweenScale>();
	}
	void Start () {
		icon.spriteName = GetIconName();
		icon.MakePixelPerfect();
	}
	void OnEnable(){
		SelectUse();
	}
	void SelectUse(){
		if(infoType == UiInfoType.ROLE){
			if(Global.savedata.ifUseRole(roleinfo.id)){
				OnClick();
			}
		}
		else if(infoType == UiInfoType.PET){
			if(Global.savedata.ifUsePet(petinfo.id)){
				OnClick();
			}
		}
		else if(infoType == UiInfoType.MOUNT){
			if(Global.savedata.ifUseMount(mountinfo.id)){
				OnClick();
			}
		}
	}

	public void OnClick(){
		// SetTypeInfo can reach OnClick through SelectUse, possibly before Awake has cached the
		// tween.
		if(tweenscale==null){tweenscale = GetComponent<TweenScale>();}
		
		tweenscale.PlayForward();
		
		if(shopmanager){
			shopmanager.SetRole(this);
		}
	}

	public void ButtonOnClick(){
		// Taps are ignored while the fight touch buttons are showing.
		if(GameManager.showFightTouchButtons){
			return;
		}
		shopmanager.ChangeRoleDetailTvBtn();
	}

	public void OnDeselect(){
		if(tweenscale==null){tweenscale = GetComponent<TweenScale>();}
		tweenscale.PlayReverse();
	}

	string  GetIconName(){
		string nameStr = string.Empty;
		int id = 0;
		if(infoType == UiInfoType.ROLE){
			id = roleinfo.id;
		}
		else if(infoType == UiInfoType.PET){
			id = petinfo.id;
		}
		else if(infoType == UiInfoType.MOUNT){
			id = mountinfo.id;
		}
		// For example, id 2 with PET gives "pet_chicken", while any id outside 1 to 5 gives a
		// single space.
		switch(id)
		{
			case 1:
			if(infoType == UiInfoType.ROLE){
				nameStr="xiaozhu";
			}
			else if(infoType == UiInfoType.PET){
				nameStr="pet_pig";
			}
			else if(infoType == UiInfoType.MOUNT){
				nameStr="mount_01";
			}
			break;
			case 2:
			if(infoType == UiInfoType.ROLE){
				nameStr="yang";
			}
			else if(infoType == UiInfoType.PET){
				nameStr="pet_chicken";
			}
			else if(infoType == UiInfoType.MOUNT){
				nameStr="mount_02";
			}
			break;
			case 3:
			if(infoType == UiInfoType.ROLE){
				nameStr="xiongmao";
			}
			else if(infoType == UiInfoType.PET){
				nameStr="pet_dragon";
			}
			else if(infoType == UiInfoType.MOUNT){
				nameStr="mount_03";
			}
			break;
			case 4:
			if(infoType == UiInfoType.ROLE){
				nameStr="hou";
			}
			else if(infoType == UiInfoType.PET){
				nameStr="pet_lion";
			}
			else if(infoType == UiInfoType.MOUNT){
				nameStr="mount_04";
			}
			break;
			case 5:
			if(infoType == UiInfoType.ROLE){
				nameStr="niu";
			}
			else if(infoType == UiInfoType.PET){
				nameStr="pet_god";
			}
			else if(infoType == UiInfoType.MOUNT){
				nameStr="mount_05";
			}
			break;
			default:
			nameStr = " ";
			break;
		}
		return nameStr;
	}
   
	public void SetTypeInfo(UiInfoType uiinfotype){
		infoType = uiinfotype;

		icon.spriteName = GetIconName();
		// Runs after the sprite is set, so an entry whose new id is in use becomes selected.
		SelectUse();
		icon.MakePixelPerfect();
		// Pets 3 and 5 get fixed icon offsets, other pets keep their current position, and roles
		// and mounts reset to zero.
		if(infoType == UiInfoType.PET){
			if(petinfo.id == 3){
				icon.transform.localPosition = new Vector3(-24.1f,25.0f,0.0f);
			}
			else if(petinfo.id == 5){
				icon.transform.localPosition = new Vector3(5.8f, 9.7f, 0.0f);
			}
		}else{
			icon.transform.localPosition = Vector3.zero;
		}
	}
}
