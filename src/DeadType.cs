using UnityEngine;

/// <summary>
/// FALLDEAD is 0, so an unassigned DeadType reads as FALLDEAD. KILLByAIROBOT is 4.
/// </summary>
public enum DeadType
{
    /// <summary>
    /// 掉进坑中
    /// </summary>
    FALLDEAD = 0,

    /// <summary>
    /// 碰撞超出界线
    /// </summary>
    GOINSIDE,

    /// <summary>
    /// 进入黑洞
    /// </summary>
    BLACKHOLE,

    /// <summary>
    /// 爆炸
    /// </summary>
    EXPLOSE,
    
    /// <summary>
    /// 被僚机击杀
    /// </summary>
    KILLByAIROBOT,
}
