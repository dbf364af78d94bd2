using UnityEngine;

/// <summary>
/// Sound identifiers; names may need to match audio asset names.
/// </summary>
public enum SoundsEnum
{
    /// <summary>
    /// 气球破碎
    /// </summary>
    paopao,
    /// <summary>
    /// 开枪1
    /// </summary>
    shoot1,
    /// <summary>
    /// 开枪2
    /// </summary>
    shoot2,
    /// <summary>
    /// 连击
    /// </summary>
    combo1,

    /// <summary>
    /// The combo sounds run in order and can be indexed by combo count.
    /// </summary>
    combo2,

    combo3,

    combo4,

    combo5,

    combo6,
  
    /// <summary>
    /// 下落
    /// </summary>
    fall1,
    /// <summary>
    /// 绳索
    /// </summary>
    rope,
   
    /// <summary>
    /// Hit sound used when no more specific one applies.
    /// </summary>
    hit1,

    /// <summary>
    /// 怪物打中
    /// </summary>
    hit_wolf,
  

    win,

    lose,

    /// <summary>
    /// 气球初始化
    /// </summary>
    ballooninit,
 
   
    /// <summary>
    /// 暴击
    /// </summary>
    crital,
    

    /// <summary>
    /// 龙脉声音
    /// </summary>
    dragon_supermove,
   

    /// <summary>
    /// Name kept as it stands; renaming may break asset lookup.
    /// </summary>
    land131,
 

    fat441,
    /// <summary>
    /// 选中下一个菜单
    /// </summary>
    menuselect,
   
    /// <summary>
    /// 选中塔
    /// </summary>
    towerselect,
    

    /// <summary>
    /// 怪物死亡
    /// </summary>
    monster_Expo3,

    /// <summary>
    /// Separate from paopao; both exist for balloon destruction.
    /// </summary>
    balloonexplose,
  

    /// <summary>
    /// 血包碰撞声
    /// </summary>
    propblood,
    /// <summary>
    /// Plays while a scene loads.
    /// </summary>
    loading,
    /// <summary>
    /// 气球飞行
    /// </summary>
    ballon_fly,

    /// <summary>
    /// 枪开枪
    /// </summary>
    weapon_gun01,
    /// <summary>
    /// 枪换弹
    /// </summary>
    gun01reload,
    /// <summary>
    /// 捡枪
    /// </summary>
    monkey_getweapon01,
}
