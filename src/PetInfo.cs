/*
 * Two value structs. Pet holds name, price and display fields for an id, while petBag keeps seven
 * separate level counters for an id, each zero by default.
 */
using UnityEngine;

public struct Pet
{
    public int id;
    public string name;
    public int hp;
    public int cPrice;
    public int rPrice;
    public string note;
    public string bullet;
    public int maxLevel;
    public string uidisplay;

}


public struct petBag
{
    public int id;
    public int attlevel;
    public int intervallevel;
    public int hplevel;
    public int critlevel;
    public int deflevel;
    public int coinlevel;
    public int attpercentlevel;
}
