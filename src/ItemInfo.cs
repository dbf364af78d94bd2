using UnityEngine;

/// <summary>
/// 道具总表
/// </summary>
public struct ItemInfo
{
    /// <summary>
    /// cPrice and rPrice are separate prices, and a default ItemInfo has both at 0.
    /// </summary>
    public int id;			//道具id
    public string name;		//道具名
    public string note;		
    public string image;		//图集名
    public int cPrice;			//道具币价格
    public int rPrice;			//Rmb价格
}
