using UnityEngine;

/// <summary>
/// 氢气球的功能
/// </summary>
public enum BalloonFunction
{
    /// <summary>
    /// NORMAL is 0, so an unassigned BalloonFunction reads as NORMAL. ROCK is 5.
    /// </summary>
    NORMAL = 0,     //普通
    BOMB,           //爆炸
    COMPLEX,
    FIRE,           //火焰陷阱
    BIGBOMB,        //超级大爆炸
    ROCK,           //落石
}
