using UnityEngine;

/// <summary>
/// Saved level and ammo of one owned weapon, a row of the WeaponBag table.
/// </summary>
public struct weaponBag
{
    public int id;
    public int level;
    public int bulletNumber;

    public weaponBag(int id, int level, int bulletNumber)
    {
        this.id = id;
        this.level = level;
        this.bulletNumber = bulletNumber;
    }
}
