/*
 * RandomReward tags one record with a RandomRewardType and carries separate coin, jewel, item and
 * weapon fields, plus an integer weight.
 */
using UnityEngine;

public enum RandomRewardType 
{
    COIN,
    JEWEL,
    WEAPON,
    ROLE,
    ITEM, //这个是道具，数量大于0即可表示拥有
    ITEM03,
    PET,
    MOUNT,
}
public struct RandomReward {

    public int id;
    public RandomRewardType type;
    public int jewelCount;
    public int coinCount;
    public int infoId;
    public int weaponId;
    public int itemId;
    public int itemCount;
    public int weight;

}
