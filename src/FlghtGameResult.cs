using UnityEngine;

/// <summary>
/// 飞机游戏胜负结果
/// </summary>
public enum FlghtGameResult
{
    /// <summary>
    /// Zero means no winner, so a default value never reports a win or a draw.
    /// </summary>
    NONE = 0,   //没有玩家获胜
    P1WIN,      //玩家1获胜
    P2WIN,      //玩家2获胜
    DRAW,       //平局
}
