/*
 * Value struct pairing an id with two separate level counters.
 */
using UnityEngine;
public struct MountBag
{
    public int id;
    public int coinLevel;
    public int scoreLevel;
}
