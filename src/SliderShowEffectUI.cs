/*
 * Animates two rows of segmented bar cells, a current row and a next row, from a value given as a
 * 0-to-1 fraction, a fractional cell count or a whole level. Each setter zeroes every cell through
 * Refresh. It also records, per row, the index of the last full cell and how full the one partial
 * cell after it should be. Update then advances each row on its own every frame. Cells up to that
 * index fill to 1 at speed, the next cell fills to its partial amount at a fifth of that rate, and
 * the row stops when done. While time is paused, fills jump straight to their targets.
 */
using UnityEngine;

public class SliderShowEffectUI : MonoBehaviour {
	public UISprite[] lightgezi;
	public UISprite[] nextlightgezi;
	public UILabel sliderNameLabel;
	float speed = 10;
	int currentEndindex;
	int nextEndindex;
	int currentStartIndex;
	int nextStartIndex;
	float currentLittleValue;
	float nextLittleValue;
	bool isCanRefreshCurrent;
	bool isCanRefreshNext;
	/// <summary>
	/// Exact tenths: GetSurplusValue treats an input equal to one of these as having no partial
	/// cell.
	/// </summary>
	float[] fillNumbers = new float[]{0.1f,0.2f,0.3f,0.4f,0.5f,0.6f,0.7f,0.8f,0.9f};
	
	void Start () {
	
	}
	
	void Update () {
		if(isCanRefreshCurrent)
		{
			UpdateCurrentSlidervalue();
		}
		
		if(isCanRefreshNext)
		{
			UpdateNextSlidervalue();
		}
	}
	
	void UpdateCurrentSlidervalue()
	{
		// An end index of -1 means no full cell, so only cell 0 fills, up to the partial amount; a
		// partial amount of 0 stops the row at once.
		if(currentEndindex==-1)//current is zero
		{
			if(lightgezi[0].fillAmount < currentLittleValue)
			{
				// Time.deltaTime is 0 while paused, so the fill is set directly instead of
				// growing.
				if(Time.timeScale==0)
				{
					lightgezi[0].fillAmount = currentLittleValue;
					isCanRefreshCurrent = false;
				}
				else
				{
					lightgezi[0].fillAmount  += speed*Time.deltaTime/5;
				}
			}
			else
			{
				isCanRefreshCurrent = false;
			}
		}
		else if(currentStartIndex <= currentEndindex)
		{
			if(lightgezi[currentStartIndex].fillAmount < 1)
			{
				if(Time.timeScale==0)
				{
					lightgezi[currentStartIndex].fillAmount = 1;
				}
				else
				{
					lightgezi[currentStartIndex].fillAmount  += speed*Time.deltaTime;
				}
			}
			else
			{
				// The cell is full, so move on; once the index passes the end index, the next
				// branch fills the partial cell.
				currentStartIndex+=1;
			}
		}
		else if(currentStartIndex < lightgezi.Length)
		{
			if(lightgezi[currentStartIndex].fillAmount < currentLittleValue)
			{
				if(Time.timeScale==0)
				{
					lightgezi[currentStartIndex].fillAmount = currentLittleValue;
				}
				else
				{
					lightgezi[currentStartIndex].fillAmount  += speed*Time.deltaTime/5;
				}
			}
			else
			{
				isCanRefreshCurrent = false;
			}
		}
		else
		{
			isCanRefreshCurrent = false;
		}
	}
	
	void UpdateNextSlidervalue()
	{
		if(nextEndindex==-1)
		{
			if(nextlightgezi[0].fillAmount < nextLittleValue)
			{
				if(Time.timeScale==0)
				{
					nextlightgezi[0].fillAmount = nextLittleValue;
					isCanRefreshNext = false;
				}
				else
				{
					nextlightgezi[0].fillAmount  += speed*Time.deltaTime/5;
				}
			}
			else
			{
				isCanRefreshNext = false;
			}
		}
		else if(nextStartIndex <= nextEndindex)
		{
			if(nextlightgezi[nextStartIndex].fillAmount < 1)
			{
				if(Time.timeScale==0)
				{
					nextlightgezi[nextStartIndex].fillAmount = 1;
				}
				else
				{
					nextlightgezi[nextStartIndex].fillAmount  += speed*Time.deltaTime;
				}
			}
			else
			{
				nextStartIndex+=1;
			}
		}
		else if(nextStartIndex < nextlightgezi.Length)
		{
			if(nextlightgezi[nextStartIndex].fillAmount < nextLittleValue)
			{
				if(Time.timeScale==0)
				{
					nextlightgezi[nextStartIndex].fillAmount = nextLittleValue;
				}
				else
				{
					nextlightgezi[nextStartIndex].fillAmount += speed*Time.deltaTime/5;
				}
			}
			else
			{
				isCanRefreshNext = false;
			}
		}
		else
		{
			isCanRefreshNext = false;
		}
	}
	
	public void SetValue(float currentvalue,float nextLevelValue)
	{
		isCanRefreshNext = isCanRefreshCurrent = true;
		currentLittleValue = nextLittleValue  = 0;
		currentStartIndex = nextStartIndex = 0;
		currentEndindex = GetFillGridIndex(currentvalue);
		nextEndindex = GetFillGridIndex(nextLevelValue);
		currentLittleValue = GetSurplusValue(currentvalue);
		nextLittleValue = GetSurplusValue(nextLevelValue);
		
		Refresh();
	}
	
	/// <summary>
	/// Maps a fraction to the index of the last completely filled cell. For example 0.35 gives 2
	/// (cells 0 to 2 full), anything below 0.1 including 0 or a negative gives -1, and 1 or more
	/// gives 9.
	/// </summary>
	int GetFillGridIndex(float currentvalue)
	{
		int endIndex = -1;
		if(currentvalue>0 && currentvalue<0.1f)
		{
			endIndex = -1;
		}
		else if(currentvalue>=0.1f && currentvalue<0.2f)
		{
			endIndex = 0;
		}
		else if(currentvalue >=0.2f  && currentvalue <0.3f)
		{
			endIndex = 1;
		}
		else if(currentvalue >=0.3f  && currentvalue<0.4f)
		{
			endIndex = 2;
		}
		else if(currentvalue >=0.4f  && currentvalue<0.5f)
		{
			endIndex = 3;
		}
		else if(currentvalue >=0.5f  && currentvalue <0.6f)
		{
			endIndex = 4;
		}
		else if(currentvalue >=0.6f  && currentvalue<0.7f)
		{
			endIndex = 5;
		}
		else if(currentvalue >=0.7f  && currentvalue<0.8f)
		{
			endIndex = 6;
		}
		else if(currentvalue >=0.8f  && currentvalue<0.9f)
		{
			endIndex = 7;
		}
		else if(currentvalue >=0.9f  && currentvalue<1f)
		{
			endIndex = 8;
		}
		else if(currentvalue >=1f)
		{
			endIndex = 9;
		}
		return endIndex;
	}
	
	/// <summary>
	/// Returns how full the cell after the last full one should be, from 0 to 1. For example 0.35
	/// loses 0.1 three times, leaving about 0.05, so it returns about 0.5. Exact tenths and values
	/// of 1 or more return 0.
	/// </summary>
	float GetSurplusValue(float valu)
	{
		if(valu >=1)
		{
			return 0;
		}
		for(int i=0;i<fillNumbers.Length;i++)
		{
			if(valu == fillNumbers[i])
			{
				return 0;
			}
		}
		
		int index = -1;
		float returnval = valu;
		while(returnval>=0.1f)
		{
			returnval -= 0.1f;
			index++;
			if(returnval<=0)
			{
				break;
			}
		}
		if(returnval<=0 || returnval>=1)
		{
			returnval = 0;
		}
		return returnval*10;
	}
	
	public void Refresh()
	{
		for(int i=0;i<lightgezi.Length;i++)
		{
			lightgezi[i].fillAmount = 0;
		}
		for(int i=0;i<nextlightgezi.Length;i++)
		{
			nextlightgezi[i].fillAmount = 0;
		}
		isCanRefreshNext = isCanRefreshCurrent = true;
	}
	
	public void SetWeaponValue(float current,float next)
	{
		currentEndindex= nextEndindex= 0;
		currentLittleValue = nextLittleValue  = 0;
		currentStartIndex = nextStartIndex = 0;
		isCanRefreshNext = isCanRefreshCurrent = true;
		Refresh();
		// Here values count cells. For example 3.4 gives end index 2 and 0.4, so cells 0 to 2 fill
		// and cell 3 fills to 0.4, while 0.5 gives -1 and 0.5, filling cell 0 halfway.
		currentEndindex = (int)current-1;
		currentLittleValue = current-currentEndindex-1;
		nextEndindex =(int)next-1;
		nextLittleValue = next-nextEndindex -1;
	}
	
	public void SetPlayerShipValue(int currentLevel,int nextLevel)
	{
		currentLittleValue = nextLittleValue  = 0;
		currentStartIndex = nextStartIndex = 0;
		Refresh();
		// Whole levels only: level 3 fills cells 0 to 2 with no partial cell, and Refresh has
		// already re-enabled both rows.
		currentEndindex = currentLevel-1;
		currentLittleValue = 0;
		nextEndindex = nextLevel-1;
		nextLittleValue = 0;
	}
	
	public void SetSpeed(float spe)
	{
		// Fill per second for full cells; partial cells grow at a fifth of this.
		speed = spe;
	}
}
