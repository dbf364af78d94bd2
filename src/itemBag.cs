/*
 * Value struct pairing an item id with an integer count.
 */
using UnityEngine;

public struct itemBag
{
    public int id;
    public int count;
}
