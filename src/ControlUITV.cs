/*
 * Moves a highlight across a grid of TVBtn objects with keyboard or joystick input, and sends
 * OnClick to the highlighted button when confirm is pressed. refresh lays the flat buttons array
 * into buttons2v row by row and highlights the cell at (nowY, nowX). Update then reads axis and
 * arrow input, lets the Judge methods move the cursor, and swaps the highlight. When a Judge
 * method finds no target and a neighbour panel is set, it clears the highlight and disables this
 * component. After 0.15 s it hands control to that panel through MainMenu.ChangeTVControl.
 * Optional sliders ease toward values read from the selected button.
 */
using UnityEngine;
using System.Collections;

public class ControlUITV : MonoBehaviour
{
	/*初始化时所需变量*/
	public MainMenu main;
	//控制Tv的导航
	public GameObject backBtn;
	//退出返回上一级对象
	public TVBtn[] buttons;//可控制的列表
	/// <summary>
	/// XCount and YCount size buttons2v, which is filled in row-major order: with XCount 3,
	/// buttons[4] lands in row 1, column 1, and cells past buttons.Length stay null.
	/// </summary>
	public int XCount;//一行几个
	public int YCount;//列行的行数

	/// <summary>
	/// Rebuilt on every refresh; SetDefultBtn builds it only when it is still null or empty.
	/// </summary>
	private TVBtn[,] buttons2v;//二维矩阵的对象列表

	/*实际操控逻辑*/
	private int nowX;//当前位置在一行中的位置
	private int nowY;//当前位置在哪一行
	//每次进入Enable后可以重置位置的初始坐标
	public int XInit;
	public int YInit;
	//当前对象标识
	public TVBtn nowBtn;

	/// <summary>
	/// Seconds that must pass after a move before the analog axes can move again; it is measured in
	/// real time, so Time.timeScale does not affect it. Arrow key presses are not gated by it.
	/// </summary>
	private float TimeTrigger = 0.4f;//按一次计时器，设置时间，时间到才会执行下一个事件

	/*进度条时所涉及变量*/
	private float speedPerSec = 1;//当前数据每秒增量
	public float speedMultiply = 1.5f;//数据变化速度
	//滑动条滚轮变化时增量为X
	public UILabel label;//标签（用来获取当前进度值）
	private float timeCounting;
	//可变化的滑动条渐变增量
	public UISlider dragSlider;//是否有滑动条
	public UISlider barSlider;//是否设置关卡等级进度条
	private float targetPos;
	public float targetPos2;
	/// <summary>
	/// Side barSlider approaches targetPos2 from; Update uses it to notice overshoot and snap.
	/// </summary>
	private MoveDirection dragDir;

	public string log = string.Empty;
	public bool comboKey = true;

	/// <summary>
	/// When set, the up and down arrows also run JudgeLeft and JudgeRight after JudgeUp and
	/// JudgeDown, and the later result overwrites isChange.
	/// </summary>
	public bool leftrightequalupdown;//左右键方向控制时当作上下键来用
	public bool isCanJudgeNextrow;//是否允许左右键换行
	public bool isMainMeunBtnControlTv;//是否是主界面控制面板
	public bool canHideCloseBtn;//是否在此界面隐藏返回按钮   地下关联动	
	//TV导航的更上层总Controller
	public ControlUITV upControl;
	/// <summary>
	/// Panels that receive control when a move runs off this grid in that direction.
	/// </summary>
	public ControlUITV dowmControl;
	public ControlUITV leftControl;
	public ControlUITV rightControl;

	private void Awake()
	{
		// If no object named MainMenu exists, main stays null: Update then skips its controlTV
		// check and WaitSetActive cannot hand off.
		if (GameObject.Find("MainMenu"))
		{
			main = GameObject.Find("MainMenu").GetComponent<MainMenu>();
		}
	}
	private void Start()
	{
		if (!GameManager.showFightTouchButtons && canHideCloseBtn) 
		{
			HideCloseBtn ();
		}
	}

	public void OnEnable()
	{
		// Resetting to 0 only on the first entry lets the bar animate up to the first target from
		// empty.
		if (barSlider && nowBtn == null)
		{
			barSlider.value = 0;
		}

		if (nowBtn == null) {
			nowX = XInit;
			nowY = YInit;

		}
		else if (backBtn != null && nowBtn == backBtn.GetComponent<TVBtn>())
		{
			//回退下标初始化，避免第二次调用
			nowX = XInit;
			nowY = YInit;
		}
		refresh ();
	}

	public void refresh()
	{
		if (nowBtn)
		{
			// Unhighlights the old button before the grid is rebuilt, so only the new cell keeps
			// its choose effect.
			nowBtn.Choose (false);
		}
		//由于是一维数组，虽然按照3×3布局分配，但实际是无差的一维结构，故需要按列分配二维矩阵列表
		buttons2v = new TVBtn[YCount,XCount];
		for (int i = 0; i < YCount; i++) 
		{
			for (int j = 0; j < XCount; j++)
			{
				if (i * XCount + j < buttons.Length)
				{
					buttons2v[i,j] = buttons [i * XCount + j];
				}
			}
		}

		//当退出进入时，根据初始化位置来初始化当前被选区为 默认第一个可选区
		nowBtn = buttons2v[nowY, nowX];

		if(nowBtn)
		{
			nowBtn.Choose (true);
		}
		//如果有滑动条，则滑动条回到进入时位置初始位置
		if (dragSlider)
        {
			// Starts dragSlider at 0; Update then eases it toward this button's sliderv.
			targetPos = nowBtn.GetComponent<levelButton> ().sliderv;  
			dragSlider.value = 0;
		}

		//如果有进度条
		if (barSlider && nowBtn.transform.parent.GetComponent<AchievementUI> ())
		{

			targetPos2 = nowBtn.transform.parent.GetComponent<AchievementUI> ().currentValue;
		}
		else if (barSlider && nowBtn.transform.parent.GetComponent<MissionUI>())
		{
			targetPos2 = nowBtn.transform.parent.GetComponent<MissionUI> ().currentValue;
		} 
		else if(barSlider && nowBtn.transform.GetComponent<WeaponShop>())
		{
			targetPos2 = nowBtn.transform.GetComponent<WeaponShop> ().currentValue;
		}
		else if(barSlider && nowBtn.transform.GetComponent<ChapterBtn>())
		{
			targetPos2 = nowBtn.transform.GetComponent<ChapterBtn> ().currentValue;
		}
	}

	public void setPos(int y, int x)
	{
		nowY = y;
		nowX = x;

		refresh ();
	}

	private void Update()
	{
		// Checked before the controlTV test, so the back key reaches an active back button even on
		// a panel that does not hold control.
		if (Input.GetKeyDown (KeyCode.JoystickButton1)||Input.GetKeyDown(KeyCode.Escape)) {
			//按回退键时回退
			if (backBtn && backBtn.activeSelf)
			{
				backBtn.SendMessage ("OnClick");
			}
		}

		// Only the panel that MainMenu lists as controlTV takes navigation input.
		if (main && main.controlTV != this)
		{
			return;
		}

		//滑动条滑动
		if (dragSlider && !GameManager.showFightTouchButtons && Mathf.Abs(targetPos * 1000 - dragSlider.value * 1000)>2)
		{
			if (dragSlider.value > targetPos)
			{
				dragSlider.value = dragSlider.value - 0.2f*Time.deltaTime;
			}
			else
			{
				dragSlider.value = dragSlider.value + 0.2f*Time.deltaTime;
			}
		}
		if (barSlider && !GameManager.showFightTouchButtons)
		{
			// Eases only while barSlider is still on the side given by dragDir and snaps once it
			// reaches or passes the target. For example, from 0.2 toward 0.8 at speedMultiply 1.5,
			// the speed is 0.9 per second, and after about 0.67 s the bar passes 0.8 and is set to
			// it.
			if ((dragDir == MoveDirection.DOWN && barSlider.value < targetPos2) || (dragDir == MoveDirection.UP && barSlider.value > targetPos2))
			{
				
				if (barSlider.value > targetPos2)
				{
					barSlider.value = barSlider.value - speedPerSec * Time.deltaTime;
				}
				else
				{
					barSlider.value = barSlider.value + speedPerSec * Time.deltaTime;
				}
			}
			else
			{
				barSlider.value = targetPos2;
			}
		}

		//判断方向键
		bool isChange = false;
		// The four axis tests run in turn, so a diagonal can call two Judge methods, and the last
		// one decides isChange.
		if (Time.realtimeSinceStartup - timeCounting >= TimeTrigger)
		{
			//键盘和摇杆都能使用
			if(Input.GetAxisRaw("Axis 2") > 0.2f)
			{
				isChange = JudgeUp ();
			}
			if (Input.GetAxisRaw("Axis 2") < -0.2f)
			{
				isChange = JudgeDown ();
			}
			if (Input.GetAxisRaw("Axis 1") < -0.2f)
			{
				isChange = JudgeLeft ();
			}
			if (Input.GetAxisRaw("Axis 1") > 0.2f)
			{
				isChange = JudgeRight ();
			}
		}
		// Arrow keys are read only when the axes produced no move this frame.
		if(!isChange) 
		{  
			if (Input.GetKeyDown(KeyCode.UpArrow))
			{
				isChange = JudgeUp ();
			}
			if (Input.GetKeyDown(KeyCode.DownArrow))
			{
				isChange = JudgeDown ();
			}
			if (Input.GetKeyDown(KeyCode.LeftArrow)||(leftrightequalupdown?Input.GetKeyDown (KeyCode.UpArrow):false))
			{
				isChange = JudgeLeft ();
			}
			if (Input.GetKeyDown(KeyCode.RightArrow)||(leftrightequalupdown?Input.GetKeyDown(KeyCode.DownArrow):false))
			{
				isChange = JudgeRight ();
			}
		}
		//判断完改变位置
		if(buttons2v[nowY, nowX])
		{
			if (isChange)
			{	
				
				//重新设置被选中对象
				nowBtn.Choose (false);
				nowBtn = buttons2v[nowY, nowX];
				nowBtn.Choose (true);
				timeCounting = Time.realtimeSinceStartup;
				//如果有滑动条
				if (dragSlider && nowBtn.GetComponent<levelButton>() != null)
				{
					targetPos = nowBtn.GetComponent<levelButton> ().sliderv;
				}
				//如果有进度条
				if (barSlider)
				{
					if (nowBtn.transform.parent.GetComponent<AchievementUI> ())
					{
						targetPos2 = nowBtn.transform.parent.GetComponent<AchievementUI> ().currentValue;
					} 
					else if (nowBtn.transform.parent.GetComponent<MissionUI> ())
					{
						targetPos2 = nowBtn.transform.parent.GetComponent<MissionUI> ().currentValue;
					}
					else if (nowBtn.transform.GetComponent<WeaponShop> ())
					{
						targetPos2 = nowBtn.transform.GetComponent<WeaponShop> ().currentValue;
					}
					else if (barSlider && nowBtn.transform.GetComponent<ChapterBtn>())
					{
						targetPos2 = nowBtn.transform.GetComponent<ChapterBtn> ().currentValue;
					}
					//获取滑动速度
					speedPerSec = Mathf.Abs(targetPos2 - barSlider.value)*speedMultiply;
					//获取滑动方向
					if (targetPos2 > barSlider.value)
					{
						dragDir = MoveDirection.DOWN;
					}
					else
					{
						dragDir = MoveDirection.UP;
					}
				}
				if (this.name != "CreatNamePanel") {
					AudioSource.PlayClipAtPoint (SoundsManager.getByName ("buttonmove"), this.transform.position);
				}
			}

			//按确认
			if (Input.GetKeyDown (KeyCode.Return)||Input.GetKeyDown(GameManager.DPAD_CENTER)||Input.GetKeyDown(KeyCode.JoystickButton0)||Input.GetKeyDown(KeyCode.JoystickButton10))
			{
				//确认对象中的SendMessage itslef:"OnClick"
				buttons2v[nowY, nowX].SendMessage ("OnClick");
			}
		}




	}
	private void FixedUpdate()
	{
	}

	//左边
	private bool JudgeLeft()
	{
		bool haveNext = false;
		// Steps outward to the nearest non-null cell with an enabled collider; the nowBtn test
		// skips cells that hold the same button more than once.
		for (int i = 1; nowX - i >= 0; i++)
		{
			if (buttons2v[nowY, nowX - i] && buttons2v[nowY, nowX - i].collider.enabled && nowBtn != buttons2v[nowY, nowX - i])
			{
				haveNext = true;
				nowX = nowX - i;
				return haveNext;
			}
		}

		// Wrapping goes to the rightmost cell of the row that exists and is enabled.
		if (nowBtn && nowBtn.canEndToEnd)
		{
			for (int i = buttons2v.GetLength(1) - 1; i > nowX; i--)
			{
				if (buttons2v[nowY, i] && buttons2v[nowY, i].collider.enabled)
				{
					nowX = i;
					haveNext = true;
					break;
				}
			}
		}
		else if (isCanJudgeNextrow)
		{
			// Only the last column of the row above is tried; with XCount 3, (1,0) moves to (0,2).
			// If that cell is null or disabled, the cursor does not move.
			if (nowY - 1 >= 0 && buttons2v [nowY - 1, buttons2v.GetLength (1) - 1] && buttons2v [nowY - 1, buttons2v.GetLength (1) - 1].GetComponent<Collider> ().enabled)
			{
				haveNext = true;
				nowY -= 1;	 
				nowX = buttons2v.GetLength (1) - 1;
			}

		}
		if (!haveNext && leftControl)
		{
			// When the handoff happens, the method still returns false and nowX is unchanged;
			// disabling this component stops Update but does not stop the coroutine.
			StartCoroutine (WaitSetActive (0.15f, true, leftControl));

			//失去焦点控制权限时
			nowBtn.Choose(false);

			enabled = false;
		}

		return haveNext;
	}

	//右
	private bool JudgeRight()
	{
		bool haveNext = false;
		for (int i = 1; nowX + i < buttons2v.GetLength(1); i++)
		{
			if (buttons2v[nowY, nowX + i] && buttons2v[nowY, nowX + i].collider.enabled && nowBtn != buttons2v[nowY, nowX + i])
			{
				haveNext = true;
				nowX = nowX + i;
				return haveNext;
			}
		}
		// With canEndToEnd, the cursor wraps straight to column 0 of the same row.
		if (nowBtn && nowBtn.canEndToEnd)
		{	
			haveNext = true;
			nowX = 0;

		} 
		else if (isCanJudgeNextrow)
		{
			// Moves to column 0 of the next row, but only if that cell exists and its collider is
			// enabled.
			if (nowY + 1 < buttons2v.GetLength (0) && buttons2v [nowY + 1, 0] && buttons2v [nowY + 1, 0].GetComponent<Collider> ().enabled)
			{
				haveNext = true;
				nowY += 1;
				nowX = 0;
			}
		}
		if (!haveNext && rightControl)
		{
			StartCoroutine (WaitSetActive (0.15f, true, rightControl));

			//失去焦点控制权限时
			nowBtn.Choose(false);

			enabled = false;
		}
		return haveNext;
	}

	//上
	private bool JudgeUp()
	{
		bool haveNext = false;
		// Searches only the same column upward, taking the first enabled cell.
		for (int i = 1; nowY - i >= 0; i++)
		{

			if (buttons2v[nowY - i, nowX] && buttons2v[nowY - i, nowX].collider.enabled)
			{
				haveNext = true;
				nowY = nowY - i;
				break;
			}
		}

		if (!haveNext)
		{
			//第一行所有按钮都不可按时，跳转到后一行可按钮
			if (isMainMeunBtnControlTv)
			{
				// Main-menu fallback: takes the first enabled cell of any higher row, scanning
				// each row from left to right and starting with the nearest row.
				for (int i = 1; nowY - i >= 0; i++)
				{
					for (int j=0; j < buttons2v.GetLength(1);j++)
					{
						if (buttons2v [nowY - i, j] && buttons2v [nowY - i, j].collider.enabled)
						{
							nowY = nowY - i;
							nowX = j;
							haveNext = true;
							return haveNext;
						}
					}
				}
			}
			//想上的行都不可选择时
			if (upControl)
			{
				StartCoroutine (WaitSetActive (0.15f, true, upControl));

				//失去焦点控制权限时
				nowBtn.Choose(false);

				enabled = false;
			}
		}
		return haveNext;
	}
	//下
	private bool JudgeDown()
	{
		bool haveNext = false;
		for (int i = 1; nowY + i < buttons2v.GetLength (0); i++)
		{
			// On the main menu, a normalBtn button jumps to the fixed cell at row 1, column 6
			// whenever a lower row exists, without checking that cell.
			if (isMainMeunBtnControlTv && nowBtn.gameObject.name == "normalBtn") {
				nowY = 1;
				nowX = 6;
				return true;
			} else if (buttons2v [nowY + i, nowX] && buttons2v [nowY + i, nowX].collider.enabled) {
				haveNext = true;
				nowY = nowY + i;
				break;
			}
		}
		if (!haveNext && dowmControl)
		{
			StartCoroutine (WaitSetActive (0.15f, true, dowmControl));

			//失去焦点控制权限时
			nowBtn.Choose(false);

			enabled = false;
		}

		return haveNext;
	}

	private void HideCloseBtn()
	{
		//隐藏返回按钮
		if (backBtn)
		{
			// Hides the back button by disabling all its sprites and its choose child, but leaves
			// its GameObject active, so the back key can still click it.
			UISprite[] spr = backBtn.GetComponentsInChildren<UISprite>();
			foreach (var item in spr)
			{
				item.enabled = false;
			}
		}
		if (backBtn.transform.FindChild ("choose"))
		{
			backBtn.transform.FindChild ("choose").gameObject.SetActive (false);
		}
	}

	IEnumerator WaitSetActive(float timelength,bool isactive,ControlUITV co)
	{
		// Runs after the caller has disabled this component, because disabling a MonoBehaviour
		// does not stop its coroutines.
		yield return new WaitForSeconds (timelength);
		if (main != null)
		{
			main.ChangeTVControl(co.gameObject);
		}
		else
		{
			print ("main为空!!!!!");
		}
	}

	/// <summary>
	/// Moves the cursor to tbn's cell without highlighting it; the next refresh highlights it. If
	/// tbn is not in the grid, nothing changes; if it appears twice, the last match wins.
	/// </summary>
	public void SetDefultBtn(TVBtn tbn)
	{
		if (buttons2v == null || buttons2v.GetLength (0) == 0)
		{
			buttons2v = new TVBtn[YCount,XCount];
			for (int i = 0; i < YCount; i++) 
			{
				for (int j = 0; j < XCount; j++)
				{
					if (i * XCount + j < buttons.Length)
					{
						buttons2v[i,j] = buttons [i * XCount + j];
					}
				}
			}
		}
		for (int i = 0;i<buttons2v.GetLength(0);i++)
		{
			for (int j = 0;j<buttons2v.GetLength(1);j++)
			{
				if(buttons2v[i,j] == tbn)
				{
					nowY = i;
					nowX = j;
					if (nowBtn != null)
					{
						nowBtn.Choose (false);
					}
					nowBtn = tbn;
				}
			}
		}

	}

}
