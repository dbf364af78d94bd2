using UnityEngine;

/// <summary>
/// 游戏过程类型
/// </summary>
public enum GameProduce
{
    /// <summary>
    /// 等待开始
    /// </summary>
    WAITTOSTART = 0,

    /// <summary>
    /// 游戏中
    /// </summary>
    GAMING,

    /// <summary>
    /// 暂停状态
    /// </summary>
    PAUSE,

    /// <summary>
    /// 游戏结束
    /// </summary>
    OVER,
    AUTOMOVE,

    WAITING = WAITTOSTART,
    PREPARE = WAITTOSTART,
    GAMEOVER = OVER,
}
