/*
 * Two-member enum; ENERGY is zero and therefore the default.
 */
using UnityEngine;

public enum FlyItemType
{
    ENERGY = 0,
    BOOM,
}
