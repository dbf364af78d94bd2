using UnityEngine;

/// <summary>
/// One reward's share of a weighted draw: the draws from x1 up to, but not including, x2.
/// A class, so rewards of weight 0 still make distinct dictionary keys.
/// </summary>
public class RandomInterval
{
    public int x1;
    public int x2;

    public bool itsyou(int value)
    {
        return value >= x1 && value < x2;
    }
}
