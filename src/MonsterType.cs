using UnityEngine;

/// <summary>
/// Values are implicit in declaration order. FAKEDOWN is 9, SMALLWOLF is 12, DOOR is 13, DRAGON is
/// 14 and DEATH is 15. Inserting a member shifts every value after it.
/// </summary>
public enum MonsterType
{
    /// <summary>
    /// 从上处右边出发、贴地飞行怪物
    /// </summary>
    NORMALFLY = 0,

    /// <summary>
    /// 从下处右边出发、不贴地沿地面向右飞行怪物
    /// </summary>
    NORMALDOWN,

    /// <summary>
    /// 从上处左边出发、贴地飞行怪物（跳关）
    /// </summary>
    FLGHTUP,

    /// <summary>
    /// 从下处左边出发、不贴地沿地面向左飞行怪物（跳关）
    /// </summary>
    FLGHTDOWN,

    /// <summary>
    /// monster_ship02 的类型，使用专用移动逻辑
    /// </summary>
    NORMALATTACK,

    /// <summary>
    /// monster_ship01 的类型，使用专用的移动逻辑
    /// </summary>
    CAPTAIN,

    /// <summary>
    /// 鱼类型
    /// </summary>
    FISH,

    /// <summary>
    /// 小鱼类型
    /// </summary>
    FISHBROTHER,

    /// <summary>
    /// 飞船成员类型，使用专用的移动规则和武器
    /// </summary>
    SHIPMEMBER,

    FAKEDOWN,

    FAKECAT,

    /// <summary>
    /// 演示模式专用类型
    /// </summary>
    PLAY,

    /// <summary>
    /// 小怪物类型
    /// </summary>
    SMALLWOLF,
    
    DOOR,
    
    DRAGON,

    /// <summary>
    /// 死神boss
    /// </summary>
    DEATH,
}
