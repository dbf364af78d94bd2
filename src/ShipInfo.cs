using UnityEngine;
/// <summary>
/// Warship stats for one level, with cost kept as text.
/// </summary>
public struct ShipInfo
{
    /// <summary>
    /// 战舰带等级
    /// </summary>
    public int level;
    /// <summary>
    /// 战舰血量
    /// </summary>
    public int hp;
    /// <summary>
    /// 战舰回血
    /// </summary>
    public float hprecover;
    /// <summary>
    /// 战舰攻击
    /// </summary>
    public int att;
    /// <summary>
    /// 战舰间隔
    /// </summary>
    public float interval;
    /// <summary>
    /// 战舰防御
    /// </summary>
    public int def;
    /// <summary>
    /// 战舰子弹
    /// </summary>
    public string bullet;
    /// <summary>
    /// 战舰维修成本
    /// </summary>
    public string cost;

}
