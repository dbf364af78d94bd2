using UnityEngine;

/// <summary>
/// 敌人类型
/// </summary>
public enum AppointTarget
{
	/// <summary>
	/// NONE is 0, so an unassigned value reads as NONE. MONSTER is 1 and BALLOON is 2.
	/// </summary>
	NONE = 0,
	MONSTER,
	BALLOON,
}
