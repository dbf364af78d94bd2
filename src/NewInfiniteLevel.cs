using UnityEngine;

/// <summary>
/// Endless-mode level row; most fields stay encoded strings parsed elsewhere.
/// </summary>
public struct NewInfiniteLevel  {
    public int id;      //关卡ID
    public int monstertotal;    //关卡怪物总数量
    public string monsterorder;    //怪物的顺序
    public string firstsecond;    //每个怪物生成的时间
    public string balloonorder;   //气球的顺序
    public string itemrandom;     //物品的随机权重
    public string itemrandomtime;   //物品随机时间
    public string timeenergy;    //时间能量
    public string grouprandomtime;   //组怪物生成时间
    public string group;    //组怪物获得的时间
    public string monsterenergy;   //怪物能量
    /// <summary>
    /// Scene index used to choose the background for this level.
    /// </summary>
    public int scene;           //关卡场景
}
