/*
 * Value struct of one integer point plus name and picture strings.
 */
using UnityEngine;

public struct PVPLevel {

    public int point;
    public string name;
    public string picture;
}
