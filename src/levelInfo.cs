/*
 * Value struct of one level's settings. It mixes integer counts and ids with many string fields,
 * such as monsterOder, pos, balloonorder and obstacle. ballooninterval is its only float.
 */
using UnityEngine;

public struct levelInfo
{
    public int id;
    public int scene;
    public string clearcondition;
    public string monsterOder;
    public int monstertotal;
    public string monsterlevel;
    public int boomcount;
    public string pos;
    public string warning;
    public string firstsecond;
    public string inittime;
    public string type;
    public int mission2;
    public int mission3;
    public int target2;
    public int target3;
    public float ballooninterval;
    public string balloonorder;
    public string balloonassign;
    public int gamereward;
    public string obstacle;
    public int leadweapon;
    public int propweapon;
    public string timeenergy;
    public string monsterenergy;
    public string itemssell;
}
