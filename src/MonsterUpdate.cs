/*
 * Plain struct of monster values; speed and balloonSpeed are floats, the rest integers.
 */
using UnityEngine;
public struct MonsterUpdate
{
    public int id;
    public string name;
    public int level;
    public int hp;
    public int att;
    public int def;
    public float speed;
    public float balloonSpeed;
    public int energy;
}
