/*
 * Enum where NONE is zero, so an unset field reads NONE.
 */
using UnityEngine;

public enum Dir
{
	NONE = 0,
	LEFT,
    RIGHT,
}
