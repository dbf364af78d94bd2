/*
 * Runs the shop screen for roles, pets, mounts, weapons and player-ship upgrades. It keeps one
 * selected item per tab and redraws the detail panel for it from the save (Global.savedata) and
 * the level tables (Global.foodielocation). List entries call SetRole or SetWeapon, which store
 * the selection and nowinfotype. UpdateUiInfo then rebuilds the labels, sliders and button
 * visibility, and the Change...ControlTv and Change...DetailBtn methods move TV-remote focus to
 * whichever buttons ended up active. Buy, Equip, UpdateLevel and the per-stat upgrade methods
 * check the balance, write to the save and redraw. A guided tutorial, keyed on
 * account.leadfoolishid steps 3, 4, 6 and 8, overrides some buttons, colliders and panels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

/// <summary>
/// Most public fields are NGUI widgets and Spine skeletons wired in the scene. Several arrays are
/// indexed by item id minus one, so their inspector order must follow the id order used in the
/// tables.
/// </summary>
public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// ShowTopLeftBackObj reveals this only when touch fight buttons are off. HideTopLeftBackObj
    /// hides it in every mode.
    /// </summary>
    public GameObject topLeftBtnBackObj;
    public EquipWindow equipwindow;
    /// <summary>
    /// Weapon list entries. In touch mode, Update highlights the entry matching weaponinfo.id on
    /// every frame. updateshopWeapon, updateLockWeapon and updateChooseWeaponInfo find entries by
    /// searching this list, so an entry missing from it is never refreshed.
    /// </summary>
    public List<WeaponShop> weaponsInit = new List<WeaponShop>();
    /// <summary>
    /// Role list entries, reused for pets and mounts. SelectRoleBtn, SelectPetBtn and
    /// SelectMountBtn switch the type of every entry. The selection highlight compares roleinfo,
    /// petinfo or mountinfo ids, depending on nowinfotype.
    /// </summary>
    public List<RoleShop> rolesInit = new List<RoleShop>();
    public UIScrollView scrollView;
    /// <summary>
    /// Found by scene-object name in Awake. CheckLeadFoolish looks it up again if it is still null.
    /// </summary>
    private MainMenu mainmenu;
    public RechargeUI rechargeui;
    /// <summary>
    /// The current tab. UpdateUiInfo, Buy, Equip, UpdateLevel, QuickUpdateLevel,
    /// OpenRoleLevelUpPanel and updateChooseRoleState all branch on it, so SetRole or SetWeapon
    /// must set it before any of them runs.
    /// </summary>
    public UiInfoType nowinfotype;
    /// <summary>
    /// Each of these keeps its last value while another tab is active. Switching back without a new
    /// SetRole therefore draws the old selection again.
    /// </summary>
    private Role roleinfo;
    private weaponInfo weaponinfo;
    private Pet petinfo;
    /// <summary>
    /// Upgrade row for the selected pet's attack level, written by UpdateUiInfo. UpdateLevel
    /// charges its costgold or costjewel, so the price is whatever the last redraw loaded.
    /// </summary>
    private PetUpdate petAttupdateinfo;
    private Mount mountinfo;
    private MountUpdate mountupdateinfo;

    //右侧角色显示界面
    private RoleUpdate roleupdate;
    /// <summary>
    /// roleupdate and weaponupdate hold the upgrade row for the selected role or weapon at its
    /// current level (level 1 when not owned). UpdateUiInfo writes them; UpdateLevel and
    /// QuickUpdateLevel read their costs without looking them up again.
    /// </summary>
    private weaponUpdate weaponupdate;
    public UISprite buyspriteIcon;
    /// <summary>
    /// Disabled at the start of every UpdateUiInfo. Only the role, owned-pet and weapon branches
    /// that reach the level cap enable it again.
    /// </summary>
    public UILabel maxlevelLabel;
    /// <summary>
    /// Parent of the two role/pet sliders. UpdateUiInfo moves it to y 73.6 for roles and to y 93.4
    /// for pets.
    /// </summary>
    public Transform rolePetSlidersTrans;
    public ControlUITV topLeftBtncontroltv;

    #region 角色界面
    //text
    public UILabel rolebuypriceLabel;
    public UILabel roleupgradepricelabel;
    public UILabel rolequickupgradepricelabel;
    public UILabel roleNameLabel;
    public UILabel roleNoteLabel;
    public UILabel roleequipstateLabel;
    public UILabel rolenowlevelLabel;
    public UILabel roleLevel;
    public UILabel roleNextLevel;
    public UILabel roleNote2Label;
    /// <summary>
    /// Two sliders. Index 0 shows hp for roles and attack for pets; index 1 shows def for roles and
    /// attack speed for pets. The mount tab hides both. roleSliderUpArr holds the same pair for the
    /// level-up panel.
    /// </summary>
    public SliderShowEffectUI[] rolesliderArr;
    public SliderShowEffectUI[] roleSliderUpArr;
    //btn
    public GameObject rolebuyBtn;
    /// <summary>
    /// ChangeRoleDetailControlTv and ChangeRoleDetailTvBtn read the visibility of these buttons to
    /// choose remote focus, so UpdateUiInfo must set that visibility first.
    /// </summary>
    public GameObject roleEquipBtn;
    public GameObject roleUpdateBtn;
    public GameObject roleQuickUpdateBtn;
    public UIButton roleUpBtn;
    public GameObject roleLVMax;

    public GameObject UpdateOrEquipControl;
    #endregion 角色界面

    public GameObject tianfuDetail;

    public UISprite rolejewelCoinBtnSprtie;

    #region 角色技能界面技能显示
    public roleskillShop[] roleskills;
    #endregion

    //specialui
    public SkeletonAnimation[] roleSkeletons;
    /// <summary>
    /// roleSkeletons and petSkeletons are ordered by id: only index id-1 is shown. On the role tab,
    /// the pet skeletons show the equipped pet instead of a selected one.
    /// </summary>
    public SkeletonAnimation[] petSkeletons;
    #region 角色详细界面 static
    public GameObject petinfoObj;
    public UILabel petPriceLabel;
    public UILabel petNameLabel;
    public UISprite petPriceTypeSprite;
    #endregion
    #region 宠物详细界面
    //panel
    public SkeletonAnimation[] petUpLevelPanelPetAnimationArr;
    //silder
    public SliderShowEffectUI[] petupSliderArr;
    /// <summary>
    /// The pet upgrade panel uses four fixed slots. Slot 0 is attack, slot 1 attack interval, slot
    /// 2 the hp or coin bonus, and slot 3 the crit, attack-percent or def bonus, depending on pet
    /// id. petCurretLevelLabel, petNextLevelLabel, petupCostArr and petCostTypeSpriteArr use the
    /// same slots.
    /// </summary>
    public GameObject[] petLevelMaxObjArr;
    //text
    public UILabel[] petCurretLevelLabel;
    public UILabel[] petNextLevelLabel;
    /// <summary>
    /// Slot 3's upgrade button is hidden for pets 1 and 2, which have only one bonus stat.
    /// </summary>
    public GameObject[] petUpdateBtnObj;
    public UILabel[] petupCostArr;
    public UISprite[] petCostTypeSpriteArr;
    public UILabel[] petSkillLabelArr;
    public UILabel[] petUpSkillLabelArr;
    public UILabel[] petUpNextSkillLabelArr;
    public UILabel[] petSkillNameArr;
    public UILabel[] petNextSkillNameArr;
    public GameObject petTianFuObj;
    #endregion 宠物详细界面

    #region 坐骑详细界面
    //panel
    public GameObject mountinfoObj;
    public GameObject mountUpdatePanel;
    public GameObject mountupMaxObj01;
    public GameObject mountupMaxObj02;
    /// <summary>
    /// Shown for mounts in general, but hidden for an owned mount 1, which has no skill rows.
    /// </summary>
    public GameObject mountTianfObj;
    //label
    public UILabel mountkill01ValueLabel;
    public UILabel mountkill02ValueLabel;

    public UILabel mountSkilldescribeLabel;
    public UILabel[] mountSkillCurrentValueArr;
    public UILabel[] mountSkillNextValueArr;
    public UILabel[] mountSkillNameLabel;
    public UILabel mountUp01PriceLabel;
    public UILabel mountUp02PriceLabel;
    public UILabel mountUpNameLabel;
    public UISprite mountup01TypeSrpite;
    public UISprite mountup02TypeSrpite;
    //btn buy btn show panel
    public GameObject[] mountUpBtnArr;

    /// <summary>
    /// Mount models ordered by id; ShowSelectMount activates index id-1. mountUpBtnArr slot 0 is
    /// the coin-bonus row and slot 1 the score-bonus row, matching indexes 0 and 1 in
    /// UpdateMountLevel.
    /// </summary>
    public GameObject[] mountsArr;
    #endregion 坐骑详细界面

    #region 武器界面
    //text
    public UILabel buypriceLabel;
    public UILabel upgradepricelabel;
    public UILabel quickupgradepricelabel;
    public UILabel weaponNameLabel;
    public UILabel weaponTypeLabel;
    public UILabel weaponNoteLabel;
    public UILabel weaponequipstateLabel;
    public UILabel weaponnowlevelLabel;
    public UILabel weaponLevel;
    public UILabel weaponNextLevel;

    public UIButton weaponUpBtn;
    public UIButton weaponUnlockBtn;

    //update event
    public GameObject weaponLVMax;
    //btn
    public GameObject weaponUpdateOrEquipControl;
    public UISprite weaponjewelCoinBtnSprtie;

    //子弹
    public UILabel currentBulletNum;
    public UILabel addbulletNumberLabel;
    public UILabel bulletPriceLabel;
    public UILabel wuxianzidan;
    //silder
    public SliderShowEffectUI[] weaponsliders;
    /// <summary>
    /// weaponsliders show three weapon stats without a preview. levelUpweaponsliders show the same
    /// stats with the next-level value in the upgrade panel.
    /// </summary>
    public SliderShowEffectUI[] levelUpweaponsliders;
    public UIButton buyBtn;
    public UIButton EquipBtn;
    public UIButton UpdateBtn;
    public UIButton updateWeaponBtn;
    public UIButton QuickUpdateBtn;
    public UIButton buyBulletBtn;
    public UIButton weaponDisplayBtn;
    #endregion 武器界面
    #region 武器详细界面
    /// <summary>
    /// Indexed by weaponinfo.atlasasset minus one. With atlasasset 0, changeWeaponAtlas leaves the
    /// skeleton data unchanged. OpenWeaponLevelUpPanel indexes the array directly and needs
    /// atlasasset of at least 1.
    /// </summary>
    public SkeletonDataAsset[] weaponSkeletondataAssets;
    public SkeletonAnimation weaponskeletonAnimation;
    public SkeletonAnimation levelupweaponskeletonAnimation;

    //right upbtn panel
    public GameObject roleupdatepanel;
    public GameObject weaponupdatepanel;
    public GameObject petupdatepanel;
    public UISprite roleicon;
    public UISprite roleinfoRoleIcon;
    public UILabel rolename;
    public UILabel weaponname;
    public UILabel unlockWeaponNote;

    //lead fool
    public GameObject leadfoolish_3;
    public GameObject leadfoolish_2;
    public GameObject leadfoolish_4;
    public GameObject goBackToMainMenuBtn;
    public GameObject upfiger;
    public GameObject gobackFinger;
    public GameObject upnotice;
    public UIButton weaponUpCloseBtn;
    //price
    public UISprite weaponBuytypeSprite;
    public UILabel weaponBuyprice;
    #endregion 武器详细界面

    #region weaponDisplayUi
    public WeaponDisplayUI weapondisplayui;
    #endregion

    #region 解锁战舰界面
    /// <summary>
    /// Three ship rows showing hp, att and hprecover. UpdatePlayerShipInfo fills rows 0 and 1 from
    /// shiplevel entries 0 and 1, and row 2 from entry 3.
    /// </summary>
    public UILabel[] shipLevelLabel;
    public UILabel[] shipNextLevelLabel;
    public UILabel[] shipCurrentValueArr;
    public UILabel[] shipnextValueArr;
    public UILabel[] shipUpPriceArr;
    public UISprite[] shipUptypeSpriteArr;
    public SliderShowEffectUI[] playerShipSliderArr;
    public GameObject[] shipLevelMaxObjArr;
    #endregion
    #region 跟随控制的参数

    /// <summary>
    /// ControlUITV graphs for TV-remote navigation. The Change...ControlTv methods point
    /// roleListControlTv.upControl and weaponListControlTv.rightControl at the visible button
    /// group, or at null when none is visible.
    /// </summary>
    public ControlUITV roleListControlTv;
    public ControlUITV rolebuyControlTv;
    public ControlUITV roleUpdateOrEquipControlTv;
    public ControlUITV weaponListControlTv;
    public ControlUITV weaponbuycontrolTv;
    public ControlUITV weaponUpdateOrEquipControlTv;
    public ControlUITV weaponUnlickControlTv;
    /// <summary>
    /// playerShipCenterback is shown after the tutorial ship upgrade succeeds. The two finger
    /// objects are tutorial pointers, shown only in touch mode.
    /// </summary>
    public GameObject playerShipCenterback;
    public GameObject shipLevelUPfinger;
    public GameObject shipClosePfinger;

    #endregion

    // Use this for initialization
    void Awake()
    {
        // Awake runs before Start, so mainmenu is set when Start calls CheckLeadFoolish.
        // GameObject.Find returns null when no active object is named MainMenu, and GetComponent
        // would then throw.
        mainmenu = GameObject.Find("MainMenu").GetComponent<MainMenu>();
    }

    /// <summary>
    /// Divisors for the role sliders. An hp of 200 fills 200 / 400 = 0.5 of the hp bar; a def of 25
    /// fills 25 / 50 = 0.5 of the def bar.
    /// </summary>
    private float roleMaxHp = 400;
    private float roleMaxDef = 50;
    void Start()
    {
        // Shows the overlay for the saved tutorial step before any auto-selection happens.
        CheckLeadFoolish();
        // In touch mode the first weapon entry is clicked, so the weapon panel opens with a
        // selection. The Count check avoids indexing an empty list.
        if (GameManager.showFightTouchButtons && weaponsInit.Count > 0)
        {
            weaponsInit[0].OnClick();
        }

        // Refreshes the active weapon entries 0.1 seconds later. If CloseRoleLevelUpPanel calls
        // StopAllCoroutines before then, the refresh is cancelled.
        StartCoroutine(waitUpdateWeaponSpineAnima());
    }

    /// <summary>
    /// Name label positions: rolenamePos01 for roles and pets, and rolenamePos02, 15.1 units lower,
    /// for mounts.
    /// </summary>
    private Vector3 rolenamePos01 = new Vector3(581.7f, 239.5f, 0);
    private Vector3 rolenamePos02 = new Vector3(581.7f, 224.4f, 0);

    void Update()
    {
        // Only in touch mode, and only once a weapon with a non-zero id is selected. Every frame,
        // each entry's choose sprite is set so that only entries matching weaponinfo.id show it.
        if (GameManager.showFightTouchButtons && weaponinfo.id != 0)
        {
            foreach (WeaponShop w in weaponsInit)
            {
                if (w.weaponinfo.id != weaponinfo.id)
                {
                    w.ShowChooseSprite(false);
                }
                else
                {
                    w.ShowChooseSprite(true);
                }
            }
        }
    }

    void OnEnable()
    {

    }

    /// <summary>
    /// Redraws the current tab and its list highlight without changing the selection. Buy stores
    /// this method in rechargeui.customBuy before a jewel-priced role purchase.
    /// </summary>
    public void Refresh()
    {
        UpdateUiInfo();
        updateChooseRoleState();
    }

    #region RoleShop
    /// <summary>
    /// Shows only the skeleton at index roleinfo.id - 1 (role 3 gives index 2). It then enables the
    /// equip sprite on the list entry whose role is account.role, which may differ from the role
    /// being shown.
    /// </summary>
    private void changeRoleAtlas()
    {
        for (int i = 0; i < roleSkeletons.Length; i++)
        {
            if (i == roleinfo.id - 1)
            {
                roleSkeletons[i].gameObject.SetActive(true);
            }
            else
            {
                roleSkeletons[i].gameObject.SetActive(false);
            }
        }

        foreach (RoleShop r in rolesInit)
        {
            if (Global.savedata.account.role == r.roleinfo.id)
            {
                r.equip.enabled = true;
            }
            else
            {
                r.equip.enabled = false;
            }
        }
    }
    #endregion RoleShop

    /// <summary>
    /// Same index rule as changeRoleAtlas, applied to the selected pet. No equip marker is changed
    /// here.
    /// </summary>
    private void changePetAtlas()
    {
        for (int i = 0; i < petSkeletons.Length; i++)
        {
            if (i == petinfo.id - 1)
            {
                petSkeletons[i].gameObject.SetActive(true);
            }
            else
            {
                petSkeletons[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Points the detail and level-up skeletons at the same asset and animation region, then resets
    /// both so the new data takes effect. With atlasasset 0 the detail skeleton is activated but
    /// keeps its previous data.
    /// </summary>
    private void changeWeaponAtlas()
    {
        weaponskeletonAnimation.gameObject.SetActive(true);
        if (weaponinfo.atlasasset != 0)
        {
            levelupweaponskeletonAnimation.skeletonDataAsset = weaponskeletonAnimation.skeletonDataAsset = weaponSkeletondataAssets[weaponinfo.atlasasset - 1];
            levelupweaponskeletonAnimation.AnimationName = weaponskeletonAnimation.AnimationName = weaponinfo.region;
            weaponskeletonAnimation.Reset();
            levelupweaponskeletonAnimation.Reset();
        }
    }

    #region 点击角色信息显示
    //点击角色信息显示
    public void SetRole(RoleShop rolesho)
    {
        // Entry point for clicks in the role, pet and mount list. Only the field matching the
        // entry's type is copied; WEAPON, PLAYERSHIP and NONE leave every selection untouched but
        // still set nowinfotype. Order matters below: nowinfotype drives UpdateUiInfo, and
        // ChangeRoleDetailControlTv reads the button visibility that UpdateUiInfo has just set.
        switch (rolesho.infoType)
        {
            case UiInfoType.NONE:
                break;
            case UiInfoType.ROLE:
                roleinfo = rolesho.roleinfo;
                break;
            case UiInfoType.PET:
                petinfo = rolesho.petinfo;
                break;
            case UiInfoType.MOUNT:
                mountinfo = rolesho.mountinfo;
                break;
            case UiInfoType.WEAPON:
                break;
            case UiInfoType.PLAYERSHIP:
                break;
            default:
                break;
        }


        nowinfotype = rolesho.infoType;
        UpdateUiInfo();
        updateChooseRoleState();//变更选中状态
        ChangeRoleDetailControlTv();

    }
    /// <summary>
    /// 根据角色详细信息更改角色信息界面的控制按钮
    /// </summary>
    private void ChangeRoleDetailControlTv()
    {
        // Touch mode has no remote navigation, so nothing is rewired. Otherwise the list's
        // up-navigation goes to the buy group first. If buy is hidden, it goes to the update/equip
        // group, defaulting to update when both buttons show. If neither shows, nothing sits above
        // the list.
        if (GameManager.showFightTouchButtons)
        {
            return;
        }
        if (rolebuyBtn.gameObject.activeSelf)
        {
            roleListControlTv.upControl = rolebuyControlTv;
            return;
        }
        if (roleUpdateBtn.activeSelf || roleEquipBtn.activeSelf)
        {
            roleListControlTv.upControl = roleUpdateOrEquipControlTv;
            if (roleUpdateBtn.gameObject.activeSelf)
            {
                roleUpdateOrEquipControlTv.SetDefultBtn(roleUpdateBtn.GetComponent<TVBtn>());
            }
            else if (roleEquipBtn.gameObject.activeSelf)
            {
                roleUpdateOrEquipControlTv.SetDefultBtn(roleEquipBtn.GetComponent<TVBtn>());
            }
            return;
        }
        roleListControlTv.upControl = null;
    }

    public void SetWeapon(weaponInfo wi)
    {
        // Stores the selection, redraws the panel, highlights the list entry, then rewires
        // right-navigation from the buttons the redraw produced.
        weaponinfo = wi;

        nowinfotype = UiInfoType.WEAPON;
        UpdateUiInfo();
        updateChooseWeaponState();
        ChangeWeaponDetailControlTv();
    }

    private void ChangeWeaponDetailControlTv()
    {
        // Right-navigation priority: buy first, then the update/equip/bullet group (default button
        // chosen in that order), then unlock. With none visible, the link is cleared.
        if (GameManager.showFightTouchButtons)
        {
            return;
        }
        if (buyBtn.gameObject.activeSelf)
        {
            weaponListControlTv.rightControl = weaponbuycontrolTv;
            return;
        }

        if (UpdateBtn.gameObject.activeSelf || EquipBtn.gameObject.activeSelf || buyBulletBtn.gameObject.activeSelf)
        {
            weaponListControlTv.rightControl = weaponUpdateOrEquipControlTv;
            if (UpdateBtn.gameObject.activeSelf)
            {
                weaponUpdateOrEquipControlTv.SetDefultBtn(UpdateBtn.GetComponent<TVBtn>());
            }
            else if (EquipBtn.gameObject.activeSelf)
            {
                weaponUpdateOrEquipControlTv.SetDefultBtn(EquipBtn.GetComponent<TVBtn>());
            }
            else if (buyBulletBtn.gameObject.activeSelf)
            {
                weaponUpdateOrEquipControlTv.SetDefultBtn(buyBulletBtn.GetComponent<TVBtn>());
            }
            return;
        }
        if (weaponUnlockBtn.gameObject.activeSelf)
        {
            weaponListControlTv.rightControl = weaponUnlickControlTv;
            return;
        }

        weaponListControlTv.rightControl = null;
    }
    #endregion
    public void UpdateUiInfo()
    {
        // Rebuilds the whole detail panel for nowinfotype from the save and the tables. Several
        // tabs share the same widgets and no general reset is done, so each branch must set every
        // widget it depends on.
        maxlevelLabel.enabled = false;
        // Ship rows are redrawn on every call, whatever the tab. While the ship tutorial overlay
        // is open, this also re-enables its close button.
        UpdatePlayerShipInfo();

        if (nowinfotype == UiInfoType.ROLE)
        {
            // Role layout: slider block at y 73.6, name at rolenamePos01, both sliders shown.
            rolePetSlidersTrans.localPosition = new Vector3(478.8f, 73.6f, 0);
            roleNameLabel.transform.localPosition = rolenamePos01;
            rolesliderArr[0].gameObject.SetActive(true);
            rolesliderArr[1].gameObject.SetActive(true);
            // The role tab also previews the equipped pet and mount, taken from account.pet and
            // account.mount rather than from any selection.
            ShowSelectPetAtRolePanel(Global.savedata.account.pet);
            ShowSelectMount(Global.savedata.account.mount);
            if (petTianFuObj)
            {
                petTianFuObj.SetActive(false);
            }
            mountinfoObj.SetActive(false);
            // Blanks pet skill texts left over from a pet view. A single space is the blank value
            // used throughout this panel.
            petSkillLabelArr[0].text = petNextSkillNameArr[1].text = petNextSkillNameArr[0].text = petSkillNameArr[1].text = petSkillNameArr[0].text = petSkillLabelArr[1].text =
                                petUpSkillLabelArr[0].text = petUpNextSkillLabelArr[0].text = petUpNextSkillLabelArr[0].text = petUpSkillLabelArr[1].text =
                                petSkillNameArr[0].text = petSkillNameArr[1].text = " ";
            tianfuDetail.SetActive(true);
            petPriceLabel.gameObject.SetActive(false);
            rolebuypriceLabel.gameObject.SetActive(true);

            // Shows the selected role's skeleton and marks the equipped role's list entry.
            changeRoleAtlas();
            roleNameLabel.text = roleinfo.name;

            // The role's note2 fills roleNoteLabel, and note fills roleNote2Label.
            roleNoteLabel.text = roleinfo.note2;
            roleNote2Label.text = roleinfo.note;

            // Role ids 1–5 map to icon sprite names; any other id gets a single-space name.
            roleicon.spriteName = roleinfoRoleIcon.spriteName = GetRoleIconName(roleinfo.id);
            // Role sliders are labelled as hp and armour. The pet branch relabels the same widgets
            // as attack and attack speed.
            roleSliderUpArr[0].sliderNameLabel.text = rolesliderArr[0].sliderNameLabel.text = "生命";
            roleSliderUpArr[1].sliderNameLabel.text = rolesliderArr[1].sliderNameLabel.text = "护甲";


            // A save record with id 0 means the role is not owned. getRole is called afresh on
            // each use, so every read sees the current save.
            if (Global.savedata.getRole(roleinfo.id).id != 0)//已拥有角色
            {
                rolenowlevelLabel.text = "" + Global.savedata.getRole(roleinfo.id).level + "";
                roleLevel.text = "等级：" + Global.savedata.getRole(roleinfo.id).level;
                roleLevel.gameObject.SetActive(true);
                rolenowlevelLabel.transform.parent.gameObject.SetActive(true);
                rolebuypriceLabel.gameObject.SetActive(false);
                rolebuyBtn.SetActive(false);

                // Equip is offered only for an owned role that is not account.role. The collider
                // is toggled together with the object.
                if (Global.savedata.account.role != roleinfo.id)
                {
                    roleEquipBtn.SetActive(true);
                    roleEquipBtn.GetComponent<BoxCollider>().enabled = true;
                }
                else
                {
                    roleEquipBtn.GetComponent<BoxCollider>().enabled = false;
                    roleEquipBtn.SetActive(false);
                }

                // Row for the current level. Its costs are what UpdateLevel and QuickUpdateLevel
                // charge, and its hp and def are the sliders' current values.
                roleupdate = Global.foodielocation.getroleUpdate(roleinfo.id, Global.savedata.getRole(roleinfo.id).level);

                bool ismax = false;
                if (Global.savedata.getRole(roleinfo.id).level < roleinfo.maxLevel)
                {
                    // A positive costgold makes this a gold upgrade: the normal price shows
                    // costgold and the quick price shows costjewel. Otherwise both labels show
                    // costjewel and the button sprite changes.
                    if (roleupdate.costgold > 0)//欧元
                    {
                        roleupgradepricelabel.text = "" + roleupdate.costgold;
                        rolequickupgradepricelabel.text = "" + roleupdate.costjewel;
                        rolejewelCoinBtnSprtie.spriteName = "zzbcoin";
                    }
                    else
                    {
                        roleupgradepricelabel.text = "" + roleupdate.costjewel;
                        rolequickupgradepricelabel.text = "" + roleupdate.costjewel;
                        rolejewelCoinBtnSprtie.spriteName = "xg_zs";
                    }
                    roleNextLevel.text = "" + (Global.savedata.getRole(roleinfo.id).level + 1) + "";
                    roleUpdateBtn.SetActive(true);
                    roleUpdateBtn.GetComponent<BoxCollider>().enabled = true;
                    roleUpBtn.gameObject.SetActive(true);
                    roleUpBtn.GetComponent<BoxCollider>().enabled = true;
                    roleLVMax.SetActive(false);
                    ChangeLevelUpPanelBtn(false);
                }
                else
                {
                    // At the cap, every upgrade control is hidden. ChangeLevelUpPanelBtn(true)
                    // then moves focus in an open level-up panel to its first slot.
                    ismax = true;
                    maxlevelLabel.enabled = true;
                    roleupgradepricelabel.text = "";
                    roleNextLevel.text = "MAX";
                    roleLevel.text = "等级:MAX";
                    roleUpdateBtn.SetActive(false);
                    roleUpdateBtn.GetComponent<BoxCollider>().enabled = false;
                    roleQuickUpdateBtn.SetActive(false);
                    roleUpBtn.gameObject.SetActive(false);
                    roleUpBtn.GetComponent<BoxCollider>().enabled = false;
                    roleLVMax.SetActive(true);
                    ChangeLevelUpPanelBtn(true);
                }
                // The max-level row serves as the "next" value at the cap, so the preview equals
                // the current bar instead of looking up level maxLevel + 1.
                RoleUpdate tempmaxinfo = Global.foodielocation.getRoleUpdateInfo(roleinfo.id, roleinfo.maxLevel);
                // SetValue takes current and next fractions. With hp 200 now and 240 next, the bar
                // gets 0.5 and 0.6 of roleMaxHp 400. The same pairs go to the detail sliders and
                // the level-up sliders.
                rolesliderArr[0].SetValue(roleupdate.hp / roleMaxHp, ismax ? tempmaxinfo.hp / roleMaxHp : Global.foodielocation.getroleUpdate(roleinfo.id, Global.savedata.getRole(roleinfo.id).level + 1).hp / roleMaxHp);
                rolesliderArr[1].SetValue(roleupdate.def / roleMaxDef, ismax ? tempmaxinfo.def / roleMaxDef : Global.foodielocation.getroleUpdate(roleinfo.id, Global.savedata.getRole(roleinfo.id).level + 1).def / roleMaxDef);

                roleSliderUpArr[0].SetValue(roleupdate.hp / roleMaxHp, ismax ? tempmaxinfo.hp / roleMaxHp : Global.foodielocation.getroleUpdate(roleinfo.id, Global.savedata.getRole(roleinfo.id).level + 1).hp / roleMaxHp);
                roleSliderUpArr[1].SetValue(roleupdate.def / roleMaxDef, ismax ? tempmaxinfo.def / roleMaxDef : Global.foodielocation.getroleUpdate(roleinfo.id, Global.savedata.getRole(roleinfo.id).level + 1).def / roleMaxDef);

                EquipBtn.gameObject.SetActive(true);
                EquipBtn.GetComponent<BoxCollider>().enabled = true;
                // The equip label reads the save's ifUseRole, not the account.role comparison used
                // for the button above.
                if (Global.savedata.ifUseRole(roleinfo.id))
                {
                    roleequipstateLabel.text = "已装备";

                }
                else
                {
                    roleequipstateLabel.text = "装备";
                }

            }
            else//设置未解锁角色值
            {
                // An unowned role previews level 1. The next-value lookup uses the save record's
                // level + 1 for the same role id.
                roleupdate = Global.foodielocation.getroleUpdate(roleinfo.id, 1);

                rolesliderArr[0].SetValue(roleupdate.hp / roleMaxHp, Global.foodielocation.getroleUpdate(roleinfo.id, Global.savedata.getRole(roleinfo.id).level + 1).hp / roleMaxHp);
                rolesliderArr[1].SetValue(roleupdate.def / roleMaxDef, Global.foodielocation.getroleUpdate(roleinfo.id, Global.savedata.getRole(roleinfo.id).level + 1).def / roleMaxDef);
                roleSliderUpArr[0].SetValue(roleupdate.hp / roleMaxHp, Global.foodielocation.getroleUpdate(roleinfo.id, Global.savedata.getRole(roleinfo.id).level + 1).hp / roleMaxHp);
                roleSliderUpArr[1].SetValue(roleupdate.def / roleMaxDef, Global.foodielocation.getroleUpdate(roleinfo.id, Global.savedata.getRole(roleinfo.id).level + 1).def / roleMaxDef);


                // A jewel-priced role shows its price through CyberChangeLabel. Its rmb is
                // rechargeui.GetRmbByRoleJewel(rPrice) divided by 100, except role 4 in touch
                // mode, which is fixed at 20. Start is called directly afterwards, so its work
                // sees the new rmb.
                CyberChangeLabel cyberRole = rolebuypriceLabel.GetComponent<CyberChangeLabel>();
                if (roleinfo.rPrice > 0)
                {
                    buyspriteIcon.spriteName = "icon_jewel";
                    if (GameManager.showFightTouchButtons && roleinfo.id == 4)
                    {
                        cyberRole.rmb = 20;
                    }
                    else
                    {
                        cyberRole.rmb = rechargeui.GetRmbByRoleJewel(roleinfo.rPrice) / 100;
                    }
                    cyberRole.Start();
                }
                else
                {
                    // A coin-priced role prints cPrice next to the b1 sprite.
                    buyspriteIcon.spriteName = "b1";
                    rolebuypriceLabel.text = "" + roleinfo.cPrice + "";
                }
                // Unowned role: the buy button and price are shown; level, update and equip
                // controls are hidden.
                rolebuypriceLabel.gameObject.SetActive(true);
                rolenowlevelLabel.transform.parent.gameObject.SetActive(false);
                roleUpdateBtn.SetActive(false);
                roleUpdateBtn.GetComponent<BoxCollider>().enabled = false;
                roleQuickUpdateBtn.SetActive(false);
                roleEquipBtn.GetComponent<BoxCollider>().enabled = false;
                roleEquipBtn.SetActive(false);
                rolebuyBtn.SetActive(true);
                roleUpBtn.gameObject.SetActive(true);
                roleUpBtn.GetComponent<BoxCollider>().enabled = true;
                roleLVMax.SetActive(false);
                ChangeLevelUpPanelBtn(false);
                roleequipstateLabel.text = "未拥有";
                roleLevel.gameObject.SetActive(false);
            }

        }
        else if (nowinfotype == UiInfoType.PET)//宠物
        {
            roleNameLabel.transform.localPosition = rolenamePos01;
            // Pets raise the slider block to y 93.4 and reuse the role sliders for attack and
            // attack speed.
            rolePetSlidersTrans.localPosition = new Vector3(478.8f, 93.4f, 0);
            rolesliderArr[0].gameObject.SetActive(true);
            rolesliderArr[1].gameObject.SetActive(true);
            petinfoObj.SetActive(true);
            roleLevel.text = " ";
            tianfuDetail.SetActive(false);
            mountinfoObj.SetActive(false);
            if (petTianFuObj)
            {
                petTianFuObj.SetActive(true);
            }
            petPriceLabel.gameObject.SetActive(true);
            rolebuypriceLabel.gameObject.SetActive(false);
            // Shows the selected pet's skeleton, whereas the role tab shows the equipped one.
            changePetAtlas();
            roleNameLabel.text = petinfo.name;
            roleNote2Label.text = " ";
            roleicon.spriteName = roleinfoRoleIcon.spriteName = GetPetIconName(petinfo.id);
            roleSliderUpArr[0].sliderNameLabel.text = rolesliderArr[0].sliderNameLabel.text = "攻击";
            roleSliderUpArr[1].sliderNameLabel.text = rolesliderArr[1].sliderNameLabel.text = "攻速";
            petupSliderArr[0].sliderNameLabel.text = "攻击";
            petupSliderArr[1].sliderNameLabel.text = "攻速";

            // Clears pet skill texts from the previous pet. The per-id blocks below refill only
            // the slots this pet uses.
            petSkillLabelArr[0].text = petNextSkillNameArr[1].text = petNextSkillNameArr[0].text = petSkillNameArr[1].text = petSkillNameArr[0].text = petSkillLabelArr[1].text =
                                petUpSkillLabelArr[0].text = petUpNextSkillLabelArr[0].text = petUpNextSkillLabelArr[0].text = petUpSkillLabelArr[1].text = " ";

            // All four next-level labels start visible; later checks hide the ones that are capped
            // or unused.
            for (int i = 0; i < petNextLevelLabel.Length; i++)
            {
                petNextLevelLabel[i].gameObject.SetActive(true);
            }

            //宠物2个技能
            if (petinfo.id <= 2)
            {
                // Pets 1 and 2 have a single bonus slot, so slot 3's button and next-level label
                // are hidden. Higher ids show both skill labels and the slot 3 button.
                petSkillLabelArr[0].gameObject.SetActive(true);
                petSkillLabelArr[1].gameObject.SetActive(false);
                petUpdateBtnObj[3].GetComponent<BoxCollider>().enabled = false;
                petUpdateBtnObj[3].gameObject.SetActive(false);
                petNextLevelLabel[3].gameObject.SetActive(false);
            }
            else
            {
                petSkillLabelArr[0].gameObject.SetActive(true);
                petSkillLabelArr[1].gameObject.SetActive(true);
                petUpSkillLabelArr[0].gameObject.SetActive(true);
                petUpSkillLabelArr[1].gameObject.SetActive(true);
                petUpdateBtnObj[3].GetComponent<BoxCollider>().enabled = true;
                petUpdateBtnObj[3].gameObject.SetActive(true);
            }

            // Owned pet. The price label is hidden, and equip is offered only when this pet is not
            // account.pet.
            if (Global.savedata.getPet(petinfo.id).id != 0)//已拥有宠物
            {
                petPriceLabel.gameObject.SetActive(false);
                roleLevel.gameObject.SetActive(true);
                rolenowlevelLabel.transform.parent.gameObject.SetActive(true);
                rolebuypriceLabel.gameObject.SetActive(false);
                rolebuyBtn.SetActive(false);

                if (Global.savedata.account.pet != petinfo.id)
                {
                    roleEquipBtn.SetActive(true);
                    roleEquipBtn.GetComponent<BoxCollider>().enabled = true;
                }
                else
                {
                    roleEquipBtn.GetComponent<BoxCollider>().enabled = false;
                    roleEquipBtn.SetActive(false);
                }

                // The main upgrade price here comes from the attack-level row. UpdateLevel later
                // charges from the same petAttupdateinfo.
                petAttupdateinfo = Global.foodielocation.getPetUpInfo(petinfo.id, (Global.savedata.getPet(petinfo.id).attlevel));

                bool ismax = false;
                // ismax covers only the attack stat. Whether the main update button shows depends
                // on all stats and is decided below.
                if (Global.savedata.getPet(petinfo.id).attlevel < petinfo.maxLevel)
                {
                    if (petAttupdateinfo.costgold > 0)//欧元
                    {
                        roleupgradepricelabel.text = "" + petAttupdateinfo.costgold;
                        petPriceTypeSprite.spriteName = "zzbcoin";
                    }
                    else
                    {
                        roleupgradepricelabel.text = "" + petAttupdateinfo.costjewel;
                        petPriceTypeSprite.spriteName = "xg_zs";
                    }
                    roleNextLevel.text = "" + (Global.savedata.getPet(petinfo.id).attlevel + 1) + "";

                    roleUpBtn.gameObject.SetActive(true);
                    roleUpBtn.GetComponent<BoxCollider>().enabled = true;
                    roleLVMax.SetActive(false);
                    ChangeLevelUpPanelBtn(false);
                }
                else
                {
                    ismax = true;
                    maxlevelLabel.enabled = true;
                    roleupgradepricelabel.text = "";
                    roleNextLevel.text = "MAX";
                    roleQuickUpdateBtn.SetActive(false);
                    roleUpBtn.gameObject.SetActive(false);
                    roleUpBtn.GetComponent<BoxCollider>().enabled = false;
                    roleLVMax.SetActive(true);
                    ChangeLevelUpPanelBtn(true);
                    roleLevel.gameObject.SetActive(false);
                }

                // The update button hides only when every stat the pet uses has reached maxLevel.
                // Pet 1 uses attack, interval and hp; pet 2 attack, interval and coin; pet 3
                // attack, interval, crit and hp; pet 4 attack, interval, attack percent and coin;
                // pet 5 attack, interval, def and hp. Any other id keeps the button.
                petBag temppetbag = Global.savedata.getPet(petinfo.id);
                bool roleUpdateBtnShow = true;
                if (petinfo.id == 1)
                {
                    if (temppetbag.attlevel >= petinfo.maxLevel && temppetbag.intervallevel >= petinfo.maxLevel && temppetbag.hplevel >= petinfo.maxLevel)
                    {
                        roleUpdateBtnShow = false;
                    }
                }
                else if (petinfo.id == 2)
                {
                    if (temppetbag.attlevel >= petinfo.maxLevel && temppetbag.intervallevel >= petinfo.maxLevel && temppetbag.coinlevel >= petinfo.maxLevel)
                    {
                        roleUpdateBtnShow = false;
                    }
                }
                else if (petinfo.id == 3)
                {
                    if (temppetbag.attlevel >= petinfo.maxLevel && temppetbag.intervallevel >= petinfo.maxLevel && temppetbag.critlevel >= petinfo.maxLevel && temppetbag.hplevel >= petinfo.maxLevel)
                    {
                        roleUpdateBtnShow = false;
                    }
                }
                else if (petinfo.id == 4)
                {
                    if (temppetbag.attlevel >= petinfo.maxLevel && temppetbag.intervallevel >= petinfo.maxLevel && temppetbag.attpercentlevel >= petinfo.maxLevel && temppetbag.coinlevel >= petinfo.maxLevel)
                    {
                        roleUpdateBtnShow = false;
                    }
                }
                else if (petinfo.id == 5)
                {
                    if (temppetbag.attlevel >= petinfo.maxLevel && temppetbag.intervallevel >= petinfo.maxLevel && temppetbag.deflevel >= petinfo.maxLevel && temppetbag.hplevel >= petinfo.maxLevel)
                    {
                        roleUpdateBtnShow = false;
                    }
                }
                roleUpdateBtn.SetActive(roleUpdateBtnShow);
                roleUpdateBtn.GetComponent<BoxCollider>().enabled = roleUpdateBtnShow;
                // When every stat is capped, the level label shows the MAX text and is made
                // visible, even if the attack-cap branch hid it.
                if (!roleUpdateBtnShow)
                {
                    roleLevel.text = "等级：MAX";
                    roleLevel.gameObject.SetActive(true);
                }
                petNextLevelLabel[0].gameObject.SetActive(!ismax);

                // Attack interval has its own level and uses the same cap as attack.
                bool ismaxInterval = false;
                if (Global.savedata.getPet(petinfo.id).intervallevel >= petinfo.maxLevel)
                {
                    ismaxInterval = true;
                }
                PetUpdate intervalUpdate = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).intervallevel);
                petNextLevelLabel[1].gameObject.SetActive(!ismaxInterval);

                // getPetUI returns one flat list. Attack for level L is at index L-1 and interval
                // at L+4. Attack level 2 reads index 1 (next 2); interval level 1 reads index 5
                // (next 6). A capped stat passes 0 as its next value.
                List<float> tempList = Global.foodielocation.getPetUI(petinfo.id);
                rolesliderArr[0].SetWeaponValue(tempList[petAttupdateinfo.level - 1], ismax ? 0 : tempList[petAttupdateinfo.level]);
                petupSliderArr[0].SetWeaponValue(tempList[petAttupdateinfo.level - 1], ismax ? 0 : tempList[petAttupdateinfo.level]);
                rolesliderArr[1].SetWeaponValue(tempList[intervalUpdate.level + 4], ismaxInterval ? 0 : tempList[intervalUpdate.level + 4 + 1]);
                petupSliderArr[1].SetWeaponValue(tempList[intervalUpdate.level + 4], ismaxInterval ? 0 : tempList[intervalUpdate.level + 4 + 1]);

                // Bonus slots by pet. Ids 1, 3 and 5 put the hp bonus in slot 0; id 3 adds crit
                // and id 5 adds def in slot 1. Ids 2 and 4 put the coin bonus in slot 0; id 4 adds
                // attack percent in slot 1.
                if (petinfo.id == 1 || petinfo.id == 3 || petinfo.id == 5)
                {
                    bool ismaxSkill01 = false;
                    if (Global.savedata.getPet(petinfo.id).hplevel >= petinfo.maxLevel)
                    {
                        ismaxSkill01 = true;
                    }
                    PetUpdate skill01Update = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).hplevel);
                    // Bonus fractions are printed as percents: an hpaddpercent of 0.15 becomes
                    // 15%. The current value fills the detail label and the upgrade label; the
                    // next value is blank at the cap.
                    petSkillLabelArr[0].text = petUpSkillLabelArr[0].text = skill01Update.hpaddpercent * 100 + "%";
                    petSkillNameArr[0].text = petNextSkillNameArr[0].text = "血量加成";//状态的值
                    if (ismaxSkill01)
                    {
                        petUpNextSkillLabelArr[0].text = " ";
                    }
                    else
                    {
                        petUpNextSkillLabelArr[0].text = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).hplevel + 1).hpaddpercent * 100 + "%";
                    }
                    petNextLevelLabel[2].gameObject.SetActive(!ismaxSkill01);
                    // Pet 1 has no second bonus, so its slot 1 texts are blanked and slot 3's
                    // next-level label is hidden.
                    if (petinfo.id == 1)
                    {
                        petUpSkillLabelArr[1].text = petSkillNameArr[1].text = petNextSkillNameArr[1].text = petSkillLabelArr[1].text = petNextLevelLabel[1].text = petUpNextSkillLabelArr[1].text = " ";
                        petNextLevelLabel[3].gameObject.SetActive(false);
                    }
                    if (petinfo.id == 3)
                    {
                        bool ismaxSkill02 = false;
                        if (Global.savedata.getPet(petinfo.id).critlevel >= petinfo.maxLevel)
                        {
                            ismaxSkill02 = true;
                        }
                        PetUpdate skill02Update = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).critlevel);
                        petSkillLabelArr[1].text = petUpSkillLabelArr[1].text = skill02Update.critaddpercent * 100 + "%";
                        petSkillNameArr[1].text = petNextSkillNameArr[1].text = "爆击加成";
                        if (ismaxSkill02)
                        {
                            petUpNextSkillLabelArr[1].text = " ";
                        }
                        else
                        {
                            petUpNextSkillLabelArr[1].text = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).critlevel + 1).critaddpercent * 100 + "%";
                        }
                        petNextLevelLabel[3].gameObject.SetActive(!ismaxSkill02);
                    }
                    else if (petinfo.id == 5)
                    {
                        bool ismaxSkill02 = false;
                        if (Global.savedata.getPet(petinfo.id).deflevel >= petinfo.maxLevel)
                        {
                            ismaxSkill02 = true;
                        }
                        PetUpdate skill02Update = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).deflevel);
                        petSkillLabelArr[1].text = petUpSkillLabelArr[1].text = skill02Update.defaddpercent * 100 + "%";
                        petSkillNameArr[1].text = petNextSkillNameArr[1].text = "防御加成";
                        if (ismaxSkill02)
                        {
                            petUpNextSkillLabelArr[1].text = " ";
                        }
                        else
                        {
                            petUpNextSkillLabelArr[1].text = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).deflevel + 1).defaddpercent * 100 + "%";
                        }
                        petNextLevelLabel[3].gameObject.SetActive(!ismaxSkill02);

                    }
                }
                else if (petinfo.id == 2 || petinfo.id == 4)
                {
                    // Coin-bonus pets. The level comes from coinlevel, and the capped and
                    // next-value handling follows the hp slot above.
                    bool ismaxSkill01 = false;
                    if (Global.savedata.getPet(petinfo.id).coinlevel >= petinfo.maxLevel)
                    {
                        ismaxSkill01 = true;
                    }
                    PetUpdate skill01Update = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).coinlevel);
                    petSkillLabelArr[0].text = petUpSkillLabelArr[0].text = skill01Update.coinaddpercent * 100 + "%";
                    petSkillNameArr[0].text = petNextSkillNameArr[0].text = "金币加成";
                    if (ismaxSkill01)
                    {
                        petUpNextSkillLabelArr[0].text = " ";
                    }
                    else
                    {
                        petUpNextSkillLabelArr[0].text = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).coinlevel + 1).coinaddpercent * 100 + "%";
                    }
                    petNextLevelLabel[2].gameObject.SetActive(!ismaxSkill01);
                    if (petinfo.id == 2)
                    {
                        petUpNextSkillLabelArr[1].text = petSkillNameArr[1].text = petNextSkillNameArr[1].text = petSkillLabelArr[1].text = " ";
                        petNextLevelLabel[3].gameObject.SetActive(false);
                    }
                    if (petinfo.id == 4)
                    {
                        bool ismaxSkill02 = false;
                        if (Global.savedata.getPet(petinfo.id).attpercentlevel >= petinfo.maxLevel)
                        {
                            ismaxSkill02 = true;
                        }
                        PetUpdate skill02Update = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).attpercentlevel);
                        petSkillLabelArr[1].text = petUpSkillLabelArr[1].text = skill02Update.attaddpercent * 100 + "%";
                        petSkillNameArr[1].text = petNextSkillNameArr[1].text = "攻击加成";
                        if (ismaxSkill02)
                        {
                            petUpNextSkillLabelArr[1].text = " ";
                        }
                        else
                        {
                            petUpNextSkillLabelArr[1].text = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).attpercentlevel + 1).attaddpercent * 100 + "%";
                        }
                        petNextLevelLabel[3].gameObject.SetActive(!ismaxSkill02);
                    }
                }
                // EquipBtn is made visible for an owned pet, and roleequipstateLabel shows whether
                // this pet is the one in use.
                EquipBtn.gameObject.SetActive(true);
                EquipBtn.GetComponent<BoxCollider>().enabled = true;
                if (Global.savedata.ifUsePet(petinfo.id))
                {
                    roleequipstateLabel.text = "已装备";
                }
                else
                {
                    roleequipstateLabel.text = "装备";
                }


            }
            else//设置未解锁宠物值
            {
                // Unowned pet: level-1 rows, plus the first attack and interval entries (indexes 0
                // and 5) with no next value.
                petAttupdateinfo = Global.foodielocation.getPetUpInfo(petinfo.id, 1);
                List<float> tempList = Global.foodielocation.getPetUI(petinfo.id);
                rolesliderArr[0].SetWeaponValue(tempList[0], 0);
                rolesliderArr[1].SetWeaponValue(tempList[5], 0);
                if (petinfo.id == 1 || petinfo.id == 3 || petinfo.id == 5)
                {
                    PetUpdate skill01Update = Global.foodielocation.getPetUpInfo(petinfo.id, 1);
                    petSkillLabelArr[0].text = petUpSkillLabelArr[0].text = skill01Update.hpaddpercent * 100 + "%";
                    petSkillNameArr[0].text = petNextSkillNameArr[0].text = "血量加成";

                    if (petinfo.id == 3)
                    {
                        PetUpdate skill02Update = Global.foodielocation.getPetUpInfo(petinfo.id, 1);
                        petSkillLabelArr[1].text = skill02Update.critaddpercent * 100 + "%";
                        petSkillNameArr[1].text = petNextSkillNameArr[1].text = "爆击加成";
                    }
                    else if (petinfo.id == 5)
                    {
                        PetUpdate skill02Update = Global.foodielocation.getPetUpInfo(petinfo.id, 1);
                        petSkillLabelArr[1].text = skill02Update.defaddpercent * 100 + "%";
                        petSkillNameArr[1].text = petNextSkillNameArr[1].text = "防御加成";

                    }
                }
                else if (petinfo.id == 2 || petinfo.id == 4)
                {
                    PetUpdate skill01Update = Global.foodielocation.getPetUpInfo(petinfo.id, 1);
                    petSkillLabelArr[0].text = skill01Update.coinaddpercent * 100 + "%";
                    petSkillNameArr[0].text = petNextSkillNameArr[0].text = "金币加成";
                    if (petinfo.id == 4)
                    {
                        PetUpdate skill02Update = Global.foodielocation.getPetUpInfo(petinfo.id, 1);
                        petSkillLabelArr[1].text = skill02Update.attaddpercent * 100 + "%";
                        petSkillNameArr[1].text = petNextSkillNameArr[1].text = "攻击加成";
                    }
                    else
                    {
                        petSkillLabelArr[1].text = petSkillNameArr[1].text = petNextSkillNameArr[1].text = " ";
                    }
                }

                // rPrice above 0 shows rPrice with the xg_zs sprite; otherwise cPrice is shown
                // with zzbcoin. Buy uses the same test to choose what to charge.
                if (petinfo.rPrice > 0)
                {
                    petPriceTypeSprite.spriteName = "xg_zs";
                    petPriceLabel.text = "" + petinfo.rPrice + "";
                }
                else
                {
                    petPriceTypeSprite.spriteName = "zzbcoin";
                    petPriceLabel.text = "" + petinfo.cPrice + "";
                }
                rolenowlevelLabel.transform.parent.gameObject.SetActive(false);
                roleUpdateBtn.SetActive(false);
                roleUpdateBtn.GetComponent<BoxCollider>().enabled = false;
                roleQuickUpdateBtn.SetActive(false);
                roleEquipBtn.GetComponent<BoxCollider>().enabled = false;
                roleEquipBtn.SetActive(false);
                rolebuyBtn.SetActive(true);
                roleUpBtn.gameObject.SetActive(true);
                roleUpBtn.GetComponent<BoxCollider>().enabled = true;
                roleLVMax.SetActive(false);
                ChangeLevelUpPanelBtn(false);
                roleequipstateLabel.text = "未拥有";
                roleLevel.gameObject.SetActive(false);
                petPriceLabel.gameObject.SetActive(true);
                rolebuypriceLabel.gameObject.SetActive(false);
            }

        }
        else if (nowinfotype == UiInfoType.MOUNT)//坐骑
        {
            // Mounts move the name label down to rolenamePos02, hide both sliders and show the
            // selected mount's model.
            roleNameLabel.transform.localPosition = rolenamePos02;
            ShowSelectMount(mountinfo.id);
            petinfoObj.SetActive(false);
            mountinfoObj.SetActive(true);
            mountTianfObj.SetActive(true);
            roleNoteLabel.text = roleNote2Label.text = " ";
            rolesliderArr[0].gameObject.SetActive(false);
            rolesliderArr[1].gameObject.SetActive(false);
            roleLevel.gameObject.SetActive(false);
            petPriceLabel.gameObject.SetActive(false);
            rolebuypriceLabel.gameObject.SetActive(false);
            roleNameLabel.text = mountinfo.name;
            mountSkilldescribeLabel.text = mountinfo.note;
            // Mount 1's description sits higher (y 54.6 against 8.3).
            mountSkilldescribeLabel.transform.localPosition = mountinfo.id == 1 ? new Vector3(25.2f, 54.6f, 0) : new Vector3(25.2f, 8.3f, 0);

            // Owned mount. Coin bonus (coinLevel) and score bonus (scoreLevel) are separate stats,
            // each with its own row, price, next value and cap.
            if (Global.savedata.getMount(mountinfo.id).id != 0)//已拥有坐骑
            {
                rolebuyBtn.SetActive(false);

                // Equip is offered only when this mount is not account.mount.
                if (Global.savedata.account.mount != mountinfo.id)
                {
                    roleEquipBtn.SetActive(true);
                    roleEquipBtn.GetComponent<BoxCollider>().enabled = true;
                }
                else
                {
                    roleEquipBtn.GetComponent<BoxCollider>().enabled = false;
                    roleEquipBtn.SetActive(false);
                }

                MountBag mb = Global.savedata.getMount(mountinfo.id);

                MountUpdate mu01 = Global.foodielocation.getMountUpInfo(mb.id, mb.coinLevel);
                mountkill01ValueLabel.text = mountSkillCurrentValueArr[0].text = mu01.coinaddpercent * 100 + "%";
                bool ismaxMoney = false;

                // Gold is shown when costgold is above 0, otherwise jewel. At the cap, the next
                // value and price are hidden and the max marker is shown.
                if (mb.coinLevel < mountinfo.maxLevel)
                {
                    if (mu01.costgold > 0)//欧元
                    {
                        mountUp01PriceLabel.text = "" + mu01.costgold;
                        mountup01TypeSrpite.spriteName = "zzbcoin";
                    }
                    else
                    {
                        mountUp01PriceLabel.text = "" + mu01.costjewel;
                        mountup01TypeSrpite.spriteName = "xg_zs";
                    }
                    // The next-level row supplies the preview percent for the coin bonus.
                    MountUpdate mu01Next = Global.foodielocation.getMountUpInfo(mb.id, mb.coinLevel + 1);
                    mountSkillNextValueArr[0].text = mu01Next.coinaddpercent * 100 + "%";
                    ChangeLevelUpPanelBtn(false);
                    mountUpBtnArr[0].SetActive(true);
                    mountUpBtnArr[0].GetComponent<BoxCollider>().enabled = true;
                    mountupMaxObj01.SetActive(false);
                    mountUp01PriceLabel.gameObject.SetActive(true);
                    mountSkillNextValueArr[0].gameObject.SetActive(true);
                }
                else
                {
                    ismaxMoney = true;
                    mountSkillNextValueArr[0].gameObject.SetActive(false);
                    mountupMaxObj01.SetActive(true);
                    mountUp01PriceLabel.gameObject.SetActive(false);
                }

                MountUpdate mu02 = Global.foodielocation.getMountUpInfo(mb.id, mb.scoreLevel);
                mountkill02ValueLabel.text = "" + mu02.scoreaddpercent * 100 + "%";
                mountSkillCurrentValueArr[1].text = "" + mu02.scoreaddpercent * 100 + "%";
                bool ismaxScore = false;
                // Same handling for the score bonus, using scoreLevel.
                if (mb.scoreLevel < mountinfo.maxLevel)
                {
                    if (mu02.costgold > 0)//欧元
                    {
                        mountUp02PriceLabel.text = "" + mu02.costgold;
                        mountup02TypeSrpite.spriteName = "zzbcoin";
                    }
                    else
                    {
                        mountUp02PriceLabel.text = "" + mu02.costjewel;
                        mountup02TypeSrpite.spriteName = "xg_zs";
                    }

                    MountUpdate mu02Next = Global.foodielocation.getMountUpInfo(mb.id, mb.scoreLevel + 1);
                    mountSkillNextValueArr[1].text = mu02Next.scoreaddpercent * 100 + "%";
                    ChangeLevelUpPanelBtn(false);
                    mountUpBtnArr[1].SetActive(true);
                    mountUpBtnArr[1].GetComponent<BoxCollider>().enabled = true;
                    mountupMaxObj02.SetActive(false);
                    mountSkillCurrentValueArr[1].gameObject.SetActive(true);
                    mountSkillNextValueArr[1].gameObject.SetActive(true);
                    mountUp02PriceLabel.gameObject.SetActive(true);
                }
                else
                {
                    ismaxScore = true;
                    mountupMaxObj02.SetActive(true);
                    mountSkillNextValueArr[1].gameObject.SetActive(false);
                    mountUp02PriceLabel.gameObject.SetActive(false);
                }
                // The shared update button hides only when both mount stats are capped.
                if (ismaxMoney && ismaxScore)
                {
                    roleUpdateBtn.gameObject.SetActive(false);
                    roleUpdateBtn.GetComponent<BoxCollider>().enabled = false;
                    roleLevel.text = "等级：MAX";
                    roleLevel.gameObject.SetActive(true);
                }
                else
                {
                    roleLevel.text = " ";
                    roleUpdateBtn.gameObject.SetActive(true);
                    roleUpdateBtn.GetComponent<BoxCollider>().enabled = true;
                }
                // Owned mount 1 has no skill rows: its names and values are blanked and
                // mountTianfObj is hidden.
                if (mountinfo.id == 1)
                {
                    mountSkillNameLabel[0].text = mountkill02ValueLabel.text = mountkill01ValueLabel.text = mountSkillNameLabel[1].text = " ";
                    mountTianfObj.SetActive(false);
                }
                else
                {
                    mountSkillNameLabel[0].text = "金币加成";
                    mountSkillNameLabel[1].text = "得分加成";
                }

                // EquipBtn shows only for an owned mount that is not in use.
                if (Global.savedata.ifUseMount(mountinfo.id))
                {
                    EquipBtn.gameObject.SetActive(false);
                    EquipBtn.GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    EquipBtn.gameObject.SetActive(true);
                    EquipBtn.GetComponent<BoxCollider>().enabled = true;
                }
            }
            else
            {
                // Unowned mount: price from rPrice or cPrice as for pets, skill values blanked,
                // buy button shown.
                mountSkillNameLabel[0].text = "金币加成";
                mountSkillNameLabel[1].text = "得分加成";
                mountTianfObj.SetActive(true);
                petPriceLabel.gameObject.SetActive(true);
                if (mountinfo.rPrice > 0)
                {
                    petPriceTypeSprite.spriteName = "xg_zs";
                    petPriceLabel.text = "" + mountinfo.rPrice + "";
                }
                else
                {
                    petPriceTypeSprite.spriteName = "zzbcoin";
                    petPriceLabel.text = "" + mountinfo.cPrice + "";
                }
                mountkill01ValueLabel.text = string.Empty;
                mountkill02ValueLabel.text = string.Empty;
                rolebuypriceLabel.gameObject.SetActive(false);
                rolenowlevelLabel.transform.parent.gameObject.SetActive(false);
                roleUpdateBtn.SetActive(false);
                roleUpdateBtn.GetComponent<BoxCollider>().enabled = false;
                roleEquipBtn.SetActive(false);
                rolebuyBtn.SetActive(true);
                roleLVMax.SetActive(false);
                ChangeLevelUpPanelBtn(false);
                roleLevel.gameObject.SetActive(false);
            }
        }
        else if (nowinfotype == UiInfoType.WEAPON)
        {
            // With no weapon selected (id 0), nothing in the weapon panel is redrawn.
            if (weaponinfo.id == 0)
            {
                return;
            }
            // Refreshes every active weapon list entry before drawing the detail.
            updateshopWeapon();
            weaponNameLabel.text = weaponname.text = weaponinfo.name;
            weaponTypeLabel.text = weaponinfo.weapontype;

            // Owned weapon: buy, preview, unlock and price controls are hidden.
            if (Global.savedata.getWeapon(weaponinfo.id).id != 0)//已拥有武器
            {
                weaponnowlevelLabel.transform.parent.gameObject.SetActive(true);
                weaponnowlevelLabel.text = "" + Global.savedata.getWeapon(weaponinfo.id).level + "";
                weaponLevel.text = "等级：" + Global.savedata.getWeapon(weaponinfo.id).level;
                weaponLevel.gameObject.SetActive(true);
                buyBtn.gameObject.SetActive(false);
                buyBtn.GetComponent<BoxCollider>().enabled = false;
                weaponDisplayBtn.gameObject.SetActive(false);
                weaponDisplayBtn.GetComponent<BoxCollider>().enabled = false;
                weaponBuytypeSprite.gameObject.SetActive(false);
                unlockWeaponNote.gameObject.SetActive(false);
                weaponUnlockBtn.gameObject.SetActive(false);
                weaponBuytypeSprite.gameObject.SetActive(false);

                bool ismax = false;
                // Current-level row; UpdateLevel and QuickUpdateLevel charge its costs later.
                weaponupdate = Global.foodielocation.getWeaponupdateInfo(weaponinfo.id, Global.savedata.getWeapon(weaponinfo.id).level);
                var thisWeaponInfo = Global.savedata.getWeapon(weaponinfo.id);
                if (Global.savedata.getWeapon(weaponinfo.id).level < weaponinfo.maxlevel)
                {
                    // Same gold-or-jewel choice as for roles. The quick-upgrade button itself
                    // stays hidden in both branches.
                    if (weaponupdate.costgold > 0)//欧元
                    {
                        upgradepricelabel.text = "" + weaponupdate.costgold;
                        quickupgradepricelabel.text = "" + weaponupdate.costjewel;
                        weaponjewelCoinBtnSprtie.spriteName = "zzbcoin";
                    }
                    else
                    {
                        upgradepricelabel.text = "" + weaponupdate.costjewel;
                        quickupgradepricelabel.text = "" + weaponupdate.costjewel;
                        weaponjewelCoinBtnSprtie.spriteName = "xg_zs";
                    }

                    weaponNextLevel.text = "" + (Global.savedata.getWeapon(weaponinfo.id).level + 1) + "";

                    UpdateBtn.gameObject.SetActive(true);
                    UpdateBtn.GetComponent<BoxCollider>().enabled = true;
                    QuickUpdateBtn.gameObject.SetActive(false);
                    weaponUpBtn.gameObject.SetActive(true);
                    weaponUpBtn.GetComponent<BoxCollider>().enabled = true;
                    weaponLVMax.SetActive(false);
                    ChangeLevelUpPanelBtn(false);
                }
                else
                {
                    ismax = true;
                    maxlevelLabel.enabled = true;
                    upgradepricelabel.text = "";
                    weaponNextLevel.text = "MAX";
                    weaponLevel.text = "LV：MAX";
                    UpdateBtn.gameObject.SetActive(false);
                    UpdateBtn.GetComponent<BoxCollider>().enabled = false;
                    QuickUpdateBtn.gameObject.SetActive(false);
                    weaponUpBtn.gameObject.SetActive(false);
                    weaponUpBtn.GetComponent<BoxCollider>().enabled = false;
                    weaponLVMax.SetActive(true);
                    ChangeLevelUpPanelBtn(true);
                }

                // getWeaponUI returns three stats packed into one list: blocks of 3 when maxlevel
                // is 3, blocks of 5 otherwise. With maxlevel 3, level 2 reads indexes 1, 4 and 7
                // and previews 2, 5 and 8. Otherwise, level 2 reads 1, 6 and 11. Detail sliders
                // never show a next value.
                List<float> weaponUiValueList = Global.foodielocation.getWeaponUI(weaponinfo.id);
                if (weaponinfo.maxlevel == 3)
                {
                    weaponsliders[0].SetWeaponValue(weaponUiValueList[thisWeaponInfo.level - 1], 0);
                    weaponsliders[1].SetWeaponValue(weaponUiValueList[thisWeaponInfo.level + 2], 0);
                    weaponsliders[2].SetWeaponValue(weaponUiValueList[thisWeaponInfo.level + 5], 0);

                    levelUpweaponsliders[0].SetWeaponValue(weaponUiValueList[thisWeaponInfo.level - 1], ismax ? 0 : weaponUiValueList[thisWeaponInfo.level]);
                    levelUpweaponsliders[1].SetWeaponValue(weaponUiValueList[thisWeaponInfo.level + 2], ismax ? 0 : weaponUiValueList[thisWeaponInfo.level + 2 + 1]);
                    levelUpweaponsliders[2].SetWeaponValue(weaponUiValueList[thisWeaponInfo.level + 5], ismax ? 0 : weaponUiValueList[thisWeaponInfo.level + 5 + 1]);
                }
                else
                {
                    weaponsliders[0].SetWeaponValue(weaponUiValueList[thisWeaponInfo.level - 1], 0);
                    weaponsliders[1].SetWeaponValue(weaponUiValueList[thisWeaponInfo.level + 4], 0);
                    weaponsliders[2].SetWeaponValue(weaponUiValueList[thisWeaponInfo.level + 9], 0);
                    levelUpweaponsliders[0].SetWeaponValue(weaponUiValueList[thisWeaponInfo.level - 1], ismax ? 0 : weaponUiValueList[thisWeaponInfo.level]);
                    levelUpweaponsliders[1].SetWeaponValue(weaponUiValueList[thisWeaponInfo.level + 4], ismax ? 0 : weaponUiValueList[thisWeaponInfo.level + 4 + 1]);
                    levelUpweaponsliders[2].SetWeaponValue(weaponUiValueList[thisWeaponInfo.level + 9], ismax ? 0 : weaponUiValueList[thisWeaponInfo.level + 9 + 1]);
                }
                EquipBtn.gameObject.SetActive(true);
                EquipBtn.GetComponent<BoxCollider>().enabled = true;

                // Owned weapons offer bullets unless the weapon has unlimited ammo.
                buyBulletBtn.gameObject.SetActive(true);
                buyBulletBtn.GetComponent<BoxCollider>().enabled = true;

                var weaponbag = Global.savedata.getWeapon(weaponinfo.id);
                // A bulletcount of 1000 or more marks an unlimited-ammo weapon, and the bullet
                // button and price are hidden. Otherwise the text offers bulletcount rounds for
                // bulletmoney. BuyBullet uses the same threshold.
                if (weaponinfo.bulletcount >= 1000)//无限子弹类武器
                {
                    addbulletNumberLabel.text = " ";
                    wuxianzidan.gameObject.SetActive(false);
                    currentBulletNum.gameObject.SetActive(false);
                    buyBulletBtn.gameObject.SetActive(false);
                    buyBulletBtn.GetComponent<BoxCollider>().enabled = false;
                    addbulletNumberLabel.gameObject.SetActive(true);
                    bulletPriceLabel.gameObject.SetActive(false);
                }
                else
                {
                    wuxianzidan.gameObject.SetActive(false);
                    currentBulletNum.text = " X " + weaponbag.bulletNumber;
                    currentBulletNum.gameObject.SetActive(false);
                    addbulletNumberLabel.text = "购买" + weaponinfo.bulletcount + "发子弹";
                    addbulletNumberLabel.gameObject.SetActive(true);
                    bulletPriceLabel.text = "" + weaponinfo.bulletmoney;
                    bulletPriceLabel.gameObject.SetActive(true);
                }

                // The final EquipBtn state: shown only when the weapon is not already in use,
                // replacing the earlier unconditional show.
                if (Global.savedata.ifUseWeapon(weaponinfo.id))
                {
                    EquipBtn.gameObject.SetActive(false);
                    EquipBtn.GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    EquipBtn.gameObject.SetActive(true);
                    EquipBtn.GetComponent<BoxCollider>().enabled = true;
                }


            }
            else//设置未解锁武器值
            {
                // Unowned weapon: level-1 stats and the purchase price are previewed.
                weaponupdate = Global.foodielocation.getWeaponupdateInfo(weaponinfo.id, 1);
                List<float> weaponUiValueList = Global.foodielocation.getWeaponUI(weaponinfo.id);
                if (weaponinfo.maxlevel == 3)
                {
                    weaponsliders[0].SetWeaponValue(weaponUiValueList[weaponupdate.level - 1], 0);
                    weaponsliders[1].SetWeaponValue(weaponUiValueList[weaponupdate.level + 2], 0);
                    weaponsliders[2].SetWeaponValue(weaponUiValueList[weaponupdate.level + 5], 0);
                }
                else
                {
                    weaponsliders[0].SetWeaponValue(weaponUiValueList[weaponupdate.level - 1], 0);
                    weaponsliders[1].SetWeaponValue(weaponUiValueList[weaponupdate.level + 4], 0);
                    weaponsliders[2].SetWeaponValue(weaponUiValueList[weaponupdate.level + 9], 0);
                }


                if (weaponinfo.rPrice > 0)
                {
                    weaponBuytypeSprite.spriteName = "xg_zs";
                    weaponBuyprice.text = "" + weaponinfo.rPrice + "";
                }
                else
                {
                    weaponBuytypeSprite.spriteName = "wx_03";
                    weaponBuyprice.text = "" + weaponinfo.cPrice + "";
                }
                // Starts from the buy layout; the level-gate check below may switch it to the
                // unlock layout.
                weaponnowlevelLabel.transform.parent.gameObject.SetActive(false);
                weaponLevel.gameObject.SetActive(false);
                UpdateBtn.gameObject.SetActive(false);
                UpdateBtn.GetComponent<BoxCollider>().enabled = false;
                QuickUpdateBtn.gameObject.SetActive(false);
                EquipBtn.gameObject.SetActive(false);
                EquipBtn.GetComponent<BoxCollider>().enabled = false;
                buyBtn.gameObject.SetActive(true);
                buyBtn.GetComponent<BoxCollider>().enabled = true;
                weaponDisplayBtn.gameObject.SetActive(true);
                weaponDisplayBtn.GetComponent<BoxCollider>().enabled = true;
                weaponBuytypeSprite.gameObject.SetActive(true);
                addbulletNumberLabel.gameObject.SetActive(false);
                bulletPriceLabel.gameObject.SetActive(false);

                weaponUnlockBtn.gameObject.SetActive(false);
                // unlocklevel above getLevellimit means the level gate is not yet passed. A weapon
                // already unlocked by payment (GetWeaponUnlock) keeps the buy controls. Otherwise
                // the buy controls hide, and the unlock note and button show the unlock price.
                if (weaponinfo.unlocklevel > Global.savedata.getLevellimit())
                {
                    if (Global.savedata.GetWeaponUnlock(weaponinfo.id))
                    {
                        unlockWeaponNote.text = "购买";
                        unlockWeaponNote.gameObject.SetActive(false);
                        weaponUnlockBtn.gameObject.SetActive(false);
                        wuxianzidan.gameObject.SetActive(false);
                        buyBtn.gameObject.SetActive(true);
                        buyBtn.GetComponent<BoxCollider>().enabled = true;
                        weaponDisplayBtn.gameObject.SetActive(true);
                        weaponDisplayBtn.GetComponent<BoxCollider>().enabled = true;
                        weaponBuytypeSprite.gameObject.SetActive(true);
                    }
                    else
                    {
                        // Unlock price. A jewel-priced weapon costs rPrice * 0.2 (rPrice 60 gives
                        // 12). A coin-priced one costs cPrice * 0.001 * 0.25 (cPrice 20000 gives
                        // 5). Buy recomputes the same values when charging.
                        int unlockprice = 0;
                        if (weaponinfo.rPrice > 0)
                        {
                            unlockprice = (int)Math.Round(weaponinfo.rPrice * 0.2f);
                        }
                        else
                        {
                            unlockprice = (int)Math.Round((weaponinfo.cPrice * 0.001f) * 0.25f);
                        }
                        unlockWeaponNote.text = "解锁购买条件:通过第" + weaponinfo.unlocklevel + "关，或使用      " + unlockprice;
                        unlockWeaponNote.gameObject.SetActive(true);
                        weaponUnlockBtn.gameObject.SetActive(true);
                        buyBtn.gameObject.SetActive(false);
                        buyBtn.GetComponent<BoxCollider>().enabled = false;
                        weaponDisplayBtn.GetComponent<BoxCollider>().enabled = false;
                        weaponDisplayBtn.gameObject.SetActive(false);
                        weaponBuytypeSprite.gameObject.SetActive(false);
                        wuxianzidan.gameObject.SetActive(false);
                        weaponBuytypeSprite.gameObject.SetActive(false);
                    }
                }
                else
                {
                    unlockWeaponNote.gameObject.SetActive(false);
                    weaponBuytypeSprite.gameObject.SetActive(true);
                }


                // Unowned weapons never offer bullets.
                buyBulletBtn.gameObject.SetActive(false);
                buyBulletBtn.GetComponent<BoxCollider>().enabled = false;

                currentBulletNum.gameObject.SetActive(false);
                addbulletNumberLabel.gameObject.SetActive(false);
                bulletPriceLabel.gameObject.SetActive(false);

                wuxianzidan.gameObject.SetActive(false);
                if (weaponinfo.bulletcount >= 1000)
                {
                    wuxianzidan.gameObject.SetActive(false);
                }
            }
        }
    }

    public void Buy()
    {
        // Charges for the selected item in the current tab. A successful purchase writes the save,
        // redraws and moves focus. On a shortfall, touch or limited-pay modes show a notice and
        // open the recharge panel; other modes open the select-recharge panel for the amount
        // needed.
        if (nowinfotype == UiInfoType.ROLE)
        {
            // Only roles with rPrice above 0 are handled. Ids 2–5 go to a per-role method, which
            // grants the role in test mode or hands it to rechargeui. Refresh is stored in
            // rechargeui.customBuy before that call.
            if (roleinfo.rPrice > 0)
            {
                rechargeui.customBuy = Refresh;
                switch (roleinfo.id)
                {
                    case 2:
                        BuySheep();
                        break;
                    case 3:
                        BuyPanda();
                        break;
                    case 4:
                        BuyMonkey();
                        break;
                    case 5:
                        BuyBull();
                        break;
                    default:
                        break;
                }
            }
        }
        else if (nowinfotype == UiInfoType.PET)//宠物
        {
            if (petinfo.rPrice > 0)
            {
                // updateMoney takes a coin delta and then an rmb delta, as used throughout this
                // class; here the jewel price comes off account.rmb. The pet is bought and
                // equipped at once, the panel is redrawn, focus moves, and the save's reward ids
                // are shuffled.
                if (Global.savedata.account.rmb >= petinfo.rPrice)
                {
                    Global.savedata.updateMoney(0, -petinfo.rPrice);
                    Global.savedata.buyPet(petinfo.id);
                    Global.savedata.usePet(petinfo.id);
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    UpdateUiInfo();
                    ChangeRoleDetailTvBtn();
                    Global.savedata.ShuffleRandomRewardIdToAccountListID();
                }
                else
                {
                    // A jewel shortfall also checks isLimitCost20 before choosing the plain
                    // recharge panel.
                    if (GameManager.isLimitCost20 || GameManager.showFightTouchButtons || GameManager.isLimitPay())
                    {
                        mainmenu.Notice("钻石不足！");
                        mainmenu.OpenRechargePanel();
                    }
                    else
                    {
                        // The select-recharge panel receives the price in the jewel or coin
                        // position, with a callback that only closes it.
                        mainmenu.OpenSelectRechargePanel(petinfo.rPrice, 0, "", () => { mainmenu.CloseSelectRechargePanel(); });
                    }
                }
            }
            else
            {
                if (Global.savedata.account.coin >= petinfo.cPrice)
                {
                    Global.savedata.updateMoney(-petinfo.cPrice, 0);
                    Global.savedata.buyPet(petinfo.id);
                    Global.savedata.usePet(petinfo.id);
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    UpdateUiInfo();
                    ChangeRoleDetailTvBtn();
                    Global.savedata.ShuffleRandomRewardIdToAccountListID();
                }
                else
                {
                    // For a pet coin shortfall, unlike the jewel case above, isLimitCost20 is not
                    // checked.
                    if (GameManager.showFightTouchButtons || GameManager.isLimitPay())
                    {
                        mainmenu.Notice("金币不足！");
                        mainmenu.OpenRechargePanel();
                    }
                    else
                    {
                        mainmenu.OpenSelectRechargePanel(0, petinfo.cPrice, "", () => { mainmenu.CloseSelectRechargePanel(); });
                    }
                }
            }
        }
        else if (nowinfotype == UiInfoType.MOUNT)
        {
            if (mountinfo.rPrice > 0)
            {
                // Mounts follow the pet purchase steps and also show a success notice. Coin
                // shortfalls here do check isLimitCost20.
                if (Global.savedata.account.rmb >= mountinfo.rPrice)
                {
                    Global.savedata.updateMoney(0, -mountinfo.rPrice);
                    Global.savedata.buyMount(mountinfo.id);
                    Global.savedata.useMount(mountinfo.id);
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    mainmenu.Notice("购买成功！");
                    UpdateUiInfo();
                    ChangeRoleDetailTvBtn();
                    Global.savedata.ShuffleRandomRewardIdToAccountListID();
                }
                else
                {
                    if (GameManager.isLimitCost20 || GameManager.showFightTouchButtons || GameManager.isLimitPay())
                    {
                        mainmenu.Notice("钻石不足！");
                        mainmenu.OpenRechargePanel();
                    }
                    else
                    {
                        mainmenu.OpenSelectRechargePanel(mountinfo.rPrice, 0, "", () => { mainmenu.CloseSelectRechargePanel(); });
                    }
                }
            }
            else
            {
                if (Global.savedata.account.coin >= mountinfo.cPrice)
                {
                    Global.savedata.updateMoney(-mountinfo.cPrice, 0);
                    Global.savedata.buyMount(mountinfo.id);
                    Global.savedata.useMount(mountinfo.id);
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    mainmenu.Notice("购买成功！");
                    UpdateUiInfo();
                    ChangeRoleDetailTvBtn();
                    Global.savedata.ShuffleRandomRewardIdToAccountListID();
                }
                else
                {
                    if (GameManager.isLimitCost20 || GameManager.showFightTouchButtons || GameManager.isLimitPay())
                    {
                        mainmenu.Notice("金币不足！");
                        mainmenu.OpenRechargePanel();
                    }
                    else
                    {
                        mainmenu.OpenSelectRechargePanel(0, mountinfo.cPrice, "", () => { mainmenu.CloseSelectRechargePanel(); });
                    }
                }
            }
        }
        else if (nowinfotype == UiInfoType.WEAPON)
        {
            if (weaponinfo.rPrice > 0)
            {
                // Before the level gate is passed and without a paid unlock, this click pays the
                // unlock fee (rPrice * 0.2, rounded) instead of buying. updateLockWeapon then
                // refreshes that entry's lock state.
                if (weaponinfo.unlocklevel > Global.savedata.getLevellimit() && !Global.savedata.GetWeaponUnlock(weaponinfo.id))
                {
                    int tempprice = (int)Math.Round(weaponinfo.rPrice * 0.2f);
                    unlockWeaponNote.text = "解锁购买条件:通过第" + weaponinfo.unlocklevel + "关，或使用       " + tempprice;
                    if (Global.savedata.account.rmb >= tempprice)
                    {
                        Global.savedata.updateMoney(0, -tempprice);
                        Global.savedata.UnLockWeapon(weaponinfo.id);
                        UpdateUiInfo();
                        updateLockWeapon(weaponinfo.id);
                        mainmenu.Notice("解锁成功！");
                        ChangeWeaponDetailBtn();
                    }
                    else
                    {
                        if (GameManager.isLimitCost20 || GameManager.showFightTouchButtons || GameManager.isLimitPay())
                        {
                            mainmenu.Notice("钻石不足！");
                            mainmenu.OpenRechargePanel();
                        }
                        else
                        {
                            mainmenu.OpenSelectRechargePanel(tempprice, 0, "", () => { mainmenu.CloseSelectRechargePanel(); });
                        }
                    }
                }
                else if (Global.savedata.account.rmb >= weaponinfo.rPrice)
                {
                    Global.savedata.updateMoney(0, -weaponinfo.rPrice);
                    Global.savedata.buyWeapon(weaponinfo.id);
                    UpdateUiInfo();
                    mainmenu.Notice("购买成功！");
                    updateLockWeapon(weaponinfo.id);
                    // A bought weapon is not auto-equipped, unlike pets and mounts. The equip
                    // window and achievements are refreshed instead.
                    equipwindow.updateEquip();
                    mainmenu.UpdateAchievements();
                    ChangeWeaponDetailBtn();
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    Global.savedata.ShuffleRandomRewardIdToAccountListID();
                }
                else
                {
                    if (GameManager.isLimitCost20 || GameManager.showFightTouchButtons || GameManager.isLimitPay())
                    {
                        mainmenu.Notice("钻石不足！");
                        mainmenu.OpenRechargePanel();
                    }
                    else
                    {
                        mainmenu.OpenSelectRechargePanel(weaponinfo.rPrice, 0, "", () => { mainmenu.CloseSelectRechargePanel(); });
                    }
                }

            }
            else
            {
                if (weaponinfo.unlocklevel > Global.savedata.getLevellimit() && !Global.savedata.GetWeaponUnlock(weaponinfo.id))
                {
                    // Coin-priced weapons unlock for cPrice * 0.001 * 0.25, rounded. This branch
                    // checks account.rmb and debits it through updateMoney's second argument.
                    int tempprice = (int)Math.Round((weaponinfo.cPrice * 0.001f) * 0.25f);
                    unlockWeaponNote.text = "解锁购买条件:通过第" + weaponinfo.unlocklevel + "关，或使用      " + tempprice;
                    if (Global.savedata.account.rmb >= tempprice)
                    {
                        Global.savedata.updateMoney(0, -tempprice);
                        Global.savedata.UnLockWeapon(weaponinfo.id);
                        UpdateUiInfo();
                        updateLockWeapon(weaponinfo.id);
                        ChangeWeaponDetailBtn();
                        mainmenu.Notice("解锁成功！");
                    }
                    else
                    {
                        if (GameManager.isLimitCost20 || GameManager.showFightTouchButtons || GameManager.isLimitPay())
                        {
                            mainmenu.Notice("钻石不足！");
                            mainmenu.OpenRechargePanel();
                        }
                        else
                        {
                            mainmenu.OpenSelectRechargePanel(tempprice, 0, "", () => { mainmenu.CloseSelectRechargePanel(); });
                        }
                    }
                }
                else if (Global.savedata.account.coin >= weaponinfo.cPrice)
                {
                    Global.savedata.updateMoney(-weaponinfo.cPrice, 0);
                    Global.savedata.buyWeapon(weaponinfo.id);
                    UpdateUiInfo();
                    mainmenu.Notice("购买成功！");
                    updateLockWeapon(weaponinfo.id);
                    equipwindow.updateEquip();
                    mainmenu.UpdateAchievements();
                    ChangeWeaponDetailBtn();
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    Global.savedata.ShuffleRandomRewardIdToAccountListID();
                }
                else
                {
                    if (GameManager.isLimitCost20 || GameManager.showFightTouchButtons || GameManager.isLimitPay())
                    {
                        mainmenu.Notice("金币不足！");
                        mainmenu.OpenRechargePanel();
                    }
                    else
                    {
                        mainmenu.OpenSelectRechargePanel(0, weaponinfo.cPrice, "", () => { mainmenu.CloseSelectRechargePanel(); });
                    }
                }
            }
        }
    }

    public void Equip()
    {
        // Equips the selected item when it is not already in use. For weapons, isCanEquipWeapon
        // must allow it; the refusal notice names a limit of three. Roles, pets and mounts are
        // equipped without a limit check.
        if (nowinfotype == UiInfoType.WEAPON)
        {

            if (!Global.savedata.ifUseWeapon(weaponinfo.id))
            {
                if (Global.savedata.isCanEquipWeapon())
                {
                    Global.savedata.useWeapon(weaponinfo.id);
                    UpdateUiInfo();
                    ChangeWeaponDetailBtn();
                    equipwindow.updateEquip();
                }
                else
                {
                    mainmenu.Notice("只能同时装备3件武器！");
                }
            }

        }
        else if (nowinfotype == UiInfoType.ROLE)
        {
            if (!Global.savedata.ifUseRole(roleinfo.id))
            {
                Global.savedata.useRole(roleinfo.id);
                UpdateUiInfo();
                mainmenu.Notice("角色装备成功");
                // After equipping, focus goes to the update button if it is visible. Otherwise the
                // current TV button is deselected and control returns to the role list.
                if (roleUpdateBtn.gameObject.activeSelf)
                {
                    roleUpdateOrEquipControlTv.SetDefultBtn(roleUpdateBtn.GetComponent<TVBtn>());
                    roleUpdateOrEquipControlTv.nowBtn.Choose(true);
                }
                else
                {
                    if (roleUpdateOrEquipControlTv.nowBtn != null)
                    {
                        roleUpdateOrEquipControlTv.nowBtn.Choose(false);
                    }
                    ChangeControlTvToChooseRoles();
                }

            }
        }
        else if (nowinfotype == UiInfoType.PET)
        {
            if (!Global.savedata.ifUsePet(petinfo.id))
            {
                Global.savedata.usePet(petinfo.id);
                UpdateUiInfo();
                mainmenu.Notice("宠物装备成功");
                if (roleUpdateBtn.gameObject.activeSelf)
                {
                    roleUpdateOrEquipControlTv.SetDefultBtn(roleUpdateBtn.GetComponent<TVBtn>());
                    roleUpdateOrEquipControlTv.nowBtn.Choose(true);
                }
                else
                {
                    if (roleUpdateOrEquipControlTv.nowBtn != null)
                    {
                        roleUpdateOrEquipControlTv.nowBtn.Choose(false);
                    }
                    ChangeControlTvToChooseRoles();
                }
            }
        }
        else if (nowinfotype == UiInfoType.MOUNT)
        {
            if (!Global.savedata.ifUseMount(mountinfo.id))
            {
                Global.savedata.useMount(mountinfo.id);
                UpdateUiInfo();
                mainmenu.Notice("坐骑装备成功");
                if (roleUpdateBtn.gameObject.activeSelf)
                {
                    roleUpdateOrEquipControlTv.SetDefultBtn(roleUpdateBtn.GetComponent<TVBtn>());
                    roleUpdateOrEquipControlTv.nowBtn.Choose(true);
                }
                else
                {
                    if (roleUpdateOrEquipControlTv.nowBtn != null)
                    {
                        roleUpdateOrEquipControlTv.nowBtn.Choose(false);
                    }
                    ChangeControlTvToChooseRoles();
                }
            }
        }
    }

    public void DontEquip()
    {

        int useWeaponNumber = Global.savedata.GetEquipWeaponNumber();
        // Unequipping needs more than one equipped weapon. With exactly one equipped, only the
        // notice is shown.
        if (useWeaponNumber > 1)
        {
            Global.savedata.DontUseWeapon(weaponinfo.id);
            UpdateUiInfo();
            equipwindow.updateEquip();
        }
        else
        {
            mainmenu.Notice("请保留一件已装备武器！");
        }
    }

    public void DontEquipByWeaponID(GameObject weaponskelecton)
    {
        int useWeaponNumber = Global.savedata.GetEquipWeaponNumber();
        if (useWeaponNumber > 1)
        {
            // The skeleton object's name carries the weapon id. The name 0 is skipped, and a
            // non-numeric name makes int.Parse throw a FormatException.
            if (weaponskelecton.name != "0")
            {
                int weaponid = int.Parse(weaponskelecton.name);
                Global.savedata.DontUseWeapon(weaponid);
                UpdateUiInfo();
                equipwindow.updateEquip();
            }
        }
        else
        {
            mainmenu.Notice("请保留一件已装备武器！");
        }
    }

    public void BuyBullet()
    {
        if (Global.savedata.getWeapon(weaponinfo.id).id != 0)//已拥有武器
        {
            // Bullet data is re-read from the weapon table. A purchase costs bulletmoney coins and
            // adds bulletcount rounds. Weapons with 1000 or more rounds only log a message.
            weaponInfo wi = Global.foodielocation.getWeaponInfo(weaponinfo.id);
            if (wi.bulletcount < 1000)
            {
                if (Global.savedata.account.coin >= wi.bulletmoney)
                {
                    Global.savedata.updateMoney(-wi.bulletmoney, 0);
                    Global.savedata.buyBullet(weaponinfo.id, wi.bulletcount);
                    UpdateUiInfo();
                    equipwindow.updateEquip();
                    // Refreshes only the matching list entry so it shows the new bullet count.
                    updateChooseWeaponInfo(weaponinfo.id);
                    mainmenu.Notice("子弹购买成功！");
                }
                else
                {
                    mainmenu.Notice("金币不足！");
                    mainmenu.OpenRechargePanel();
                }
            }
            else
            {
                print("无限子弹类武器");
            }

        }
        else
        {
            mainmenu.Notice("请先购买此武器！");
        }
    }

    public void UpdateLevel()
    {
        // Raises one level, charging the cost row cached by the last UpdateUiInfo (roleupdate,
        // petAttupdateinfo or weaponupdate). The panel must therefore have been drawn for the same
        // selection. Gold is charged when costgold is above 0, otherwise costjewel.
        if (nowinfotype == UiInfoType.ROLE)
        {
            if (Global.savedata.getRole(roleinfo.id).level < roleinfo.maxLevel)
            {
                if (roleupdate.costgold > 0)//欧元
                {
                    if (Global.savedata.account.coin >= roleupdate.costgold)
                    {
                        Global.savedata.updateMoney(-roleupdate.costgold, 0);
                        // The role's new level is the save's current level + 1, and UpdateUiInfo
                        // then loads the next cost row.
                        Global.savedata.updateRole(roleinfo.id, Global.savedata.getRole(roleinfo.id).level + 1);
                        mainmenu.Notice("升级成功！");
                        AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                        UpdateUiInfo();
                        mainmenu.UpdateAchievements();
                    }
                    else
                    {
                        if (GameManager.showFightTouchButtons || GameManager.isLimitPay())
                        {
                            mainmenu.Notice("金币不足！");
                            // On a shortfall in touch or limited-pay mode, the level-up panel is
                            // closed before the recharge panel opens.
                            CloseRoleLevelUpPanel();
                            mainmenu.OpenRechargePanel();
                        }
                        else
                        {
                            mainmenu.OpenSelectRechargePanel(0, roleupdate.costgold, "", () => { mainmenu.CloseSelectRechargePanel(); });
                        }
                    }
                }
                else   //钻石
                {
                    if (Global.savedata.account.rmb >= roleupdate.costjewel)
                    {
                        Global.savedata.updateMoney(0, -roleupdate.costjewel);
                        Global.savedata.updateRole(roleinfo.id, Global.savedata.getRole(roleinfo.id).level + 1);
                        mainmenu.Notice("升级成功！");
                        AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                        UpdateUiInfo();
                        mainmenu.UpdateAchievements();
                    }
                    else
                    {
                        if (GameManager.showFightTouchButtons || GameManager.isLimitPay())
                        {
                            mainmenu.Notice("钻石不足！");
                            CloseRoleLevelUpPanel();
                            mainmenu.OpenRechargePanel();
                        }
                        else
                        {
                            mainmenu.OpenSelectRechargePanel(roleupdate.costjewel, 0, "", () => { mainmenu.CloseSelectRechargePanel(); });
                        }
                    }
                }

            }
            else
            {
                mainmenu.Notice("已经升到顶级！");
            }
        }
        else if (nowinfotype == UiInfoType.PET)
        {
            //pet
            if (Global.savedata.getPet(petinfo.id).attlevel < petinfo.maxLevel)
            {
                // The pet charge comes from petAttupdateinfo, the attack-level row set by
                // UpdateUiInfo.
                if (petAttupdateinfo.costgold > 0)//欧元
                {
                    if (Global.savedata.account.coin >= petAttupdateinfo.costgold)
                    {
                        Global.savedata.updateMoney(-petAttupdateinfo.costgold, 0);
                        mainmenu.Notice("升级成功！");
                        AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                        UpdateUiInfo();
                        mainmenu.UpdateAchievements();
                    }
                    else
                    {
                        if (GameManager.showFightTouchButtons || GameManager.isLimitPay())
                        {
                            mainmenu.Notice("金币不足！");
                            CloseRoleLevelUpPanel();
                            mainmenu.OpenRechargePanel();
                        }
                        else
                        {
                            mainmenu.OpenSelectRechargePanel(0, petAttupdateinfo.costgold, "", () => { mainmenu.CloseSelectRechargePanel(); });
                        }
                    }
                }
                else   //钻石
                {
                    if (Global.savedata.account.rmb >= petAttupdateinfo.costjewel)
                    {
                        Global.savedata.updateMoney(0, -petAttupdateinfo.costjewel);
                        mainmenu.Notice("升级成功！");
                        AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                        UpdateUiInfo();
                        mainmenu.UpdateAchievements();
                    }
                    else
                    {
                        if (GameManager.showFightTouchButtons || GameManager.isLimitPay())
                        {
                            mainmenu.Notice("钻石不足！");
                            CloseRoleLevelUpPanel();
                            mainmenu.OpenRechargePanel();
                        }
                        else
                        {
                            mainmenu.OpenSelectRechargePanel(petAttupdateinfo.costjewel, 0, "", () => { mainmenu.CloseSelectRechargePanel(); });
                        }
                    }
                }

            }
            else
            {
                mainmenu.Notice("已经升到顶级！");
            }

        }
        else if (nowinfotype == UiInfoType.WEAPON)
        {
            // Tutorial step 6: the weapon upgrade is free and the level cap is not checked. The
            // step moves to 7 and the pointer hides. The upgrade button's collider is disabled and
            // the close button's enabled, and panel focus resets to the first slot.
            if (Global.savedata.account.leadfoolishid == 6)
            {
                Global.savedata.updateWeapon(weaponinfo.id, Global.savedata.getWeapon(weaponinfo.id).level + 1);
                AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                UpdateUiInfo();
                mainmenu.Notice("升级成功！");
                Global.savedata.SetLeadFoolishID(7);
                upfiger.SetActive(false);
                if (GameManager.showFightTouchButtons)
                {
                    gobackFinger.SetActive(true);
                }
                updateWeaponBtn.GetComponent<BoxCollider>().enabled = false;
                weaponUpCloseBtn.GetComponent<BoxCollider>().enabled = true;
                ControlUITV topTV = weaponupdatepanel.GetComponent<ControlUITV>();
                topTV.setPos(0, 0);
                upnotice.SetActive(false);
                mainmenu.UpdateAchievements();
            }
            else if (Global.savedata.getWeapon(weaponinfo.id).level < weaponinfo.maxlevel)
            {
                // Outside the tutorial, the usual cap check and the gold-or-jewel charge from
                // weaponupdate apply.
                if (weaponupdate.costgold > 0)//欧元
                {
                    if (Global.savedata.account.coin >= weaponupdate.costgold)
                    {
                        Global.savedata.updateMoney(-weaponupdate.costgold, 0);
                        Global.savedata.updateWeapon(weaponinfo.id, Global.savedata.getWeapon(weaponinfo.id).level + 1);
                        mainmenu.Notice("升级成功！");
                        AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                        UpdateUiInfo();
                        mainmenu.UpdateAchievements();
                    }
                    else
                    {
                        if (GameManager.showFightTouchButtons || GameManager.isLimitPay())
                        {
                            mainmenu.Notice("金币不足！");
                            CloseWeaponLevelUpPanel();
                            mainmenu.OpenRechargePanel();
                        }
                        else
                        {
                            mainmenu.OpenSelectRechargePanel(0, weaponupdate.costgold, "", () => { mainmenu.CloseSelectRechargePanel(); });
                        }

                    }
                }
                else   //钻石
                {
                    if (Global.savedata.account.rmb >= weaponupdate.costjewel)
                    {
                        Global.savedata.updateMoney(0, -weaponupdate.costjewel);
                        Global.savedata.updateWeapon(weaponinfo.id, Global.savedata.getWeapon(weaponinfo.id).level + 1);
                        mainmenu.Notice("升级成功！");
                        AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                        UpdateUiInfo();
                        mainmenu.UpdateAchievements();
                    }
                    else
                    {
                        if (GameManager.showFightTouchButtons || GameManager.isLimitPay())
                        {
                            mainmenu.Notice("钻石不足！");
                            CloseWeaponLevelUpPanel();
                            mainmenu.OpenRechargePanel();
                        }
                        else
                        {
                            mainmenu.OpenSelectRechargePanel(weaponupdate.costjewel, 0, "", () => { mainmenu.CloseSelectRechargePanel(); });
                        }
                    }
                }

            }
            else
            {
                mainmenu.Notice("已经升到顶级！");
            }
        }

    }

    public void QuickUpdateLevel()
    {
        if (nowinfotype == UiInfoType.ROLE)
        {
            // Quick upgrade charges the current row's costjewel once and goes straight to
            // maxLevel. A failed check shows a notice and never opens a recharge panel.
            if (Global.savedata.getRole(roleinfo.id).level < roleinfo.maxLevel)
            {
                if (Global.savedata.account.rmb >= roleupdate.costjewel)
                {
                    Global.savedata.updateMoney(0, -roleupdate.costjewel);
                    Global.savedata.updateRole(roleinfo.id, roleinfo.maxLevel);
                    mainmenu.Notice("升级成功！");
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    UpdateUiInfo();
                }
                else
                {
                    mainmenu.Notice("钻石不足！");
                }

            }
        }
        else
        {
            // Every tab other than ROLE takes the weapon branch here.
            if (Global.savedata.getWeapon(weaponinfo.id).level < weaponinfo.maxlevel)
            {
                if (Global.savedata.account.rmb >= weaponupdate.costjewel)
                {
                    Global.savedata.updateMoney(0, -weaponupdate.costjewel);
                    Global.savedata.updateWeapon(weaponinfo.id, weaponinfo.maxlevel);
                    mainmenu.Notice("升级成功！");
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    UpdateUiInfo();
                }
                else
                {
                    mainmenu.Notice("钻石不足！");
                }
            }
        }
    }

    /// <summary>
    /// 更改选中角色状态效果
    /// </summary>
    private void updateChooseRoleState()
    {
        // Enables the choose sprite only on entries whose id matches the active tab's selection.
        // WEAPON and other types change nothing.
        if (nowinfotype == UiInfoType.ROLE)
        {
            foreach (RoleShop r in rolesInit)
            {
                if (r.roleinfo.id != roleinfo.id)
                {
                    r.choose.enabled = false;
                }
                else
                {

                    r.choose.enabled = true;

                }
            }
        }
        else if (nowinfotype == UiInfoType.PET)
        {
            foreach (RoleShop r in rolesInit)
            {
                if (r.petinfo.id != petinfo.id)
                {
                    r.choose.enabled = false;
                }
                else
                {

                    r.choose.enabled = true;

                }
            }
        }
        else if (nowinfotype == UiInfoType.MOUNT)
        {
            foreach (RoleShop r in rolesInit)
            {
                if (r.mountinfo.id != mountinfo.id)
                {
                    r.choose.enabled = false;
                }
                else
                {

                    r.choose.enabled = true;

                }
            }
        }
    }

    private void updateChooseWeaponState()
    {
        // Sets both the choose object and the choose sprite on each weapon entry; only entries
        // matching the selected id show them.
        foreach (WeaponShop r in weaponsInit)
        {
            if (r.weaponinfo.id != weaponinfo.id)
            {
                r.choose.gameObject.SetActive(false);
                r.ShowChooseSprite(false);
            }
            else
            {
                r.choose.gameObject.SetActive(true);
                r.ShowChooseSprite(true);
            }
        }
    }

    private void updateLockWeapon(int id)
    {
        // Stops at the first entry with the given id.
        foreach (WeaponShop r in weaponsInit)
        {
            if (r.weaponinfo.id == id)
            {
                r.CheckLock();
                return;
            }
        }
    }

    private void updateChooseWeaponInfo(int id)
    {
        foreach (WeaponShop r in weaponsInit)
        {
            if (r.weaponinfo.id == id)
            {
                r.UpdateInfo();
                return;
            }
        }
    }

    public void updateshopWeapon()
    {
        // Inactive entries are skipped and keep their old info until a later refresh.
        foreach (WeaponShop r in weaponsInit)
        {
            if (r.gameObject.activeSelf)
            {
                r.UpdateInfo();
            }
        }
    }

    public void OpenRoleLevelUpPanel()
    {
        // Opens the level-up panel for the active tab and hands it remote control. The pet panel
        // also picks its model and fills the per-stat slots. Weapons use OpenWeaponLevelUpPanel
        // instead.
        if (nowinfotype == UiInfoType.ROLE)
        {
            roleupdatepanel.SetActive(true);
            rolename.text = roleinfo.name;
            mainmenu.ChangeTVControl(roleupdatepanel);
        }
        else if (nowinfotype == UiInfoType.PET)
        {
            petupdatepanel.SetActive(true);
            petNameLabel.text = petinfo.name;
            mainmenu.ChangeTVControl(petupdatepanel);
            ShowSelectPet();
            UpdatePetUpInfo();
        }
        else if (nowinfotype == UiInfoType.MOUNT)
        {
            mountUpdatePanel.SetActive(true);
            mountUpNameLabel.text = mountinfo.name;
            mainmenu.ChangeTVControl(mountUpdatePanel);
        }
    }

    public void CloseRoleLevelUpPanel()
    {
        // StopAllCoroutines stops every coroutine on this component, including a pending
        // waitUpdateWeaponSpineAnima. All three level-up panels are closed, so the caller need not
        // know which was open, and focus returns to the detail buttons.
        StopAllCoroutines();
        roleupdatepanel.SetActive(false);
        petupdatepanel.SetActive(false);
        mountUpdatePanel.SetActive(false);
        ChangeRoleDetailTvBtn();
    }


    public void OpenWeaponLevelUpPanel()
    {
        // Hides tutorial overlay 3, loads the selected weapon's skeleton into the level-up view
        // (atlasasset must be at least 1), then takes control.
        leadfoolish_3.SetActive(false);
        weaponupdatepanel.SetActive(true);
        levelupweaponskeletonAnimation.gameObject.SetActive(true);
        levelupweaponskeletonAnimation.skeletonDataAsset = weaponSkeletondataAssets[weaponinfo.atlasasset - 1];
        levelupweaponskeletonAnimation.AnimationName = weaponinfo.region;
        levelupweaponskeletonAnimation.Reset();
        mainmenu.ChangeTVControl(weaponupdatepanel);
    }

    public void CloseWeaponLevelUpPanel()
    {
        // Control returns to mainmenu.lastcontrolTV, and focus then moves to the best visible
        // weapon button.
        weaponupdatepanel.SetActive(false);
        mainmenu.ChangeTVControl(mainmenu.lastcontrolTV.gameObject);
        ChangeWeaponDetailBtn();
    }

    public void OpenWeaponDisplayPanel()
    {
        // Display receives the selected weaponinfo before the panel takes control.
        weapondisplayui.gameObject.SetActive(true);
        weapondisplayui.Display(weaponinfo);
        mainmenu.ChangeTVControl(weapondisplayui.gameObject);

    }

    public void CloseWeaponDisplayPanel()
    {
        // Clear runs before the panel is hidden, and control then returns to
        // mainmenu.lastcontrolTV.
        weapondisplayui.Clear();
        weapondisplayui.gameObject.SetActive(false);
        mainmenu.ChangeTVControl(mainmenu.lastcontrolTV.gameObject);
    }

    public void CloseAndGoMainMenuPanel()
    {
        //返回按钮不跳转
        if (Global.savedata.account.leadfoolishid == 3)
        {
            // At tutorial step 3 the back action does nothing.
            return;
        }

        goBackToMainMenuBtn.SetActive(false);

        // Restores the close button's click target, which CheckLeadFoolish points at this method
        // during step 6, and re-enables the upgrade button before leaving the weapon shop.
        weaponUpCloseBtn.onClick[0].methodName = "CloseWeaponLevelUpPanel";
        updateWeaponBtn.GetComponent<BoxCollider>().enabled = true;
        gobackFinger.SetActive(false);
        upfiger.SetActive(false);
        CloseWeaponLevelUpPanel();
        mainmenu.CloseWeaponShopPanel();
        mainmenu.CheckLeadFoolish();
    }

    /// <summary>
    /// Maps role ids 1–5 to sprite names. Any other id returns a single space, which is also the
    /// blank label value.
    /// </summary>
    private string GetRoleIconName(int id)
    {
        string n = string.Empty;
        switch (id)
        {
            case 1:
                n = "xiaozhu";
                break;
            case 2:
                n = "yang";
                break;
            case 3:
                n = "xiongmao";
                break;
            case 4:
                n = "hou";
                break;
            case 5:
                n = "niu";
                break;
            default:
                n = " ";
                break;
        }
        return n;
    }

    /// <summary>
    /// Only pets 1–3 have icon names; ids 4, 5 and any others return a single space.
    /// </summary>
    private string GetPetIconName(int id)
    {
        string n = string.Empty;
        switch (id)
        {
            case 1:
                n = "pet_pig";
                break;
            case 2:
                n = "pet_chicken";
                break;
            case 3:
                n = "pet_dragon";
                break;
            case 4:
                n = " ";
                break;
            case 5:
                n = " ";
                break;
            default:
                n = " ";
                break;
        }
        return n;
    }

    public void ContinueLeadFoolishToLeveUp()
    {
        // Moves the tutorial to step 6 and shows that step's overlay.
        Global.savedata.SetLeadFoolishID(6);
        CheckLeadFoolish();
    }

    public void CheckLeadFoolish()
    {
        if (mainmenu == null)
        {
            mainmenu = GameObject.Find("MainMenu").GetComponent<MainMenu>();
        }

        // Hides every overlay first, so at most one step overlay is visible. It then opens the
        // overlay for the saved step: 4 for the weapon tab, 6 for the weapon upgrade, 8 for the
        // ship upgrade.
        leadfoolish_2.SetActive(false);
        leadfoolish_3.SetActive(false);
        leadfoolish_4.SetActive(false);
        mainmenu.leadfoolish_0Panel.SetActive(false);
        if (Global.savedata.account.leadfoolishid == 4)
        {
            //小白学习武器分页
            leadfoolish_2.SetActive(true);
            mainmenu.ChangeTVControl(leadfoolish_2);
            leadfoolish_3.SetActive(false);

        }
        else if (Global.savedata.account.leadfoolishid == 6)
        {
            //小白武器升级界面
            leadfoolish_3.SetActive(true);
            // Step 6 points the close button at CloseAndGoMainMenuPanel and disables it until the
            // free upgrade in UpdateLevel enables it again. In touch mode the pointer and the back
            // button are shown too.
            mainmenu.ChangeTVControl(leadfoolish_3);
            if (GameManager.showFightTouchButtons)
            {
                upfiger.SetActive(true);
                goBackToMainMenuBtn.SetActive(true);
            }
            upnotice.SetActive(true);
            leadfoolish_2.SetActive(false);
            weaponUpCloseBtn.onClick[0].methodName = "CloseAndGoMainMenuPanel";
            weaponUpCloseBtn.GetComponent<BoxCollider>().enabled = false;
        }
        else if (Global.savedata.account.leadfoolishid == 8)
        {
            // Step 8 disables the ship overlay's close button, which UpdatePlayerShipInfo enables
            // on its next run, and hides the price of ship row 1.
            leadfoolish_4.SetActive(true);
            leadfoolish_4.transform.FindChild("closeBtn").GetComponent<BoxCollider>().enabled = false;
            shipUpPriceArr[1].gameObject.SetActive(false);
            mainmenu.ChangeTVControl(leadfoolish_4);
            shipLevelUPfinger.SetActive(GameManager.showFightTouchButtons);
        }
        else
        {
            // Any other step restores the close button's normal target.
            goBackToMainMenuBtn.SetActive(false);
            weaponUpCloseBtn.onClick[0].methodName = "CloseWeaponLevelUpPanel";
        }

    }

    /// <summary>
    /// Redraws ship rows from account.shiplevel, a comma-separated list of levels. Index -1 redraws
    /// all rows; 0 and 1 redraw those rows; 3 redraws row 2, which reads list entry 3. Any other
    /// index redraws nothing.
    /// </summary>
    private void UpdatePlayerShipInfo(int index = -1)
    {
        // While the ship overlay is open, any redraw enables its close button and hides its note.
        if (leadfoolish_4.activeSelf)
        {
            leadfoolish_4.transform.FindChild("closeBtn").GetComponent<BoxCollider>().enabled = true;
            leadfoolish_4.transform.FindChild("noteLabel").gameObject.SetActive(false);
        }
        string[] shiplevels = Global.savedata.account.shiplevel.Split(',');
        // Max-level row. A ship row counts as capped when its level equals this level.
        ShipInfo tempinfo2 = Global.foodielocation.getMaxShipInfo();
        if (index == -1 || index == 0)
        {
            bool ismax = false;
            ShipInfo info01 = Global.foodielocation.getShipInfo(int.Parse(shiplevels[0]));
            if (info01.level == tempinfo2.level)
            {
                ismax = true;
            }
            ShipInfo info01Up = new ShipInfo();
            // At the cap, the "next" row is the current row, so the cost split below still has
            // data to parse; the price is hidden anyway.
            if (ismax)
            {
                info01Up = info01;
            }
            else
            {
                info01Up = Global.foodielocation.getShipInfo(info01.level + 1);
            }
            shipLevelLabel[0].text = "Lv " + info01.level;
            shipNextLevelLabel[0].text = ismax ? "Lv MAX" : "Lv " + (info01.level + 1);
            shipLevelMaxObjArr[0].SetActive(ismax);
            playerShipSliderArr[0].SetPlayerShipValue(info01.level, ismax ? 0 : info01Up.level);
            shipCurrentValueArr[0].text = info01.hp + "";
            // cost holds the coin and jewel prices, separated by a comma. 500,0 shows 500 with
            // wx_03; 0,20 shows 20 with xg_zs. The price shown is the cost of reaching the next
            // level.
            string[] tempup01str = info01Up.cost.Split(',');
            if (int.Parse(tempup01str[1]) > 0)
            {
                shipUpPriceArr[0].text = "" + tempup01str[1];
                shipUptypeSpriteArr[0].spriteName = "xg_zs";
            }
            else
            {
                shipUpPriceArr[0].text = "" + tempup01str[0];
                shipUptypeSpriteArr[0].spriteName = "wx_03";
            }
            shipUpPriceArr[0].gameObject.SetActive(!ismax);
        }
        if (index == -1 || index == 1)
        {
            bool ismax = false;
            ShipInfo info02 = Global.foodielocation.getShipInfo(int.Parse(shiplevels[1]));
            if (info02.level == tempinfo2.level)
            {
                ismax = true;
            }
            ShipInfo info02Up = new ShipInfo();
            if (ismax)
            {
                info02Up = info02;
            }
            else
            {
                info02Up = Global.foodielocation.getShipInfo(info02.level + 1);
            }
            shipLevelLabel[1].text = "Lv" + info02.level;
            shipNextLevelLabel[1].text = ismax ? "Lv MAX" : "Lv " + (info02.level + 1);
            shipLevelMaxObjArr[1].SetActive(ismax);
            playerShipSliderArr[1].SetPlayerShipValue(info02.level, ismax ? 0 : info02Up.level);
            shipCurrentValueArr[1].text = info02.att + "";
            string[] tempup01str = info02Up.cost.Split(',');
            if (int.Parse(tempup01str[1]) > 0)
            {
                shipUpPriceArr[1].text = "" + tempup01str[1];
                shipUptypeSpriteArr[1].spriteName = "xg_zs";
            }
            else
            {
                shipUpPriceArr[1].text = "" + tempup01str[0];
                shipUptypeSpriteArr[1].spriteName = "wx_03";
            }
            shipUpPriceArr[1].gameObject.SetActive(!ismax);
        }
        if (index == -1 || index == 3)
        {
            bool ismax = false;
            // Row 2 reads shiplevels[3], so account.shiplevel needs at least four entries.
            ShipInfo info03 = Global.foodielocation.getShipInfo(int.Parse(shiplevels[3]));
            if (info03.level == tempinfo2.level)
            {
                ismax = true;
            }
            ShipInfo info03Up = new ShipInfo();
            if (ismax)
            {
                info03Up = info03;
            }
            else
            {
                info03Up = Global.foodielocation.getShipInfo(info03.level + 1);
            }
            shipLevelLabel[2].text = "Lv " + info03.level;
            shipNextLevelLabel[2].text = ismax ? "Lv MAX" : "Lv " + (info03.level + 1);
            shipLevelMaxObjArr[2].SetActive(ismax);
            playerShipSliderArr[2].SetPlayerShipValue(info03.level, ismax ? 0 : info03Up.level);
            shipCurrentValueArr[2].text = info03.hprecover + "";
            string[] tempup03str = info03Up.cost.Split(',');
            if (int.Parse(tempup03str[1]) > 0)
            {
                shipUpPriceArr[2].text = "" + tempup03str[1];
                shipUptypeSpriteArr[2].spriteName = "xg_zs";
            }
            else
            {
                shipUpPriceArr[2].text = "" + tempup03str[0];
                shipUptypeSpriteArr[2].spriteName = "wx_03";
            }
            shipUpPriceArr[2].gameObject.SetActive(!ismax);
        }
    }
    public void UpdatePlayerShipLevel(GameObject obj)
    {
        // The ship id is the last character of the button name, so UpBtn1 gives 1; only single
        // digits work. The same number is passed to UpdatePlayerShipInfo as the row index.
        int curretnshipid = int.Parse(obj.name[obj.name.Length - 1].ToString());
        int curretnshiplevel = Global.savedata.GetCurretnShipInfo(curretnshipid).level;
        ShipInfo tempinfo = Global.foodielocation.getMaxShipInfo();
        if (curretnshiplevel < tempinfo.level)
        {

            // The price comes from the next level's row, parsed as coin then jewel. Jewel is
            // charged when it is positive, otherwise coin.
            ShipInfo nextshipinfo = Global.foodielocation.getShipInfo(curretnshiplevel + 1);
            string[] tempstr = nextshipinfo.cost.Split(',');
            int priceJewel = int.Parse(tempstr[1]);
            int priceCoin = int.Parse(tempstr[0]);
            if (priceJewel > 0)
            {
                // Tutorial step 8: the upgrade is free and the step moves to 9. The overlay's
                // first upgrade button and free label are disabled, focus resets, and the close
                // pointer shows in touch mode.
                if (Global.savedata.account.leadfoolishid == 8)
                {
                    Global.savedata.SetLeadFoolishID(9);
                    Global.savedata.UpdatePlayerShipLevel(curretnshipid, curretnshiplevel + 1);
                    UpdatePlayerShipInfo(curretnshipid);
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    playerShipCenterback.SetActive(true);
                    mainmenu.Notice("升级成功！");
                    ControlUITV topTV = leadfoolish_4.GetComponent<ControlUITV>();
                    topTV.setPos(0, 0);
                    leadfoolish_4.transform.FindChild("UpBtn1").GetComponent<BoxCollider>().enabled = false;
                    leadfoolish_4.transform.FindChild("freeLabel").gameObject.SetActive(false);
                    shipClosePfinger.SetActive(GameManager.showFightTouchButtons);
                    shipLevelUPfinger.SetActive(false);
                }
                else if (Global.savedata.account.rmb >= priceJewel)
                {

                    Global.savedata.updateMoney(0, -priceJewel);
                    Global.savedata.UpdatePlayerShipLevel(curretnshipid, curretnshiplevel + 1);
                    UpdatePlayerShipInfo(curretnshipid);
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    mainmenu.Notice("升级成功！");
                }
                else
                {
                    mainmenu.OpenSelectRechargePanel(priceJewel, 0, "", () => { mainmenu.CloseSelectRechargePanel(); });
                }
            }
            else
            {
                // Same tutorial handling on the coin-priced side.
                if (Global.savedata.account.leadfoolishid == 8)
                {
                    Global.savedata.SetLeadFoolishID(9);
                    Global.savedata.UpdatePlayerShipLevel(curretnshipid, curretnshiplevel + 1);
                    UpdatePlayerShipInfo(curretnshipid);
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    playerShipCenterback.SetActive(true);
                    mainmenu.Notice("升级成功！");
                    ControlUITV topTV = leadfoolish_4.GetComponent<ControlUITV>();
                    topTV.setPos(0, 0);
                    leadfoolish_4.transform.FindChild("UpBtn1").GetComponent<BoxCollider>().enabled = false;
                    leadfoolish_4.transform.FindChild("freeLabel").gameObject.SetActive(false);
                    shipClosePfinger.SetActive(GameManager.showFightTouchButtons);
                    shipLevelUPfinger.SetActive(false);
                }
                else if (Global.savedata.account.coin >= priceCoin)
                {
                    Global.savedata.updateMoney(-priceCoin, 0);
                    Global.savedata.UpdatePlayerShipLevel(curretnshipid, curretnshiplevel + 1);
                    UpdatePlayerShipInfo(curretnshipid);
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    mainmenu.Notice("升级成功！");
                }
                else
                {
                    mainmenu.OpenSelectRechargePanel(0, priceCoin, "", () => { mainmenu.CloseSelectRechargePanel(); });
                }
            }

        }
        else
        {
            mainmenu.Notice("已经满级啦");
        }
    }


    public void ChangeRoleDetailTvBtn()
    {
        // Moves remote focus after a change on the role tab; touch mode skips this. If the buy
        // button is visible, it gets focus. Otherwise the buy group is deselected and disabled,
        // and the update/equip group takes control: update at (0,0), equip at (0,1), or the role
        // list when neither shows.
        if (GameManager.showFightTouchButtons)
        {
            return;
        }
        if (rolebuyBtn.gameObject.activeSelf)
        {
            mainmenu.ChangeTVControl(rolebuyBtn.gameObject);
        }
        else
        {
            if (rolebuyControlTv.enabled)
            {
                if (rolebuyControlTv.nowBtn != null)
                {
                    rolebuyControlTv.nowBtn.Choose(false);
                }
                rolebuyControlTv.enabled = false;
            }

            mainmenu.ChangeTVControl(UpdateOrEquipControl);
            if (roleUpBtn.gameObject.activeSelf)
            {
                roleUpdateOrEquipControlTv.setPos(0, 0);
            }
            else if (roleEquipBtn.activeSelf)
            {
                roleUpdateOrEquipControlTv.setPos(0, 1);
            }
            else
            {
                ChangeControlTvToChooseRoles();
            }
        }
    }

    public void ChangeWeaponDetailBtn()
    {
        if (GameManager.showFightTouchButtons)
        {
            return;
        }
        // Priority order: unlock, then buy, then the update/equip group with update at (1,0),
        // equip at (1,1) or bullets at (0,1), else the weapon list. Groups left behind are
        // deselected and disabled.
        if (weaponUnlockBtn.gameObject.activeSelf)
        {
            mainmenu.ChangeTVControl(weaponUnlockBtn.gameObject);
        }
        else if (buyBtn.gameObject.activeSelf)
        {
            mainmenu.ChangeTVControl(buyBtn.gameObject);
            if (weaponUnlickControlTv.enabled)
            {
                if (weaponUnlickControlTv.nowBtn != null)
                {
                    weaponUnlickControlTv.nowBtn.Choose(false);
                }
                weaponUnlickControlTv.enabled = false;
            }
        }
        else
        {
            if (weaponbuycontrolTv.enabled)
            {
                if (weaponbuycontrolTv.nowBtn != null)
                {
                    weaponbuycontrolTv.nowBtn.Choose(false);
                }
                weaponbuycontrolTv.enabled = false;
            }

            mainmenu.ChangeTVControl(weaponUpdateOrEquipControl);
            if (UpdateBtn.gameObject.activeSelf)
            {
                weaponUpdateOrEquipControlTv.setPos(1, 0);
            }
            else if (EquipBtn.gameObject.activeSelf)
            {
                weaponUpdateOrEquipControlTv.setPos(1, 1);
            }
            else if (buyBulletBtn.gameObject.activeSelf)
            {
                weaponUpdateOrEquipControlTv.setPos(0, 1);
            }
            else
            {
                ChangeControlTvToChooseWeapons();
            }
        }
    }

    public void ChangeControlTvToChooseRoles()
    {
        mainmenu.ChangeTVControl(mainmenu.RoleList.gameObject);
    }

    public void ChangeControlTvToChooseWeapons()
    {
        mainmenu.ChangeTVControl(mainmenu.WeaponList.gameObject);
    }

    /// <summary>
    /// 升级至MAX时改变角色升级页按钮位置
    /// </summary>
    /// <param name="ismax"></param>
    private void ChangeLevelUpPanelBtn(bool ismax)
    {
        ControlUITV temptv;
        // Acts only while the role or weapon level-up panel is open. At the cap the upgrade button
        // is gone, so focus moves to (0,0); otherwise it moves to (1,0).
        if (nowinfotype == UiInfoType.ROLE && roleupdatepanel.activeSelf)
        {
            temptv = roleupdatepanel.GetComponent<ControlUITV>();
            if (ismax)
            {
                temptv.setPos(0, 0);
            }
            else
            {
                temptv.setPos(1, 0);
            }
        }
        else if (nowinfotype == UiInfoType.WEAPON && weaponupdatepanel.activeSelf)
        {
            temptv = weaponupdatepanel.GetComponent<ControlUITV>();
            if (ismax)
            {
                temptv.setPos(0, 0);
            }
            else
            {
                temptv.setPos(1, 0);
            }
        }
    }

    public void SelectUseWeapon()
    {
        // Selects the first id in account.weapon; tutorial steps up to 6 force weapon 1. The
        // list's default button and scroll position move to that entry before it is clicked.
        string[] useWeapon = Global.savedata.account.weapon.Split(',');
        if (useWeapon.Length > 0)
        {
            int weaponid = int.Parse(useWeapon[0]);
            if (Global.savedata.account.leadfoolishid <= 6)
            {
                weaponid = 1;
            }
            for (int i = 0; i < weaponsInit.Count; i++)
            {
                if (weaponsInit[i].weaponinfo.id == weaponid)
                {
                    ControlUITV tv02 = mainmenu.WeaponList.GetComponent<ControlUITV>();
                    tv02.SetDefultBtn(weaponsInit[i].GetComponent<TVBtn>());
                    tv02.barSlider.value = tv02.targetPos2 = weaponsInit[i].currentValue;
                    weaponsInit[i].OnClick();
                    break;
                }
            }
        }
    }

    public void SelectRoleBtn()
    {

        // The type is set on every entry before any OnDeselect runs, so each deselect already sees
        // the new type.
        for (int i = 0; i < rolesInit.Count; i++)
        {
            rolesInit[i].SetTypeInfo(UiInfoType.ROLE);
        }
        for (int i = 0; i < rolesInit.Count; i++)
        {
            rolesInit[i].OnDeselect();
        }
    }

    public void SelectPetBtn()
    {
        for (int i = 0; i < rolesInit.Count; i++)
        {
            rolesInit[i].SetTypeInfo(UiInfoType.PET);
        }
        for (int i = 0; i < rolesInit.Count; i++)
        {
            rolesInit[i].OnDeselect();
        }
    }

    public void SelectMountBtn()
    {
        for (int i = 0; i < rolesInit.Count; i++)
        {
            rolesInit[i].SetTypeInfo(UiInfoType.MOUNT);
        }
        for (int i = 0; i < rolesInit.Count; i++)
        {
            rolesInit[i].OnDeselect();
        }
    }

    private void ShowSelectPet()
    {
        // Same id-1 rule for the pet models in the upgrade panel.
        for (int i = 0; i < petUpLevelPanelPetAnimationArr.Length; i++)
        {
            if (i == petinfo.id - 1)
            {
                petUpLevelPanelPetAnimationArr[i].gameObject.SetActive(true);
            }
            else
            {
                petUpLevelPanelPetAnimationArr[i].gameObject.SetActive(false);
            }
        }
    }

    private void ShowSelectPetAtRolePanel(int petid)
    {
        // Shows the equipped pet on the role tab. A petid of 0 or out of range hides every pet
        // skeleton.
        for (int i = 0; i < petSkeletons.Length; i++)
        {
            if (i == petid - 1)
            {
                petSkeletons[i].gameObject.SetActive(true);
            }
            else
            {
                petSkeletons[i].gameObject.SetActive(false);
            }
        }
    }

    private void ShowSelectMount(int mountid)
    {
        // Shows the mount at index mountid - 1; 0 or an out-of-range id hides them all.
        for (int i = 0; i < mountsArr.Length; i++)
        {
            if (i == mountid - 1)
            {
                mountsArr[i].gameObject.SetActive(true);
            }
            else
            {
                mountsArr[i].gameObject.SetActive(false);
            }
        }
    }

    public void UpdatePetLevel(GameObject obj)
    {

        PetLevelType type = PetLevelType.NONE;
        // The button's trailing digit picks the stat slot. 0 is attack, 1 interval, 2 the hp bonus
        // (pets 1, 3, 5) or coin bonus (2, 4), 3 crit (3), attack percent (4) or def (5). Unlisted
        // combinations stay NONE.
        int index = int.Parse(obj.name[obj.name.Length - 1].ToString());
        if (index == 0)
        {
            type = PetLevelType.ATTACK;
        }
        else if (index == 1)
        {
            type = PetLevelType.INTERVAL;
        }
        else if (index == 2)
        {
            if (petinfo.id == 1 || petinfo.id == 3 || petinfo.id == 5)
            {
                type = PetLevelType.HPADDPERCENT;
            }
            else if (petinfo.id == 2 || petinfo.id == 4)
            {
                type = PetLevelType.COINADDPERCENT;
            }
        }
        else if (index == 3)
        {
            if (petinfo.id == 3)
            {
                type = PetLevelType.CRITADDPERCENT;
            }
            else if (petinfo.id == 4)
            {
                type = PetLevelType.ATTADDPERCENT;
            }
            else if (petinfo.id == 5)
            {
                type = PetLevelType.DEFADDPERCENT;
            }
        }
        PetUpdate tempinfo = new PetUpdate();
        petBag tempbag = Global.savedata.getPet(petinfo.id);
        switch (type)
        {
            case PetLevelType.NONE:
                break;
            case PetLevelType.ATTACK:
                tempinfo = Global.foodielocation.getPetUpInfo(petinfo.id, tempbag.attlevel);
                break;
            case PetLevelType.INTERVAL:
                tempinfo = Global.foodielocation.getPetUpInfo(petinfo.id, tempbag.intervallevel);
                break;
            case PetLevelType.HPADDPERCENT:
                tempinfo = Global.foodielocation.getPetUpInfo(petinfo.id, tempbag.hplevel);
                break;
            case PetLevelType.CRITADDPERCENT:
                tempinfo = Global.foodielocation.getPetUpInfo(petinfo.id, tempbag.critlevel);
                break;
            case PetLevelType.DEFADDPERCENT:
                tempinfo = Global.foodielocation.getPetUpInfo(petinfo.id, tempbag.deflevel);
                break;
            case PetLevelType.COINADDPERCENT:
                tempinfo = Global.foodielocation.getPetUpInfo(petinfo.id, tempbag.coinlevel);
                break;
            case PetLevelType.ATTADDPERCENT:
                tempinfo = Global.foodielocation.getPetUpInfo(petinfo.id, tempbag.attpercentlevel);
                break;
            default:
                break;
        }
        // The level compared with maxLevel is the table row's level field, not the bag value.
        // Jewel is tried before gold here. Both panels are redrawn even when the purchase went to
        // the recharge panel.
        int nowlevel = tempinfo.level;
        if (nowlevel < petinfo.maxLevel)
        {
            if (tempinfo.costjewel > 0)//钻石
            {
                if (Global.savedata.account.rmb >= tempinfo.costjewel)
                {
                    Global.savedata.updateMoney(0, -tempinfo.costjewel);
                    Global.savedata.updatePet(petinfo.id, (nowlevel + 1), type);
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    mainmenu.Notice("升级成功！");
                }
                else
                {
                    mainmenu.OpenSelectRechargePanel(tempinfo.costjewel, 0, "", () => { mainmenu.CloseSelectRechargePanel(); });
                }
            }
            else if (tempinfo.costgold > 0)
            {
                if (Global.savedata.account.coin >= tempinfo.costgold)
                {
                    Global.savedata.updateMoney(-tempinfo.costgold, 0);
                    Global.savedata.updatePet(petinfo.id, (nowlevel + 1), type);
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    mainmenu.Notice("升级成功！");
                }
                else
                {
                    mainmenu.OpenSelectRechargePanel(0, tempinfo.costgold, "", () => { mainmenu.CloseSelectRechargePanel(); });
                }
            }
            UpdatePetUpInfo();
            UpdateUiInfo();
        }
        else
        {
            mainmenu.Notice("已经满级啦");
        }

    }

    public void UpdateMountLevel(GameObject obj)
    {
        PetLevelType type = PetLevelType.NONE;
        // Trailing digit 0 upgrades the coin bonus and 1 the score bonus; any other digit logs and
        // returns.
        int index = int.Parse(obj.name[obj.name.Length - 1].ToString());
        MountBag mb = Global.savedata.getMount(mountinfo.id);
        MountUpdate tempinfo = new MountUpdate();
        int nowlevel = 0;
        if (index == 0)
        {
            type = PetLevelType.COINADDPERCENT;
            nowlevel = mb.coinLevel;

        }
        else if (index == 1)
        {
            type = PetLevelType.SCOREADDPERCENT;
            nowlevel = mb.scoreLevel;
        }
        else
        {
            print("未知升级类型" + index);
            return;
        }

        if (nowlevel < mountinfo.maxLevel)
        {
            // Gold is tried before jewel, and the new level is written before the money is
            // deducted.
            tempinfo = Global.foodielocation.getMountUpInfo(mountinfo.id, nowlevel);
            if (tempinfo.costgold > 0)//欧元
            {
                if (Global.savedata.account.coin >= tempinfo.costgold)
                {
                    Global.savedata.UpdateMount(mountinfo.id, (nowlevel + 1), type);
                    Global.savedata.updateMoney(-tempinfo.costgold, 0);
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    mainmenu.Notice("升级成功！");
                    UpdateUiInfo();
                }
                else
                {
                    mainmenu.OpenSelectRechargePanel(0, tempinfo.costgold, "", () => { mainmenu.CloseSelectRechargePanel(); });
                }
            }
            else if (tempinfo.costjewel > 0)
            {
                if (Global.savedata.account.rmb >= tempinfo.costjewel)
                {
                    Global.savedata.UpdateMount(mountinfo.id, (nowlevel + 1), type);
                    Global.savedata.updateMoney(0, -tempinfo.costjewel);
                    AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood), transform.position);
                    mainmenu.Notice("升级成功！");
                    UpdateUiInfo();
                }
                else
                {
                    mainmenu.OpenSelectRechargePanel(tempinfo.costjewel, 0, "", () => { mainmenu.CloseSelectRechargePanel(); });
                }
            }
        }
        else
        {
            mainmenu.Notice("已经满级啦");
        }

    }

    private void UpdatePetUpInfo()
    {
        // Fills the four slots of the pet upgrade panel. Rows for all seven stat levels are
        // fetched first, even if the pet uses fewer. Max markers are cleared, then each slot shows
        // its current and next level, or MAX with the price hidden.
        PetUpdate tempinRig = new PetUpdate();
        PetUpdate tempinfo2 = new PetUpdate();
        PetUpdate tempinfo3 = new PetUpdate();
        PetUpdate tempinfo4 = new PetUpdate();
        PetUpdate tempinfo5 = new PetUpdate();
        PetUpdate tempinfo6 = new PetUpdate();
        PetUpdate tempinfo7 = new PetUpdate();
        tempinRig = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).attlevel);
        tempinfo2 = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).intervallevel);
        tempinfo3 = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).hplevel);
        tempinfo4 = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).critlevel);
        tempinfo5 = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).deflevel);
        tempinfo6 = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).coinlevel);
        tempinfo7 = Global.foodielocation.getPetUpInfo(petinfo.id, Global.savedata.getPet(petinfo.id).attpercentlevel);
        for (int i = 0; i < petLevelMaxObjArr.Length; i++)
        {
            petLevelMaxObjArr[i].SetActive(false);
        }
        // Price display prefers jewel: a positive costjewel shows with xg_zs, else a positive
        // costgold shows with wx_03. When both are 0, the previous text stays.
        if (tempinRig.costjewel > 0)
        {
            petupCostArr[0].text = tempinRig.costjewel + "";
            petCostTypeSpriteArr[0].spriteName = "xg_zs";
        }
        else if (tempinRig.costgold > 0)
        {
            petupCostArr[0].text = tempinRig.costgold + "";
            petCostTypeSpriteArr[0].spriteName = "wx_03";
        }
        if (tempinfo2.costjewel > 0)
        {
            petupCostArr[1].text = tempinfo2.costjewel + "";
            petCostTypeSpriteArr[1].spriteName = "xg_zs";
        }
        else if (tempinfo2.costgold > 0)
        {
            petupCostArr[1].text = tempinfo2.costgold + "";
            petCostTypeSpriteArr[1].spriteName = "wx_03";
        }
        int currentlevle = Global.savedata.getPet(petinfo.id).attlevel;
        petCurretLevelLabel[0].text = "Lv" + currentlevle;
        if (currentlevle < petinfo.maxLevel)
        {
            petCurretLevelLabel[0].text = "Lv" + currentlevle;
            petNextLevelLabel[0].text = "Lv" + (currentlevle + 1);
            petupCostArr[0].gameObject.SetActive(true);
        }
        else
        {
            petCurretLevelLabel[0].text = petNextLevelLabel[0].text = "Lv MAX";
            petLevelMaxObjArr[0].SetActive(true);
            petupCostArr[0].gameObject.SetActive(false);
        }
        currentlevle = Global.savedata.getPet(petinfo.id).intervallevel;
        if (currentlevle < petinfo.maxLevel)
        {
            petCurretLevelLabel[1].text = "Lv" + currentlevle;
            petNextLevelLabel[1].text = "Lv" + (currentlevle + 1);
            petupCostArr[1].gameObject.SetActive(true);
        }
        else
        {
            petCurretLevelLabel[1].text = petNextLevelLabel[1].text = "Lv MAX";
            petLevelMaxObjArr[1].SetActive(true);
            petupCostArr[1].gameObject.SetActive(false);
        }


        // Slot 2 holds the hp bonus for pets 1, 3 and 5; slot 3 holds crit for pet 3 and def for
        // pet 5.
        if (petinfo.id == 1 || petinfo.id == 3 || petinfo.id == 5)
        {

            if (tempinfo3.costjewel > 0)
            {
                petupCostArr[2].text = tempinfo3.costjewel + "";
                petCostTypeSpriteArr[2].spriteName = "xg_zs";
            }
            else if (tempinfo3.costgold > 0)
            {
                petupCostArr[2].text = tempinfo3.costgold + "";
                petCostTypeSpriteArr[2].spriteName = "wx_03";
            }

            currentlevle = Global.savedata.getPet(petinfo.id).hplevel;
            if (currentlevle < petinfo.maxLevel)
            {
                petCurretLevelLabel[2].text = "Lv" + currentlevle;
                petNextLevelLabel[2].text = "Lv" + (currentlevle + 1);
                petupCostArr[2].gameObject.SetActive(true);
            }
            else
            {
                petLevelMaxObjArr[2].SetActive(true);
                petCurretLevelLabel[2].text = petNextLevelLabel[2].text = "Lv MAX";
                petupCostArr[2].gameObject.SetActive(false);
            }

            // Pet 1 has no slot 3, so its texts are blanked and its price hidden.
            if (petinfo.id == 1)
            {
                petupCostArr[3].text = petCurretLevelLabel[3].text = petNextLevelLabel[3].text = " ";
                petupCostArr[3].gameObject.SetActive(false);
            }
            if (petinfo.id == 3)
            {
                currentlevle = Global.savedata.getPet(petinfo.id).critlevel;
                if (currentlevle < petinfo.maxLevel)
                {
                    petCurretLevelLabel[3].text = "Lv" + currentlevle;
                    petNextLevelLabel[3].text = "Lv" + (currentlevle + 1);
                    petupCostArr[3].gameObject.SetActive(true);
                }
                else
                {
                    petLevelMaxObjArr[3].SetActive(true);
                    petCurretLevelLabel[3].text = petNextLevelLabel[3].text = "Lv MAX";
                    petupCostArr[3].gameObject.SetActive(false);
                }

                if (tempinfo4.costjewel > 0)
                {
                    petupCostArr[3].text = tempinfo4.costjewel + "";
                    petCostTypeSpriteArr[3].spriteName = "xg_zs";
                }
                else if (tempinfo4.costgold > 0)
                {
                    petupCostArr[3].text = tempinfo4.costgold + "";
                    petCostTypeSpriteArr[3].spriteName = "wx_03";
                }
            }
            else if (petinfo.id == 5)
            {
                currentlevle = Global.savedata.getPet(petinfo.id).deflevel;
                if (currentlevle < petinfo.maxLevel)
                {
                    petCurretLevelLabel[3].text = "Lv" + currentlevle;
                    petNextLevelLabel[3].text = "Lv" + (currentlevle + 1);
                    petupCostArr[3].gameObject.SetActive(true);
                }
                else
                {
                    petCurretLevelLabel[3].text = petNextLevelLabel[3].text = "Lv MAX";
                    petupCostArr[3].gameObject.SetActive(false);
                    petLevelMaxObjArr[3].SetActive(true);
                }
                if (tempinfo5.costjewel > 0)
                {
                    petupCostArr[3].text = tempinfo5.costjewel + "";
                    petCostTypeSpriteArr[3].spriteName = "xg_zs";
                }
                else if (tempinfo5.costgold > 0)
                {
                    petupCostArr[3].text = tempinfo5.costgold + "";
                    petCostTypeSpriteArr[3].spriteName = "wx_03";
                }
            }
        }
        else if (petinfo.id == 2 || petinfo.id == 4)
        {
            // Slot 2 holds the coin bonus for pets 2 and 4; slot 3 holds attack percent for pet 4
            // and is blanked for pet 2.
            currentlevle = Global.savedata.getPet(petinfo.id).coinlevel;
            if (tempinfo6.costjewel > 0)
            {
                petupCostArr[2].text = tempinfo6.costjewel + "";
                petCostTypeSpriteArr[2].spriteName = "xg_zs";
            }
            else if (tempinfo6.costgold > 0)
            {
                petupCostArr[2].text = tempinfo6.costgold + "";
                petCostTypeSpriteArr[2].spriteName = "wx_03";
            }
            if (currentlevle < petinfo.maxLevel)
            {
                petCurretLevelLabel[2].text = "Lv" + currentlevle;
                petNextLevelLabel[2].text = "Lv" + (currentlevle + 1);
                petupCostArr[2].gameObject.SetActive(true);
            }
            else
            {
                petCurretLevelLabel[2].text = petNextLevelLabel[2].text = "Lv MAX";
                petupCostArr[2].gameObject.SetActive(false);
                petLevelMaxObjArr[2].SetActive(true);
            }
            if (petinfo.id == 4)
            {
                currentlevle = Global.savedata.getPet(petinfo.id).attpercentlevel;
                if (currentlevle < petinfo.maxLevel)
                {
                    petCurretLevelLabel[3].text = "Lv" + currentlevle;
                    petNextLevelLabel[3].text = "Lv" + (currentlevle + 1);
                    petupCostArr[3].gameObject.SetActive(true);
                }
                else
                {
                    petCurretLevelLabel[3].text = petNextLevelLabel[3].text = "Lv MAX";
                    petupCostArr[3].gameObject.SetActive(false);
                    petLevelMaxObjArr[3].SetActive(true);
                }
                if (tempinfo7.costjewel > 0)
                {
                    petupCostArr[3].text = tempinfo7.costjewel + "";
                    petCostTypeSpriteArr[3].spriteName = "xg_zs";
                }
                else if (tempinfo7.costgold > 0)
                {
                    petupCostArr[3].text = tempinfo7.costgold + "";
                    petCostTypeSpriteArr[3].spriteName = "wx_03";
                }
            }
            else
            {
                petCurretLevelLabel[3].text = petNextLevelLabel[3].text = "  ";
                petupCostArr[3].gameObject.SetActive(false);
            }
        }
    }

    IEnumerator waitUpdateWeaponSpineAnima()
    {
        // Waits 0.1 seconds, then refreshes the active weapon entries.
        yield return new WaitForSeconds(0.1f);
        updateshopWeapon();

    }

    public void ShowTopLeftBackObj()
    {
        // The back object appears only when touch fight buttons are off.
        if (!GameManager.showFightTouchButtons)
        {
            topLeftBtnBackObj.SetActive(true);
        }
    }

    public void HideTopLeftBackObj()
    {
        topLeftBtnBackObj.SetActive(false);
    }

    public void BuySheep()
    {
        // In GameManager.testMode the role is granted and equipped without payment. Achievements,
        // the panel and focus are then refreshed through mainmenu.shopmanager, and reward ids are
        // shuffled. Outside test mode, rechargeui.BuySheep handles the purchase.
        if (GameManager.testMode)
        {
            Global.savedata.buyRole(roleinfo.id);
            Global.savedata.useRole(roleinfo.id);
            print("buyrole" + Global.savedata.account.role);

            //右侧成就更新
            if (mainmenu != null)
            {
                mainmenu.UpdateAchievements();
            }
            Debug.Log("购买英雄名" + roleinfo.name);
            mainmenu.shopmanager.UpdateUiInfo();
            mainmenu.shopmanager.ChangeRoleDetailTvBtn();
            Global.savedata.ShuffleRandomRewardIdToAccountListID();
        }
        else
        {
            rechargeui.BuySheep(roleinfo);
        }
    }

    public void BuyPanda()
    {
        // Same test-mode grant as BuySheep; outside test mode, rechargeui.BuyPanda handles the
        // purchase.
        if (GameManager.testMode)
        {
            Global.savedata.buyRole(roleinfo.id);
            Global.savedata.useRole(roleinfo.id);
            print("buyrole" + Global.savedata.account.role);

            //右侧成就更新
            if (mainmenu != null)
            {
                mainmenu.UpdateAchievements();
            }
            Debug.Log("购买英雄名" + roleinfo.name);
            mainmenu.shopmanager.UpdateUiInfo();
            mainmenu.shopmanager.ChangeRoleDetailTvBtn();
            Global.savedata.ShuffleRandomRewardIdToAccountListID();
        }
        else
        {
            rechargeui.BuyPanda(roleinfo);
        }
    }

    public void BuyMonkey()
    {
        // Same test-mode grant as BuySheep; outside test mode, rechargeui.BuyMonkey handles the
        // purchase.
        if (GameManager.testMode)
        {
            Global.savedata.buyRole(roleinfo.id);
            Global.savedata.useRole(roleinfo.id);
            print("buyrole" + Global.savedata.account.role);

            //右侧成就更新
            if (mainmenu != null)
            {
                mainmenu.UpdateAchievements();
            }
            Debug.Log("购买英雄名" + roleinfo.name);
            mainmenu.shopmanager.UpdateUiInfo();
            mainmenu.shopmanager.ChangeRoleDetailTvBtn();
            Global.savedata.ShuffleRandomRewardIdToAccountListID();
        }
        else
        {
            rechargeui.BuyMonkey(roleinfo);
        }
    }

    public void BuyBull()
    {
        // Same test-mode grant as BuySheep; outside test mode, rechargeui.BuyBull handles the
        // purchase.
        if (GameManager.testMode)
        {
            Global.savedata.buyRole(roleinfo.id);
            Global.savedata.useRole(roleinfo.id);
            print("buyrole" + Global.savedata.account.role);

            //右侧成就更新
            if (mainmenu != null)
            {
                mainmenu.UpdateAchievements();
            }
            Debug.Log("购买英雄名" + roleinfo.name);
            mainmenu.shopmanager.UpdateUiInfo();
            mainmenu.shopmanager.ChangeRoleDetailTvBtn();
            Global.savedata.ShuffleRandomRewardIdToAccountListID();
        }
        else
        {
            rechargeui.BuyBull(roleinfo);
        }
    }
}
