/*
 * Role data types: a six-state RoleState enum, a Role struct of base stats and asset names, a
 * RoleSkill struct, a per-level RoleUpdate struct, and a roleBag struct that holds only an id and
 * a level.
 */
using UnityEngine;

public enum RoleState
{
    /// <summary>
    /// IDLE comes first with value zero, so a default RoleState is IDLE.
    /// </summary>
    IDLE,
    GOD,
    DEAD,
    ATTACK,
    ATTACKREADY,
    STUN,
}

public struct Role
{
    public int id;
    public string name;
    public int hp;
    public int cPrice;
    public int rPrice;
    public string image;
    public string note;
    public string note2;
    public int maxLevel;
    public string skillid;
    public string flyweapon;
    public int att;
    public int bulletcount;
    public string bulletspecial;
    public string bullet;
    public int bulletspeed;
    public float interval;
    public float crital;
    public string reloadAnim;
    public string shootSound;
}

/// <summary>
/// skillpowerupdate and bufftimeupdate are strings held beside the float base values skillpower and
/// bufftime.
/// </summary>
public struct RoleSkill
{
    public int id;
    public string skillname;
    public string chinesename;
    public string image;
    public bool followlevel;
    public float skillpower;
    public string skillpowerupdate;
    public int cd;
    public int range;
    public float bufftime;
    public string bufftimeupdate;
}

public struct RoleUpdate
{
    public int id;
    public int level;
    public int hp;
    public int addcoin;
    /// <summary>
    /// Here crital is an int, while Role.crital is a float.
    /// </summary>
    public int crital;
    public int costgold;
    public int costjewel;
    public int att;
    public int def;
}

public struct roleBag
{
    public int id;
    public int level;
}
