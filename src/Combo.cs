/*
 * Keeps three combo counters (red, blue, yellow) and three energy bars, reporting energy changes
 * to a UIControl. getCombo raises all three counts together and stamps the same time on each.
 * update, called each frame by its owner, works out how much of the canComboTime window is left
 * and resets a count once that reaches zero. Energy is capped at 100 and sent to the UI as a
 * fraction from 0 to 1. The combo count and maxCombo are read from the red counter only.
 */
using UnityEngine;

public class Combo
{
	/// <summary>
	/// Length in seconds of the window after a hit in which the next hit keeps the combo going.
	/// </summary>
	public float canComboTime = 2.0f;
	
	public float redComboProgress;
	
	public float blueComboProgress;
	
	public float yellowComboProgress;
	
	public float redComboTime;
	
	public float blueComboTime;
	
	public float yellowComboTime;
	
	public float redLastTime;
	
	public float blueLastTime;
	
	public float yellowLastTime;
	
	public int redComboCount;
	
	public int blueComboCount;
	
	public int yellowComboCount;
	
	public int maxCombo;
	
	public UIControl uicontrol;
	
	public void update()
	{
		if(redComboCount > 0)
		{
			// With canComboTime 2 and the last hit at Time.time 10, the value is 0.5 at 11.5 and 0
			// at 12.
			redLastTime = canComboTime - (Time.time - redComboTime);
		}
		else
		{
			redLastTime = 0;
		}
		if(blueComboCount > 0)
		{
			blueLastTime = canComboTime - (Time.time - blueComboTime);
		}
		else
		{
			blueLastTime = 0;
		}
		if(yellowComboCount > 0)
		{
			yellowLastTime = canComboTime - (Time.time - yellowComboTime);
		}
		else
		{
			yellowLastTime = 0;
		}
		
		// This runs after the values above are computed, so a count whose window ran out that
		// frame resets now.
		if(redLastTime <= 0)
		{
			redComboCount = 0;
		}
		if(blueLastTime <= 0)
		{
			blueComboCount = 0;
		}
		if(yellowLastTime <= 0)
		{
			yellowComboCount = 0;
		}
	}

	public void getCombo(Vector2 initPos)
	{
		// All three timers share one timestamp, so all three windows expire together.
		blueComboTime = redComboTime = yellowComboTime = Time.time;
		++redComboCount;
		++blueComboCount;
		++yellowComboCount;
		
		// maxCombo tracks the red count, which always equals the other two after this method.
		if(redComboCount > maxCombo)
		{
			maxCombo = redComboCount;
		}
	}
	
	/// <summary>
	/// 增加能量条长度
	/// </summary>
	/// <param name="value">Value 攻击量的百分比</param>
	public void addProgress(EnergyBallType ball, float value)
	{
		float process = 0;
		switch(ball)
		{
		case EnergyBallType.RED: 
			redComboProgress += value;
			// Red at 85 plus 30 gives 115, which is clamped to 100, so the UI gets 1.0.
			if(redComboProgress > 100)
				redComboProgress = 100;
			process = redComboProgress / 100;
			break; 
		case EnergyBallType.BLUE: 
			blueComboProgress += value;
			if(blueComboProgress > 100)
				blueComboProgress = 100;
			process = blueComboProgress / 100;
			break;
		case EnergyBallType.YELLOW: 
			yellowComboProgress += value;
			if(yellowComboProgress > 100)
				yellowComboProgress = 100;
			process = yellowComboProgress / 100;
			break;
		}
		
		// A ball type that matches no case still updates the slider, with 0.
		uicontrol.UpdateSliderValue(process, ball);
	}
	
	/// <summary>
	/// 停止连击
	/// </summary>
	public float StopCombo()
	{
		redComboCount =
			blueComboCount =
				yellowComboCount = 0;
		// Only the counts are cleared; the red energy is returned and left as it is.
		return redComboProgress;
	}
	
	
	/// <summary>
	/// 获取连击数
	/// </summary>
	public int getComboCount()
	{
		return redComboCount;
	}
	
	/// <summary>
	/// 获取连击倒计时
	/// </summary>
	public float getComboLastTime(Color bColor)
	{
		// Returns the share of the combo window left, from 0 to 1, with 0 for any other color.
		if(bColor == Color.red)
		{
			return redLastTime/canComboTime;
		}
		else if(bColor == Color.blue)
		{
			return blueLastTime/canComboTime;
		}
		else if(bColor == Color.yellow)
		{
			return yellowLastTime/canComboTime;
		}
		else
		{
			return 0.0f;
		}
	}

    public void elimilateEnergy(Color bColor)
    {
        if (bColor == Color.red)
        {
            redComboProgress = 0;
        }
        else if(bColor == Color.blue)
        {
            blueComboProgress = 0;
        }
        else if(bColor == Color.yellow)
        {
            yellowComboProgress = 0;
        }
    }
}
