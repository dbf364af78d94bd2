/*
 * Value struct pairing an id with an integer score.
 */
using UnityEngine;

public struct challengedata
{
    public int id;
    public int score;
}
