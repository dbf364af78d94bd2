/*
 * Value struct that keeps a rank, score and nickname side by side for each of the pvp, single and
 * double categories.
 */
using UnityEngine;

public struct PlayersRank
{
    public int id;
    public int pvprank;
    public int singlerank;
    public int doublerank;
    public int pvpscore;
    public int singlescore;
    public int doublescore;
    public string pvpnickname;
    public string singlenickname;
    public string doublenickname;
}
