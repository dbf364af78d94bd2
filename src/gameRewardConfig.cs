/*
 * Value struct gameReward holding an id, name, point, Vector2 position and sound.
 */
using UnityEngine;

public struct gameReward
{
    public int id;
    public string name;
    public int point;
    public Vector2 pos;
    public string sound;
}
