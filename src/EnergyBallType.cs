/*
 * Enum numbered from zero, so RED is the default value.
 */
using UnityEngine;

public enum EnergyBallType
{
    RED = 0,
    YELLOW,
    BLUE,
}
