using UnityEngine;

/// <summary>
/// Three colored skill levels, each starting at level 1.
/// </summary>
public class SkillInfo{
	public int redSkillLevel;	//红
	public int blueSkillLevel;	//蓝
	public int yellowSkillLevel;	//黄
	public SkillInfo(){
		redSkillLevel = blueSkillLevel = yellowSkillLevel = 1;
	}
}
