using UnityEngine;

/// <summary>
/// 游戏结果类型
/// </summary>
public enum GameResult
{
    /// <summary>
    /// 还未结束
    /// </summary>
    NONE = 0,
    
    /// <summary>
    /// 获胜
    /// </summary>
    WIN,

    /// <summary>
    /// 失败
    /// </summary>
    LOSE,
}
