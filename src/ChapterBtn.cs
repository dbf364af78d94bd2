/*
 * Button for one chapter, numbered by its GameObject name, that shows its lock state, star total
 * and star-reward box and opens the level chooser for that chapter through MainMenu. Instances
 * flagged isChapterStarBoxBtn disable themselves in Awake and do none of this.
 */
using UnityEngine;

public class ChapterBtn : MonoBehaviour 
{
	private int chapterID;
	private MainMenu mainmenu;
	public float currentValue;
	private bool isLock;
	private UILabel starlabel;
	public UISprite lockSprite;
	public UISprite boxSprtie;
	public bool isChapterStarBoxBtn;
	// Use this for initialization
	void Awake () 
	{
		// Disabling the component in Awake keeps Unity from calling its Start.
		if(isChapterStarBoxBtn)
		{
			enabled = false;
			return;
		}
		chapterID = int.Parse(this.name);
		mainmenu = GameObject.Find("MainMenu").GetComponent<MainMenu>();
		if(transform.FindChild("Stars").FindChild("Label"))
			starlabel = transform.FindChild("Stars").FindChild("Label").GetComponent<UILabel>();
		SetSelectScrollViewBarValue();
	}
	
	void Start () 
	{
		CheckLock();
		int stars = Global.savedata.getLevelStars(chapterID);
		starlabel.text = string.Concat(stars);
		
		if(boxSprtie)
		{
			UpdateStarRewardBoxState();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void UpdateStarRewardBoxState()
	{
		// The box shows open once the 20, 40 and 60 star rewards are all taken; otherwise it
		// wobbles (TweenRotation enabled) while a reward at or below the star total is untaken,
		// e.g. 45 stars with the 20 reward taken but not the 40 one.
		if(Global.savedata.isHaveTakenStarReward(chapterID,20)
			&&Global.savedata.isHaveTakenStarReward(chapterID,40)
			&&Global.savedata.isHaveTakenStarReward(chapterID,60))
		{
			boxSprtie.transform.localRotation = new Quaternion(0,0,0,0);
			boxSprtie.transform.GetComponent<TweenRotation>().enabled = false;
			boxSprtie.spriteName = "boxopen";
		}
		else
		{
			boxSprtie.spriteName = "boxclose";
			int stars = Global.savedata.getLevelStars(chapterID);
			if(stars>=20&&stars<40 && !Global.savedata.isHaveTakenStarReward(chapterID,20))
			{
				boxSprtie.transform.GetComponent<TweenRotation>().enabled = true;
			}
			else if(stars>=40&&stars<60 && (!Global.savedata.isHaveTakenStarReward(chapterID,20)||!Global.savedata.isHaveTakenStarReward(chapterID,40)))
			{
				boxSprtie.transform.GetComponent<TweenRotation>().enabled = true;
			}
			else if(stars>=60 && (!Global.savedata.isHaveTakenStarReward(chapterID,20)
				||!Global.savedata.isHaveTakenStarReward(chapterID,40)
				||!Global.savedata.isHaveTakenStarReward(chapterID,60)))
			{
				boxSprtie.transform.GetComponent<TweenRotation>().enabled = true;
			}
			else
			{
			
				boxSprtie.spriteName = "boxclose";
				boxSprtie.transform.localRotation = new Quaternion(0,0,0,0);
				boxSprtie.transform.GetComponent<TweenRotation>().enabled = false;
			}
		}
	}
	
	public void OpenChooseLevel()
	{
		if(mainmenu)
		{
			if(isLock)
			{
				mainmenu.Notice("通过上一关后解锁");
			}
			else
			{
				// Chapter 3 opens the chooser at levelindex 2.
				mainmenu.ChooselevelPanel.GetComponent<LevelUpDown>().levelindex = int.Parse(this.name)-1;
				mainmenu.OpenChooseLevel();
			}
		}
	}	
	
	//////////////////////////////////////////////////////////////////////////
	////tools
	private void CheckLock()
	{
		if(GameManager.testMode)
			isLock = false;
		else
		{
			int limit = Global.savedata.getLevellimit();
			// Each chapter raises the threshold by 20: chapter 3 stays locked while getLevellimit
			// returns less than 40, and test mode unlocks every chapter.
			isLock = (limit < (chapterID-1)*20 ? true:false);
		}
		lockSprite.enabled = isLock;
	}
	
	private void SetSelectScrollViewBarValue()
	{
		// Chapters 4 and 5 get 0.6 and 1; every other chapter gets 0.
		switch (chapterID)
		{
		case 1:
				currentValue = 0f;
				break;
		case 2:
				currentValue = 0.0f;
				break;
		case 3:
				currentValue = 0.0f;
				break;
		case 4:
				currentValue = 0.6f;
				break;
		case 5:
				currentValue = 1f;
				break;
		default: 
				currentValue = 0.0f;
				break;
		}
	}
}
