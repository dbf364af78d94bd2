/*
 * Plain value struct of eight integers; assigning it copies every field.
 */
using UnityEngine;

public struct AIRoleChange
{
    public int id;
    public int airank;
    public int scnene;
    public int roleOneOdd;
    public int roleTwoOdd;
    public int roleThreeOdd;
    public int roleFourOdd;
    public int roleFiveOdd;
}
