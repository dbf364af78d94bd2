using UnityEngine;

/// <summary>
/// NONE is 0, so a default value is neither NORMAL nor FALL nor SHIP.
/// </summary>
public enum BalloonType
{
	NONE = 0,
	NORMAL,//正常飞行
	FALL,//下落
	SHIP,//船上飞出来的飞船
}
