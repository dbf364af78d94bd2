/*
 * Enum of four wall sides, LEFT through DOWN, valued zero to three.
 */
using UnityEngine;

public enum WallType
{
    LEFT,
    RIGHT,
    UP,
    DOWN,
}
