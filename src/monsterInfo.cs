/*
 * Value struct of one monster's stats and asset names. speed, balloonSpeed and balloonscale are
 * floats, jump is a flag, and gold is a string.
 */
using UnityEngine;

public struct monsterInfo
{
    public int monsterID;
    public string monsterName;
    public string chineseName;
    public string image;
    public int hp;
    public int att;
    public float speed;
    public float balloonSpeed;
    public int pointValue;
    public string bullet;
    public string hitsound;
    public string balloon;
    public string attAnim;
    public bool jump;
    public float balloonscale;
    public string gold;
}
