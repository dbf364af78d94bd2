/*
 * Enum of fourteen members, implicitly numbered from zero in declaration order.
 */
using UnityEngine;

public enum MonsterWeaponType
{
    HORIZONTAL,
    PARABOLA,
    FOLLOWONCE,
    FIRELINE,
    WIND,
    SMALLDRAGON,
    TOPLAYER,
    BEAM,
    BOMB,
    SHURIKEN,
    BIRD,
    PINGPANG,
    MOON,
    SICKLE,
}
