using UnityEngine;

/// <summary>
/// att and cd are floats. A default instance has null names and zero damage and cooldown.
/// </summary>
public struct MonsterSkill
{
    /// <summary>
    /// 怪物名
    /// </summary>
    public string monstername;

    /// <summary>
    /// 技能名
    /// </summary>
    public string skillname;

    /// <summary>
    /// 所造成的伤害值
    /// </summary>
    public float att;

    /// <summary>
    /// 技能冷却时间
    /// </summary>
    public float cd;
}
