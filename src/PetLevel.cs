/*
 * PetLevelType names upgrade kinds and PetUpdate holds one level's stat values with its gold and
 * jewel costs.
 */
using UnityEngine;
public enum PetLevelType //宠物升级类型
{
    /// <summary>
    /// NONE is zero, so an uninitialised PetLevelType reads as NONE.
    /// </summary>
    NONE,
    ATTACK,
    INTERVAL,
    HPADDPERCENT,
    CRITADDPERCENT,
    DEFADDPERCENT,
    COINADDPERCENT,
    ATTADDPERCENT,
    SCOREADDPERCENT,
  
}

public struct PetUpdate
{
    public int id;
    public int level;
    public float hpaddpercent;
    public float defaddpercent;
    public float critaddpercent;
    public float attaddpercent;
    public float coinaddpercent;
    public int att;
    public float interval;
    public int costgold;
    public int costjewel;

}
