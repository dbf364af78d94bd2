/// <summary>
/// 成就id与 时间对应结构体
/// </summary>
public struct AchieveBag
{
    /// <summary>
    /// 唯一id
    /// </summary>
    public int id;

    /// <summary>
    /// 时间
    /// </summary>
    public string time;
}
