using UnityEngine;

/// <summary>
/// Order, timing, position, type and balloon fields are kept as text, not arrays. Nothing here
/// checks that their entry counts agree with monstertotal.
/// </summary>
public struct MonsterGroup
{
    /// <summary>
    /// 波次Id
    /// </summary>
    public int id;

    /// <summary>
    /// 总怪物数量
    /// </summary>
    public int monstertotal;

    /// <summary>
    /// 怪物出生优先级
    /// </summary>
    public string monsterorder;

    /// <summary>
    /// 怪物出生等级优先级
    /// </summary>
    public int monsterlevel;

    /// <summary>
    /// 怪物每只出生时间
    /// </summary>
    public string inittime;

    /// <summary>
    /// 怪物出生位置
    /// </summary>
    public string pos;

    /// <summary>
    /// 怪物出生类型(0：右边向左，1：左边向右)
    /// </summary>
    public string type;

    /// <summary>
    /// 气球打出顺序
    /// </summary>
    public string balloonorder;

    /// <summary>
    /// 气球出现概率
    /// </summary>
    public string balloonassign;
}
