using UnityEngine;

/// <summary>
/// BRACKET is 0 and the rest count up in declaration order, so CAR is 4.
/// </summary>
public enum Defense
{
	/// <summary>
	/// 支架
	/// </summary>
	BRACKET = 0,
	/// <summary>
	/// 飞船
	/// </summary>
	SHIP,
	/// <summary>
	/// 鸟
	/// </summary>
	BIRD,
	/// <summary>
	/// 泡泡
	/// </summary>
	CO2,
	/// <summary>
	/// 小车
	/// </summary>
	CAR,
}
