using UnityEngine;

/// <summary>
/// 飞机游戏道具结构体
/// </summary>
public struct FlyItem
{
    /// <summary>
    /// 道具ID
    /// </summary>
    public int id;

    
    /// <summary>
    /// 道具名称
    /// </summary>
    public string name;

    /// <summary>
    /// 道具中文名称
    /// </summary>
    public string chinesename;

    /// <summary>
    /// 道具提供的能量值
    /// </summary>
    public int energy;

    /// <summary>
    /// 移动速度
    /// </summary>
    public float speed;

    /// <summary>
    /// 降落位置
    /// </summary>
    public string pos;
}
