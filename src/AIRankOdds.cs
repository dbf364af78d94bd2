using UnityEngine;

/// <summary>
/// Each star level has its own weight field. default(AIRankOdds) sets all five weights to zero.
/// </summary>
public struct AIRankOdds
{
    /// <summary>
    /// ID
    /// </summary>
    public int id;

    /// <summary>
    /// 1星权重
    /// </summary>
    public int oneOdd;

    /// <summary>
    /// 2星权重
    /// </summary>
    public int twoOdd;

    /// <summary>
    /// 3星权重
    /// </summary>
    public int threeOdd;

    /// <summary>
    /// 4星权重
    /// </summary>
    public int fourOdd;

    /// <summary>
    /// 5星权重
    /// </summary>
    public int fiveOdd;
}
