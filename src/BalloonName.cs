/*
 * Enum without explicit values, so members number from zero in declaration order; reordering them
 * changes their integers.
 */
using UnityEngine;

/// <summary>
/// 气球的类型导引
/// </summary>
public enum BalloonName
{
	Balloon_red,		
	Balloon_str01,
    Balloon_bomb01,
    Balloon_blue,
    Balloon_purple,
    Balloon_double01,
    Balloon_trible01,
    Balloon_water01,
    Balloon_water02,
    Balloon_cat01,
    Balloon_fire01,
    Balloon_god01,
    Balloon_ship,      //船上坠落的飞船
}
