/*
 * Weapon types: a one-member Weapon enum, a WeaponType enum of twenty-three kinds, a weaponInfo
 * struct of base data and asset names, and a weaponUpdate struct of per-level values and costs.
 */
using UnityEngine;

public enum Weapon
{
    NORMAL,
}

public enum WeaponType
{
    /// <summary>
    /// NOMRAL is zero, so a default WeaponType is NOMRAL.
    /// </summary>
    NOMRAL,
    SPECIAL1,
    BOOMERANG,
    BOOMERANGRETURN,
    BOWPATH,
    THREEBOW,
    RPG,
    SUPERGUN01,
    SUPERBULLET01,
    GUN02,
    SUPERGUN02,
    SUPERGUN03,
    BLACKHOLE,
    BIGBLACKHOLE,
    THUNDERATTACK,
    FIRERAIN,
    TRACE,
    SUPERWATER,
    WATERSTORM,
    STAR,
    WATER,
    SNOWRAIN,
    SPECIAL2,
}

/// <summary>
/// Every field is public and mutable, and copying the struct copies all of its fields, including
/// the string references.
/// </summary>
public struct weaponInfo
{
    public int id;
    public string name;
    public string image;
    /// <summary>
    /// Held as a string rather than as a WeaponType value.
    /// </summary>
    public string weapontype;
    public int cPrice;
    public int rPrice;
    public string bullet;
    public float bulletSpeed;
    public string bulletSpecial;
    public int bulletspecialcd;
    public int att;
    public string note;
    public float interval;
    public string region;
    public string sound;
    public string anim;
    public float crital;
    public bool continuous;
    public int bulletcount;
    public string idle;
    public int maxlevel;
    public int pointvalue;
    public string skeletondata;
    public string reloadanim;
    /// <summary>
    /// The shooting position is stored as two separate floats, not as a Vector2.
    /// </summary>
    public float shootPosX;
    public float shootPosY;
    public string reloadsound;
    public string flyweapon;
    public string slot;
    public int bulletmoney;
    public int atlasasset;
    public int dropbullet;
    public int offsetbullet;
    public int firebullet;
    public int unlocklevel;
    public string uidisplay;
}

/// <summary>
/// Holds one level's att, crital, interval and bulletcount with gold and jewel costs; crital and
/// interval are floats, as in weaponInfo.
/// </summary>
public struct weaponUpdate
{
    public int id;
    public int level;
    public int att;
    public float crital;
    public float interval;
    public int costgold;
    public int costjewel;
    public int bulletcount;
}
