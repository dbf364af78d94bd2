using UnityEngine;
/// <summary>
/// Star reward table row, keyed by chapter.
/// </summary>
public struct starRewardinfo
{
    //星星奖励表
    public int id; //ID
    public int chapterid; //章节ID
    public int starnum; //星星数量
}
