using UnityEngine;

/// <summary>
/// 关卡任务类型
/// </summary>
public enum GameMissionType
{
    /// <summary>
    /// 打怪
    /// </summary>
    MONSTERCOUNT = 0,

    /// <summary>
    /// 触发气球
    /// </summary>
    BALLOONCOUNT,
}
