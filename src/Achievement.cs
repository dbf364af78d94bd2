/*
 * Plain struct for one achievement entry; targetcount is an integer, while targetid is held as a
 * string.
 */
using UnityEngine;

public struct Achievement
{
    public int id;
    public int typeid;
    public string name;
    public string targetid;
    public string note1;
    public string note2;
    public string image;
    public int targetcount;     //目标值
    public string title;     //获得的成就的称号
    public int rewardid;//奖励的ID
    public int rewardcount;//奖励的数量
}
