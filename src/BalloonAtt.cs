/*
 * Plain struct of balloon attributes: animations and sound are referenced by string name, and
 * combo and followlevel are flags.
 */
using UnityEngine;

public struct BalloonAtt
{
    public int id;
    public int hp;
    public string name;
    public string chinesename;
    public string poanim;
    public string flyanim;
    public string hitanim;
    public int point;
    public string posound;
    public bool combo;
    public bool followlevel;
    public string idleanim;
}
