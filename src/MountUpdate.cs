/*
 * Value struct holding per-level integer costs and two float percentages.
 */
using UnityEngine;
public struct MountUpdate
{
    public int id;
    public int level;
    public int costgold;
    public int costjewel;
    public float coinaddpercent;
    public float scoreaddpercent;
}
