using UnityEngine;

/// <summary>
/// 僚机武器的类型
/// </summary>
public enum BrotherType
{
    /// <summary>
    /// 绳子
    /// </summary>
    ROPE = 0,

    /// <summary>
    /// 子弹
    /// </summary>
    BULLET,

    /// <summary>
    /// 掉岩石
    /// </summary>
    DROPROCK,
}
