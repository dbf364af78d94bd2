/*
 * Value struct of an id, a score and a stars count.
 */
using UnityEngine;

public struct leveldata
{
    public int id;
    public int score;
    public int stars;
}
