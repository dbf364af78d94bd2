/*
 * Value struct of an id, an integer reward weapon and three strings.
 */
using UnityEngine;

public struct dailyReward
{
    public int id;
    public string rewarditem;
    public int rewardweapon;
    public string iconname;
    public string itemname;
}
