using UnityEngine;

/// <summary>
/// NONE is 0, so a default value means no return. Later members follow declaration order, and
/// PETSHOP is 9.
/// </summary>
public enum BackToMainType
{
    NONE = 0,           //当前不回到主菜单
    SHOP,               //商店
    CHOOSELEVEL,        //选择关卡
    INIFINTE,           //无尽模式
    AI,                 //人机对战
    BATTLEREADY,
    WEAPONSHOP,         //武器商店
    HEROSHOP,           //英雄商店
    PLAYERSHIP,
    PETSHOP,            //宠物商店
    normalgame = NONE,
}
