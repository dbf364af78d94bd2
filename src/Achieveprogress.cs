using UnityEngine;

/// <summary>
/// count is the progress value. A default instance starts at 0 with a null name and targetID.
/// </summary>
public struct Achieveprogress
{
	public int id;//唯一id
	public string name;//成就名
	public string targetID;//敌人id
	public int count;//过程值
}
