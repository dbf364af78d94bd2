/*
 * Value struct of mission text and image strings, plus a showtarget flag.
 */
using UnityEngine;

public struct gameMission
{
    public int id;
    public string name;
    public string targetid;
    public string note1;
    public string note2;
    public string image;
    public bool showtarget;
}
