using UnityEngine;

/// <summary>
/// Pairs an icon name with a count. A default instance has a null name and a count of 0.
/// </summary>
public struct IconCount
{
    /// <summary>
    /// 图标名称
    /// </summary>
    public string iconname;

    /// <summary>
    /// Model个数
    /// </summary>
    public int count;
}
