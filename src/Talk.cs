using UnityEngine;

/// <summary>
/// Dialogue line, optionally shown with a monster and its action.
/// </summary>
public struct Talk 
{
    public int id; //ID
    public string dialog; //对话
    public string image; //图片
    public int monsterID; //出现的怪物
    public string action; //怪物动作
}
