/*
 * Shop tile for one weapon. UpdateInfo shows either ownership status or a price. CheckLock decides
 * whether an unowned weapon appears locked, grey-tinted and playing an alternate animation, based
 * on the saved level limit and a saved unlock flag. Clicks pass the weapon to the ShopManager and
 * switch the frame sprite and scale tween, and ButtonOnClick chooses between selecting and opening
 * details.
 */
using UnityEngine;

public class WeaponShop : MonoBehaviour {
  [HideInInspector]
  public MainMenu mainmenu;
  [HideInInspector]
  public ShopManager shopmanager;
  public GameObject lockObj;
  public weaponInfo weaponinfo;
  public UISprite choose;
  public UISprite rectSprite;
  string onSelectRectSpriteName = "wq-kuang4";
  string onReleaseRectSpriteName = "wq-kuang3";
  public UILabel haveLabel;
  public UISprite priceIcon;
  public UILabel priceLabel;
  public UILabel bulletNumLabel;
  [HideInInspector]
  public SkeletonAnimation weaponskeletonAnimation;
  
  
  public float currentValue;
  public TweenScale tweenscale;


	// Use this for initialization
	void Awake () {
  }

  void Start()
  {
    UpdateInfo();
    if (weaponskeletonAnimation.state != null)
    {
      weaponskeletonAnimation.state.SetAnimation(0, weaponinfo.region, true);
    }
    // Weapon ids 1 and 3 get a fixed scale of 180 mirrored on x; other ids keep their scene scale.
    if (weaponinfo.id == 1 || weaponinfo.id == 3)
    {
      weaponskeletonAnimation.transform.localScale = new Vector3(-180,180, 0);
    }
  }
  void OnEnable()
  {
  }
  public void UpdateInfo()
  {
    weaponBag myweaponinfo = Global.savedata.getWeapon(weaponinfo.id);
    haveLabel.color = Color.white;
    // A saved entry with id 0 means the weapon is not owned.
    if (myweaponinfo.id != 0)
    {
      lockObj.SetActive(false);
      if (Global.savedata.ifUseWeapon(weaponinfo.id))
      {
        haveLabel.text = "使用中";
        haveLabel.color = new Color(255 / 255f, 58 / 255f, 209 / 255f,1f);
        haveLabel.fontSize = 40;
      }
      else
      {
        haveLabel.text = "已拥有";
        haveLabel.color = Color.green;
        haveLabel.fontSize = 25;
      }
      // Hides the whole price group, the icon's parent, for owned weapons.
      priceIcon.transform.parent.gameObject.SetActive(false);
    }
    else
    {
      lockObj.SetActive(true);
      haveLabel.text = string.Empty;
      // A positive rPrice takes precedence; cPrice shows only when rPrice is zero or below.
      if (weaponinfo.rPrice > 0)
      {
        priceIcon.spriteName = "xg_zs";
        priceLabel.text = weaponinfo.rPrice + string.Empty;
      }
      else
      {
        priceIcon.spriteName = "zzbcoin";
        priceLabel.text = weaponinfo.cPrice + string.Empty;
      }
      CheckLock();
    }
  }

  public void CheckLock()
  {
    // Only weapons whose unlocklevel exceeds the level limit can appear locked, and even then a
    // saved unlock flag overrides it. For example, unlocklevel 10 with limit 8 and no flag shows
    // the lock, the tint and the region + "_an" animation.
    if (weaponinfo.unlocklevel > Global.savedata.getLevellimit())
    {
      if (Global.savedata.GetWeaponUnlock(weaponinfo.id))
      {
        lockObj.SetActive(false);
        choose.color = Color.white;
        if (!string.IsNullOrEmpty(weaponinfo.region)&& weaponskeletonAnimation.state != null)
        {
          weaponskeletonAnimation.state.SetAnimation(0, weaponinfo.region, true);
        }
        return;
      }
      else
      {
        lockObj.SetActive(true);
        choose.color = new Color(154 / 255f, 130 / 255f, 130 / 255f, 1);
        if (weaponskeletonAnimation.state != null)
        {
          weaponskeletonAnimation.state.SetAnimation(0, weaponinfo.region + "_an", true);
        }
        return;
      }
    }
    // Weapons within the level limit always show unlocked.
    choose.color = Color.white;
    if (weaponskeletonAnimation.state != null)
    {
      weaponskeletonAnimation.state.SetAnimation(0, weaponinfo.region, true);
    }
    lockObj.SetActive(false);
  }
  public void OnClick()
  {
    if (shopmanager)
    {
      shopmanager.SetWeapon(weaponinfo);
    }
    // Selection visuals apply even when no shopmanager is set.
    rectSprite.spriteName = onSelectRectSpriteName;
    tweenscale.PlayForward();
  }

  public void OnDeselect()
  {
    rectSprite.spriteName = onReleaseRectSpriteName;
    tweenscale.PlayReverse();
  }
  //手持模块点击此按钮
  public void ButtonOnClick()
  {
    // With touch buttons shown this selects the tile; otherwise the shop manager switches to
    // weapon details.
    if(GameManager.showFightTouchButtons)
    {
      OnClick();
    }
    else
    {
      shopmanager.ChangeWeaponDetailBtn();
    }
  }

  public void ShowChooseSprite(bool isSelect)
  {
    rectSprite.spriteName = isSelect ? onSelectRectSpriteName : onReleaseRectSpriteName;
  }
}
