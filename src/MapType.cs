using UnityEngine;

/// <summary>
/// 地图类型：向下或者向上
/// </summary>
public enum MapType
{
    /// <summary>
    /// 正常关卡
    /// </summary>
    DOWN = 0,

    /// <summary>
    /// 跳关
    /// </summary>
    UP,

    /// <summary>
    /// boss关卡
    /// </summary>
    BOSS,
}
