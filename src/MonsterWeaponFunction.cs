using UnityEngine;

/// <summary>
/// 怪物武器的功能
/// </summary>
public enum MonsterWeaponFunction
{
    /// <summary>
    /// NONE is 0, so an unassigned value reads as NONE rather than SLOWDOWN.
    /// </summary>
    NONE = 0,

    /// <summary>
    /// 减速
    /// </summary>
    SLOWDOWN,

    /// <summary>
    /// 混乱
    /// </summary>
    CONFUSE,
}
