using UnityEngine;

/// <summary>
/// Held by Global.checkNetDate; nothing calls it yet.
/// </summary>
public class CheckNetSaveData
{
}
