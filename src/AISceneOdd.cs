using UnityEngine;

/// <summary>
/// Five scene weights sit side by side. A default instance leaves id and every weight at zero.
/// </summary>
public struct AISceneOdd
{
    /// <summary>
    /// ID
    /// </summary>
    public int id;

    /// <summary>
    /// Scene1权重
    /// </summary>
    public int oneScene;

    /// <summary>
    /// Scene2权重
    /// </summary>
    public int twoScene;

    /// <summary>
    /// Scene3权重
    /// </summary>
    public int threeScene;

    /// <summary>
    /// Scene4权重
    /// </summary>
    public int fourScene;

    /// <summary>
    /// Scene5权重
    /// </summary>
    public int fiveScene;
}
