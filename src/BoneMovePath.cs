/*
 * Two enums. In MovePath, ARCHINE is set equal to Move1, so both names share the value 0.
 */
using UnityEngine;
public enum MoveDirection
{
    NONE,
    UP,
    DOWN,
    LEFT,
    RIGHT,
}
public enum MovePath
{
    Move1 = 0,
    Move2, 
    Move3, 
    ARRIVE, 
    STOP, 
    FALL, 
    STOP2,
    JUMP,
    STOP3,
    STOPDONOTHING,
    JUMPWATER,
    EXPLOSIONSELF,
    Null,
    FALL_INSTANTLY,

    ARCHINE = Move1,
}
