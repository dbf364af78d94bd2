/*
 * Value struct of two strings, first and last, both null by default.
 */
using UnityEngine;

public struct RandomName {

    public string first;
    public string last;
}
