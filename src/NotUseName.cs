/*
 * Value struct wrapping a single string, which is null by default.
 */
using UnityEngine;

public struct NotUseName 
{
    public string name;
}
