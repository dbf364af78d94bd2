/*
 * Enum where main aliases P1, both having the value zero.
 */
using UnityEngine;

public enum JoyControl
{
	P1 = 0,
	P2,
	NONE,
	main = P1,
}
