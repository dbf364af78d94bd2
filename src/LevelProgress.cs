/*
 * Drives the level progress bar and places boss-wave markers along it at each wave's share of the
 * level's total monsters.
 */
using UnityEngine;

public class LevelProgress : MonoBehaviour {
    public UISprite[] bigCounts;

	UISlider slider;
	UISprite self;

	// Use this for initialization
	void Start () {
		// The slider and sprite are cached here, so setValue and SetBigPos must not run before
		// Start.
		slider=GetComponent<UISlider>();
		self=GetComponent<UISprite>();
	}
	

    public void setValue(float value) {
        slider.value=value;
    }

    public void SetBigPos(levelInfo info) {
        int iconCounts=0;
        // warning is "@"-separated monster counts. With "10@30" and 40 monsters the markers sit at
        // 0.25 and 0.75, and bigCounts needs one entry per count.
        string[] strs=info.warning.Split(new char[]{'@'});
        for(int i=0;i<strs.Length;i++) {
            float currentValue=(float)int.Parse(strs[i])/(float)info.monstertotal;
            bigCounts[iconCounts].enabled=true;
            bigCounts[iconCounts].transform.localPosition=new Vector3(getPosX(currentValue),bigCounts[iconCounts].transform.localPosition.y);
            iconCounts++;
        }
    }

	/// <summary>
	/// Maps 0–1 onto the bar centred on zero with 12.5 units kept at each end. A 225-wide bar puts
	/// 0.25 at -50.
	/// </summary>
	private float getPosX(float value) {
			return (value-0.5f) * (self.localSize.x-25f);
	}
}
