/*
 * Value struct pairing an id with a chapter ID and a star number.
 */
using UnityEngine;

public struct StarReward
{
    public int id;
    public int chapterID;
    public int starnumber;
}
