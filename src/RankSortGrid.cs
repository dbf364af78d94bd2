using UnityEngine;

/// <summary>
/// One row in the sorted leaderboard grid.
/// </summary>
public struct RankSortGrid //GridView数据类型
{
    public string accountID;	// 玩家UserId
    public int rank;           // 名次
    public string nikName;		// 昵称
    public int score;           // 积分
    public bool isMyself;		// 是否本机玩家
}
