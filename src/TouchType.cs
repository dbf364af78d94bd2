/*
 * Enum with two members: DRAG is zero and ROCKER is one.
 */
using UnityEngine;

public enum TouchType
{
    DRAG,
    ROCKER,
}
