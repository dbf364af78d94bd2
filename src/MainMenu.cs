/*
 * Runs the game's main menu scene. It builds the role, weapon, achievement and daily-mission lists
 * from the loaded game data and moves remote or controller focus between panels. It also starts
 * each play mode by setting static GameManager fields and then loading a scene. Focus passes
 * through ChangeTVControl, which enables one ControlUITV at a time and keeps the previous one in
 * lastcontrolTV, so close handlers can step back one level. Awake builds the lists and reopens the
 * panel named by GameManager.backtype, and Start resets backtype to NONE. Network requests add
 * keys to StartMenu.startLoading and remove them in callbacks, and coroutines poll that list until
 * it is empty. A card lucky-draw at the end shuffles reward ids from the save data and draws them
 * by weight.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;
using System;

/// <summary>
/// Meant to sit on a GameObject that also carries a ControlUITV. Awake takes that controller as the
/// root focus, and ChangeTVControl(gameObject) returns focus to it and sets atMainPanel to true.
/// </summary>
public class MainMenu : MonoBehaviour
{
	/// <summary>
	/// 商店
	/// </summary>
	public ShopManager shopmanager;
	/// <summary>
	/// 背景音乐
	/// </summary>
	public AudioClip music;

	/// <summary>
	/// Level buttons in order. Start sets GameManager.maxLevel to their count, and lockBtns locks
	/// the ones whose level is above the saved level limit.
	/// </summary>
	public levelButton[] levelBtns;

	/// <summary>
	/// Prefab for one role entry, cloned once per role into RoleList by InitRoleList.
	/// InitWeaponList also reads this prefab's rotation when it clones weapon entries.
	/// </summary>
	public GameObject RoleShop;

	/// <summary>
	/// Prefab for one weapon entry. When it is not assigned, InitWeaponList creates no weapon
	/// entries.
	/// </summary>
	public GameObject WeaponShop;

	/// <summary>
	/// Prefab for one achievement entry. InitDailyMissionList also reads its rotation when it
	/// clones mission entries.
	/// </summary>
	public GameObject AchieveObj;

	/// <summary>
	/// Prefab for one daily-mission entry. When it is not assigned, the mission list stays empty,
	/// but its controller is still sized for the filtered mission count.
	/// </summary>
	public GameObject MissionObj;

	/// <summary>
	/// Parent of the role entries. Its ControlUITV button array is rebuilt by InitRoleList as one
	/// row with one cell per role.
	/// </summary>
	public Transform RoleList;

	/// <summary>
	/// Parent of the weapon entries. Its ControlUITV and UIGrid are used by InitWeaponList, and
	/// OpenWeaponShopPanel activates it.
	/// </summary>
	public Transform WeaponList;

	/// <summary>
	/// Parent of the achievement entries. Its ControlUITV is kept in achieControl, and its UIPanel
	/// sorting order is raised and lowered with the achievement panel.
	/// </summary>
	public Transform AchieveList;

	/// <summary>
	/// Parent of the daily-mission entries. Its ControlUITV is kept in missionControlTV.
	/// </summary>
	public Transform MissionList;

	/// <summary>
	/// 大章节选择面板
	/// </summary>
	public GameObject chooseChapterpanel;
	/// <summary>
	/// 章节选择面板
	/// </summary>
	public GameObject ChooselevelPanel;
	/// <summary>
	/// 无限挑战选择面板
	/// </summary>
	public GameObject ChallengePanel;
	/// <summary>
	/// 大章节选择按钮
	/// </summary>
	public ChapterBtn[] chapterbtnArr;
	/// <summary>
	/// 大关卡
	/// </summary>
	public GameObject[] biglevels;

	/// <summary>
	/// 每日奖励界面
	/// </summary>
	public GameObject dailyRewardPanel;

	/// <summary>
	/// 退出游戏界面
	/// </summary>
	public GameObject quitGamePanel;
	/// <summary>
	/// 单人准备界面
	/// </summary>
	public GameObject readyPanel;
	/// <summary>
	/// 无限挑战准备界面
	/// </summary>
	public GameObject infinitereadyPanel;
	/// <summary>
	/// 无限挑战双人模式准备界面
	/// </summary>
	public GameObject infinitereadyPanel2p;
	/// <summary>
	/// 每日任务面板
	/// </summary>
	public GameObject readymissionsPanel;
	/// <summary>
	/// 关卡准备面板使用武器
	/// </summary>
	public GameObject readyWeaponPanel;
	/// <summary>
	/// 武器条滑块数组
	/// </summary>
	public SliderShowEffectUI[] weaponsliders;
	/// <summary>
	/// PVP自己的分数
	/// </summary>
	public UILabel pvpMyScoreLabel;
	/// <summary>
	/// PVP敌人的分数
	/// </summary>
	public UILabel pvpRobotScoreLabel;
	/// <summary>
	/// 精英模式下角色动画数组
	/// </summary>
	public SkeletonAnimation[] rolesSkeletondataArr;
	/// <summary>
	/// PVP模式下自己的动画显示
	/// </summary>
	public SkeletonAnimation pvpmyselfSpineAnima;
	/// <summary>
	/// PVP模式下对方的动画显示
	/// </summary>
	public SkeletonAnimation pvpRobotSpineAnima;

	/// <summary>
	/// PVP准备面板的场景
	/// </summary>
	public GameObject[] pvpPanelMapArr;
	/// <summary>
	/// 关卡准备面板角色导购spine动画面板
	/// </summary>
	public GameObject buyRoleBtnInReadyPanel;
	/// <summary>
	/// 单人准备界面货币类型显示图片
	/// </summary>
	public UISprite priceTypeSprite;
	/// <summary>
	/// 单人准备界面使用武器的价格
	/// </summary>
	public UILabel priceWeaponLabel;
	/// <summary>
	/// 准备界面导购
	/// </summary>
	public ControlUITV controlTVInReadyPanel;
	/// <summary>
	/// 武器商店界面
	/// </summary>
	public ShopManager weaponShopPanel;
	/// <summary>
	/// 玩家战舰界面
	/// </summary>
	public GameObject playerShipPanel;
	/// <summary>
	/// 成就界面
	/// </summary>
	public GameObject AchievementPanel;
	/// <summary>
	/// 成就界面滚动条
	/// </summary>
	public GameObject AchievementPanelScrollBar;
	/// <summary>
	/// 成就或每日任务的导购面板
	/// </summary>
	public GameObject showTVControlPanel_achieve;
	/// <summary>
	/// 成就管理控制
	/// </summary>
	ControlUITV achieControl;
	/// <summary>
	/// 任务管理控制
	/// </summary>
	ControlUITV missionControlTV;
	/// <summary>
	/// 武器列表
	/// </summary>
	ControlUITV weaponListControlTV;
	/// <summary>
	/// 角色列表
	/// </summary>
	ControlUITV roleListControlTV;
	/// <summary>
	/// 武器条数组
	/// </summary>
	List<WeaponShop> weaponsInit = new List<WeaponShop>();
	/// <summary>
	/// 角色条数组
	/// </summary>
	List<RoleShop> rolesInit = new List<RoleShop>();
	/// <summary>
	/// 成就集合
	/// </summary>
	List<AchievementUI> achievements = new List<AchievementUI>();
	/// <summary>
	/// 任务集合
	/// </summary>
	List<MissionUI> missions = new List<MissionUI>();
	/// <summary>
	/// 成就面板的Toggle默认选择按钮
	/// </summary>
	public UIToggle achieveDefault;
	/// <summary>
	/// 是否产生成就的红点提示
	/// </summary>
	bool showred = false;
	/// <summary>
	/// 背景音乐GameObject
	/// </summary>
	public GameObject musicObj;

	/// <summary>
	/// Title of the single-level ready panel, set by OpenReadyPanel from the level number.
	/// </summary>
	public UILabel levelLabel;

	/// <summary>
	/// 第二个任务描述
	/// </summary>
	public UILabel mission2note;
	/// <summary>
	/// 第三个任务描述
	/// </summary>
	public UILabel mission3note;
	/// <summary>
	/// 无限挑战次数记录
	/// </summary>
	public UILabel infiniteCount;
	/// <summary>
	/// 无限挑战2P次数记录
	/// </summary>
	public UILabel infiniteCount2p;
	/// <summary>
	/// PVP次数记录
	/// </summary>
	public UILabel pvpnetCount;
	/// <summary>
	/// 任务Tween面板
	/// </summary>
	public UISprite prompt;
	/// <summary>
	/// 通关关卡
	/// </summary>
	public int limit;
	/// <summary>
	/// 挑战 关卡
	/// </summary>
	public int challengelimit;
	/// <summary>
	/// 提示物体预制体
	/// </summary>
	GameObject noticeObj;
	/// <summary>
	/// 道具提示物体预制体
	/// </summary>
	GameObject noticeitemObj;
	/// <summary>
	/// 提示列表
	/// </summary>
	List<TweenPosition> initnotice = new List<TweenPosition>();
	/// <summary>
	/// 提示
	/// </summary>
	public TweenScale tween03;
	/// <summary>
	/// 主界面与游戏界面的切换Action
	/// </summary>
	public TweenScale tween02;
	/// <summary>
	/// 难度选择界面的控制
	/// </summary>
	public ControlUITV controlTV;
	/// <summary>
	/// 上一次的控制
	/// </summary>
	public ControlUITV lastcontrolTV;
	/// <summary>
	/// 星星
	/// </summary>
	public UISprite[] levelstars;
	/// <summary>
	/// 是否在主面板
	/// </summary>
	bool atMainPanel;
	/// <summary>
	/// 武器Spine
	/// </summary>
	public SkeletonAnimation weaponskeletonAnimation;
	/// <summary>
	/// 武器名称
	/// </summary>
	public UILabel weaponNameLabel;
	/// <summary>
	/// 当前武器Id
	/// </summary>
	int currentWeaponID;
	/// <summary>
	/// 激活码Panel
	/// </summary>
	public GameObject CdkeyPanel;
	/// <summary>
	/// 激活码提交输入框
	/// </summary>
	public UIInput cdkeyInput;
	/// <summary>
	/// 激活码提交后的反馈消息
	/// </summary>
	public UILabel callbacknoteLabel;
	/// <summary>
	/// 玩家排行榜面板
	/// </summary>
	public GameObject playersSortPanel;
	/// <summary>
	/// 返回按钮
	/// </summary>
	public GameObject BtnGoBack;
	/// <summary>
	/// 玩家排行榜滚动条
	/// </summary>
	public UISlider sortpanelScrollbar;
	/// <summary>
	/// 玩家排行榜滚动速度
	/// </summary>
	private float sortpanelSpeed = 1f;
	/// <summary>
	/// 闯关
	/// </summary>
	public Transform singleSortGrid;
	/// <summary>
	/// 天梯
	/// </summary>
	public Transform tianTiSortGrid;
	/// <summary>
	/// 下箭头
	/// </summary>
	public GameObject sortDownjiantou;
	/// <summary>
	/// 上箭头
	/// </summary>
	public GameObject sortUpjiantou;
	/// <summary>
	/// 玩家排名预制体
	/// </summary>
	public GameObject playerSortPrefab;
	/// <summary>
	/// 排行榜面板Position Tween
	/// </summary>
	public TweenPosition sortPanelTweenPosition;
	/// <summary>
	/// 礼包按钮
	/// </summary>
	public GameObject giftBtn;
	/// <summary>
	/// True while the ranking panel is open. Update then lets up and down input move
	/// sortpanelScrollbar.
	/// </summary>
	private bool atSortPanel;
	/// <summary>
	/// 玩家天梯排名界面
	/// </summary>
	public playerSortUI pvpMySelfSortUI;
	/// <summary>
	/// 玩家闯关排名界面
	/// </summary>
	public playerSortUI singleMyselfSortUI;
	/// <summary>
	/// PVP总界面
	/// </summary>
	public GameObject pvpChoosePanel;
	/// <summary>
	/// PVP准备界面
	/// </summary>
	public GameObject pvpReadyPanel;
	/// <summary>
	/// PVP创建姓名界面
	/// </summary>
	public GameObject creatNamePanel;
	/// <summary>
	/// PVP主界面玩家头像
	/// </summary>
	public GameObject p1Sprite;
	/// <summary>
	/// PVP主界面机器人头像
	/// </summary>
	public GameObject p2Sprtie;
	/// <summary>
	/// PVP界面的头像图片
	/// </summary>
	public UISprite pvpHeadIcon;
	/// <summary>
	/// PVP 自己头像
	/// </summary>
	public UISprite HeadIconMySelf;
	/// <summary>
	/// PVP 机器人头像
	/// </summary>
	public UISprite HeadIconRobot;
	/// <summary>
	/// 昵称输入框
	/// </summary>
	public UIInput userNameInput;
	/// <summary>
	/// 昵称创建回调消息
	/// </summary>
	public UILabel limitMessageLabel;
	/// <summary>
	/// 充值面板
	/// </summary>
	public GameObject enterRechargePanel;

	/// <summary>
	/// Rewritten every frame by Update: it shows the network PVP rank when the save has a change
	/// record for game id 3 and the rank is positive, and otherwise shows the not-ranked text.
	/// </summary>
	public UILabel mySortLabel;

	/// <summary>
	/// These badges are turned on and off by UpdateAchievements from the counts of claimable
	/// achievements and missions.
	/// </summary>
	public UILabel achievementFinishLabel;
	public UILabel achievementFinish;
	public UILabel missionFinishLabel;

	/// <summary>
	/// Matchmaking status text, switched between searching and matched by LookingForRobotPlayer.
	/// </summary>
	public UILabel pvpMateState;

	/// <summary>
	/// Shared top-up prompt. OpenSelectRechargePanel fills its RechargeUI with prices, a note and a
	/// callback before it opens.
	/// </summary>
	public GameObject SelectRechargePanel;
	/// <summary>
	/// 活动介绍面板
	/// </summary>
	public GameObject activePanel;
	/// <summary>
	/// 输入激活码购买大礼包面板
	/// </summary>
	public GameObject enterBuyGiftPanel;

	/// <summary>
	/// OpenActivePanel shows exactly one of these two price labels, chosen by the payment-limit
	/// flags and the touch-button flag.
	/// </summary>
	public GameObject TvxianjiaLabelObj;
	public GameObject PhonexianjiaLabelObj;

	/// <summary>
	/// Slides the activity panel. GiftPanelMoveToRight plays it forward and GiftPanelMoveToLeft
	/// plays it in reverse.
	/// </summary>
	public TweenPosition activePanelTweenposition;

	public UILabel rulespriceLabel;
	/// <summary>
	/// 购买礼包触发标志
	/// </summary>
	private string buyGiftType = string.Empty;
	/// <summary>
	/// 礼包价格显示
	/// </summary>
	public UILabel giftshowBuyMessageLabelbel;

	/// <summary>
	/// OpenActivePanel clears both notes, together with the gift price label.
	/// </summary>
	public UILabel buyAllRoleNote;
	public UILabel buyBigGiftNote;

	/// <summary>
	/// Set to true by LookingForRobotPlayer once an opponent has been shown. While it is true,
	/// ClosePVPReadyPanel does nothing, and the coroutine enters the game only if it is still true
	/// after its last wait.
	/// </summary>
	bool pvpNetReadyOk;

	/// <summary>
	/// Public gate read by CloseSelectRechargePanel. While it is false, the top-up prompt stays
	/// open.
	/// </summary>
	public bool canCloseSelectRechargePanel = true;

	/// <summary>
	/// 是否可以发起支付
	/// </summary>
	private bool canRecharge = true;

	/// <summary>
	/// Tutorial overlays. CheckLeadFoolish hides all nine, then opens at most one of them based on
	/// account.leadfoolishid.
	/// </summary>
	public GameObject leadfoolish_0Panel;
	public GameObject leadfoolish_1Panel;
	public GameObject leadfoolish_2Panel;
	public GameObject leadfoolish_3Panel;
	public GameObject leadfoolish_4Panel;
	public GameObject leadfoolish_5Panel;
	public GameObject leadfoolish_6Panel;
	public GameObject leadfoolish_7Panel;
	public GameObject leadfoolish_8Panel;

	/// <summary>
	/// Label of the music toggle button. UpdateMusicBtnState sets its text from the current music
	/// state.
	/// </summary>
	public UILabel opencloseMusic;
	/// <summary>
	/// Set inside the account-binding callback. Update then saves uidaccountName under the
	/// UserIDNEW PlayerPrefs key and clears the flag, so the write happens in the frame loop and
	/// not in the callback.
	/// </summary>
	bool isUserIDNEW;
	/// <summary>
	/// UID returned by the last successful login in BindingAccount. CheckUserByAccountName checks
	/// it, and it is saved once binding succeeds.
	/// </summary>
	string uidaccountName;
	/// <summary>
	/// 无限挑战1P排名
	/// </summary>
	public UILabel infinite1pSort;
	/// <summary>
	/// 无限挑战2P排名
	/// </summary>
	public UILabel infinite2pSort;
	/// <summary>
	/// PVP界面排行榜提示
	/// </summary>
	public UILabel pvpScoreLabel;
	/// <summary>
	/// PVP我的排名
	/// </summary>
	public UILabel pvpSortLabel;
	/// <summary>
	/// PVP界面昵称
	/// </summary>
	public UILabel nickNameLabel;
	/// <summary>
	/// PVP界面机器人昵称
	/// </summary>
	public UILabel robotNameLabel;
	/// <summary>
	/// PVP界面胜利和失败
	/// </summary>
	public GameObject pvpVObj;
	/// <summary>
	/// Shown together with pvpVObj when an opponent is found. OpenNetPVPReadyPanel hides both.
	/// </summary>
	public GameObject pvpSObj;

	/// <summary>
	/// 玩家Sort信息
	/// </summary>
	public Dictionary<int, RankSortGrid> pvpRank = new Dictionary<int, RankSortGrid>();
	/// <summary>
	/// Like pvpRank, these rows are keyed by position 0..n-1. After GetRankByIDInfo or
	/// GetPlayersRankInfoFromDB, the highest key holds the player's own row, and InitPlayersSort
	/// takes that row out for the fixed own-rank widget.
	/// </summary>
	public Dictionary<int, RankSortGrid> singleRank = new Dictionary<int, RankSortGrid>();

	/// <summary>
	/// 排行榜加载界面
	/// </summary>
	public GameObject rankPanelLoading;
	/// <summary>
	/// 刷新排行榜界面
	/// </summary>
	public GameObject refreshRankPanel;
	/// <summary>
	/// 每日签到奖励界面
	/// </summary>
	public DailyRewardUI[] dailyrewardArr;
	/// <summary>
	/// 是否在排行榜界面
	/// </summary>
	private bool isAtRankPanel;

	/// <summary>
	/// Lock overlays. CheckLockBtn hides the challenge lock at level limit 11 and the PVP lock at
	/// level limit 16.
	/// </summary>
	public GameObject chalelengeLock;
	public GameObject pvpLock;

	public GameObject LuckyDrawPanel;
	//卡片
	public GameObject cardGrid;
	/// <summary>
	/// Focus controller of cardGrid, fetched once by InitCards. StarRotationCards clears its
	/// highlight before the cards animate.
	/// </summary>
	ControlUITV cardsControlTV;
	/// <summary>
	/// Card components in cardGrid child order, filled once by InitCards. Card i receives
	/// randomRewardList[i] wherever rewards are dealt.
	/// </summary>
	public List<CardUI> cardsList = new List<CardUI>();

	public GameObject shop;
	public GameObject equipWindow;
	public GameObject weaponInfoObj;

	//充值界面
	public RechargeUI rechargeui;

	/// <summary>
	/// Awake sends OnClick to these buttons to reopen a shop section after the player returns from
	/// another scene.
	/// </summary>
	public GameObject weaponShopBtn;
	public GameObject rechargeBtn;
	public GameObject playershipBtn;
	public GameObject roleBtn;

	/// <summary>
	/// 是否可以洗牌
	/// </summary>
	bool canRefreshCards;

	/// <summary>
	/// Lucky-draw hint texts, picked by index: 0 before a round starts, 2 while cards are being
	/// chosen, and 3 while the shuffle button is highlighted.
	/// </summary>
	private string[] noteArr = new string[]{"看好了想要的物品后，请按下开始按钮，按下按钮后，物品的位置会随机变动。",
		"按下开始按钮后将重新洗牌","请抽取2张卡片","洗牌将重新随机卡片内容。"};
	/// <summary>
	/// Reward pool of the current draw. GetRandomRewardByWeight removes every reward it returns, so
	/// once a round ends the entries left are the ones SetLastNotClickCardValue reveals on the
	/// untaken cards.
	/// </summary>
	List<RandomReward> randomRewardList = new List<RandomReward>();

	/// <summary>
	/// Cards taken in the current round. StarRotationCards and ChangeTvControlToStartBtn reset it,
	/// and RefreshState compares it with limittakeCount.
	/// </summary>
	[HideInInspector]
	public int takeCardConut;

	/// <summary>
	/// Cards the player may take per round. When takeCardConut reaches it, RefreshState ends the
	/// round.
	/// </summary>
	public int limittakeCount = 2;

	/// <summary>
	/// The start and shuffle buttons. UpdateBtnState turns their colliders and tint on or off
	/// together.
	/// </summary>
	public UIButton startBtn;
	public UIButton shuffleBtn;

	public AudioClip xipaiSound;
	public AudioClip xipai2Sound;
	public AudioClip xipai3Sound;
	public AudioClip overTakecardSound;
	public AudioClip celebrateSound;

	/// <summary>
	/// True when the day's free draw is still available, as worked out by CheckFreeLucky.
	/// StartLuckyDrawGameBtn and CostPay read it.
	/// </summary>
	private bool isFreePlay;
	/// <summary>
	/// True when the day's free shuffle is still available, as worked out by CheckFreeShuffle and
	/// read by ShuffleBtn.
	/// </summary>
	private bool isFreeShuffle;

	/// <summary>
	/// Diamond price of a paid draw. It is shown on the start button and checked against the
	/// balance, while CostPay deducts playpayjewel / 2 per call (10 / 2 = 5 with the default).
	/// </summary>
	private int playpayjewel = 10;
	/// <summary>
	/// Coin price of a paid shuffle, shown on the shuffle button and deducted by ShuffleBtn.
	/// </summary>
	private int shufflepaycoin = 300;

	public UILabel startPriceLabel;
	public UILabel shufflePriceLabel;
	public UILabel luckynotelabel;
	public UILabel takeNumLabel;

	/// <summary>
	/// Update refreshes these counts every frame from bag items 1 and 3.
	/// </summary>
	public UILabel itemNumLabel;
	public UILabel itemNumLabel03;
	public UISprite freeShuffeObj;
	public UISprite freePlayObj;

	/// <summary>
	/// Shown when a free draw is available; UpdateRedPoint sets it.
	/// </summary>
	public GameObject luckyDrawBtnRedPoint;
	/// <summary>
	/// Panel opened by OpenStartPlayBtnPanel once a round's cards are taken.
	/// ChangeTvControlToStartBtn hides it again.
	/// </summary>
	public GameObject startPlayBtn;

	public ParticleSystem celebrateEffect;

	/// <summary>
	/// Loading indicator of the challenge panel. OpenChallenge shows it, and GetMySelfChallengeRank
	/// hides it when the rank response is handled.
	/// </summary>
	public GameObject challengeLoadingObj;

	/// <summary>
	/// ResetUIInfo fills this label with the SDK user id in touch-button builds and shows or hides
	/// the code object depending on the platform string.
	/// </summary>
	public UILabel userIDLabel;
	public GameObject code;

	/// <summary>
	/// Tier boxes of the star-reward panel for one chapter. OpenStarBoxRewardPanel loads them with
	/// the chapter id, and RefreshStarBoxState reads their claim state.
	/// </summary>
	public StarBoxUI[] starboxArr;
	public GameObject starboxrewardpanel;

	/// <summary>
	/// Progress labels for the 20-, 40- and 60-star tiers, plus the current-tier label and the
	/// overall slider, all filled by OpenStarBoxRewardPanel.
	/// </summary>
	public UILabel _20StarLabel;
	public UILabel _40StarLabel;
	public UILabel _60StarLabel;
	public UILabel currentLabel;
	public UISlider starewardSlider;
	/// <summary>
	/// Builds everything other components may touch. It loads the notice prefabs, repairs the
	/// tutorial step, locks level buttons, and creates the role, weapon, achievement and mission
	/// entries. InitPetList and InitMountList must follow InitRoleList because they fill the
	/// RoleShop entries it creates. Finally it makes the root controller both current and previous
	/// focus and reopens the panel named by GameManager.backtype.
	/// </summary>
	void Awake ()
	{
		// Loaded once here for Notice and NoticeItem, which clone them for each message.
		noticeObj = Resources.Load("Prefabs/UI/Note") as GameObject;
		noticeitemObj = Resources.Load("Prefabs/UI/ItemNote") as GameObject;

		// Runs before anything reads leadfoolishid, so every later CheckLeadFoolish call sees the
		// rewound step.
		FixLeadFoolish();

		//初始化角色CheckInfo状态
		Global.CheckInfo();

		// Also stores the saved level and challenge limits in limit and challengelimit.
		lockBtns();

		Global.savedata.InputWeaponRole();

		InitRoleList();
		InitPetList();
		InitMountList();
		InitWeaponList();
		InitAchieveList();
		InitDailyMissionList();

		Global.foodielocation.OrderAchieveAndMission ();

		// Both fields start on the root controller, so the first ChangeTVControl call records the
		// root as the place to return to.
		lastcontrolTV = controlTV = GetComponent<ControlUITV> ();
		// Only on a fresh entry (backtype NONE): an empty nickname or the value "0" means no name
		// has been created yet, so the name dialog opens first. IsNeedShowDailyReward and
		// FixLeadFoolish use the same test.
		if (GameManager.backtype == BackToMainType.NONE) {
			if(string.IsNullOrEmpty(Global.savedata.account.nickname)
			   ||Global.savedata.account.nickname =="0"){
				OpenCreatNamePanel();
			}
		}

		// Rebuilds the panel chain that led to the game the player just left. The default case
		// leaves the player on the main panel.
		switch (GameManager.backtype) {
		case BackToMainType.CHOOSELEVEL:
			GameManager.gamemode = GameMode.NORMAL;
			OpenChooseChapter();
			OpenChooseLevel();
			if(IsNeedShowDailyReward()){
				OpenDailyRewardPanel();
			}
			break;
		// The chapter and level panels are activated, and focus moves to the level list before
		// OpenReadyPanel runs. That makes the level list lastcontrolTV, so closing the ready panel
		// returns there.
		case BackToMainType.BATTLEREADY:
			GameManager.gamemode = GameMode.NORMAL;
			chooseChapterpanel.SetActive(true);
			ChooselevelPanel.SetActive(true);
			ChangeTVControl(ChooselevelPanel);
			OpenReadyPanel(GameManager.currentLevel);
			if(IsNeedShowDailyReward()){
				OpenDailyRewardPanel();
			}
			break;
		case BackToMainType.AI:
			OpenPVPChoosePanel();
			break;
		// A shop section is reopened by simulating a click on its button. DontRequireReceiver
		// keeps SendMessage silent when nothing handles OnClick.
		case BackToMainType.WEAPONSHOP:
			weaponShopBtn.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
			break;
		case BackToMainType.HEROSHOP:
			roleBtn.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
			break;
		case BackToMainType.PLAYERSHIP:
			playershipBtn.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
			break;
		case BackToMainType.INIFINTE:
			OpenChallenge();
			break;
		case BackToMainType.PETSHOP:
			GotoPetPanel();
			break;
		default:
			atMainPanel = true;
			break;
		}

		// Test mode unlocks every level on each visit to this scene.
		if(GameManager.testMode){
			GameManager.unlocklevel = true;
		}
	}

	/// <summary>
	/// Runs after every Awake. It deals the lucky-draw cards, creates the music object when none
	/// exists, and decides between the tutorial and the daily reward. It also sets the PVP avatars
	/// and refreshes badges, locks and the gift button. Clearing GameManager.backtype at the end
	/// means a later load without a return type opens on the main panel.
	/// </summary>
	void Start ()
	{
		InitCards();

		// A music object is cloned only when none tagged Music exists, so coming back to this
		// scene does not add a second copy.
		if(GameObject.FindWithTag("Music") == null)
		{
			GameObject.Instantiate(musicObj);
		}

		// Music is reloaded unless the previous scene was StartMenu.
		if(Global.lastLoadName != "StartMenu") {
			Music.LoadMusic(music);
		}

		GameManager.maxLevel = levelBtns.Length;
		Global.lastLoadName = "MainMenu";

		// A leadfoolishid below 17 means the tutorial still has steps: 17 is the last value
		// LeadToClickStartPlayGameBtn sets. In that case the tutorial takes precedence over the
		// daily reward.
		if(GameManager.showDailyLogin){
			if(Global.savedata.account.leadfoolishid < 17){
				CheckLeadFoolish();
			}else{
				if(IsNeedShowDailyReward()){
					OpenDailyRewardPanel();
				}
			}
		}


		UISprite pvptag = pvpHeadIcon;
		// The PVP level for the player's integral gives the picture used on both the main-menu PVP
		// icon and the player's ready-panel avatar.
		PVPLevel pv = Global.foodielocation.getPVPLevel(GameManager.aiPlayerIntegral);
		string spricetag =pv.picture;

		HeadIconMySelf.spriteName = spricetag;
		pvptag.spriteName = spricetag;


		// Coming back from network PVP reopens the PVP menu and its ready panel, which starts a
		// new opponent search.
		if(GameManager.isPvpNetBack){
			GameManager.isPvpNetBack = false;
			OpenPVPChoosePanel();
			OpenNetPVPReadyPanel();
		}

		pvpNetReadyOk = false;

		// The music label is optional. Unity's object test skips the update when it is not
		// assigned.
		if(opencloseMusic){
			UpdateMusicBtnState();
		}

		UpdateAchievements();
		UpdateRedPoint();
		CheckLockBtn();
		CheckGiftBtnState();

		rechargeui.Init();

		GameManager.backtype = BackToMainType.NONE;

		ResetUIInfo();
	}

	/// <summary>
	/// 检查是否能购买礼包
	/// </summary>
	/// <returns><c>true</c>, if gift button state was checked, <c>false</c> otherwise.</returns>
	private bool CheckGiftBtnState(){
		// Returns true when neither gift has anything left to sell: every role in the game data is
		// owned, and role 2 and weapon 8 are owned. A save entry whose id is 0 is treated as not
		// owned. When it returns true, the gift button is disabled and hidden.
		bool isLock = true;
		for (int j = 0; j < Global.foodielocation.roles.Count; j++) {
			roleBag rd = Global.savedata.getRole(Global.foodielocation.roles[j].id);
			if(rd.id == 0){
				isLock = false;
				break;
			}
		}

		if (Global.savedata.getRole(2).id == 0 ||
			Global.savedata.getWeapon(8).id == 0) {
			isLock = false;
		}

		if(isLock){
			giftBtn.GetComponent<BoxCollider>().enabled = false;
			giftBtn.SetActive(false);

			// If the root controller's highlight was on the now-hidden gift button, it moves to
			// the button named normalBtn. When no such button is found, the highlight is left as
			// is.
			ControlUITV ctv = GetComponent<ControlUITV>();
			if(ctv && ctv.nowBtn && ctv.nowBtn.gameObject == giftBtn){
				TVBtn chooseBtn = null;
				for (int k = 0; k < ctv.buttons.Length; k++) {
					if(ctv.buttons[k] != null && ctv.buttons[k].gameObject.name == "normalBtn"){
						chooseBtn = ctv.buttons[k];
						break;
					}
				}

				if(chooseBtn != null){
					ctv.SetDefultBtn(chooseBtn);
				}
			}
		}

		// The purchase callbacks use a true result to close the activity panel and return focus to
		// the root.
		return isLock;
	}

	/// <summary>
	/// 如果关卡超过16关PVP关闭，闯关超过10关无限挑战关闭
	/// </summary>
	private void CheckLockBtn(){
		// A level limit of 16 or more removes the PVP lock, and 11 or more removes the challenge
		// lock. These match the thresholds in OpenNetPVPReadyPanel and OpenChallenge, where a
		// lower limit only shows a notice.
		if(Global.savedata.getLevellimit() >= 16){
			pvpLock.SetActive(false);
		}

		if(Global.savedata.getLevellimit() >= 11){
			chalelengeLock.SetActive(false);
		}
	}

	/// <summary>
	/// 是否需要显示每日奖励界面
	/// </summary>
	/// <returns><c>true</c>, if need show daily reward was ised, <c>false</c> otherwise.</returns>
	private bool IsNeedShowDailyReward(){
		// The daily reward is never offered before a nickname exists. The nickname test here
		// matches the one in Awake.
		if(string.IsNullOrEmpty(Global.savedata.account.nickname)
		   ||Global.savedata.account.nickname =="0"){
			return false;
		}

		DateTime takedate;
		// The stored claim time has '=' turned back into spaces before parsing. A value that
		// cannot be parsed, such as an empty one, counts as a first login and shows the reward.
		bool isfirstlogin = !DateTime.TryParse (Global.savedata.account.takerewardtime.Replace ('=', ' '), out takedate);
			bool isnextday = false;
		if (!isfirstlogin) {
			// A new day means a later year, or the same year with a larger day-of-year. For
			// example, a claim on day 40 and now day 41 gives true, while a later hour on day 40
			// gives false.
			if (DateTime.Now.Year > takedate.Year || DateTime.Now.DayOfYear > takedate.DayOfYear && DateTime.Now.Year == takedate.Year) {
				isnextday = true;
			}
		} 
		
		if(isfirstlogin || isnextday){
			return true;
		}else{
			return false;
		}
	}

	/// <summary>
	/// Per-frame work: refreshes the challenge, PVP and item counters and the rank labels, handles
	/// back keys and the name-field shortcut, saves a pending bound UID, and scrolls the ranking
	/// panel.
	/// </summary>
	void Update ()
	{
		//1p
		infiniteCount.text = Global.savedata.account.infinitecount.ToString();

		infiniteCount2p.text = Global.savedata.account.infinitecount2p.ToString();

		pvpnetCount.text = Global.savedata.account.pvpnetcount.ToString();

		itemNumLabel.text = Global.savedata.SearchIteminBag(1).count+"";

		itemNumLabel03.text = Global.savedata.SearchIteminBag(3).count+"";

		// Change record 3 is the same game id used for the PVP score elsewhere in this class.
		// Without it, or with a rank of 0 or less, the not-ranked text is shown.
		if(Global.savedata.ExistChangeRecodByID(3) && GameManager.pvpNetRank > 0){
			mySortLabel.text = GameManager.pvpNetRank.ToString();
		}else{
			mySortLabel.text = "未上榜";
		}

		// Joystick buttons 3 and 1 and Escape act as back. They open the quit panel only when the
		// root controller has focus on the main panel and the level list and activity panel are
		// closed.
		if (Input.GetKeyDown (KeyCode.JoystickButton3) ||
			Input.GetKeyDown (KeyCode.Escape) ||
			Input.GetKeyDown (KeyCode.JoystickButton1)) {
			if (atMainPanel && !ChooselevelPanel.activeSelf && !activePanel.activeSelf && controlTV == GetComponent<ControlUITV>()) {
				OpenQuitGamePanel ();
			}
		}

		//选中输入框
		if(Input.GetKeyDown(KeyCode.LeftArrow) ||
		   Input.GetAxis("Axis 5")  <-0.5f  ||
		   Input.GetAxisRaw("Axis 1") <-0.5f){
			// Left input from the keyboard, axis 5 or the raw axis 1 (value below -0.5) clears the
			// nickname field and selects it, so the name can be typed on devices without a
			// pointer.
			if(creatNamePanel.activeSelf && !userNameInput.isSelected){
					userNameInput.value = null;
					userNameInput.isSelected = true;
			}
		}

		// A UID saved during account binding is written here, one frame after the callback set the
		// flag.
		if(isUserIDNEW){
			PlayerPrefs.SetString("UserIDNEW",uidaccountName);
			isUserIDNEW = false;
		}

		RefreshPlayerData();

		if(atSortPanel){
			UpdateSortPanelScrollBarValue();
		}
	}

	/// <summary>
	/// Called every frame from Update. It copies the saved PVP score (challenge id 3) and
	/// GameManager.pvpNetRank into the PVP panel labels, using the not-ranked text for a rank of 0
	/// or less.
	/// </summary>
	private void RefreshPlayerData(){
		if(pvpScoreLabel){
			pvpScoreLabel.text = Global.savedata.getchallengedata(3).score + "";
		}

		if(pvpSortLabel){
			if(GameManager.pvpNetRank > 0){
				pvpSortLabel.text = GameManager.pvpNetRank+"";
			}else{
				pvpSortLabel.text = "未上榜";
			}
		}
	}

	/// <summary>
	/// 提示
	/// </summary>
	/// <param name="n">N.</param>
	public void Notice(string n)
	{
		// Pushes every live notice up before adding the new one. Each gets a fresh TweenPosition
		// that moves it 100 units over 0.3 s, so notices at y 0 and 100 end at 100 and 200.
		// Destroyed notices test as null and are removed, and the loop runs backward so RemoveAt
		// does not skip entries.
		for(int i = initnotice.Count - 1; i >= 0; i--)
		{
			if(initnotice[i] == null)
			{
				initnotice.RemoveAt(i);
			}
			else
			{
				TweenPosition tweenan = initnotice[i].gameObject.AddComponent<TweenPosition>();
				tweenan.from = new Vector3(0f, initnotice[i].transform.localPosition.y);
				tweenan.to = new Vector3(0f, initnotice[i].transform.localPosition.y + 100f);
				tweenan.duration = 0.3f;
			}
		}

		// New notices are parented to this menu and tracked through the prefab's TweenPosition, so
		// the next call can push them up.
		GameObject obj = Instantiate(noticeObj) as GameObject;
		obj.transform.parent = transform;
		initnotice.Add(obj.GetComponent<TweenPosition>());
		obj.GetComponent<Notice>().setNote(n);
	}

	/// <summary>
	/// 提示
	/// </summary>
	/// <param name="n">N.</param>
	public void NoticePay(string n)
	{
		// The payment notice prefab is loaded from Resources on every call and centred. It is not
		// added to initnotice, so later notices do not push it.
		GameObject obj = Instantiate((GameObject)Resources.Load("Prefabs/UI/NotePay")) as GameObject;
		obj.transform.parent = transform;
		obj.transform.localPosition = Vector3.zero;
		obj.GetComponent<Notice>().setNote(n);
	}

	/// <summary>
	/// 道具提示
	/// </summary>
	public void NoticeItem(string iconname,string count)
	{
		// Same stacking as Notice, but the prefab shows an item icon and a count.
		for(int i = initnotice.Count - 1; i >= 0; i--)
		{
			if(initnotice[i] == null)
			{
				initnotice.RemoveAt(i);
			}
			else
			{
				TweenPosition tweenan = initnotice[i].gameObject.AddComponent<TweenPosition>();
				tweenan.from = new Vector3(0f, initnotice[i].transform.localPosition.y);
				tweenan.to = new Vector3(0f, initnotice[i].transform.localPosition.y + 100f);
				tweenan.duration = 0.3f;
			}
		}

		GameObject obj = Instantiate(noticeitemObj) as GameObject;
		obj.transform.parent = transform;
		initnotice.Add(obj.GetComponent<TweenPosition>());
		obj.GetComponent<NoticeItem>().SetValue(iconname,count);
	}

	/// <summary>
	/// Picks the scene for GameManager.gamemode and loads it 0.4 s later through waitLoading, with
	/// tween02 playing the transition in the meantime. It covers all five modes. Infinite 1P spends
	/// one challenge count here, and the local and AI fight modes load their own scenes.
	/// </summary>
	public void EnterGameNoHeart(){
		playersSortPanel.SetActive(false);
		switch (GameManager.gamemode) {
		case GameMode.NORMAL:
			// Normal levels take their scene index from the level data of currentLevel. Every
			// other mode uses scene index 1.
			levelInfo level = Global.foodielocation.getlevelInfo (GameManager.currentLevel);
			GameManager.Sceneindex = level.scene;
			Global.LoadName = "normal01";
			StartCoroutine (waitLoading ());
			break;
		case GameMode.INFINITE:
			GameManager.Sceneindex = 1;
			// Only the UP and DOWN map types set a scene name. Any other map type keeps whatever
			// Global.LoadName already held.
			if (GameManager.maptype == MapType.UP) {
				Global.LoadName = "testUp";
			} else if (GameManager.maptype == MapType.DOWN) {
				Global.LoadName = "normal01";
			}
			StartCoroutine (waitLoading ());
			// The first updateChallengeCount argument is the 1P infinite count, so one 1P attempt
			// is spent when the game is entered.
			Global.savedata.updateChallengeCount(-1,0,0);
			break;
		case GameMode.INFINITE2P:
			GameManager.Sceneindex = 1;
			if (GameManager.maptype == MapType.UP) {
				Global.LoadName = "2PInfinite";
			} else if (GameManager.maptype == MapType.DOWN) {
				Global.LoadName = "2PInfinite";
			}
			StartCoroutine (waitLoading ());
			break;
		case GameMode.LOCALFLGHT:
			GameManager.Sceneindex = 1;
			if (GameManager.maptype == MapType.UP) {
				Global.LoadName = "LoaclFight";
			} else if (GameManager.maptype == MapType.DOWN) {
				Global.LoadName = "LoaclFight";
			}
			StartCoroutine (waitLoading ());
			break;
		case GameMode.AIFLGHT:
			GameManager.Sceneindex = 1;
			Global.LoadName = "normal01";
			StartCoroutine (waitLoading());
			break;
		}
		// The transition tween starts immediately, while the scene loads after the coroutine's
		// delay.
		tween02.enabled = true;
	}

	/// <summary>
	/// Same scene selection as EnterGameNoHeart for NORMAL and the two infinite modes, but each
	/// infinite mode spends one attempt of its own count. Other modes match no case, so nothing
	/// loads, although tween02 still starts.
	/// </summary>
	public void EnterGame(){
		playersSortPanel.SetActive(false);
		switch (GameManager.gamemode) {
		case GameMode.NORMAL:
			levelInfo level = Global.foodielocation.getlevelInfo (GameManager.currentLevel);
			GameManager.Sceneindex = level.scene;
			Global.LoadName = "normal01";
			StartCoroutine (waitLoading ());
			break;
		case GameMode.INFINITE:
			GameManager.Sceneindex = 1;
			if (GameManager.maptype == MapType.UP) {
				Global.LoadName = "testUp";
			} else if (GameManager.maptype == MapType.DOWN) {
				Global.LoadName = "normal01";
			}
			StartCoroutine (waitLoading ());
			Global.savedata.updateChallengeCount(-1,0,0);
			break;
		case GameMode.INFINITE2P:
			GameManager.Sceneindex = 1;
			if (GameManager.maptype == MapType.UP) {
				Global.LoadName = "2PInfinite";
			} else if (GameManager.maptype == MapType.DOWN) {
				Global.LoadName = "2PInfinite";
			}
			StartCoroutine (waitLoading ());
			// The second updateChallengeCount argument is the 2P infinite count.
			Global.savedata.updateChallengeCount(0,-1,0);
			break;
		}
		tween02.enabled = true;
	}

	/// <summary>
	/// Waits 0.4 s so the transition tween can play. The scene name is read when the wait ends, so
	/// a change to Global.LoadName during the delay takes effect.
	/// </summary>
	IEnumerator waitLoading(){
		yield return new WaitForSeconds (0.4f);
		Application.LoadLevel(Global.LoadName);
	}

	/// <summary>
	/// Same delay as waitLoading, for the way back to StartMenu.
	/// </summary>
	IEnumerator waitStartmenu()
	{
		yield return new WaitForSeconds(0.4f);
		Application.LoadLevel("StartMenu");
	}

	/// <summary>
	/// atMainPanel is cleared before CheckLeadFoolish, because LeadToClickLevelBtn returns early on
	/// the main panel. At steps 6 or 11 that call opens leadfoolish_3Panel and advances to step 12,
	/// which waitChooseLevel then detects so focus stays on the tutorial overlay instead of the
	/// level list.
	/// </summary>
	public void OpenChooseLevel(){
		GameManager.gamemode = GameMode.NORMAL;

		atMainPanel = false;
		ChooselevelPanel.SetActive (true);
		CheckLeadFoolish ();
		waitChooseLevel (true);
	}

	/// <summary>
	/// Opens the role shop through its button, then moves focus to the shop's top-left controller
	/// at cell (0,1).
	/// </summary>
	public void GotoPetPanel(){
		roleBtn.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		atMainPanel = false;
		shopmanager.topLeftBtncontroltv.setPos(0,1);
		ChangeTVControl(shopmanager.topLeftBtncontroltv.gameObject);
	}

	/// <summary>
	/// Focus moves to the chapter panel before CheckLeadFoolish. At steps 5 or 10,
	/// LeadToClickChapterBtn needs the chapter panel active and the menu off the main panel.
	/// </summary>
	public void OpenChooseChapter(){
		atMainPanel = false;
		chooseChapterpanel.SetActive (true);
		ChangeTVControl (chooseChapterpanel);
		CheckLeadFoolish();
	}

	/// <summary>
	/// Returns focus to the root, then lets the tutorial resume any step that starts on the main
	/// panel.
	/// </summary>
	public void CloseChooseChapter(){
		chooseChapterpanel.SetActive (false);
		ChangeTVControl (gameObject);
		atMainPanel = true;
		CheckLeadFoolish();
	}

	/// <summary>
	/// 更新星星解锁小宝箱状态，在关卡完成后更新
	/// </summary>
	public void UpdateStarBox(){
		// Asks each chapter button to refresh its star-reward box.
		for (int i = 0; i < chapterbtnArr.Length; i++) {
			chapterbtnArr[i].UpdateStarRewardBoxState();
		}
	}

	/// <summary>
	/// ChangeTVControl does not record the enter-recharge panel in lastcontrolTV, so the panel
	/// beneath it stays the return target while it is open.
	/// </summary>
	public void OpenEnterRechargePanel(){
		enterRechargePanel.SetActive (true);
		ChangeTVControl (enterRechargePanel);

		// On one specific platform string, focus starts at cell (0,0) of this panel.
		if(Global.platformStr == "topwaytv"){
			ControlUITV contro = enterRechargePanel.GetComponent<ControlUITV>();
			contro.setPos(0,0);
		}
	}
	/// <summary>
	/// Returns to the recharge UI when it is still open underneath, and otherwise to the remembered
	/// controller.
	/// </summary>
	public void CloseEnterRechargePanel(){
		enterRechargePanel.SetActive (false);
		if(rechargeui.gameObject.activeSelf){
			ChangeTVControl (rechargeui.gameObject);
		}else{
			ChangeTVControl (lastcontrolTV.gameObject);
		}
	}

	/// <summary>
	/// The feedback label is cleared each time the panel opens, so an old result is not shown.
	/// </summary>
	public void OpenCdKeyPanel(){
		CdkeyPanel.SetActive (true);
		callbacknoteLabel.text = string.Empty;
		ChangeTVControl (CdkeyPanel);
	}
	/// <summary>
	/// Clears the typed code and the feedback before hiding the panel and returning focus.
	/// </summary>
	public void CloseCdKeyPanel(){
		cdkeyInput.value = string.Empty;
		callbacknoteLabel.text = string.Empty;
		CdkeyPanel.SetActive (false);
		ChangeTVControl (lastcontrolTV.gameObject);
	}
	public void ActiveCdkeyInput(){
		if(!cdkeyInput.isSelected){
			cdkeyInput.isSelected = true;
		}
	}
	public void OpenGetCdkeyGiftPanel(){

	}
	public void CloseGetCdkeyGiftPanel(){

	}

	/// <summary>
	/// Simulates matchmaking; no request is made. After a random wait it picks an opponent avatar
	/// near the player's PVP level, shows a random score and name, and displays the role chosen
	/// earlier by GetAIaddSceneByID. Two seconds later it enters the game, unless pvpNetReadyOk was
	/// cleared or the coroutine was stopped.
	/// </summary>
	IEnumerator LookingForRobotPlayer(){
		HeadIconRobot.spriteName = null;
		robotNameLabel.text = null;

		pvpMateState.text = "匹配中...";
		// The integer Random.Range excludes its upper bound, so this first wait is 2 or 3 seconds,
		// and the later one at (4,9) is 4 to 8 seconds.
		yield return new WaitForSeconds(UnityEngine.Random.Range(2,4));



		//获取自己等级索引
		int index = 0;
		int randomStart = 0;
		int randomEnd = 0;
		int limit = 10;
		PVPLevel myselfpvp = Global.foodielocation.getPVPLevel(GameManager.aiPlayerIntegral);
		for (int i = 0; i < Global.foodielocation.pvpLevels.Count -1; i++) {
			if(Global.foodielocation.pvpLevels[i].name == myselfpvp.name){
				index = i;
			}
		}
		//头像范围为 index-10 ~ index+10
		randomStart = index - limit;
		if(randomStart < 0){
			randomStart = 0;
		}
		randomEnd = index+limit;
		if(randomEnd > Global.foodielocation.pvpLevels.Count){
			randomEnd = Global.foodielocation.pvpLevels.Count;
		}

		yield return new WaitForSeconds(UnityEngine.Random.Range(4,9));

		pvpNetReadyOk = true;

		pvpMateState.text = "匹配完成";

		// The opponent score is drawn from integral-20 to integral+19, with the lower bound
		// clamped at 0. An integral of 10 gives 0 to 29.
		int limitStart = GameManager.aiPlayerIntegral-20;
		int limitEnd = GameManager.aiPlayerIntegral+20;
		if(limitStart < 0){
			limitStart = 0;
		}

		pvpVObj.SetActive(true);
		pvpSObj.SetActive(true);

		pvpRobotScoreLabel.gameObject.SetActive(true);

		pvpRobotScoreLabel.text = UnityEngine.Random.Range(limitStart, limitEnd).ToString();

		int randomHeadIcon = UnityEngine.Random.Range(randomStart, randomEnd);
		HeadIconRobot.spriteName = Global.foodielocation.pvpLevels[randomHeadIcon].picture;

		robotNameLabel.text = GetRandomName();

		GameManager.pvpAIspriteName = HeadIconRobot.spriteName;
		GameManager.pvpAINickName = robotNameLabel.text;

		// Skeleton arrays are indexed by role id minus one, so role ids are expected to be 1 to 5.
		// Role 5 uses the smaller scale of 256 against 359, and the negative x scale mirrors the
		// opponent to face the player.
		pvpRobotSpineAnima.transform.localScale = GameManager.pvpCurrentRoleID == 5 ? new Vector3(-256,256,0) : new Vector3(-359,359,0);
		pvpRobotSpineAnima.gameObject.SetActive(true);
		pvpRobotSpineAnima.skeletonDataAsset = rolesSkeletondataArr[GameManager.pvpCurrentRoleID-1].skeletonDataAsset;
		pvpRobotSpineAnima.initialSkinName = rolesSkeletondataArr[GameManager.pvpCurrentRoleID-1].initialSkinName;
		pvpRobotSpineAnima.Reset();

		// The final check lets ClosePVPReadyPanel, or a stop of all coroutines, cancel the entry
		// during this last pause.
		yield return new WaitForSeconds(2);

		if(pvpNetReadyOk){
			EnterGameNoHeart();
		}
	}

	/// <summary>
	/// Activation codes need the server. The offline flag reports that instead, and an empty code
	/// is rejected before any request.
	/// </summary>
	public void TryCdkey(){
		if(GameManager.IsInternalNetworkPlatform){
			Notice("单机版不支持此功能");
			return;
		}

		string cdkey = cdkeyInput.value;
		if(string.IsNullOrEmpty(cdkey)){
			Notice("激活码不能为空");
		}else{
			StartCoroutine(SubmitcdKey(cdkey));
		}
	}

	/// <summary>
	/// Starts an asynchronous SDK login. On success the UID is kept and checked on the server, and
	/// an analytics event is sent. Account switch, cancellation and every other status show the
	/// login-failed notice.
	/// </summary>
	public void BindingAccount(){
		if(GameManager.IsInternalNetworkPlatform){
			return;
		}
		GSDKUnityLib.GSDK.Instance.StartLoginAsnyc((result)=>{
			switch(result.Status) {
			case GSDKUnityLib.Account.Login.ELoginResultStatus.SUCCESS:
				uidaccountName = result.AccountInfo.UID;
				CheckUserByAccountName(result.AccountInfo.UID);
				DCEvent.onEvent("BindingAccount");
				break;
			case GSDKUnityLib.Account.Login.ELoginResultStatus.ACCOUNT_SWITCH:
		    case GSDKUnityLib.Account.Login.ELoginResultStatus.CANCELLED:
				Notice("登录失败");
				break;
			default:
				Notice("登录失败");
				break;
			}
		});
	}

	/// <summary>
	/// In test mode, opening the quit dialog also grants 1000 coins and 1000 diamonds and unlocks
	/// levels. An open activation-code panel is closed first so focus history stays consistent.
	/// </summary>
	public void OpenQuitGamePanel(){
		if(GameManager.testMode){
			Global.savedata.updateMoney(1000,1000);
			GameManager.unlocklevel = true;
		}

		if(CdkeyPanel.activeSelf){
			CloseCdKeyPanel();
		}

		quitGamePanel.SetActive (true);
		ChangeTVControl (quitGamePanel);
	}
	public void CloseQuitGamePanel(){
		quitGamePanel.SetActive (false);
		ChangeTVControl (gameObject);
	}

	/// <summary>
	/// The SDK exit hook is skipped in test mode.
	/// </summary>
	public void QuitGame(){
		if(!GameManager.testMode){
			GSDKUnityLib.GSDK.Instance.OnAppExiting();
		}
		Application.Quit();
	}

	/// <summary>
	/// Below level limit 11 it shows the unlock notice and stops, except in test mode. Otherwise it
	/// sets INFINITE mode, opens the challenge panel and starts fetching the player's challenge
	/// rank, which also hides challengeLoadingObj.
	/// </summary>
	public void OpenChallenge(){
		challengeLoadingObj.SetActive(true);
		infinite1pSort.text = " ";
		if(Global.savedata.getLevellimit() < 11){
			Notice("闯关模式通过第10关后解锁");
			if(!GameManager.testMode){
				return;
			}
		}

		GameManager.gamemode = GameMode.INFINITE;
		StartCoroutine (waitChallenge (true));
		StartCoroutine (GetMyselfChallengeRankInfo ());
	}

	/// <summary>
	/// Plays the transition tween, then loads StartMenu after 0.4 s.
	/// </summary>
	public void backtoStart(){
		tween02.enabled = true;
		StartCoroutine (waitStartmenu());
	}

	/// <summary>
	/// Opening the level list normally takes focus there. At step 12, with the level tutorial
	/// overlay showing, the overlay keeps focus. Closing the list returns focus to the chapter
	/// panel.
	/// </summary>
	void waitChooseLevel(bool b){
		ChooselevelPanel.SetActive (b);
		if (b) {
			if(Global.savedata.account.leadfoolishid == 12 &&
				leadfoolish_3Panel.activeSelf){
				ChangeTVControl(leadfoolish_3Panel);
			}else{
				ChangeTVControl (ChooselevelPanel);
			}
		} else {
			ChangeTVControl (chooseChapterpanel);
		}
	}

	/// <summary>
	/// Focus switches right away, but the panel's active state changes after the yield. A
	/// zero-second wait still resumes on a later frame.
	/// </summary>
	IEnumerator waitChallenge(bool b){
		if(b){
			ChangeTVControl(ChallengePanel);
		}else{
			ChangeTVControl(gameObject);
		}
		yield return new WaitForSeconds(0.0f);
		ChallengePanel.SetActive(b);
	}

	/// <summary>
	/// 切换控制
	/// </summary>
	/// <param name="next">Next.</param>
	public void ChangeTVControl(GameObject next){
		if (next != null) {
			if(next == gameObject){
				atMainPanel = true;
			}else{
				atMainPanel = false;
			}
		}

		// Returning through null leaves atMainPanel false, even when the restored controller
		// belongs to the root.
		if (next == null) {
			controlTV.enabled = false;
			controlTV = lastcontrolTV;
			controlTV.enabled = true;

			if(controlTV.nowBtn != null){
				controlTV.nowBtn.Choose(true);
			}

			atMainPanel = false;
		} else if (next.GetComponent<ControlUITV>()) {
			// The enter-recharge panel is left out of the history in both directions, so whatever
			// lay beneath it stays in lastcontrolTV. CloseEnterRechargePanel and
			// CloseRechargePanel rely on this.
			if (next != enterRechargePanel && controlTV.gameObject != enterRechargePanel) {
				lastcontrolTV = controlTV;
				if (lastcontrolTV.nowBtn != null) {
					lastcontrolTV.nowBtn.Choose (false);
				}
			}

			controlTV.enabled = false;
			controlTV = next.GetComponent<ControlUITV> ();
			controlTV.enabled = true;
			if (controlTV.nowBtn != null) {
				controlTV.nowBtn.Choose (true);
			}
		}
	}
	/// <summary>
	/// 切换控制
	/// </summary>
	/// <param name="next">Next.</param>
	public void ChangeTVControl(GameObject next,float timeLength){
		if (next != null) {
			if(next == gameObject){
				atMainPanel = true;
			}else{
				atMainPanel = false;
			}
		}

		if (next == null) {
			controlTV.enabled = false;
			controlTV = lastcontrolTV;
			controlTV.enabled = true;

			if(controlTV.nowBtn != null){
				controlTV.nowBtn.Choose(true);
			}

			atMainPanel = false;
		} else if (next.GetComponent<ControlUITV>()) {
			lastcontrolTV = controlTV;
			if (lastcontrolTV.nowBtn != null) {
				lastcontrolTV.nowBtn.Choose (false);
			}
			controlTV.enabled = false;
			controlTV = next.GetComponent<ControlUITV> ();
			StartCoroutine(WaitControlTV(controlTV,timeLength));
		}
	}

	/// <summary>
	/// After the wait it highlights the button of whichever controller is current when the wait
	/// ends.
	/// </summary>
	private IEnumerator WaitControlTV(ControlUITV contro,float timer){
		contro.enabled = false;
		yield return new WaitForSeconds(timer);
		contro.enabled = true;
		if (controlTV.nowBtn != null) {
			controlTV.nowBtn.Choose (true);
		}
	}

	/// <summary>
	/// Closes the first-login tutorial overlay before closing the level list, so focus does not end
	/// on the overlay.
	/// </summary>
	public void CloseChooseLevel(){

		CloseFirstLoginPanel();

		waitChooseLevel (false);
	}

	public void CloseChallenge()
	{

		StartCoroutine (waitChallenge (false));
	}

	/// <summary>
	/// Fills the single-level ready panel for level id. It sets the title, the text for missions 2
	/// and 3, the map type, the earned stars and GameManager.currentLevel. When the level names a
	/// prop weapon the player does not own, it also shows that weapon with its stats, price and buy
	/// button.
	/// </summary>
	public void OpenReadyPanel(int id){
		currentWeaponID = 2;
		//给controlTV赋值
		ChangeTVControl (readyPanel);

		levelLabel.text = "第"+id+"关";

		readyPanel.SetActive (true);

		levelInfo level = Global.foodielocation.getlevelInfo (id);

		//取出描述信息
		gameMission mission2 = Global.foodielocation.getGamemission (level.mission2);
		int target2 = level.target2; 
		gameMission mission3 = Global.foodielocation.getGamemission (level.mission3);
		int target3 = level.target3;

		// A mission text is note1, then the target when showtarget is set, then note2. For example
		// "Collect ", 30 and " coins" give "Collect 30 coins".
		string note2 = mission2.note1 + (mission2.showtarget?target2+"":string.Empty) + mission2.note2;
		string note3 = mission3.note1 + (mission3.showtarget?target3+"":string.Empty)+ mission3.note2;
		mission2note.text = note2;
		mission3note.text = note3;

		//拿到地图类型
		switch (level.type) {
		case "Up":
			GameManager.maptype = MapType.UP;
			break;
		case "Down":
			GameManager.maptype = MapType.DOWN;
			break;
		case "Boss":
			GameManager.maptype = MapType.BOSS;
			break;
		}
		//根据现有的难度选择
		leveldata data = Global.savedata.getLevel (id);
		//刷新并且显示文字
		for(int i = 0; i < levelstars.Length; i++){
			if(i <= data.stars-1)
			{
				levelstars[i].enabled = true;
			}else{
				levelstars[i].enabled = false;
			}
		}

		GameManager.currentLevel = id;

		//开启武器选择框
		currentWeaponID = level.propweapon;

		// No weapon offer is shown when the level has no prop weapon (id 0) or the save already
		// holds it (non-zero id). The mission block then moves to x 156 to fill the space, and
		// otherwise sits at x -136.4 beside the weapon panel.
		if(currentWeaponID == 0 || Global.savedata.getWeapon(level.propweapon).id != 0){
			//隐藏武器面板
			weaponNameLabel.text = " ";
			weaponskeletonAnimation.gameObject.SetActive(false);
			//透明面板
			readyWeaponPanel.SetActive(false);
			readymissionsPanel.transform.localPosition = new Vector3(156f,160,0f);
		}else{
			readymissionsPanel.transform.localPosition = new Vector3(-136.4f,160,0f);
			readyWeaponPanel.SetActive(true);
			weaponInfo winfo = Global.foodielocation.getWeaponInfo(level.propweapon);
			//显示武器面板
			weaponskeletonAnimation.gameObject.SetActive(true);
			//显示武器名称
			weaponNameLabel.text = winfo.name;
			weaponskeletonAnimation.AnimationName = winfo.region;
			weaponskeletonAnimation.Reset();
			// Weapons 1 and 3 are drawn at scale 130 and the rest at 80. The negative x flips them
			// horizontally.
			if(winfo.id == 1 || winfo.id == 3){
				weaponskeletonAnimation.transform.localScale = new Vector3(-130,130,0);
			}else{
				weaponskeletonAnimation.transform.localScale = new Vector3(-80,80,0);
			}
			weaponUpdate weaponupdate = Global.foodielocation.getWeaponupdateInfo(winfo.id,1); 
			List<float> nums = Global.foodielocation.getWeaponUI(winfo.id);

			// nums holds three stats back to back, each with one value per upgrade level. For a
			// 3-level weapon the stats start at offsets 0, 3 and 6, and the else branch uses a
			// stride of 5. With upgrade level 1 the indices read are 0, 3, 6 or 0, 5, 10.
			if(winfo.maxlevel == 3){
				weaponsliders[0].SetWeaponValue(nums[weaponupdate.level - 1],0);
				weaponsliders[1].SetWeaponValue(nums[weaponupdate.level + 2],0);
				weaponsliders[2].SetWeaponValue(nums[weaponupdate.level + 5],0);
			}else{
				weaponsliders[0].SetWeaponValue(nums[weaponupdate.level - 1],0);
				weaponsliders[1].SetWeaponValue(nums[weaponupdate.level + 4],0);
				weaponsliders[2].SetWeaponValue(nums[weaponupdate.level + 9],0);
			}

			// A positive rPrice means the weapon is sold for diamonds. Otherwise its coin price is
			// shown with the coin sprite.
			if(winfo.rPrice > 0){
				priceTypeSprite.spriteName = "xg_zs";
				priceWeaponLabel.text = winfo.rPrice+"";
			}else{
				priceTypeSprite.spriteName = "zzbcoin";
				priceWeaponLabel.text = winfo.cPrice+"";
			}
		}

		// The buy button follows the same ownership test as the offer, and its collider is
		// switched with it so hidden buttons cannot be clicked.
		if(currentWeaponID == 0 || Global.savedata.getWeapon(currentWeaponID).id != 0){
			buyRoleBtnInReadyPanel.GetComponent<BoxCollider>().enabled = false;
			buyRoleBtnInReadyPanel.SetActive(false);
		}else{
			buyRoleBtnInReadyPanel.GetComponent<BoxCollider>().enabled = true;
			if(!buyRoleBtnInReadyPanel.activeSelf){
				buyRoleBtnInReadyPanel.SetActive(true);
			}
		}

		CheckLeadFoolish();
	}

	/// <summary>
	/// Buys the ready panel's offered weapon. Ids below 2 and weapons already owned are ignored.
	/// The diamond price takes precedence over the coin price. On success the currency is deducted,
	/// the weapon is added, and the buy button is unhighlighted, disabled and hidden. The ready
	/// panel's controller is then placed at cell (1,0) before focus returns to the ready panel.
	/// </summary>
	public void BuyReadyPanelWeaponBtn(){
		if(currentWeaponID >= 2){
			if(Global.savedata.getWeapon(currentWeaponID).id == 0){
				weaponInfo win = Global.foodielocation.getWeaponInfo(currentWeaponID);
				if(win.rPrice >0){
					if(Global.savedata.account.rmb>= win.rPrice){
						Global.savedata.updateMoney(0,-win.rPrice);
						Global.savedata.buyWeapon(currentWeaponID);
						Notice("武器购买成功！");
						UpdateAchievements ();
						AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood),transform.position);
						
						buyRoleBtnInReadyPanel.GetComponentInChildren<TVBtn>().Choose(false);
						buyRoleBtnInReadyPanel.GetComponent<BoxCollider>().enabled = false;
						buyRoleBtnInReadyPanel.SetActive(false);

						controlTVInReadyPanel.enabled = false;
						controlTVInReadyPanel.setPos(1,0);

						ChangeTVControl(readyPanel);
					}else{
						// When funds are short, limited-payment and touch-button builds show a
						// notice and open the full recharge panel. Other builds open the top-up
						// prompt with the missing price and a callback that simply closes it.
						if(GameManager.isLimitCost20 || GameManager.showFightTouchButtons || GameManager.isLimitPay()){
							Notice("钻石不足！");
							OpenRechargePanel();
						}else{
							OpenSelectRechargePanel(win.rPrice,0,string.Empty,()=>{CloseSelectRechargePanel();});
						}
					}
				}else{
					if(Global.savedata.account.coin >= win.cPrice){
						Global.savedata.updateMoney(-win.cPrice,0);
						Global.savedata.buyWeapon(currentWeaponID);
						Notice("武器购买成功！");

						AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood),transform.position);

						buyRoleBtnInReadyPanel.GetComponentInChildren<TVBtn>().Choose(false);
						buyRoleBtnInReadyPanel.GetComponent<BoxCollider>().enabled = false;
						buyRoleBtnInReadyPanel.SetActive(false);

						controlTVInReadyPanel.enabled = false;
						controlTVInReadyPanel.setPos(1,0);

						ChangeTVControl(readyPanel);
					}else{
						if(GameManager.isLimitCost20 || GameManager.showFightTouchButtons || GameManager.isLimitPay()){
							Notice("金币不足！");
							OpenRechargePanel();
						}else{
							OpenSelectRechargePanel(0,win.cPrice,string.Empty,()=>{CloseSelectRechargePanel();});
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs the purchase recorded in buyGiftType by the two Select methods. An empty or unknown
	/// value does nothing.
	/// </summary>
	public void EnterBuyGiftBtn(){
		switch(buyGiftType){
		case "biggift":
			BuyRoleAndWeaponGift();
			break;
		case "allrolegift":
			BuyAllRoleGift();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// 选择角色与武器大礼包
	/// </summary>
	public void SelectRoleAndWeaponGiftBtn(){
		// The gift type is recorded before the eligibility check, so a refused selection still
		// changes buyGiftType.
		buyGiftType = "biggift";
		if(!Global.savedata.canTakeBigGift()){
			Notice("您已购买过大礼包，请勿重复购买。");
			return;
		}
		OpenEnterBuyGiftPanel();
	}

	/// <summary>
	/// 选择购买全部角色礼包
	/// </summary>
	public void SelectAllRolesGiftBtn(){
		// Role ids 1 to 5 are checked. When all five are owned, the all-roles gift is refused.
		buyGiftType = "allrolegift";

		bool isBuyedAll = true;
		for (int i = 1; i <= 5; i++) {
			roleBag rd = Global.savedata.getRole(i);
			if(rd.id == 0){
				isBuyedAll = false;
				break;
			}
		}

		if(isBuyedAll){
			Notice("您已拥有全部角色，请勿重复购买");
			return;
		}
		OpenEnterBuyGiftPanel();
	}

	/// <summary>
	/// canRecharge blocks a second payment while one is in progress. It is cleared before
	/// StartPayAsync and set again in the callback, and CloseActivePanel and CloseEnterBuyGiftPanel
	/// refuse to close while it is false.
	/// </summary>
	private void BuyRoleAndWeaponGift(){
		if (canRecharge) {
			GSDKUnityLib.Pay.PayInfo mPayInfo = new GSDKUnityLib.Pay.PayInfo();
			// The prop id depends on the touch-button flag. PriceInCurrency is in hundredths: the
			// analytics call multiplies by 0.01, so 2000 is reported as 20.
			mPayInfo.PropID = GameManager.showFightTouchButtons ? "0011" : "0015";
			mPayInfo.PriceInCurrency = 2000;
			mPayInfo.PropName = "超值大礼包";
			mPayInfo.UserID = ServerUrl.accountID;
			mPayInfo.ServerID = "1";
			mPayInfo.UserAccount = ServerUrl.accountID;
			mPayInfo.PropDesc = "获得一个角色狸花，一把美式M4自动步枪，再送50000金币，50钻石！";
			canRecharge = false;
			StartMenu.payinfoNow = mPayInfo;

			GSDKUnityLib.GSDK.Instance.StartPayAsync(mPayInfo,(payResult)=>{
				canRecharge = true;
				if (payResult.Status == GSDKUnityLib.Pay.EPayResultStatus.SUCCESS) {
					if(GameManager.openData){
						DCVirtualCurrency.paymentSuccess(
							"ID" + payResult.OrderIDStr,
							"超值大礼包",
							mPayInfo.PriceInCurrency * .01f, "RMB", "only");
					}
					Global.savedata.TakeBigGift();
					CloseEnterBuyGiftPanel();
					Notice("您已获得超值大礼包！");
					// A true result means nothing is left to sell, so the activity panel closes
					// and focus returns to the root.
					if(CheckGiftBtnState()){
						ChangeTVControl(gameObject);
						activePanel.SetActive(false);
					}
					Global.savedata.ShuffleRandomRewardIdToAccountListID();

					AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood),transform.position);
				} else if(payResult.Status == GSDKUnityLib.Pay.EPayResultStatus.CANCEL) {
					if(StartMenu.IsCheckOrder){
						Notice("支付取消，若已付款请在商店点击'补单'！");
					}else{
						Notice("支付取消！");
					}
				}else {
					if(StartMenu.IsCheckOrder){
						Notice("支付失败，若已付款请在商店点击'补单'！");
					}else{
						Notice("支付失败！");
					}
				}
			});
		}
	}

	private void BuyAllRoleGift(){
		// In limited-payment or touch-button builds, the all-roles gift costs 588 diamonds from
		// the balance, and a short balance opens the recharge panel. Other builds go through an
		// SDK payment of 5800 hundredths, which is 58.
		if(GameManager.showFightTouchButtons || GameManager.isLimitPay() || GameManager.isLimitCost20){
			int medal = 588;
			if(Global.savedata.account.rmb >= medal){
				Global.savedata.updateMoney(0,-medal);
				Global.savedata.AllBuyRole();

				CloseEnterBuyGiftPanel();
				Notice("您已获得全英雄大礼包！");
			}else{
				OpenRechargePanel();
			}
		}else{
			if (canRecharge) {
				GSDKUnityLib.Pay.PayInfo mPayInfo = new GSDKUnityLib.Pay.PayInfo();
				mPayInfo.PropID = "0016";
				mPayInfo.PriceInCurrency = 5800;
				mPayInfo.PropName = "全英雄大礼包";
				mPayInfo.UserID = ServerUrl.accountID;
				mPayInfo.ServerID = "1";
				mPayInfo.UserAccount = ServerUrl.accountID;
				mPayInfo.PropDesc = "获得角色商店里所有英雄！";
				canRecharge = false;
				StartMenu.payinfoNow = mPayInfo;
				GSDKUnityLib.GSDK.Instance.StartPayAsync(mPayInfo,(payResult)=>{
					canRecharge = true;
					if (payResult.Status == GSDKUnityLib.Pay.EPayResultStatus.SUCCESS) {
						if(GameManager.openData){
							DCVirtualCurrency.paymentSuccess(
								"ID" + payResult.OrderIDStr,
								"全英雄大礼包",
								mPayInfo.PriceInCurrency * .01f, "RMB", "only");
						}
						// On a successful payment all roles are granted first, then the panels and
						// gift-button state are refreshed, matching the big-gift flow.
						Global.savedata.AllBuyRole();
						CloseEnterBuyGiftPanel();
						if(CheckGiftBtnState()){
							ChangeTVControl(gameObject);
							activePanel.SetActive(false);
						}
						Global.savedata.ShuffleRandomRewardIdToAccountListID();
						AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood),transform.position);

						Notice("您已获得全英雄大礼包！");
					} else if(payResult.Status == GSDKUnityLib.Pay.EPayResultStatus.CANCEL) {
						if(StartMenu.IsCheckOrder){
							Notice("支付取消，若已付款请在商店点击'补单'！");
						}else{
							Notice("支付取消！");
						}
					}else {
						if(StartMenu.IsCheckOrder){
							Notice("支付失败，若已付款请在商店点击'补单'！");
						}else{
							Notice("支付失败！");
						}
					}
				});
			}
		}
	}

	/// <summary>
	/// TvxianjiaLabelObj and PhonexianjiaLabelObj use opposite conditions, so exactly one price
	/// variant is visible.
	/// </summary>
	public void OpenActivePanel(){
		activePanel.SetActive(true);
		ChangeTVControl(activePanel);

		TvxianjiaLabelObj.SetActive(!GameManager.isLimitCost20 && !GameManager.showFightTouchButtons && !GameManager.isLimitPay());
		PhonexianjiaLabelObj.SetActive(GameManager.isLimitCost20 || GameManager.showFightTouchButtons || GameManager.isLimitPay());


		buyAllRoleNote.text = buyBigGiftNote.text = giftshowBuyMessageLabelbel.text = string.Empty;
	}

	/// <summary>
	/// Closing is refused while a payment is in progress.
	/// </summary>
	public void CloseActivePanel(){
		if(!canRecharge){
			return;
		}
		activePanel.SetActive(false);

		ChangeTVControl(gameObject);
	}

	/// <summary>
	/// Builds the confirmation text for the selected gift, adding a line for diamonds given back
	/// for items already owned, then opens the confirmation panel with focus on it.
	/// </summary>
	public void OpenEnterBuyGiftPanel(){
		giftshowBuyMessageLabelbel.gameObject.SetActive(false);

		switch(buyGiftType){
		case "biggift":
			//20元
			int cost = 20;

			// When the SDK's exchange name is "Currency", the price is shown in yuan. Otherwise
			// the SDK converts cost*100 hundredths into its own unit and name.
			if(GSDKUnityLib.GSDK.Instance.GetExchangeName() ==  "Currency"){
				giftshowBuyMessageLabelbel.text = "确认使用￥"+cost+" 购买超值大礼包";
			}else{
				giftshowBuyMessageLabelbel.text = "确认使用"+GSDKUnityLib.GSDK.Instance.GetExchangePrice(cost*100) + GSDKUnityLib.GSDK.Instance.GetExchangeName() +"购买超值大礼包";
			}


			// The bonus adds up across the two checks, and the second line shows the running
			// total. With role 2 and weapon 8 both owned, the first line says 50 and the second
			// says 200.
			int price = 0;
			roleBag data = Global.savedata.getRole(2);
			if(data.id != 0){
				price += 50;
				giftshowBuyMessageLabelbel.text += "[ff00ff]\n您已拥有角色"+Global.foodielocation.getRoleInfo(2).name+",购买此礼包后将额外赠送您"+price+"钻石[-]";
			}

			if(Global.savedata.getWeapon(8).id != 0){
				price += 150;
				giftshowBuyMessageLabelbel.text += "[ff00ff]\n您已拥有武器"+Global.foodielocation.getWeaponInfo(8).name+",购买此礼包后将额外赠送您"+price+"钻石[-]";
			}

			break;

		case "allrolegift":
			//58元
			if(GameManager.showFightTouchButtons || GameManager.isLimitPay() || GameManager.isLimitCost20){
				giftshowBuyMessageLabelbel.text = "确认使用"+588+"钻石购买全英雄礼包";
			}else{
				// cost was declared in the biggift section. Switch sections share one scope in C#,
				// so it is reused here and assigned before it is read.
				cost = 58;
				if(GSDKUnityLib.GSDK.Instance.GetExchangeName() ==  "Currency"){
					giftshowBuyMessageLabelbel.text = "确认使用￥"+cost+" 购买全英雄礼包";
				}else{
					giftshowBuyMessageLabelbel.text = "确认使用"+GSDKUnityLib.GSDK.Instance.GetExchangePrice(cost*100) + GSDKUnityLib.GSDK.Instance.GetExchangeName() +"购买全英雄礼包";
				}
			}


			// Adds the diamond price of each owned role among ids 1 to 5. Owning roles priced 100
			// and 200 gives a bonus of 300.
			int addnum = 0;
			//已拥有角色的价格折算为赠送钻石
			for(int i = 0;i < 5;i++){
				if(Global.savedata.getRole(i+1).id != 0){
					addnum += Global.foodielocation.getRoleInfo(i + 1).rPrice;
				}
			}

			if(addnum > 0){
				giftshowBuyMessageLabelbel.text += "[ff00ff]\n您已拥有部分角色，购买此礼包后将额外赠送您"+addnum+"钻石！";
			}

			break;
		default:
			break;
		}
		enterBuyGiftPanel.SetActive(true);
		giftshowBuyMessageLabelbel.gameObject.SetActive(true);
		ChangeTVControl(enterBuyGiftPanel);
	}

	/// <summary>
	/// Refused while a payment is in progress. Otherwise focus returns to the activity panel.
	/// </summary>
	public void CloseEnterBuyGiftPanel(){
		if(!canRecharge){
			return;
		}
		enterBuyGiftPanel.SetActive(false);
		ChangeTVControl(activePanel);
	}

	/// <summary>
	/// In touch-button builds the activity panel does not slide.
	/// </summary>
	public void GiftPanelMoveToRight(){
		if(GameManager.showFightTouchButtons){
			return;
		}
		activePanelTweenposition.PlayForward();
	}

	public void GiftPanelMoveToLeft(){
		if(GameManager.showFightTouchButtons){
			return;
		}
		activePanelTweenposition.PlayReverse();
	}

	/// <summary>
	/// Infinite 1P has no ready panel. It sets the mode, level and DOWN map type, then enters the
	/// game at once.
	/// </summary>
	public void OpenInfiniteReadyPanel (int id){
		GameManager.gamemode = GameMode.INFINITE;
		GameManager.currentLevel = id;
		GameManager.maptype = MapType.DOWN;
		EnterGameNoHeart();
	}

	/// <summary>
	/// Only sets up the 2P mode and opens its ready panel. Entering happens from that panel.
	/// </summary>
	public void OpenInfinite2PReadyPanel(int id){
		GameManager.gamemode = GameMode.INFINITE2P;
		GameManager.currentLevel = id;

		infinitereadyPanel2p.SetActive(true);
		GameManager.maptype = MapType.DOWN;
	}

	/// <summary>
	/// Returns focus to the level list and asks its LevelUpDown to restore the last position.
	/// </summary>
	public void CloseReadyPanel(){
		readyPanel.SetActive (false);
		ChangeTVControl (ChooselevelPanel);
		ChooselevelPanel.GetComponent<LevelUpDown>().UselastPos();
	}

	/// <summary>
	/// Hides both infinite ready panels and returns focus to whichever menu is still open:
	/// challenge first, then PVP, then the root.
	/// </summary>
	public void CloseInfiniteReadyPanel(){
		infinitereadyPanel.SetActive(false);
		infinitereadyPanel2p.SetActive(false);
		if(ChallengePanel.activeSelf){
			ChangeTVControl (ChallengePanel);
		}else if(pvpChoosePanel.activeSelf){
			ChangeTVControl (pvpChoosePanel);
		}else{
			ChangeTVControl (gameObject);
		}
	}

	/// <summary>
	/// Opens the shop with the weapon list focused. waitChooseUseWeapon asks the shop to select the
	/// equipped weapon 0.1 s after the panels are activated.
	/// </summary>
	public void OpenWeaponShopPanel(){
		shop.SetActive(true);
		WeaponList.gameObject.SetActive(true);
		equipWindow.SetActive(true);
		weaponInfoObj.SetActive(true);
		ChangeTVControl(WeaponList.gameObject);
		StartCoroutine(waitChooseUseWeapon());
	}

	IEnumerator waitChooseUseWeapon(){
		yield return new WaitForSeconds(0.1f);
		shopmanager.SelectUseWeapon();
	}

	public void OpenRechargeShopPanel(){
	}

	/// <summary>
	/// Hides the shop pieces, including the shop manager's equip window, and returns to the root.
	/// </summary>
	public void CloseWeaponShopPanel(){
		equipWindow.SetActive(false);
		weaponInfoObj.SetActive(false);
		weaponShopPanel.equipwindow.gameObject.SetActive(false);
		WeaponList.gameObject.SetActive(false);
		shop.SetActive(false);
		atMainPanel = true;
		ChangeTVControl(gameObject);
	}
	public void ChangeTVToChooseRoles(){
		ChangeTVControl(RoleList.gameObject);
	}
	public void ChangeTVToChooseWeapons(){
		ChangeTVControl(WeaponList.gameObject);
	}
	public void ChangeTVToShopTopBtns(){
		ChangeTVControl(weaponShopPanel.gameObject);
	}

	public void ChangeTVToPlayShipPanel(){
		ChangeTVControl(playerShipPanel);
	}

	/// <summary>
	/// The sign-in button state is read 0.1 s after the panel is activated, from the entries'
	/// cantake flags.
	/// </summary>
	public void OpenDailyRewardPanel(){
		dailyRewardPanel.SetActive(true);
		ChangeTVControl(dailyRewardPanel);
		StartCoroutine(WaitUpdateTakeRewardBtnState());
	}

	/// <summary>
	/// When any entry can be claimed, the button shows the sign-in text on a yellow frame.
	/// Otherwise it shows the already-claimed text on the other frame. The button is found by child
	/// names Btn_takeReward and Label.
	/// </summary>
	IEnumerator WaitUpdateTakeRewardBtnState(){
		yield return new WaitForSeconds(0.1f);
		bool iscantake = false;
		for(int i =0;i < dailyrewardArr.Length;i++){
			if(dailyrewardArr[i].cantake){
				iscantake = true;
				break;
			}
		}

		UILabel btnlabel = dailyRewardPanel.transform.FindChild("Btn_takeReward").transform.FindChild("Label").GetComponent<UILabel>();
		UISprite btnsprite = dailyRewardPanel.transform.FindChild("Btn_takeReward").GetComponent<UISprite>();
		if(btnlabel){
			btnlabel.text = iscantake ? "签到" : "已领取";
		}
		if(btnsprite){
			btnsprite.spriteName = iscantake ? "public-yellowkuang" : "wq-kuang2";
		}
	}

	/// <summary>
	/// Focus returns to the ready panel if open, else the level list, else the root. The tutorial
	/// is rechecked only when that lands on the main panel.
	/// </summary>
	public void CloseDailyRewardPanel(){
		dailyRewardPanel.SetActive(false);

		if(readyPanel.activeSelf){
			ChangeTVControl(readyPanel);
		}else if(ChooselevelPanel.activeSelf){
			ChangeTVControl(ChooselevelPanel);
		}else{
			ChangeTVControl(gameObject);
		}

		if(atMainPanel){
			CheckLeadFoolish();
		}
	}

	public void OpenBuyHeart(){
	}
	public void CloseBuyHeart(){

	}

	/// <summary>
	/// 排序
	/// </summary>
	public void orderLocalAchieve(){
		//可领取的排在前面
		for (int i = 0; i < achievements.Count; i++) {
			// Bubble sort that swaps three parallel things at once: the achievements list,
			// achieControl.buttons and the entries' local positions. This keeps list order, focus
			// order and screen order in step. The first pass moves entries with showRed ahead of
			// those without; the next pass moves already-claimed entries to the end. Bubble sort
			// is stable, so red entries stay ahead among the unclaimed ones.
			for (int j = 0; j < achievements.Count - 1-i; j++) {
				if(!achievements[j].showRed && achievements[j+1].showRed){
					AchievementUI temp = achievements[j];
					achievements[j] = achievements[j+1];
					achievements[j+1] = temp;

					TVBtn temp1 = achieControl.buttons[j];
					achieControl.buttons[j] = achieControl.buttons[j+1];
					achieControl.buttons[j+1] = temp1;

					Vector3 pos = achievements[j].transform.localPosition;
					achievements[j].transform.localPosition = achievements[j+1].transform.localPosition;
					achievements[j+1].transform.localPosition = pos;
				}
			}
		}

		//已领取的排序放在最后一位
		for (int i = 0; i < achievements.Count; i++) {
			for (int j = 0; j < achievements.Count - 1-i; j++) {
				if(achievements[j].haveTakeReward && !achievements[j+1].haveTakeReward)
				{
					AchievementUI temp = achievements[j];
					achievements[j] = achievements[j+1];
					achievements[j+1] = temp;

					TVBtn temp1 = achieControl.buttons[j];
					achieControl.buttons[j] = achieControl.buttons[j+1];
					achieControl.buttons[j+1] = temp1;

					Vector3 pos = achievements[j].transform.localPosition;
					achievements[j].transform.localPosition = achievements[j+1].transform.localPosition;
					achievements[j+1].transform.localPosition = pos;
				}
			}
		}

		// Sibling order is rebuilt to match the list. currentValue is the entry's scroll fraction
		// i/(Count-1), since the 145 factors cancel: 5 entries give 0, 0.25, 0.5, 0.75 and 1.
		for (int i = 0; i < achievements.Count; i++) {
			achievements[i].transform.SetAsLastSibling();
			achievements[i].currentValue = ((float)i*145f)/(((float)achievements.Count-1f)*145f);
		}

		if(missionControlTV == null){
			missionControlTV = MissionList.GetComponent<ControlUITV>();
		}

		// Missions are sorted in the opposite order to achievements: claimed ones go last, then
		// claimable ones go first. The result is claimable first, then unclaimed ones, with
		// claimed ones at the end.
		for (int i = 0; i < missions.Count; i++) {
			for (int j = 0; j < missions.Count - 1-i; j++) {
				if(missions[j].haveTakeReward && !missions[j+1].haveTakeReward){
					Vector3 pos = missions[j].transform.localPosition;
					missions[j].transform.localPosition = missions[j+1].transform.localPosition;
					missions[j+1].transform.localPosition = pos;
					
					MissionUI mui = missions[j];
					missions[j] = missions[j+1];
					missions[j+1] = mui;
					
					TVBtn temp1 = missionControlTV.buttons[j];
					missionControlTV.buttons[j] = missionControlTV.buttons[j+1];
					missionControlTV.buttons[j+1] = temp1;
				}
			}
		}

		for (int i = 0; i < missions.Count; i++) {
			for (int j = 0; j < missions.Count - 1-i; j++) {

				if(!missions[j].canTakeReward && missions[j+1].canTakeReward)
				{
					Vector3 pos = missions[j].transform.localPosition;
					missions[j].transform.localPosition = missions[j+1].transform.localPosition;
					missions[j+1].transform.localPosition = pos;

					MissionUI mui = missions[j];
					missions[j] = missions[j+1];
					missions[j+1] = mui;
					
					TVBtn temp1 = missionControlTV.buttons[j];
					missionControlTV.buttons[j] = missionControlTV.buttons[j+1];
					missionControlTV.buttons[j+1] = temp1;
				}
			}
		}

		// The highlight is cleared and OnEnable is called directly, so the controller rebuilds its
		// focus from the reordered buttons.
		if(achieControl.nowBtn){
			achieControl.nowBtn.Choose(false);
		}
		achieControl.nowBtn = null;
		achieControl.OnEnable();

		for (int i = 0; i < missions.Count; i++) {
			missions[i].transform.SetAsLastSibling();
			missions[i].currentValue = ((float)i*145f)/(((float)missions.Count-1f)*145f);
		}

		if(missionControlTV.nowBtn){
			missionControlTV.nowBtn.Choose(false);
		}
		missionControlTV.nowBtn = null;
		// The mission controller is rebuilt only while it is enabled.
		if(missionControlTV.enabled){
			missionControlTV.OnEnable();
		}
	}

	IEnumerator waitShop(bool b){
		yield return new WaitForSeconds(0.4f);
	}

	/// <summary>
	/// 成就
	/// </summary>
	public void OpenAchivement(){
		// Sorting orders 6 and 7 lift the panel and its list above the menu, and CloseAchievement
		// drops both to -3. States are refreshed and sorted before the panel tweens in.
		AchievementPanel.SetActive(true);
		AchievementPanel.GetComponent<UIPanel>().sortingOrder = 6;
		AchieveList.GetComponent<UIPanel>().sortingOrder = 7;
		AchievementPanelScrollBar.SetActive(true);
		achieveDefault.Set(true);
		UpdateAchievements();
		orderLocalAchieve();

		AchievementPanel.GetComponent<TweenPosition>().PlayForward();

		ChangeTVControl(AchievementPanel);

		if(showTVControlPanel_achieve && !GameManager.showFightTouchButtons){
			showTVControlPanel_achieve.SetActive(true);
		}

		// Focus now sits on the panel's own controller, so the list's remembered button is
		// unhighlighted.
		if(achieControl.nowBtn != null){
			achieControl.nowBtn.Choose(false);
		}
	}

	public void CloseAchievement(){
		AchievementPanel.GetComponent<UIPanel>().sortingOrder = -3;
		AchieveList.GetComponent<UIPanel>().sortingOrder = -3;
		// The panel's position is reset to y 520 (760-240), z 117, by a coroutine. Even with a
		// zero wait, that runs on a later frame, after this method deactivates the panel.
		StartCoroutine(WaitRestAchiementPanelPosition(0f,760f-240f));
		AchievementPanel.GetComponent<TweenPosition>().ResetToBeginning();
		AchievementPanelScrollBar.SetActive(false);
		AchievementPanel.SetActive(false);
		ChangeTVControl(gameObject);

		if(showTVControlPanel_achieve){
			showTVControlPanel_achieve.SetActive(false);
		}

		UpdateAchievements();
	}

	public void ChooseDailyMissionBars(){
		ChangeTVControl(MissionList.gameObject);
	}

	public void ChooseAchievementBars(){
		ChangeTVControl(AchieveList.gameObject);
	}

	public void SelectToggleBtn(GameObject obj){
		obj.GetComponent<UIToggle>().value = true;
	}

	/// <summary>
	/// Selects which list the panel's right move leads to: the achievement list when the button is
	/// named AchieveBtn, and the daily-mission list otherwise. Touch-button builds skip this.
	/// </summary>
	public void ChangeAchievementTvControl(GameObject btn){
		if(GameManager.showFightTouchButtons){
			return;
		}
		ControlUITV achilistControl = AchievementPanel.GetComponent<ControlUITV>();
		ControlUITV listControlListControl = AchieveList.GetComponent<ControlUITV>();
		ControlUITV dailListControlListControl = MissionList.GetComponent<ControlUITV>();
		if (btn.name == "AchieveBtn") {
			achilistControl.rightControl = listControlListControl;
		} else {
			achilistControl.rightControl = dailListControlListControl;
		}
	}

	public void BackAchievenemtPanel(){
		ChangeTVControl(AchievementPanel);
	}

	/// <summary>
	/// The name field opens prefilled with a random name, and the previous error message is
	/// cleared.
	/// </summary>
	public void OpenCreatNamePanel(){
		limitMessageLabel.text = null;
		TryRandomName();
		creatNamePanel.SetActive(true);
		ChangeTVControl(creatNamePanel);
	}

	public void CloseCreatNamePanel(){
		userNameInput.value = null;
		creatNamePanel.SetActive(false);
		ChangeTVControl(gameObject);

		CheckLeadFoolish();
	}

	public void NoteShowCreatName(){
		Notice("请先创建昵称！");
	}

	/// <summary>
	/// 角色条初始化
	/// </summary>
	private void InitRoleList(){

		// Builds one RoleShop entry per role, only when the prefab is set. The controller becomes
		// one row with one column per role. Each clone is deactivated while its fields are set and
		// then activated, so its OnEnable runs with roleinfo, mainmenu and shopmanager already
		// assigned.
		if(RoleShop){
			int j = 0;
			roleListControlTV = RoleList.GetComponent<ControlUITV>();
			roleListControlTV.buttons = new TVBtn[Global.foodielocation.roles.Count];
			roleListControlTV.XCount = roleListControlTV.buttons.Length;
			roleListControlTV.YCount = 1;

			rolesInit.Clear();
			foreach(Role role in Global.foodielocation.roles){
				GameObject objmask = Instantiate(RoleShop, transform.position, RoleShop.transform.rotation) as GameObject;
				objmask.SetActive(false);
				objmask.transform.parent = RoleList.transform;
				objmask.transform.localScale = Vector3.one;
				objmask.transform.localPosition = Vector3.zero;

				RoleShop roleshop = objmask.GetComponent<RoleShop>();
				roleshop.roleinfo = role;
				roleshop.mainmenu = this;
				roleshop.infoType = UiInfoType.ROLE;
				roleshop.shopmanager = shopmanager;
				TVBtn tvbtn = objmask.GetComponent<TVBtn>();

				objmask.SetActive(true);

				rolesInit.Add(roleshop);
				
				// Guards the button array, which was sized from the same role count.
				if(j < roleListControlTV.buttons.Length){
					roleListControlTV.buttons[j] = tvbtn;
					j++;
				}
			}

			// The shop manager gets this same list instance, not a copy, so the Clear at the top
			// of a rebuild also affects it.
			shopmanager.rolesInit = rolesInit;
		}
	}

	/// <summary>
	/// 角色条宠物初始化
	/// </summary>
	private void InitPetList(){
		// Pets are matched to role entries by index. Role entries beyond the pet count keep their
		// previous petinfo.
		for (int i = 0; i < rolesInit.Count; i++) {
			if(i < Global.foodielocation.pets.Count){
				rolesInit[i].petinfo = Global.foodielocation.pets[i];
			}
		}
	}

	/// <summary>
	/// 角色条坐骑初始化
	/// </summary>
	private void InitMountList(){
		// Mounts are matched to role entries by index, the same way as pets.
		for (int i = 0; i < rolesInit.Count; i++) {
			if(i < Global.foodielocation.mounts.Count){
				rolesInit[i].mountinfo = Global.foodielocation.mounts[i];
			}
		}
	}

	/// <summary>
	/// 成就条初始化
	/// </summary>
	private void InitAchieveList(){
		// Builds one AchievementUI per achievement under AchieveList, with the controller laid out
		// as one column.
		achievements.Clear();

		int j = 0;
		achieControl = AchieveList.GetComponent<ControlUITV>();
		achieControl.buttons = new TVBtn[Global.foodielocation.achievements.Count];
		achieControl.XCount = 1;
		achieControl.YCount = achieControl.buttons.Length;

		if (AchieveObj) {
			
			foreach(Achievement achieve in Global.foodielocation.achievements){
				GameObject obj = Instantiate(AchieveObj, transform.position, AchieveObj.transform.rotation) as GameObject;
				obj.transform.parent = AchieveList.transform;
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = Vector3.zero;
				
				AchievementUI aui = obj.GetComponent<AchievementUI>();
				aui.achieveInfo = achieve;
				aui.main = this;

				// Negative saved progress is shown as 0. The label reads progress/target, for
				// example "3/10".
				int progress = Global.savedata.getAchieveProgress(achieve.name,achieve.targetid);
				if(progress < 0)
					progress = 0;

				string nowProgerss = progress.ToString() + "/" + achieve.targetcount.ToString();
				// Sets the showred field when an achievement has reached its target but is not yet
				// completed. InitDailyMissionList, which runs later in Awake, turns that field
				// into the prompt badge.
				if(!Global.savedata.isCompleteAchieve(achieve.id) && progress >= achieve.targetcount){
					if(!showred){
						showred = true;
					}
				}

				aui.SetValue(achieve.title,
				             achieve.note1,
				             nowProgerss,
				             achieve.image,
				             Global.foodielocation.getItemIcon(achieve.rewardid),
				             achieve.rewardcount + "");

				// The initial scroll fraction is j/Count, so 4 entries get 0, 0.25, 0.5 and 0.75.
				// orderLocalAchieve later recomputes it as i/(Count-1).
				aui.currentValue = (j*145f)/(Global.foodielocation.achievements.Count*145f);

				achievements.Add(aui);

				obj.SetActive(true);

				if(j < achieControl.buttons.Length){
					achieControl.buttons[j] = aui.takeBtn;
					j++;
				}
			}
		}
		UpdateAchievements();
	}

	/// <summary>
	/// Restores the panel's y position after the timer, keeping x and setting z to 117.
	/// </summary>
	private IEnumerator WaitRestAchiementPanelPosition(float timer,float posY){
		yield return new WaitForSeconds(timer);
		AchievementPanel.transform.localPosition = new Vector3(
				AchievementPanel.transform.localPosition.x,posY,117);
	}

	/// <summary>
	/// 每日任务条初始化
	/// </summary>
	private void InitDailyMissionList(){
		// Same construction as InitAchieveList, for the filtered daily missions. Their description
		// puts the target count between note1 and note2.
		missionControlTV = MissionList.GetComponent<ControlUITV>();
		missionControlTV.buttons = new TVBtn[Global.foodielocation.dailymissionsfilter.Count];
		missionControlTV.XCount = 1;
		missionControlTV.YCount = Global.foodielocation.dailymissionsfilter.Count;

		missions.Clear();

		int j = 0;
		if (MissionObj) {
			
			foreach(Achievement achieve in Global.foodielocation.dailymissionsfilter){
				GameObject obj = Instantiate(MissionObj, transform.position, AchieveObj.transform.rotation) as GameObject;
				obj.transform.parent = MissionList.transform;
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = Vector3.zero;
				
				MissionUI mui = obj.GetComponent<MissionUI>();
				mui.achieveInfo = achieve;
				mui.main = this;

				int progress = Global.savedata.getDailyProgress(achieve.name,achieve.targetid);
				if(progress < 0)
					progress = 0;

				string nowProgerss = progress.ToString() + "/" + achieve.targetcount.ToString();
				if(!Global.savedata.isCompleteMission(achieve.id) && progress >= achieve.targetcount){
					if(!showred){
						showred = true;
					}
				}

				mui.SetValue(achieve.title,
				             achieve.note1 + achieve.targetcount + achieve.note2,
				             nowProgerss,
				             achieve.image,
				             Global.foodielocation.getItemIcon(achieve.rewardid),
				             achieve.rewardcount + "");

				missions.Add(mui);

				obj.SetActive(true);

				if(j < missionControlTV.buttons.Length){
					missionControlTV.buttons[j] = mui.takeBtn;
					j++;
				}
			}
		}

		// The prompt badge lights when either achievements or missions set showred during
		// construction.
		if(showred){
			prompt.enabled = true;
		}else{
			prompt.enabled = false;
		}
	}

	/// <summary>
	/// The local showred hides the field of the same name, so the result covers only this refresh.
	/// Achievements are counted by canTakeReward and missions by showRed. The prompt and
	/// achievementFinishLabel turn on when either count is non-zero, and the two finish labels
	/// follow their own counts.
	/// </summary>
	public void UpdateAchievements(){
		int achievementListCount = 0;
		bool showred = false;
		foreach(AchievementUI aui in achievements){
			aui.updateState();
			if(aui.canTakeReward){
				showred = true;
				achievementListCount++;
			}
		}

		int missionListCount = 0;
		foreach(MissionUI aui in missions){
			aui.updateState();
			if(aui.showRed){
				showred = true;
				missionListCount++;

			}
		}

		prompt.enabled = showred;

		if(missionListCount >0){
			missionFinishLabel.gameObject.SetActive(true);
		}else{
			missionFinishLabel.gameObject.SetActive(false);
		}

		if(achievementListCount == 0){
			achievementFinish.gameObject.SetActive(false);
		}else{
			achievementFinish.gameObject.SetActive(true);
		}
		achievementFinishLabel.gameObject.SetActive(showred);
	}

	/// <summary>
	/// 武器条初始化
	/// </summary>
	private void InitWeaponList(){
		// Builds one WeaponShop entry per weapon in a single column and shares the list with the
		// shop manager. Each entry's scroll fraction is i/(Count-1), because the cell heights
		// cancel: 3 weapons give 0, 0.5 and 1.
		if(WeaponShop){

			int j = 0;
			weaponListControlTV = WeaponList.GetComponent<ControlUITV>();

			weaponListControlTV.buttons = new TVBtn[Global.foodielocation.weapons.Count];
			weaponListControlTV.XCount = 1;
			weaponListControlTV.YCount = weaponListControlTV.buttons.Length;
			weaponsInit.Clear();

			foreach(weaponInfo weapon in Global.foodielocation.weapons){
				GameObject obj = Instantiate(WeaponShop, transform.position, RoleShop.transform.rotation) as GameObject;
				obj.transform.parent = WeaponList.transform;
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = Vector3.zero;
				
				WeaponShop s = obj.GetComponent<WeaponShop>();
				s.weaponinfo = weapon;
				s.mainmenu = this;
				s.shopmanager = shopmanager;
				TVBtn tvbtn = obj.GetComponent<TVBtn>();
				
				obj.SetActive(true);
				
				weaponsInit.Add(s);
				
				if(j < weaponListControlTV.buttons.Length){
					weaponListControlTV.buttons[j] = tvbtn;
					j++;
				}
			}

			shopmanager.weaponsInit = weaponsInit;

			UIGrid uigrid = WeaponList.GetComponent<UIGrid>();
			for (int i = 0; i < weaponsInit.Count; i++) {
				weaponsInit[i].currentValue = ((float)i * uigrid.cellHeight)/(((float)weaponsInit.Count-1f) * uigrid.cellHeight);
			}
		}
	}

	/// <summary>
	/// 战斗内道具初始化
	/// </summary>
	private void InitBattleItemList(){

	}

	/// <summary>
	/// 锁关卡按钮
	/// </summary>
	private void lockBtns(){
		// Stores the saved limits and links each level button to this menu. Buttons for levels
		// above the level limit are locked, and the rest are left as they are.
		limit = Global.savedata.getLevellimit();
		challengelimit = Global.savedata.getChallengeLimit();
		foreach (levelButton lb in levelBtns) {
			lb.main = this;
			if(lb.level > limit)
			{
				lb.lockBtn();
			}
		}
	}

	/// <summary>
	/// 主界面保存用户退出信息
	/// </summary>
	/// <returns>The submit user exit info.</returns>
	/// <param name="tag">Tag.</param>
	/// <param name="online">Online.</param>
	/// <param name="aid">Aid.</param>
	/// <param name="uid">Uid.</param>
	/// <param name="uuid">Uuid.</param>
	private IEnumerator MainSubmitUserExitInfo(string tag,string online,string aid,string uid,string uuid){
		// Sends a GET request to the statistics URL with the tag, online, aid, uid and uuid query
		// parameters. The response is only parsed and logged.
		if(!GameManager.IsInternalNetworkPlatform){
			string url = ServerUrl.statistic_user_info + "tag=" + tag +
						"&online=" + online +
						"&aid=" + aid +
						"&uid=" + uid +
						"&uuid=" + uuid;
			
			WWW www = new WWW(url);
			yield return www;
			if (www.error != null) {
				Debug.Log("退出时提交失败");
				yield return -1;
			} else {
				JsonData json = JsonMapper.ToObject(www.text);
				
				if(json != null){
					Debug.Log("退出时提交成功");
				}
			}
		}
	}

	/// <summary>
	/// 主界面保存用户信息
	/// </summary>
	/// <returns>The submit user info.</returns>
	/// <param name="tag">Tag.</param>
	/// <param name="aid">Aid.</param>
	/// <param name="uid">Uid.</param>
	/// <param name="uuid">Uuid.</param>
	private IEnumerator MainSubmitUserInfo(string tag,string aid,string uid,string uuid){
		// Same request as MainSubmitUserExitInfo but without the online parameter. The URL is also
		// logged.
		if(!GameManager.IsInternalNetworkPlatform){
			string url = ServerUrl.statistic_user_info + "tag=" + tag +
					"&aid=" + aid +
					"&uid=" + uid +
					"&uuid=" + uuid;
			Debug.Log(url);
			
			WWW www = new WWW(url);
			yield return www;
			if (www.error != null) {
				Debug.Log("提交失败");
				yield return -1;
			} else {
				JsonData json = JsonMapper.ToObject(www.text);
				
				if(json != null){
					Debug.Log("提交成功");
				}
			}
		}
	}

	/// <summary>
	/// Sends the code with the account id and reads a JSON reply whose bool status must be true.
	/// Numeric data 9995 to 9999 grants roles 1 to 5. Numbers above 20000 are added as coins, so
	/// 30000 gives 30000 coins, and any other number is added as diamonds, so 100 gives 100
	/// diamonds. Non-numeric data or a false status gives the invalid-code notice.
	/// </summary>
	private IEnumerator SubmitcdKey(string cdkey){
		if(!GameManager.IsInternalNetworkPlatform){
				callbacknoteLabel.text = string.Empty;
			string url = ServerUrl.static_cd_key + "id=" + ServerUrl.accountID +
					"&code=" + cdkey;
			
			WWW www = new WWW(url);
				Debug.Log(ServerUrl.static_cd_key + "id=" + ServerUrl.accountID);
			yield return www;
			if (www.error != null) {
				Debug.Log("提交失败");
				callbacknoteLabel.text = "激活码提交失败";
			} else {
				JsonData json = JsonMapper.ToObject(www.text);
					bool statu = (bool)json["status"];
					if(statu){
						string code = json["data"].ToString();
					int getNumber;
					if(int.TryParse(code,out getNumber)){
						if(getNumber == 9995){
							Global.savedata.buyRole(1);
							callbacknoteLabel.text = "恭喜您获得角色："+Global.foodielocation.getRoleInfo(1).name;
							Notice(callbacknoteLabel.text);
						}else if(getNumber == 9996){
							Global.savedata.buyRole(2);
							callbacknoteLabel.text = "恭喜您获得角色："+Global.foodielocation.getRoleInfo(2).name;
							Notice(callbacknoteLabel.text);
						}else if(getNumber == 9997){
							Global.savedata.buyRole(3);
							callbacknoteLabel.text = "恭喜您获得角色："+Global.foodielocation.getRoleInfo(3).name;
							Notice(callbacknoteLabel.text);
						}else if(getNumber == 9998){
							Global.savedata.buyRole(4);
							callbacknoteLabel.text = "恭喜您获得角色："+Global.foodielocation.getRoleInfo(4).name;
							Notice(callbacknoteLabel.text);
						}else if(getNumber == 9999){
							Global.savedata.buyRole(5);
							callbacknoteLabel.text = "恭喜您获得角色："+Global.foodielocation.getRoleInfo(5).name;
							Notice(callbacknoteLabel.text);
						}else if(getNumber > 20000){
							Global.savedata.updateMoney(getNumber,0);
							callbacknoteLabel.text = "恭喜您获得"+code+"金币";
							Notice(callbacknoteLabel.text);
						}else{
							Global.savedata.updateMoney(0,getNumber);
							callbacknoteLabel.text = "恭喜您获得"+code+"钻石";
							Notice(callbacknoteLabel.text);
						}
					}else{
						Notice("激活码不正确！");
					}
				}else{
					Notice("激活码不正确！");
				}
			}
		}else{
			Notice("网络错误！");
		}
	}

	/// <summary>
	/// 通过账户名检测用户是否存在
	/// </summary>
	/// <param name="accountName">Account name.</param>
	private void CheckUserByAccountName(string accountName){
		// Looks for an account row whose AccountName is the login UID. The time is the converted
		// local time plus ServerUrl.delideltaTime, and the token is the MD5 of "account" + where
		// JSON + time + key. Existing rows mean the UID is already bound. No rows leads on to
		// SubmitVisitorChangePlatform. Exceptions raised while building the request are logged.
		if(!GameManager.IsInternalNetworkPlatform){
			try {
				int time = ServerUrl.ConvertDateTimeInt(System.DateTime.Now) + ServerUrl.delideltaTime;
				string keyID = ServerUrl.key;
				Dictionary<string,string> pdd = new Dictionary<string, string>();
				pdd["AccountName"] = accountName;
				JsonData cdd = (JsonData)JsonMapper.ToJson(pdd);
				string md5String =
					"account" +cdd.ToString() + time + keyID;
				string verify = ServerUrl.GetMD5Hash(md5String);
				string url = ServerUrl.base_url + ServerUrl.get_save_date +
					"TableName="+"account" +
						"&Where=" + cdd.ToString() +
						"&time=" + time +
						"&token=" + verify;
				
				Debug.Log("通过账户名 检查用户是否存在："+url);

				testHttp.GetInstance().Get(url,(doc)=>{
					JsonData json = JsonMapper.ToObject(doc);
					
					int status = (int)json["status"];
					
					if(status == 1){
						if(json["data"].Count > 0){
							Notice("该账户已存在 绑定失败");
						}else{
							SubmitVisitorChangePlatform(accountName);
						}
					}else{
						Notice("获取帐号失败");
					}
				});
			} catch (Exception e) {
				Debug.LogError(e.Message);
			}
		}else{
			Notice("网络错误！");
		}
	}

	public void SubmitVisitorChangePlatform(string accountName){
		// Writes AccountName into the row for the current AccountID. The token is the MD5 of
		// "account" + where JSON + data JSON + time + key. On success Update saves the UID on the
		// next frame and Global.isBiading is set.
		if(!GameManager.IsInternalNetworkPlatform){
			int time = ServerUrl.ConvertDateTimeInt(System.DateTime.Now) + ServerUrl.delideltaTime;
			Dictionary<string,string> pdd = new Dictionary<string, string>();
			pdd["AccountID"] = ServerUrl.accountID + "";
			JsonData cdd = (JsonData)JsonMapper.ToJson(pdd);
			
			Dictionary<string,string> upd = new Dictionary<string, string>();
			upd["AccountName"] = accountName;
			JsonData dadad = (JsonData)JsonMapper.ToJson(upd);
			
			string md5String =
				"account" +cdd.ToString() + dadad.ToString() + time + ServerUrl.key;
			string verify = ServerUrl.GetMD5Hash(md5String);
			string url = ServerUrl.base_url + ServerUrl.set_save_date +
				"TableName="+"account" +
					"&Where=" + cdd.ToString() +
					"&Data=" + dadad.ToString() +
					"&time=" + time +
					"&token=" + verify;
			
			Debug.Log("绑定帐号"+url);

			testHttp.GetInstance().Get(url,(doc)=>{
				JsonData json = JsonMapper.ToObject(doc);
				
				int status = (int)json["status"];
				if(status == 1){
					Notice("帐号绑定成功");
					isUserIDNEW = true;
					Global.isBiading = true;
				}else{
					Notice("帐号绑定失败");
				}
			});
		}
	}
	
	/// <summary>
	/// 稍后重置排行榜的滚动视图
	/// </summary>
	/// <returns>The reset scroll view.</returns>
	private IEnumerator WaitResetScrollView(){
		// Resets the ranking scroll view, found by the child name SortGrids&DragScroll, 0.15 s
		// after the rows are created.
		yield return new WaitForSeconds(0.15f);
		playersSortPanel.transform.FindChild("SortGrids&DragScroll").
			GetComponent<UIScrollView>().ResetPosition();
	}

	/// <summary>
	/// 排行
	/// </summary>
	public void OpenPlayersSortPanel(){
		// Clears both rank dictionaries and destroys the old rows. Destroy takes effect at the end
		// of the frame, so childCount does not change during the loop and index i reaches every
		// child.
		isAtRankPanel = true;
		if(pvpRank.Count > 0){
			pvpRank.Clear();
		}

		if(singleRank.Count > 0){
			singleRank.Clear();
		}

		for (int i = 0; i < singleSortGrid.transform.childCount; i++) {
			Destroy(singleSortGrid.transform.GetChild(i).gameObject);
		}

		for (int i = 0; i < tianTiSortGrid.transform.childCount; i++) {
			Destroy(tianTiSortGrid.transform.GetChild(i).gameObject);
		}
		// Offline builds take rankings from local data and open the panel at once. Online builds
		// close the refresh and loading panels first, because CloseRankLoadingPanel stops every
		// coroutine, and only then start GetRankInfo, which opens the panel when the data arrives.
		if(GameManager.IsInternalNetworkPlatform){
			GetPlayersRankInfoFromDB();
			playersSortPanel.SetActive(true);

			ChangeTVControl(playersSortPanel);
			atSortPanel = true;
			BtnGoBack.SetActive(true);
			sortpanelScrollbar.value = 0f;
			StartCoroutine(WaitResetScrollView());
		}else{
			CloseRefreshPanel();
			CloseRankLoadingPanel();
			StartCoroutine(GetRankInfo());
			sortpanelScrollbar.value = 0f;
		}
	}

	/// <summary>
	/// Leaves the ranking screen, closing any loading or refresh overlay before hiding the panel.
	/// </summary>
	public void ClosePlayersSortPanel(){
		isAtRankPanel = false;
		CloseRankLoadingPanel();
		CloseRefreshPanel();
		ChangeTVControl(gameObject);
		atSortPanel = false;
		BtnGoBack.SetActive(false);
		playersSortPanel.SetActive(false);
	}

	/// <summary>
	/// Up and down move the scrollbar at sortpanelSpeed per second, so a speed of 1 covers the
	/// whole range in one second. With 4 or more rows, the down arrow hides above 0.9 and the up
	/// arrow below 0.1. With fewer rows the down arrow is hidden and the up arrow is left
	/// unchanged.
	/// </summary>
	private void UpdateSortPanelScrollBarValue(){
		if(GameManager.isKeyUp()){
			sortpanelScrollbar.value -= Time.deltaTime*sortpanelSpeed;
		}else if(GameManager.isKeyDown()){
			sortpanelScrollbar.value += Time.deltaTime*sortpanelSpeed;
		}

		if(pvpRank.Count >= 4 || singleRank.Count >=4){
			sortDownjiantou.SetActive(sortpanelScrollbar.value > 0.9f ? false : true);
		}else{
			sortDownjiantou.SetActive(false);
		}

		if(pvpRank.Count >= 4 || singleRank.Count >=4){
			sortUpjiantou.SetActive(sortpanelScrollbar.value < 0.1f ? false : true);
		}
	}

	/// <summary>
	/// 对战总界面
	/// </summary>
	public void OpenPVPChoosePanel(){
		ChangeTVControl(pvpChoosePanel);
		pvpChoosePanel.SetActive(true);
	}

	/// <summary>
	/// StopAllCoroutines cancels matchmaking and every other coroutine running on this component.
	/// </summary>
	public void ClosePVPChoosePanel(){
		ChangeTVControl(gameObject);
		pvpChoosePanel.SetActive(false);
		StopAllCoroutines();
	}

	/// <summary>
	/// 准备界面
	/// </summary>
	public void OpenNetPVPReadyPanel(){
		// Below level limit 16 it shows the unlock notice and stops, except in test mode.
		// Otherwise AIpvpReady picks opponent rank, scene and role. Scenes come in pairs per map:
		// scenes 1–2 show pvpPanelMapArr[0] and scenes 9–10 show pvpPanelMapArr[4], so scene 7
		// gives index 4 and element 3. Earlier coroutines are stopped before matchmaking starts,
		// so two searches cannot run together.
		if(Global.savedata.getLevellimit() < 16){
			Notice("闯关模式通过第15关后解锁");
			if(!GameManager.testMode){
				return;
			}
		}
		pvpReadyPanel.SetActive(true);
		GameManager.gamemode = GameMode.AIFLGHT;
		pvpMyScoreLabel.text = Global.savedata.getchallengedata(3).score+"";
		pvpRobotScoreLabel.gameObject.SetActive(false);
		pvpVObj.SetActive(false);
		pvpSObj.SetActive(false);
		HeadIconRobot.gameObject.SetActive(false);
		pvpRobotSpineAnima.gameObject.SetActive(false);


		int index = 1;
		AIpvpReady();
		switch (GameManager.pvpCurrentScene) {
		case 1:
		case 2:
			index = 1;
			break;
		case 3:
		case 4:
			index = 2;
			break;
		case 5:
		case 6:
			index = 3;
			break;
		case 7:
		case 8:
			index = 4;
			break;
		case 9:
		case 10:
			index = 5;
			break;
		default:
			index = 1;
			break;
		}

		for(int k =0;k < pvpPanelMapArr.Length;k++){
			if(k == index - 1){
				pvpPanelMapArr[k].SetActive(true);
			}else{
				pvpPanelMapArr[k].SetActive(false);
			}
		}

		nickNameLabel.text = Global.savedata.account.nickname;
		StopAllCoroutines();
		StartCoroutine(LookingForRobotPlayer());

		if(p1Sprite.activeSelf){
			p1Sprite.SetActive(false);
		}

		if(p2Sprtie.activeSelf){
			p2Sprtie.SetActive(false);
		}
		if(!nickNameLabel.gameObject.activeSelf){
			nickNameLabel.gameObject.SetActive(true);
		}
		if(!robotNameLabel.gameObject.activeSelf){
			robotNameLabel.gameObject.SetActive(true);
		}

		// The player's preview uses the saved role, indexed from one into the skeleton array, and
		// role 5 gets the smaller scale.
		pvpmyselfSpineAnima.transform.localScale = Global.savedata.account.role == 5 ? new Vector3(256,256,0) : new Vector3(359,359,0);
		pvpmyselfSpineAnima.skeletonDataAsset = rolesSkeletondataArr[Global.savedata.account.role-1].skeletonDataAsset;
		pvpmyselfSpineAnima.initialSkinName = rolesSkeletondataArr[Global.savedata.account.role-1].initialSkinName;
		pvpmyselfSpineAnima.Reset();
		ChangeTVControl(pvpReadyPanel);
	}

	/// <summary>
	/// 本地对战准备界面
	/// </summary>
	public void OpenLocalPVPReadyPanel(){
		// The integer Random.Range(1,5) gives scene 1 to 4 for local fights.
		GameManager.gamemode = GameMode.LOCALFLGHT;
		int n1 = UnityEngine.Random.Range(1,5);
		GameManager.pvpCurrentScene = n1;
		GameManager.maptype = MapType.DOWN;
		infinitereadyPanel2p.SetActive(true);
	}

	public void AIpvpReady(){
		// Buckets the integral in steps of 30: up to 30 gives table 1, 31–60 gives 2, 61–90 gives
		// 3, 91–120 gives 4, and above gives 5. An integral of 75 uses table 3.
		if(GameManager.aiPlayerIntegral <= 30)
		{
			GetAIaddSceneByID(1);
		}else if(GameManager.aiPlayerIntegral > 30 && GameManager.aiPlayerIntegral <= 60){
			GetAIaddSceneByID(2);
		}else if(GameManager.aiPlayerIntegral > 60 && GameManager.aiPlayerIntegral <= 90){
			GetAIaddSceneByID(3);
		}else if(GameManager.aiPlayerIntegral > 90 && GameManager.aiPlayerIntegral <= 120){
			GetAIaddSceneByID(4);
		}else{
			GetAIaddSceneByID(5);
		}
		GameManager.maptype = MapType.DOWN;
	}

	/// <summary>
	/// 根据ID来指定敌人并生成游戏场景
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void GetAIaddSceneByID(int id){
		// Draws from cumulative thresholds out of 100. With rank odds of 40, 70, 85 and 95, a roll
		// of 50 gives rank 2 and 97 gives rank 5. Scene groups 1 to 3 come from their thresholds,
		// and the remainder splits evenly between groups 4 and 5.
		AIRankOdds rankodds = Global.foodielocation.getAIRankOddsinfo(id);
		AISceneOdd sceneodds = Global.foodielocation.getAISceneOddsinfo(id);

		int rand = UnityEngine.Random.Range (0, 100);

		if (rand < rankodds.oneOdd) {
			GameManager.pvpCurrentAIRank = 1;
		} else if (rand >= rankodds.oneOdd && rand < rankodds.twoOdd) {
			GameManager.pvpCurrentAIRank = 2;
		} else if (rand >= rankodds.twoOdd && rand < rankodds.threeOdd) {
			GameManager.pvpCurrentAIRank = 3;
		} else if (rand >= rankodds.threeOdd && rand < rankodds.fourOdd) {
			GameManager.pvpCurrentAIRank = 4;
		} else {
			GameManager.pvpCurrentAIRank = 5;
		}

		int rand1 = UnityEngine.Random.Range (0, 100);
		if (rand1 < sceneodds.oneScene) {
			GameManager.pvpCurrentScene = 1;
		} else if (rand1>= sceneodds.oneScene && rand1 < sceneodds.twoScene) {
			GameManager.pvpCurrentScene = 2;
		} else if (rand1 >= sceneodds.twoScene && rand1 < sceneodds.threeScene) {
			GameManager.pvpCurrentScene = 3;
		} else {
			int rand3 = UnityEngine.Random.Range (0, 100);
			GameManager.pvpCurrentScene = rand3 >= 50 ? 5 : 4;
		}

		// Group g becomes scene 2g-1 when rand4 is above 50 and 2g otherwise. Because the roll
		// covers 0 to 100, the odd scene gets 50 of the 101 values. Group 4 yields scene 7 or 8.
		int rand4 = UnityEngine.Random.Range (0, 101);
		switch (GameManager.pvpCurrentScene) {
		case 1:
			GameManager.pvpCurrentScene = rand4 > 50 ? 1 : 2;
			break;
		case 2:
			GameManager.pvpCurrentScene = rand4 > 50 ? 3 : 4;
			break;
		case 3:
			GameManager.pvpCurrentScene = rand4 > 50 ? 5 : 6;
			break;
		case 4:
			GameManager.pvpCurrentScene = rand4 > 50 ? 7 : 8;
			break;
		case 5:
			GameManager.pvpCurrentScene = rand4 > 50 ? 9 : 10;
			break;
		default:
			GameManager.pvpCurrentScene = rand4 > 50 ? 1 : 2;
			break;
		}

		// The role-odds table is looked up by the final scene and the AI rank, and read with the
		// same cumulative thresholds.
		AIRoleChange changeodd = Global.foodielocation.getAIRoleChangeinfo(GameManager.pvpCurrentScene, GameManager.pvpCurrentAIRank);

		int rand2 = UnityEngine.Random.Range (0, 100);

		if (rand2 < changeodd.roleOneOdd) {
			GameManager.pvpCurrentRoleID = 1;
		} else if (rand2 >= changeodd.roleOneOdd && rand2 < changeodd.roleTwoOdd) {
			GameManager.pvpCurrentRoleID = 2;
		} else if (rand2 >= changeodd.roleTwoOdd && rand2 < changeodd.roleThreeOdd) {
			GameManager.pvpCurrentRoleID = 3;
		} else if (rand2 >= changeodd.roleThreeOdd && rand2 < changeodd.roleFourOdd) {
			GameManager.pvpCurrentRoleID = 4;
		} else {
			GameManager.pvpCurrentRoleID = 5;
		}
	}

	/// <summary>
	/// Once an opponent has been found, pvpNetReadyOk is true and closing is ignored until the game
	/// starts.
	/// </summary>
	public void ClosePVPReadyPanel(){
		if(!pvpNetReadyOk){
			pvpNetReadyOk = false;
			ChangeTVControl(lastcontrolTV.gameObject);
			pvpReadyPanel.SetActive(false);
			ClosePVPChoosePanel();
			StopAllCoroutines();
		}
	}

	/// <summary>
	/// Loads both online rankings. checkUser adds a "check" key, and this loop waits until every
	/// key is gone, polling once per physics step. The two rank requests then add their own keys
	/// and are awaited the same way before the panel opens. A network error in checkUser stops this
	/// coroutine through StopAllCoroutines.
	/// </summary>
	private IEnumerator GetRankInfo(){
		StartMenu.startLoading.Clear();
		OpenRankLoadingPanel();
		checkUser();

		while(StartMenu.startLoading.Count > 0){
			yield return new WaitForFixedUpdate();
		}

		string accountID = ServerUrl.accountID;
		int time = ServerUrl.ConvertDateTimeInt(System.DateTime.Now) + ServerUrl.delideltaTime;
		string keyID = ServerUrl.key;
		GetRankByIDInfo(accountID,3,time+"",keyID,pvpRank,0);
		GetRankByIDInfo(accountID,1,time+"",keyID,singleRank,1);
		while(StartMenu.startLoading.Count > 0){
			yield return new WaitForFixedUpdate();
		}

		CloseRankLoadingPanel();
		playersSortPanel.SetActive(true);
		StartCoroutine(WaitResetScrollView());

		ChangeTVControl(playersSortPanel);
		atSortPanel = true;
		BtnGoBack.SetActive(true);
		sortpanelScrollbar.value = 0f;
		if (!GameManager.showFightTouchButtons) {
			// Outside touch-button builds, the back button's panel is placed at sorting order -3.
			BtnGoBack.GetComponent<UIPanel>().sortingOrder = -3;
		}
	}

	/// <summary>
	/// Looks up the account by GameManager.userIDLocal and adds "check" to the loading keys until
	/// the reply is handled. When the account is found, it takes its AccountID, sends a name if the
	/// server has none, and uploads scores. When it is missing, the account is created. On an
	/// "Error" reply, every coroutine stops and the refresh panel or the challenge not-ranked text
	/// is shown. That path returns before "check" is removed.
	/// </summary>
	private void checkUser(){
		try {
			int time = ServerUrl.ConvertDateTimeInt(System.DateTime.Now) + ServerUrl.delideltaTime;
			string keyID = ServerUrl.key;
			Dictionary<string,string> pdd = new Dictionary<string, string>();
			pdd["AccountName"] = GameManager.userIDLocal;
			JsonData cdd = (JsonData)JsonMapper.ToJson(pdd);
			string md5String =
					"account" +cdd.ToString() + time + keyID;
			
			string verify = ServerUrl.GetMD5Hash(md5String);
			
			string url = ServerUrl.base_url + ServerUrl.get_save_date +
					"TableName="+"account" +
						"&Where=" + cdd.ToString() +
						"&time=" + time +
						"&token=" + verify;
			
			Debug.Log("通过账户名 检查用户是否存在："+url);
			StartMenu.startLoading.Add("check");

			testHttp.GetInstance().Get(url,(doc)=>{
				if(doc == "Error"){
					StopAllCoroutines();
					Notice("网络连接失败");
					if(isAtRankPanel){
						OpenRefreshPanel();
					}else if(ChallengePanel.activeSelf){
						infinite1pSort.text = "未上榜";
					}
					return;
				}
				JsonData json = JsonMapper.ToObject(doc);
				
				int status = (int)json["status"];

				if(status == 1){
					if(json["data"].Count > 0){
						ServerUrl.accountID = ((JsonData)json["data"][0])["AccountID"].ToString();
						if (((JsonData)json["data"][0])["NickName"] == null || ((JsonData)json["data"][0])["NickName"].ToString() == string.Empty) {
							Global.netsavedate.SubmitRandomName(time.ToString(),Global.savedata.account.nickname,CallBack);
						}
						Global.netsavedate.UpdateAllScore(CallBack);
					}else{
						Debug.Log("创建新玩家唉");
						CreateNewCharacter(GameManager.userIDLocal);
					}
				}else{
					Debug.Log("获取帐号表失败");
				}
				StartMenu.startLoading.Remove("check");
			});
		} catch (Exception e) {
			Debug.Log(e);
		}
	}

	/// <summary>
	/// Expects "key,result". "success" removes the key from StartMenu.startLoading, so "x,success"
	/// frees the key "x". "fail" stops every coroutine and opens the refresh panel, and any other
	/// result is ignored.
	/// </summary>
	private void CallBack(string s){
		string[] ss = s.Split(',');
		switch(ss[1]){
		case "success":
			StartMenu.startLoading.Remove(ss[0]);
			break;
		case "fail":
			StopAllCoroutines();
			Notice("网络连接失败");
			OpenRefreshPanel();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Waits for checkUser to clear every loading key, then requests the challenge rank.
	/// </summary>
	private IEnumerator GetMyselfChallengeRankInfo(){
		checkUser();
		while(StartMenu.startLoading.Count > 0){
			yield return new WaitForFixedUpdate();
		}
		GetMySelfChallengeRank();
	}

	/// <summary>
	/// Requests the ranking for game id 1 and looks for the current AccountID in it. The matched
	/// row's rank goes to GameManager.singleRank and to the label, with the not-ranked text for 0
	/// or less. The loading indicator hides once a successful reply has been handled.
	/// </summary>
	private void GetMySelfChallengeRank(){
		int rankNum = 0;
		string accountID = ServerUrl.accountID;
		int time = ServerUrl.ConvertDateTimeInt(System.DateTime.Now) + ServerUrl.delideltaTime;
		string keyID = ServerUrl.key;
		
		string md5String =
				accountID + 1 + time + keyID;
		
		string verify = ServerUrl.GetMD5Hash(md5String);
		
		string url = ServerUrl.get_rank +
				"AccountID=" + accountID +
				"&GameID=" + 1 +
				"&time=" + time +
				"&token=" + verify;

		testHttp.GetInstance().Get(url,(doc)=>{
			JsonData json = JsonMapper.ToObject(doc);
			
			bool statu = (bool)json["status"];
			
			if(statu){
				if(json["data"].Count > 0){
					for(int i = 0; i < json["data"].Count;i++)
					{
						if(((JsonData)json["data"][i])["AccountID"].ToString() == ServerUrl.accountID){
							print("AccountID"+((JsonData)json["data"][i])["AccountID"].ToString()+"  "+i + " rank:"+((JsonData)json["data"][i])["Rank"].ToString()+" nickname:"+((JsonData)json["data"][i])["NickName"].ToString());
							rankNum = Convert.ToInt32(((JsonData)json["data"][i])["Rank"].ToString());
							GameManager.singleRank = rankNum;
							if(rankNum > 0){
								infinite1pSort.text = rankNum+"";
							}else{
								infinite1pSort.text = "未上榜";
							}
						}
					}

					if(rankNum > 0){
						infinite1pSort.text = rankNum+"";
					}else{
						infinite1pSort.text = "未上榜";
					}
					challengeLoadingObj.SetActive(false);
				}else{
					infinite1pSort.text = "未上榜";
					challengeLoadingObj.SetActive(false);
				}
			}
		});
	}

	public void OpenRankLoadingPanel(){
		rankPanelLoading.SetActive(true);
		ChangeTVControl(rankPanelLoading);
	}

	/// <summary>
	/// Also stops every coroutine on this component, so callers that start a coroutine must call
	/// this first.
	/// </summary>
	public void CloseRankLoadingPanel(){
		StopAllCoroutines();
		rankPanelLoading.SetActive(false);
		ChangeTVControl(gameObject);
	}

	/// <summary>
	/// Closes the loading panel, and with it every running coroutine, before offering a refresh.
	/// </summary>
	public void OpenRefreshPanel(){
		CloseRankLoadingPanel();
		refreshRankPanel.SetActive(true);
		ChangeTVControl(refreshRankPanel);
	}

	public void CloseRefreshPanel(){
		refreshRankPanel.SetActive(false);
		ChangeTVControl(gameObject);
	}

	/// <summary>
	/// 名字设置成功，服务器创建角色
	/// </summary>
	/// <param name="accoutName">Accout name.</param>
	private void CreateNewCharacter(string accoutName){


		// Creates an account for the name, with the token being the MD5 of name + time + key. On
		// status 1 the new id is stored and checkUser runs again. That adds "check" before
		// "create" is removed, so StartMenu.startLoading never empties in between.
		StartMenu.startLoading.Add("create");
		int time = ServerUrl.ConvertDateTimeInt(System.DateTime.Now) + ServerUrl.delideltaTime;
		string md5 = ServerUrl.GetMD5Hash(accoutName + time + ServerUrl.key);

		string url = ServerUrl.base_url + ServerUrl.createrole +
				"AccountName=" + accoutName +
				"&time=" + time +
				"&token=" + md5;

		testHttp.GetInstance().Get(url,(doc)=>{
			JsonData json = JsonMapper.ToObject(doc);
			int status = (int)json["status"];

			Debug.Log(json.ToJson());
			if(status == 1){
				ServerUrl.accountID = json["data"]["accountID"].ToString();
				checkUser();
			}else if(status == -2){
				Debug.Log("账户已存在");
			}
			StartMenu.startLoading.Remove("create");
		});
	}

	/// <summary>
	/// 初始化玩家排名界面
	/// </summary>
	/// <param name="indexNum">0天梯排行 1闯关排行.</param>
	private void InitPlayersSort(int indexNum){
		// Index 0 builds the PVP ladder and 1 the single ladder. The highest key holds the
		// player's row, which fills the fixed own-rank widget and is removed so the loop builds
		// only the other rows. When the dictionary is empty, the widget is hidden.
		if (playerSortPrefab != null) {
			switch(indexNum){
			case 0:
				if(pvpRank.Count > 0){
					RankSortGrid myself = pvpRank[pvpRank.Count-1];
					pvpMySelfSortUI.SetValue(myself.accountID,myself.rank,myself.nikName,myself.score,true,true,true);
					pvpRank.Remove(pvpRank.Count-1);
					
					pvpMySelfSortUI.gameObject.SetActive(true);
				}else{
					pvpMySelfSortUI.gameObject.SetActive(false);
				}
				for (int i = 0; i < pvpRank.Count; i++) {
					GameObject obj = Instantiate(playerSortPrefab) as GameObject;
					obj.transform.parent = tianTiSortGrid;
					obj.transform.localScale = Vector3.one;
					obj.transform.localPosition = Vector3.zero;
					
					playerSortUI ps = obj.GetComponent<playerSortUI>();
					if (obj.transform.parent != tianTiSortGrid) {
						obj.SetActive(false);
						Debug.LogWarning(i + "  ERror");
						return;
					}
					RankSortGrid s = pvpRank[i];
					ps.SetValue(s.accountID,s.rank,s.nikName,s.score,false,true,true);
					obj.SetActive(true);
				}
				break;
				
			case 1:
				if(singleRank.Count > 0){
					RankSortGrid myself = singleRank[singleRank.Count-1];
					singleMyselfSortUI.SetValue(myself.accountID,myself.rank,myself.nikName,myself.score,true,true,true);
					singleRank.Remove(singleRank.Count-1);
					
					singleMyselfSortUI.gameObject.SetActive(true);
				}else{
					singleMyselfSortUI.gameObject.SetActive(false);
				}
				for (int i = 0; i < singleRank.Count; i++) {
					if(singleSortGrid == null){
						return;
					}
					GameObject obj = Instantiate(playerSortPrefab) as GameObject;
					obj.transform.parent = singleSortGrid;
					obj.transform.localScale = Vector3.one;
					obj.transform.localPosition = Vector3.zero;
					
					playerSortUI ps = obj.GetComponent<playerSortUI>();
					if (obj.transform.parent != singleSortGrid) {
						obj.SetActive(false);
						Debug.LogWarning(i + "  ERror");
						return;
					}
					RankSortGrid s = singleRank[i];
					ps.SetValue(s.accountID,s.rank,s.nikName,s.score,false,false,true);
					obj.SetActive(true);
				}
				break;
				
			default:
				break;
			}
		}

		// The grids are enabled to lay out their new rows only while the MainMenu scene is loaded.
		if(Application.loadedLevelName == "MainMenu"){
			tianTiSortGrid.GetComponent<UIGrid>().enabled = true;
			singleSortGrid.GetComponent<UIGrid>().enabled = true;
		}
	}

	/// <summary>
	/// 更新玩家排行
	/// </summary>
	private void UpdatePlayerSort(){
		// Updates existing rows in place when the row count matches the grid's child count. The
		// last row is treated as the player's and published to GameManager. A rank of exactly 10
		// is published only when the save has a change record for that game id, and is otherwise
		// shown with the final flag false.
		if(pvpRank.Count == tianTiSortGrid.childCount){
			for (int i = 0; i < pvpRank.Count; i++) {
				playerSortUI ps = tianTiSortGrid.GetChild(i).GetComponent<playerSortUI>();
				RankSortGrid s = pvpRank[i];

				if(i == pvpRank.Count - 1){
					if(s.rank != 10){
						ps.SetValue(s.accountID,s.rank,s.nikName,s.score,true,true,true);
						GameManager.pvpNetRank = s.rank;
					}else if(!Global.savedata.ExistChangeRecodByID(3)){
						ps.SetValue(s.accountID,s.rank,s.nikName,s.score,true,true,false);
					}else{
						ps.SetValue(s.accountID,s.rank,s.nikName,s.score,true,true,true);
						GameManager.pvpNetRank = s.rank;
					}
				}else{
					ps.SetValue(s.accountID,s.rank,s.nikName,s.score,false,true,true);
				}
			}
		}
		if(singleRank.Count == singleSortGrid.childCount){
			for (int i = 0; i < singleRank.Count; i++) {
				playerSortUI ps = singleSortGrid.GetChild(i).GetComponent<playerSortUI>();
				RankSortGrid s = singleRank[i];
				if(i == singleRank.Count - 1){
					if(s.rank != 10){
						ps.SetValue(s.accountID,s.rank,s.nikName,s.score,true,false,true);
						GameManager.singleRank = s.rank; 
					}else {
						if (Global.savedata.ExistChangeRecodByID(1)) {
							ps.SetValue(s.accountID,s.rank,s.nikName,s.score,true,false,true);
							GameManager.singleRank = s.rank;
						}else{
							ps.SetValue(s.accountID,s.rank,s.nikName,s.score,true,false,false);

						}
					}
				}else{
					ps.SetValue(s.accountID,s.rank,s.nikName,s.score,false,false,true);
				}
			}
		}
	}

	/// <summary>
	/// 根据accountID和gameid和时间戳还有密钥获取用户排行
	/// </summary>
	/// <param name="accountID">Account I.</param>
	/// <param name="gameID">Game I.</param>
	/// <param name="time">Time.</param>
	/// <param name="key">Key.</param>
	/// <param name="sankSortGrids">Sank sort grids.</param>
	/// <param name="index">0天梯排行 1闯关排行.</param>
	private void GetRankByIDInfo(string accountID,int gameID,string time,string key,Dictionary<int, RankSortGrid> sankSortGrids,int index){
		// Registers a loading key, requests the ranking with the MD5 of accountID + gameID + time
		// + key, and stores rows under keys 0 to n-1. An empty nickname falls back to "UserID-"
		// plus the account id.
		StartMenu.startLoading.Add("getrank"+gameID);
		
		string md5String =
				accountID + gameID + time + key;
		
		string verify = ServerUrl.GetMD5Hash(md5String);
		
		string url = ServerUrl.get_rank +
				"AccountID=" + accountID +
				"&GameID=" + gameID+
				"&time=" + time +
				"&token=" + verify;

		testHttp.GetInstance().Get(url,(doc)=>{
			JsonData json = JsonMapper.ToObject(doc);
			
			bool statu = (bool)json["status"];
			
			if(statu){
				if(json["data"].Count > 0){
					for (int i = 0; i < json["data"].Count; i++) {
						RankSortGrid RSG;
						RSG = new RankSortGrid();
						RSG.rank = Convert.ToInt32(json["data"][i]["Rank"].ToString());
						
						RSG.accountID = json["data"][i]["AccountID"].ToString();
						if(string.IsNullOrEmpty(json["data"][i]["NickName"].ToString())){
							RSG.nikName = "UserID-"+json["data"][i]["AccountID"].ToString();
						}else{
							RSG.nikName = json["data"][i]["NickName"].ToString();
						}

						RSG.score = Convert.ToInt32(json["data"][i]["Score"].ToString());
						sankSortGrids.Add(i,RSG);
					}
					
					// The player's row is copied to the end: added when there are fewer than 10
					// rows, otherwise written over the last key. For example, with 10 rows and the
					// player at key 4, key 9 becomes a copy of row 4. With 6 rows and the player
					// at key 2, key 6 is added. InitPlayersSort later moves that end row into the
					// own-rank widget.
					bool noDatafromServer = false;
					for (int i = 0; i < sankSortGrids.Count; i++) {
						if(sankSortGrids[i].accountID == ServerUrl.accountID){
							if(sankSortGrids.Count < 10){
								sankSortGrids.Add(sankSortGrids.Count,sankSortGrids[i]);
								noDatafromServer = true;
								break;
							}else{
								sankSortGrids[sankSortGrids.Count -1] = sankSortGrids[i];
								noDatafromServer = true;
								break;
							}
						}
					}

					//没有数据从服务器
					if(!noDatafromServer){
						RankSortGrid RSG;
						RSG = new RankSortGrid();
						RSG.nikName = Global.savedata.account.nickname;
						RSG.score = 0;
						RSG.rank = 0;
						RSG.isMyself = true;
						if(sankSortGrids.Count >= 10){
							sankSortGrids[sankSortGrids.Count -1] = RSG;
						}else{
							sankSortGrids.Add(sankSortGrids.Count,RSG);
						}
					}
				}
			}else{
				Debug.Log("获取关卡表失败");
			}

			// The loading key is removed after the rows are built, so GetRankInfo only opens the
			// panel once both ladders are filled.
			if(UnityEngine.Application.loadedLevelName == "MainMenu"){
				InitPlayersSort(index);
			}
			StartMenu.startLoading.Remove("getrank"+gameID);
		});
	}

	/// <summary>
	/// 排行榜Panel左移
	/// </summary>
	public void SortPanelMoveToRight(){
		if(atSortPanel && sortPanelTweenPosition){
			sortPanelTweenPosition.PlayForward();
		}
	}

	/// <summary>
	/// 排行榜Panel右移
	/// </summary>
	public void SortPanelMoveToLeft(){
		if(atSortPanel && sortPanelTweenPosition){
			sortPanelTweenPosition.PlayReverse();
		}
	}

	/// <summary>
	/// Counts digits, CJK unified ideographs from U+4E00 to U+9FFF, and other characters. More than
	/// 10 characters in total, or more than 6 ideographs, rejects the name and clears the field.
	/// For example 4 ideographs + 3 letters + 2 digits = 9 is accepted, while 7 ideographs is
	/// rejected. A blocked word anywhere in the name is refused; the Contains test also covers an
	/// exact match.
	/// </summary>
	public void TryCreatName(){
		int num = 0;
		int num1 = 0;
		int num2 = 0;
		if(string.IsNullOrEmpty(userNameInput.value)){
			limitMessageLabel.text = "昵称不能为空！";
			return;
		}
		string sendname = userNameInput.value;
		char[] sumName = sendname.ToCharArray();
		int zhongfrom = Convert.ToInt32("4e00", 16);
		int zhongend = Convert.ToInt32("9fff", 16);
		foreach(char ssss in sumName){
			if(char.IsNumber(ssss)){
				num++;
			}else{
				int intAsciiCode = char.ConvertToUtf32(ssss.ToString(),0);
				if(intAsciiCode >= zhongfrom && intAsciiCode <= zhongend){
					num2++;
				}else{
					num1++;
				}
			}
		}
		if(num+num1+num2 > 10){
			limitMessageLabel.text = "昵称不能超过6个汉字";
			userNameInput.value = null;
			return;
		}

		if(num2 > 6){
			limitMessageLabel.text = "昵称不能超过6个汉字！";
			userNameInput.value = null;
			return;
		}
		
		foreach(NotUseName name in Global.foodielocation.notUseNamesList){
			if(sendname.Equals(name.name)){
				Notice("包含敏感词，请重新输入");
				return;
			}else if(sendname.Contains(name.name)){
				Notice("包含敏感词，请重新输入");
				return;
			}
		}

		// The dialog closes before the nickname is saved. The CheckLeadFoolish inside
		// CloseCreatNamePanel therefore runs while the nickname is still unset.
		CloseCreatNamePanel();

		Global.savedata.account.nickname = sendname;

		Global.savedata.inPutNickName(sendname);
		Notice("昵称创建成功");
	}

	/// <summary>
	/// First and last parts come from two independent random entries, so they can belong to
	/// different entries.
	/// </summary>
	public void TryRandomName(){
		userNameInput.value = null;
		List<RandomName> randomNames = Global.foodielocation.randomNamesList;
		var first = randomNames[UnityEngine.Random.Range(0,randomNames.Count)].first;
		var last = randomNames[UnityEngine.Random.Range(0,randomNames.Count)].last;
		userNameInput.value = first+last;
	}

	public string GetRandomName(){
		List<RandomName> randomNames = Global.foodielocation.randomNamesList;
		var first = randomNames[UnityEngine.Random.Range(0,randomNames.Count)].first;
		var last = randomNames[UnityEngine.Random.Range(0,randomNames.Count)].last;
		return first+last;
	}

	/// <summary>
	/// Tutorial step 3: from the main panel, with no name dialog open, it shows the first-login
	/// overlay and advances to step 4.
	/// </summary>
	private void LeadToClickWeaponShopPanel (){
		if (!atMainPanel || creatNamePanel.activeSelf) {
				return;
		}

		OpenFirstLoginPanel();
		Global.savedata.SetLeadFoolishID(4);
	}

	/// <summary>
	/// Tutorial step 9: from the main panel it shows overlay 1 and advances to step 10.
	/// </summary>
	private void LeadToClickNormalBtn(){
		if (!atMainPanel) {
			return;
		} 
		leadfoolish_1Panel.SetActive(true);
		ChangeTVControl(leadfoolish_1Panel);
		Global.savedata.SetLeadFoolishID(10);
	}

	/// <summary>
	/// Tutorial step 7: from the main panel it shows overlay 5 and advances to step 8.
	/// </summary>
	private void LeadToClickPlayerShipBtn(){
		if (!atMainPanel) {
			return;
		}
		leadfoolish_5Panel.SetActive(true);
		ChangeTVControl(leadfoolish_5Panel);
		Global.savedata.SetLeadFoolishID(8);
	}

	/// <summary>
	/// Tutorial steps 5 and 10: with the chapter panel open and the menu off the main panel, it
	/// shows overlay 2, starts the tween on the first chapter button and advances to step 11.
	/// </summary>
	private void LeadToClickChapterBtn(){
		if(atMainPanel || !chooseChapterpanel.activeSelf){
			return;
		}
		leadfoolish_2Panel.SetActive(true);
		ChangeTVControl(leadfoolish_2Panel);
		chooseChapterpanel.GetComponent<ControlUITV>().buttons[0].GetComponent<TweenPosition>().enabled = true;
		Global.savedata.SetLeadFoolishID(11);
	}

	/// <summary>
	/// Tutorial steps 6 and 11: with the level list open, it shows overlay 3 and advances to step
	/// 12, the step waitChooseLevel checks.
	/// </summary>
	private void LeadToClickLevelBtn(){
		if (atMainPanel || !ChooselevelPanel.activeSelf) {
			return;
		}
		leadfoolish_3Panel.SetActive(true);
		ChangeTVControl(leadfoolish_3Panel);
		Global.savedata.SetLeadFoolishID(12);
	}

	/// <summary>
	/// Tutorial step 12: with the ready panel open, it shows overlay 4 and advances to step 13.
	/// </summary>
	private void LeadToClickEnterGameBtn(){
		if (atMainPanel || !readyPanel.activeSelf) {
			return;
		}
		leadfoolish_4Panel.SetActive(true);
		ChangeTVControl(leadfoolish_4Panel);
		Global.savedata.SetLeadFoolishID(13);
	}

	/// <summary>
	/// Tutorial step 14: from the main panel it shows overlay 6 and advances to step 15.
	/// </summary>
	private void LeadToClickLuckyDrawBtn(){
		if (!atMainPanel) {
			return;
		}
		leadfoolish_6Panel.SetActive(true);
		ChangeTVControl(leadfoolish_6Panel);
		Global.savedata.SetLeadFoolishID(15);
	}

	/// <summary>
	/// Tutorial steps 15 and 16 need the lucky-draw panel open. They show overlays 7 and 8 and
	/// advance to steps 16 and 17.
	/// </summary>
	private void LeadToClickShuffleBtn(){
		if (atMainPanel || !LuckyDrawPanel.activeSelf) {
			return;
		}
		leadfoolish_7Panel.SetActive(true);
		ChangeTVControl(leadfoolish_7Panel);
		Global.savedata.SetLeadFoolishID(16);
	}

	private void LeadToClickStartPlayGameBtn(){
		if (atMainPanel || !LuckyDrawPanel.activeSelf) {
			return;
		}
		leadfoolish_8Panel.SetActive(true);
		ChangeTVControl(leadfoolish_8Panel);
		Global.savedata.SetLeadFoolishID(17);
	}

	private void CloseFirstLogin(){
		CloseFirstLoginPanel();
	}

	/// <summary>
	/// Hides the root controller's buttons at indices 0 and 6 by disabling their colliders and
	/// objects, then refreshes the controller. The indices follow the button order set in the
	/// inspector.
	/// </summary>
	private void ResetMainMenuPanelUI(){
		ControlUITV control = gameObject.GetComponent<ControlUITV>();

		control.buttons[0].transform.GetComponent<BoxCollider>().enabled = false;
		control.buttons[6].transform.GetComponent<BoxCollider>().enabled = false;

		control.buttons[0].gameObject.SetActive(false);
		control.buttons[6].gameObject.SetActive(false);

		control.refresh();
	}

	/// <summary>
	/// 玩家排行榜赋值，通过数据库更新其他数据
	/// </summary>
	private void GetPlayersRankInfoFromDB(){
		// Offline ranking. The shared playersrank list is bubble-sorted in place by id, so the
		// game data itself is reordered. Each record then yields one PVP row and one single row
		// under the same key.
		List<PlayersRank> playersrank = Global.foodielocation.playersrank;
		 for(int i = 0; i < playersrank.Count ; i++)
		 {
			 for(int j = 0; j< playersrank.Count - 1 - i;j++)
			 {
				 if(playersrank[j].id > playersrank[j+1].id)
				 {
					 PlayersRank temp = playersrank[j];
					 playersrank[j] = playersrank[j+1];
					 playersrank[j+1] = temp;
				 }
			 }
		 }

		for (int i = 0; i < playersrank.Count; i++) {
			//pvp
			RankSortGrid pvpSortGrid;
			pvpSortGrid = new RankSortGrid();
			pvpSortGrid.rank = playersrank[i].pvprank;
			pvpSortGrid.nikName = playersrank[i].pvpnickname;
			pvpSortGrid.score = playersrank[i].pvpscore;
			pvpRank.Add(i,pvpSortGrid);
			
			//single
			RankSortGrid singleSortGrid;
			singleSortGrid = new RankSortGrid();
			singleSortGrid.rank = playersrank[i].singlerank;
			singleSortGrid.nikName = playersrank[i].singlenickname;
			singleSortGrid.score = playersrank[i].singlescore;
			singleRank.Add(i,singleSortGrid);
		}

		//pvp
		RankSortGrid pvpMyself;
		pvpMyself = new RankSortGrid();
		pvpMyself.nikName = Global.savedata.account.nickname;
		pvpMyself.score = Global.savedata.getchallengedata(3).score;
		pvpMyself.isMyself = true;
		pvpMyself.rank = GameManager.pvpNetRank;
		pvpRank.Add(pvpRank.Count,pvpMyself);
		
		//single
		RankSortGrid singleMyself;
		singleMyself = new RankSortGrid();
		singleMyself.nikName = Global.savedata.account.nickname;
		singleMyself.score = Global.savedata.getchallengedata(1).score;
		singleMyself.isMyself = true;
		singleMyself.rank = GameManager.singleRank;
		singleRank.Add(singleRank.Count,singleMyself);

		//pvp data offset
		RefreshPretendRankInfo(pvpRank,3);
		//single data offset
		RefreshPretendRankInfo(singleRank,1);
		InitPlayersSort(0);
		InitPlayersSort(1);
	}

	/// <summary>
	/// 刷新我的排名，数据库显示为(1,2,3,3,5)，当我的成绩比第四名低时，第四名刷成(1,2,3,5,3)
	/// </summary>
	private void RefreshPretendRankInfo(Dictionary<int, RankSortGrid> rankDict,int TypeIndex){
		// Finds the first row, excluding the player's own last row, whose score is at most the
		// player's score. The player's row takes that row's rank and is stored at both that key
		// and the last key. With scores 100, 80, 60 at ranks 1, 2, 3 and a player score of 70, key
		// 2 and key 3 both become the player with rank 3, and the 60 row is no longer shown. A
		// score below every row leaves the dictionary unchanged.
		int myScore,insertIndex;
		RankSortGrid tempDict;
		challengedata mydata = Global.savedata.getchallengedata(TypeIndex);
		myScore = mydata.score;
		if(rankDict.Count > 0){
			insertIndex = -1;
			//index : dictIndex,RSG : sankSortGrid
			for (int i = 0; i < rankDict.Count; i++) {
				RankSortGrid temp = rankDict[i];
				if(myScore >= temp.score && i != rankDict.Count - 1){
					insertIndex = i;
					break;
				}
			}
			//当score小于最后一个的score，则不赋值
			if(insertIndex != -1){
				tempDict = rankDict[rankDict.Count - 1];
				RankSortGrid newGrid = rankDict[insertIndex];
				tempDict.rank = newGrid.rank;
				rankDict[rankDict.Count - 1] = rankDict[insertIndex] = tempDict;
			}
		}
	}

	/// <summary>
	/// Fills the prompt's RechargeUI with the diamond and coin prices, the note and the callback to
	/// run. On one specific platform string, focus starts at cell (0,0).
	/// </summary>
	public void OpenSelectRechargePanel(int RMBprice,int COINprice,string noticeStr,Action ac){
		RechargeUI rechecui = SelectRechargePanel.GetComponent<RechargeUI>();
		rechecui.payRMBPrice = RMBprice;
		rechecui.payCOINPrice = COINprice;
		rechecui.noteLabel.text = noticeStr;
		rechecui.customBuy = ac;
		SelectRechargePanel.SetActive(true);
		ChangeTVControl(SelectRechargePanel);

		if(Global.platformStr == "topwaytv"){
			ControlUITV contro = SelectRechargePanel.GetComponent<ControlUITV>();
			contro.setPos(0,0);
		}
	}

	public void CloseSelectRechargePanel(){
		if(canCloseSelectRechargePanel){
			SelectRechargePanel.SetActive(false);
			ChangeTVControl (lastcontrolTV.gameObject);
		}
	}

	/// <summary>
	/// Touch-button builds hide the overlay's TVLabel child.
	/// </summary>
	private void OpenFirstLoginPanel(){
		leadfoolish_0Panel.SetActive(true);
		if(GameManager.showFightTouchButtons){
			leadfoolish_0Panel.transform.FindChild("TVLabel").gameObject.SetActive(false);
		}
		ChangeTVControl (leadfoolish_0Panel);
	}

	private void CloseFirstLoginPanel(){
		leadfoolish_0Panel.SetActive(false);
		ChangeTVControl (gameObject);
	}

	public void MusicPlayOrStopBtn(){
		Music.MusicPlayOrStop();
		UpdateMusicBtnState();
	}

	private void UpdateMusicBtnState(){
		if (Music.isMaudioStateActive()) {
			opencloseMusic.text = "关闭音乐";
		} else {
			opencloseMusic.text = "开启音乐";
		}
	}
	private void UpdateSliderValue(){

	}

	/// <summary>
	/// 修复新手引导错误
	/// </summary>
	private void FixLeadFoolish(){
		// Rewinds a tutorial interrupted mid-segment to the segment's start and reapplies its
		// setup: steps 3–6 return to 3 with weapon 1 set to level 1, steps 7–8 to 7, and steps
		// 9–12 to 9, both with ship 1 set to level 1. Players without a nickname are left as they
		// are.
		if(string.IsNullOrEmpty(Global.savedata.account.nickname) ||Global.savedata.account.nickname == "0"){
			return;
		}
		if(Global.savedata.account.leadfoolishid >=3 && Global.savedata.account.leadfoolishid < 7){
			Global.savedata.SetLeadFoolishID(3);
			Global.savedata.updateWeapon(1,1);
		}else if(Global.savedata.account.leadfoolishid >=7 && Global.savedata.account.leadfoolishid < 9){
			Global.savedata.SetLeadFoolishID(7);
			Global.savedata.UpdatePlayerShipLevel(1,1);
		}else if(Global.savedata.account.leadfoolishid >=9 && Global.savedata.account.leadfoolishid <= 12){
			Global.savedata.SetLeadFoolishID(9);
			Global.savedata.UpdatePlayerShipLevel(1,1);
		}
	}

	/// <summary>
	/// 检查新手引导
	/// </summary>
	public void CheckLeadFoolish(){
		// Hides all nine overlays, then opens the one for the current step. Step 8 is handed to
		// the weapon shop manager. Steps below 3, step 4, step 13 and steps from 17 open nothing
		// here.
		leadfoolish_0Panel.SetActive(false);
		leadfoolish_1Panel.SetActive(false);
		leadfoolish_2Panel.SetActive(false);
		leadfoolish_3Panel.SetActive(false);
		leadfoolish_4Panel.SetActive(false);
		leadfoolish_5Panel.SetActive(false);
		leadfoolish_6Panel.SetActive(false);
		leadfoolish_7Panel.SetActive(false);
		leadfoolish_8Panel.SetActive(false);
		switch(Global.savedata.account.leadfoolishid){
		case 3:
			LeadToClickWeaponShopPanel();
			break;
		case 5:
			LeadToClickChapterBtn();
			break;
		case 6:
			LeadToClickLevelBtn();
			break;
		case 7:
			LeadToClickPlayerShipBtn();
			break;
		case 8:
			weaponShopPanel.CheckLeadFoolish();
			break;
		case 9:
			LeadToClickNormalBtn();
			break;
		case 10:
			LeadToClickChapterBtn();
			break;
		case 11:
			LeadToClickLevelBtn();
			break;
		case 12:
			LeadToClickEnterGameBtn();
			break;
		case 14:
			LeadToClickLuckyDrawBtn();
			break;
		case 15:
			LeadToClickShuffleBtn();
			break;
		case 16:
			LeadToClickStartPlayGameBtn();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// 领取每日签到奖励
	/// </summary>
	public void TakeDailyReward(){
			// Claims only the first claimable entry, then refreshes the button. When no entry can
			// be claimed, it shows the already-claimed notice.
			for(int i = 0; i < dailyrewardArr.Length;i++){
				if(dailyrewardArr[i].cantake){
					dailyrewardArr[i].TakeReward();
					StartCoroutine(WaitUpdateTakeRewardBtnState());
					return;
				}
			}

			Notice("今日已领取奖励");
		}

	/// <summary>
	/// 打开充值界面
	/// </summary>
	public void OpenRechargePanel(){
		// Opening the recharge panel makes the screen underneath the return target.
		atMainPanel = false;
		rechargeui.gameObject.SetActive(true);
		ChangeTVControl(rechargeui.gameObject);
	}

	/// <summary>
	/// 关闭充值界面
	/// </summary>
	public void CloseRechargePanel(){
		// When the remembered controller is the enter-recharge panel, focus goes to the root
		// instead, since that panel is never kept as history.
		rechargeui.gameObject.SetActive(false);
		if(lastcontrolTV.gameObject != enterRechargePanel){
			ChangeTVControl(lastcontrolTV.gameObject);
		}else{
			ChangeTVControl(gameObject);
		}
	}

	/// <summary>
	/// 打开角色商店界面
	/// </summary>
	public void OpenRoleShopPanel(){
		shop.SetActive(true);
		atMainPanel = false;
		ChangeTVControl(shopmanager.topLeftBtncontroltv.gameObject);
	}

	/// <summary>
	/// 关闭角色商店界面
	/// </summary>
	public void CloseRoleShopPanel(){
		shop.SetActive(false);
		atMainPanel = true;
		ChangeTVControl(gameObject);
	}

	/// <summary>
	/// 切换到角色条
	/// </summary>
	public void ChangeTvToBottomRoleOrPetList(){
		ChangeTVControl(RoleList.gameObject);
	}

	/// <summary>
	/// 切换到左上方导购处
	/// </summary>
	public void ChangeTVToTopLeft(){
		// Touch-button builds close the role shop instead of moving focus.
		if(GameManager.showFightTouchButtons){
			CloseRoleShopPanel();
		}else{
			ChangeTVControl(shopmanager.topLeftBtncontroltv.gameObject);
		}
	}
	/// <summary>
	/// 玩家战舰界面
	/// </summary>
	public void OpenPlayerShipPanel(){
		// Activates the shop and ship panels and refreshes the shop info before moving focus. The
		// tutorial check follows so step 7 is handled on the right panel.
		atMainPanel = false;
		shop.SetActive(true);
		playerShipPanel.SetActive(true);
		shopmanager.UpdateUiInfo();
		ChangeTVControl(playerShipPanel);

		CheckLeadFoolish();
	}

	/// <summary>
	/// 玩家战舰界面关闭
	/// </summary>
	public void ClosePlayerShipPanel(){
		atMainPanel = true;
		shop.SetActive(false);
		playerShipPanel.SetActive(false);
		ChangeTVControl(gameObject);

		CheckLeadFoolish();
	}

	/// <summary>
	/// OnHover show Current decript
	/// </summary>
	/// <param name="btn">Button.</param>
	public void OnSelectBtn(GameObject btn){
		btn.SetActive(true);
	}

	/// <summary>
	/// OnHover show Current decript
	/// </summary>
	/// <param name="btn">Button.</param>
	public void OnDeselectBtn(GameObject btn){
		btn.SetActive(false);
	}

	/// <summary>
	/// The chapter id is parsed from the clicked object's name, which must be an integer. With 25
	/// stars the labels read 20/20, 25/40 and 25/60, with 25/40 for the current tier. The slider
	/// shows stars/60, for example 25/60 ≈ 0.42.
	/// </summary>
	public void OpenStarBoxRewardPanel(GameObject obj){
		_20StarLabel.text = _40StarLabel.text  = _60StarLabel.text = "  ";
		int chapterid = int.Parse(obj.name);
		for (int i = 0; i < starboxArr.Length; i++) {
			starboxArr[i].SetValue(chapterid);
		}

		//更新当前星星数
		int currentStars = Global.savedata.getLevelStars(chapterid);
		if(currentStars <= 20){
			_20StarLabel.text = currentStars + "/20";
			_40StarLabel.text = currentStars + "/40";
			_60StarLabel.text = currentStars + "/60";
			currentLabel.text = currentStars + "/20";
		}else if(currentStars > 20 && currentStars <= 40){
			_20StarLabel.text = "20/20";
			_40StarLabel.text = currentStars + "/40";
			_60StarLabel.text = currentStars + "/60";
			currentLabel.text = currentStars + "/40";
		}else if(currentStars > 40 && currentStars <= 60){
			_20StarLabel.text = "20/20";
			_40StarLabel.text = "40/40";
			_60StarLabel.text = currentStars + "/60";
			currentLabel.text = currentStars + "/60";
		}
		starboxrewardpanel.SetActive(true);
		RefreshStarBoxState(chapterid);
		ChangeTVControl(starboxrewardpanel);
		starewardSlider.value = ((float)currentStars)/60f;
	}

	/// <summary>
	/// When all three tiers are claimed, the button turns grey and the open box is shown. Otherwise
	/// the first claimable tier's reward is revealed and the button turns white. When no tier can
	/// be claimed, the button is grey and the closed box is shown.
	/// </summary>
	public void RefreshStarBoxState(int chapterid){
		for (int i = 0; i < starboxArr.Length; i++) {
			starboxArr[i].rewardObj.SetActive(false);
		}

		UISprite btnsprite = starboxrewardpanel.transform.FindChild("Btn_takeReward").GetComponent<UISprite>();
		UILabel btnlabel = starboxrewardpanel.transform.FindChild("Btn_takeReward").transform.FindChild("btnLabel").GetComponent<UILabel>();
		UISprite boxspirite = starboxrewardpanel.transform.FindChild("bigBox").GetComponent<UISprite>();
		if(Global.savedata.isHaveTakenStarReward(chapterid,20) &&
		   Global.savedata.isHaveTakenStarReward(chapterid,40) &&
		   Global.savedata.isHaveTakenStarReward(chapterid,60))
		{
			btnlabel.text = "已领取";
			UILabel mylabel = btnlabel;
			btnsprite.color = mylabel.color = new Color(0.67058825f,0.67058825f,0.67058825f);
			boxspirite.spriteName = "boxopen";
			boxspirite.gameObject.SetActive(true);
		}else{
			boxspirite.spriteName = "boxclose";
			boxspirite.gameObject.SetActive(false);

			btnlabel.text = "立即领取";
			bool isfind = false;
			for (int i = 0; i < starboxArr.Length; i++) {
				if(starboxArr[i].isCantake){
					starboxArr[i].rewardObj.SetActive(true);
					isfind = true;
					break;
				}
			}
			if(isfind){
				UILabel mylabel = btnlabel;
				btnsprite.color = mylabel.color = Color.white;
			}else{
				boxspirite.gameObject.SetActive(true);
				UILabel mylabel = btnlabel;
				btnsprite.color = mylabel.color = new Color(0.67058825f,0.67058825f,0.67058825f);
			}
		}
	}

	public void CloseStarBoxRewardPanel(){
		starboxrewardpanel.SetActive(false);
		ChangeTVControl(lastcontrolTV.gameObject);
	}

	/// <summary>
	/// Claims only the first claimable tier. If none can be claimed, a tier that is neither
	/// claimable nor claimed means the star count is too low. Otherwise every tier has been
	/// claimed.
	/// </summary>
	public void TakeStarBoxReward(){
		for (int i = 0; i < starboxArr.Length; i++) {
			if(starboxArr[i].isCantake){
				starboxArr[i].TakeReward();
				Notice("领取成功！");
				return;
			}
		}

		for (int i = 0; i < starboxArr.Length; i++) {
			if(!starboxArr[i].isCantake && !starboxArr[i].isHadtaken){
				Notice("未获得指定星星数，无法领取！");
				return;
			}
		}

		Notice("您已领取过奖励");
	}

	//卡片
	public void CostPay(){
		// A paid draw deducts playpayjewel / 2 diamonds per call, which is 5 with the default. A
		// free draw records the current time instead, for the free-draw check.
		if(!isFreePlay){
			Global.savedata.updateMoney(0,playpayjewel / 2 * -1);
		}else{
			Global.savedata.InPutLastFreeTime(System.DateTime.Now.ToString());
		}
	}
	
	/// <summary>
	/// Called once from Start. The cards are collected in cardGrid child order, and that order
	/// fixes which reward each card index gets.
	/// </summary>
	public void InitCards(){
		cardsControlTV = cardGrid.GetComponent<ControlUITV>();
		foreach(Transform tf in cardGrid.transform){
			cardsList.Add(tf.GetComponent<CardUI>());
		}
	}
	
	/// <summary>
	/// A free shuffle records its time and recomputes the free state. A paid one takes
	/// shufflepaycoin coins, allows a new round and rewires the start button's first click handler
	/// to StartLuckyDrawGameBtn. When coins are short, the top-up prompt opens with a coin amount
	/// of 40000.
	/// </summary>
	public void ShuffleBtn(){
		if(isFreeShuffle){
			Shuffle();
			Global.savedata.InPutLastFreeRandomTime(System.DateTime.Now.ToString());
			CheckFreeShuffle();
			if(GameManager.openData){
				DCEvent.onEvent("免费洗牌");
			}
		}else{
			//检查钱
			if(Global.savedata.account.coin >= shufflepaycoin){
				Global.savedata.updateMoney(-shufflepaycoin,0);
				canRefreshCards = true;
				Shuffle();
				startBtn.onClick[0].methodName = "StartLuckyDrawGameBtn";
				if(GameManager.openData){
					DCItem.get("洗牌","抽奖",1,"购买");
				}
			}else{
				OpenSelectRechargePanel(0,40000,"",()=>{CloseSelectRechargePanel();});
			}
		}
	}
	
	/// <summary>
	/// Starts a round only when refreshing is allowed. Free draws start at once. Paid draws need at
	/// least playpayjewel diamonds, but nothing is charged here; CostPay handles the charge. When
	/// diamonds are short, the top-up prompt opens with a diamond price of 100.
	/// </summary>
	public void StartLuckyDrawGameBtn(){
		CheckLeadFoolish();
		if(canRefreshCards){

			UpdateTakeCardNum();
			ControlUITV control = LuckyDrawPanel.GetComponent<ControlUITV>();
			control.nowBtn.Choose(false);
			control.enabled = false;
			luckynotelabel.text = string.Empty;
			if(isFreePlay){
				StarRotationCards();
				if(GameManager.openData){
					DCEvent.onEvent("免费抽奖");
				}
			}else{
				if(Global.savedata.account.rmb >= playpayjewel){
					if(GameManager.openData){
						DCItem.get("抽奖次数","抽奖",1,"购买");
					}
					StarRotationCards();
				}else{
					OpenSelectRechargePanel(100,0,"",()=>{CloseSelectRechargePanel();});
				}
			}
			UpdateRedPoint();
		}
	}
	
	/// <summary>
	/// Animation timeline: at 0 s the cards turn, at 0.8 s they gather and new rewards are dealt,
	/// and at 1.2 s they spread back. Both buttons stay disabled until RefreshState allows a new
	/// round.
	/// </summary>
	public void StarRotationCards(){
		takeCardConut = 0;
		canRefreshCards = false;
		if(cardsControlTV.nowBtn != null){
			cardsControlTV.nowBtn.Choose(false);
		}

		for(int i = 0;i<cardsList.Count;i++){
			cardsList[i].ResetTweenAnimation();
			cardsList[i].StartRotationTween(true);
		}
		StartCoroutine(MoveToCenterPos());
		StartCoroutine(WaitMoveBack());
		UpdateBtnState(canRefreshCards);
		AudioSource.PlayClipAtPoint(xipai3Sound,transform.position);
	}
	
	/// <summary>
	/// Closes the overlay and rechecks the tutorial. Leaving overlay 8 returns focus to the
	/// lucky-draw panel.
	/// </summary>
	public void ContinueToLeadFoodlishBtn(GameObject obj){
		obj.SetActive(false);
		CheckLeadFoolish();
		if(obj.name == "leadfoolish-8"){
			ChangeTVControl(LuckyDrawPanel);
		}
	}
	
	/// <summary>
	/// Rewards are dealt while the cards are stacked, so the new order is hidden behind the
	/// animation.
	/// </summary>
	IEnumerator MoveToCenterPos(){
		yield return new WaitForSeconds(0.8f);
		AudioSource.PlayClipAtPoint(xipai2Sound,transform.position);
		for(int i = 0;i<cardsList.Count;i++){
			cardsList[i].StartPositionTween(true);
		}
		RandomListValue();
	}
	
	/// <summary>
	/// Cards spread back from last to first, 0.02 s apart.
	/// </summary>
	IEnumerator MoveBack(){
		for(int i = cardsList.Count - 1;i>=0;i--){
			yield return new WaitForSeconds(0.02f);
			cardsList[i].StartPositionTween(false);
		}
	}
	
	IEnumerator WaitMoveBack(){
		yield return new WaitForSeconds(0.8f+ 0.4f);
		MoveBackCards();
	}
	
	/// <summary>
	/// The loop runs for i = 0 to 3, so the shuffle sound plays four times, 0.2 s apart.
	/// </summary>
	IEnumerator WaitPlayAudioClip(){
		for(int i = 0;i <=3;i++){
			AudioSource.PlayClipAtPoint(xipaiSound,transform.position);
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	public void MoveBackCards(){
		StartCoroutine(MoveBack());
		StartCoroutine(WaitPlayAudioClip());
	}
	
	public void RefreshState(){
		// When takeCardConut reaches limittakeCount, the round ends. The start-play panel opens,
		// the untaken cards show the remaining rewards, and every card is marked as finished.
		if(takeCardConut >= limittakeCount){
			OpenStartPlayBtnPanel();
			SetLastNotClickCardValue();
			canRefreshCards = true;
			foreach(CardUI cui in cardsList){
				cui.OverTakeReward();
			}
			AudioSource.PlayClipAtPoint(overTakecardSound,transform.position);
		}
	}
	
	/// <summary>
	/// Resets the round after it has ended: free states, count, hint and an unshuffled deal from
	/// the saved reward ids. Focus returns to the lucky-draw panel.
	/// </summary>
	public void ChangeTvControlToStartBtn(){
		if(canRefreshCards){
			CheckFreeLucky();
			CheckFreeShuffle();
			takeCardConut = 0;
			UpdateTakeCardNum();
			luckynotelabel.text = noteArr[0];
			randomRewardList = new List<RandomReward>(GetRandomRewardListFromFoodieLocation());
			SetDefultRandomListValue();
			UpdateBtnState(true);
			startPlayBtn.SetActive(false);
			ChangeTVControl(LuckyDrawPanel);
			startBtn.onClick[0].methodName = "StartLuckyDrawGameBtn"; 
		}
	}
	
	public void RandomGridCardValue(){
		ResetAllCardsValue();
		RandomListValue();
		for(int i = 0;i < cardsList.Count;i++){
			cardsList[i].UpdateState();
		}
		luckynotelabel.text = noteArr[0];
		canRefreshCards = true;
	}
	
	public void ResetAllCardsValue(){
		for(int i = 0;i < cardsList.Count;i++){
			cardsList[i].Reset();
		}
	}
	
	/// <summary>
	/// Asks the save data for a new reward id list, then deals it to the cards in random order.
	/// </summary>
	private void Shuffle(){
		Global.savedata.ResetRandomRewardIDList();
		for(int i = 0;i < cardsList.Count;i++){
			cardsList[i].Reset();
		}
		RandomListValue();
		for(int i = 0;i < cardsList.Count;i++){
			cardsList[i].UpdateState();
		}
	}
	
	/// <summary>
	/// Rebuilds the pool from the saved ids and shuffles it. Cards beyond the pool size keep their
	/// old content.
	/// </summary>
	public void RandomListValue(){
		randomRewardList = new List<RandomReward>(GetRandomRewardListFromFoodieLocation());
		randomRewardList = GetRandomList(randomRewardList);
		for(int i = 0;i < cardsList.Count;i++){
			if(i < randomRewardList.Count){
				cardsList[i].ClearInfo();
				cardsList[i].SetValue(randomRewardList[i]);
			}
		}
	}
	
	/// <summary>
	/// Deals the current pool in its stored order, with no shuffle, resetting and redrawing each
	/// card.
	/// </summary>
	private void SetDefultRandomListValue(){
		for(int i = 0;i < cardsList.Count;i++){
			if(i < randomRewardList.Count){
				cardsList[i].Reset();
				cardsList[i].SetValue(randomRewardList[i]);
				cardsList[i].UpdateState();
			}
		}
	}
	
	public void UpdateTakeCardNum(){
		takeNumLabel.gameObject.SetActive(false);
		takeNumLabel.text = "选择的卡片"+takeCardConut+"/"+limittakeCount;
		takeNumLabel.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Here the pool is the list returned by GetRandomRewardListFromFoodieLocation itself, not a
	/// copy.
	/// </summary>
	public void OpenLuckyDrawPanel(){
		randomRewardList = GetRandomRewardListFromFoodieLocation();
		takeCardConut = 0;
		luckynotelabel.text = noteArr[0];
		CheckFreeLucky();
		CheckFreeShuffle();
		UpdateTakeCardNum();
		canRefreshCards = true;
		LuckyDrawPanel.SetActive(true);
		SetDefultRandomListValue();
		ChangeTVControl(LuckyDrawPanel);
		CheckLeadFoolish();
	}
	
	/// <summary>
	/// The panel cannot close in the middle of a round.
	/// </summary>
	public void CloseLuckyDrawPanel(){
		if(canRefreshCards){
			LuckyDrawPanel.SetActive(false);
			ChangeTVControl(gameObject);
		}
	}

	#region 刷新主界面
	/// <summary>
	/// 检测抽奖时是否免费
	/// </summary>
	private void CheckFreeLucky(){
		// The time is parsed after turning '=' into spaces. isfirstlogin here is true when parsing
		// succeeds. Play is free when the stored day is in an earlier year, or an earlier day of
		// the same year, and also when the value cannot be parsed.
		isFreePlay = false;
		DateTime lasttime;
		bool isfirstlogin = DateTime.TryParse (Global.savedata.account.lastheartusetime.Replace ('=', ' '), out lasttime);
		if(isfirstlogin){
			if(DateTime.Now.Year > lasttime.Year || DateTime.Now.DayOfYear > lasttime.DayOfYear && DateTime.Now.Year == lasttime.Year){
				isFreePlay = true;
			}else{
				isFreePlay = false;
			}
		}else{
			isFreePlay = true;
		}
		if(isFreePlay){
			startPriceLabel.text = "免费";
			startPriceLabel.transform.FindChild("jewelSprite").gameObject.SetActive(false);
			freePlayObj.gameObject.SetActive(true);
		}else{
			startPriceLabel.text = playpayjewel+"";
			startPriceLabel.transform.FindChild("jewelSprite").gameObject.SetActive(true);
			freePlayObj.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// 检测洗牌时是否免费
	/// </summary>
	private void CheckFreeShuffle(){
		// Same day test as CheckFreeLucky, but lastfreerandomtime is parsed without the '='
		// replacement.
		DateTime lasttime;
		bool isfirstlogin = DateTime.TryParse (Global.savedata.account.lastfreerandomtime, out lasttime);
		if(isfirstlogin){
			if(lasttime.Year < DateTime.Now.Year || DateTime.Now.DayOfYear > lasttime.DayOfYear && DateTime.Now.Year == lasttime.Year){
				isFreeShuffle = true;
			}else{
				isFreeShuffle = false;
			}
		}else{
			isFreeShuffle = true;
		}
		if(isFreeShuffle){
			shufflePriceLabel.text = "免费";
			shufflePriceLabel.transform.FindChild("coinSprite").gameObject.SetActive(false);
			freeShuffeObj.gameObject.SetActive(true);
		}else{
			shufflePriceLabel.text = shufflepaycoin+"";
			shufflePriceLabel.transform.FindChild("coinSprite").gameObject.SetActive(true);
			freeShuffeObj.gameObject.SetActive(false);
		}
	}
	
	private void UpdateRedPoint(){
		CheckFreeLucky();
		luckyDrawBtnRedPoint.SetActive(isFreePlay);
	}
	
	public void ChangeTVToSelectCard(){
		ChangeTVControl(cardGrid);
		luckynotelabel.gameObject.SetActive(false);
		luckynotelabel.text = noteArr[2];
		luckynotelabel.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Builds a shuffled copy by repeatedly moving a random remaining element to the new list. From
	/// [A,B,C], drawing index 1 first gives B, then the draw continues on [A,C]. The input list is
	/// left unchanged.
	/// </summary>
	private List<RandomReward> GetRandomList(List<RandomReward> list){
		List<RandomReward> newlist = new List<RandomReward>();
		List<RandomReward> oldlist = new List<RandomReward>(list);
		while(oldlist.Count > 0){
			int randidex = UnityEngine.Random.Range(0,oldlist.Count);
			newlist.Add(oldlist[randidex]);
			oldlist.RemoveAt(randidex);
		}
		return newlist;
	}
	
	public void SetGetRewardMessage(string note){
		// The first card's message replaces the hint, and later messages are appended to it.
		if(takeCardConut == 1){
			luckynotelabel.text = string.Empty;
		}
		luckynotelabel.text += note;
	}
	
	public void ShuffleBtnOnSelect(){
		luckynotelabel.gameObject.SetActive(false);
		luckynotelabel.text = noteArr[3];
		luckynotelabel.gameObject.SetActive(true);
	}

	public void StartBtnOnSelect(){
		luckynotelabel.gameObject.SetActive(false);
		luckynotelabel.text = noteArr[0];
		luckynotelabel.gameObject.SetActive(true);


		takeNumLabel.gameObject.SetActive(false);

	}
	/// <summary>
	/// Disabled buttons lose their colliders and are tinted dark grey. Enabled ones are white and
	/// clickable.
	/// </summary>
	private void UpdateBtnState(bool iscanrefresh){
		BoxCollider bc1 = startBtn.GetComponent<BoxCollider>();
		BoxCollider bc2 = shuffleBtn.GetComponent<BoxCollider>();
		UISprite sir1 = startBtn.GetComponent<UISprite>();
		UISprite sir2 = shuffleBtn.GetComponent<UISprite>();
		Color color = iscanrefresh? Color.white :new Color(0.36862746f,0.36862746f,0.36862746f,1);
		bc1.enabled = bc2.enabled = iscanrefresh;
		sir1.color = sir2.color = color;
	}
	#endregion

	//概率器
	/// <summary>
	/// 按权重概率随机获取奖励
	/// </summary>
	/// <returns>The random reward weight.</returns>
	public RandomReward GetRandomRewardByWeight(){
		// Lays out consecutive ranges by cumulative weight and rolls within the total. Weights 5,
		// 3 and 2 give ranges starting at 0, 5 and 8, ending at 10, and a roll from 0 to 9. The
		// first range whose itsyou accepts the roll wins, and its reward is removed from the pool
		// so it cannot repeat. An empty pool returns a new RandomReward.
		Dictionary<RandomInterval,RandomReward> interval = new Dictionary<RandomInterval, RandomReward>();
		int totalweight = 0;
		foreach(RandomReward rr in randomRewardList){
			RandomInterval ri;
			ri = new RandomInterval();
			ri.x1 = totalweight;
			totalweight += rr.weight;
			ri.x2 = totalweight;
			interval.Add(ri,rr);
		}
		int randwint = UnityEngine.Random.Range(0,totalweight);
		foreach(KeyValuePair<RandomInterval,RandomReward> kv in interval){
			RandomInterval randomInterval = kv.Key;
			if(randomInterval.itsyou(randwint)){
				randomRewardList.Remove(kv.Value);
				return kv.Value;
			}
		}
		return new RandomReward();
	}

	/// <summary>
	/// Fills the untaken cards, in list order, with the rewards left in the pool.
	/// </summary>
	private void SetLastNotClickCardValue(){
		List<CardUI> lastNotTakeCards = new List<CardUI>();
		foreach(CardUI cui in cardsList){
			if(!cui.isHaveTake){
				lastNotTakeCards.Add(cui);
			}
		}
		for (int i = 0; i < lastNotTakeCards.Count; i++) {
			if(i < randomRewardList.Count){
				lastNotTakeCards[i].SetValue(randomRewardList[i]);
				lastNotTakeCards[i].UpdateState();
			}
		}

	}

	/// <summary>
	/// Maps the account's saved reward ids to reward records, keeping their order.
	/// </summary>
	private List<RandomReward> GetRandomRewardListFromFoodieLocation(){
		List<RandomReward> templist = new List<RandomReward>();
		List<int> ids = Global.savedata.GetAccountRandomRewardIdList();
		foreach(int id in ids){
			templist.Add(Global.foodielocation.GetRandomRewardById(id));
		}
		return templist;
	}

	/// <summary>
	/// Focus starts at cell (1,1) of the start-play panel.
	/// </summary>
	public void OpenStartPlayBtnPanel(){
		ControlUITV contro = startPlayBtn.GetComponent<ControlUITV>();
		contro.setPos(1,1);
		startPlayBtn.SetActive(true);
		ChangeTVControl(startPlayBtn);
	}
	
	/// <summary>
	/// The effect and the sound each play only when assigned.
	/// </summary>
	public void PlayCelebrateEffect(){
		if(celebrateEffect){
			celebrateEffect.gameObject.SetActive(true);
			celebrateEffect.Play();	
		}

		if(celebrateSound){
			AudioSource.PlayClipAtPoint(celebrateSound,transform.position);
		}
	}

	/// <summary>
	/// The code object is hidden for six listed platform strings and shown otherwise. Touch-button
	/// builds show the SDK user id and change the start-play note to the tap-to-continue text.
	/// </summary>
	private void ResetUIInfo(){
		if(Global.platformStr != "hisense"
			&&Global.platformStr != "Cyber"
			&&Global.platformStr != "andtv"
			&&Global.platformStr != "tjlttv"
			&&Global.platformStr != "liantongtv"
		   &&Global.platformStr != "netctr"){
			code.SetActive(true);
		}else{
			code.SetActive(false);
		}

		if(GameManager.showFightTouchButtons){
			if(userIDLabel){
				userIDLabel.text = GSDKUnityLib.GSDK.Instance.GetYiJieUserID();
			}
			if(startPlayBtn.transform.FindChild("noteLabel")){
				startPlayBtn.transform.FindChild("noteLabel").GetComponent<UILabel>().text = "轻触屏幕继续";
			}
		}
	}
}
