/*
 * Drives one star-count reward box for a chapter. SetValue picks the reward for this box's star
 * threshold and shows it in the label. It then reads from save data whether the reward was claimed
 * and whether the chapter's stars reach the threshold. CheckTake turns that into one of three
 * looks: locked, closed and takeable with a wobble tween, or open. TakeReward works only on a
 * takeable, unclaimed box: it records the claim, grants coins, jewels and items 1 and 3, and asks
 * the main menu to refresh.
 */
using UnityEngine;

public class StarBoxUI : MonoBehaviour {
	public GameObject rewardObj;
	public int targetStarCount;
	int chapterId;
	int coincount;
	int jewelcount;
	int item01count;
	int item03count;
	public bool isHadtaken;
	public bool isCantake;
	public UILabel countlabel;
	public UISprite boxSprite;
	MainMenu mainmenu;
	
	void Start () {
		mainmenu = GameObject.Find("MainMenu").GetComponent<MainMenu>();
	}
	
	void Update () {
	
	}
	
	public void SetValue(int chapterid)
	{
		// All counts are cleared first, so a chapter outside 1 to 5 or a threshold other than 20,
		// 40 or 60 leaves an empty reward.
		coincount =  jewelcount = item01count = item03count = 0;
		chapterId = chapterid;
		
		// For example, chapter 2 at 40 stars grants two of item 1 and two of item 3.
		switch(chapterId)
		{
			case 1:
				if(targetStarCount==20)
				{
					coincount = 5000;
					item01count = item03count= jewelcount =0;
				}
				else if(targetStarCount == 40)
				{
					jewelcount = coincount = 0;
					item01count = item03count = 1;
				}
				else if(targetStarCount ==60)
				{
					item01count = item03count= coincount = 0;
					jewelcount = 30;
				}
			break;
			case 2:
				if(targetStarCount==20)
				{
					coincount = 10000;
					item01count = item03count= jewelcount =0;
				}
				else if(targetStarCount == 40)
				{
					jewelcount = coincount = 0;
					item01count = item03count = 2;
				}
				else if(targetStarCount ==60)
				{
					item01count = item03count= coincount = 0;
					jewelcount = 100;
				}
			break;
			case 3:
				if(targetStarCount==20)
				{
					coincount = 20000;
					item01count = item03count= jewelcount =0;
				}
				else if(targetStarCount == 40)
				{
					jewelcount = coincount = 0;
					item01count = item03count = 3;
				}
				else if(targetStarCount ==60)
				{
					item01count = item03count= coincount = 0;
					jewelcount = 150;
				}
			break;
			case 4:
				if(targetStarCount==20)
				{
					coincount = 30000;
					item01count = item03count= jewelcount =0;
				}
				else if(targetStarCount == 40)
				{
					jewelcount = coincount = 0;
					item01count = item03count = 3;
				}
				else if(targetStarCount ==60)
				{
					item01count = item03count= coincount = 0;
					jewelcount = 300;
				}
			break;
			case 5:
				if(targetStarCount==20)
				{
					coincount = 40000;
					item01count = item03count= jewelcount =0;
				}
				else if(targetStarCount == 40)
				{
					jewelcount = coincount = 0;
					item01count = item03count = 5;
				}
				else if(targetStarCount ==60)
				{
					item01count = item03count= coincount = 0;
					jewelcount = 400;
				}
			break;
			default:
			break;
		}
		UpdateUIInfo();
	}
	
	void UpdateUIInfo()
	{
		// Coins take priority over jewels, and jewels over items; with no reward the label holds a
		// single space.
		countlabel.text = " ";
		if(coincount>0)
		{
			countlabel.text = "" + coincount;
		}
		else if(jewelcount>0)
		{
			countlabel.text = "" + jewelcount;
		}
		else if(item01count>0 && item03count>0)
		{
			countlabel.text = "雷暴X" +item01count +"\n神兵天降X"+item03count;
		}
		else if(item01count>0 && item03count ==0)
		{
			countlabel.text = "雷暴X"+item01count;
		}
		else if(item01count==0 && item03count >0)
		{
			countlabel.text = "神兵天降X" + item03count;
		}
		isHadtaken = Global.savedata.isHaveTakenStarReward(chapterId,targetStarCount);
		CheckTake();
	}
	
	public void TakeReward()
	{
		if(!isHadtaken && isCantake)
		{
            // The claim is saved before the rewards are granted; isHadtaken then blocks a second
            // grant from this box.
            Global.savedata.InputStarNumReward(chapterId, targetStarCount);
			Global.savedata.updateMoney(coincount,jewelcount);
			Global.savedata.putItemIntoBag(1,item01count);
			Global.savedata.putItemIntoBag(3,item03count);
			isHadtaken = true;
			isCantake  = false;
			boxSprite.spriteName = "boxopen";
			AudioSource.PlayClipAtPoint(SoundsManager.getByName(SoundsEnum.propblood),transform.position);
			CheckTake();
			mainmenu.RefreshStarBoxState(chapterId);
		}
	}
	
	void CheckTake()
	{
		int starnum = Global.savedata.getLevelStars(chapterId);
		
		if(!isHadtaken)
		{
			if(starnum>=targetStarCount)
			{
				isCantake = true;
				boxSprite.spriteName = "boxclose";
			}
			else
			{
				isCantake = false;
				boxSprite.spriteName = "box_an";
			}
		}
		else
		{
			isCantake = false;
			boxSprite.spriteName = "boxopen";
		}
		
		// The rotation is reset before TweenRotation is switched on, which happens only for a
		// takeable box.
		boxSprite.transform.localRotation = new Quaternion(0,0,0,0);
		boxSprite.transform.GetComponent<TweenRotation>().enabled = isCantake;
		// mainmenu is set only in Start, so a SetValue made before Start reaches this point with
		// it unset.
		if(mainmenu)
		{
			mainmenu.UpdateStarBox();
		}
	}
}
