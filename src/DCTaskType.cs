/// <summary>
/// Numbering starts at 1, so a zero-initialized DCTaskType matches none of the named values.
/// </summary>
public enum DCTaskType
{
    DC_GuideLine = 1,  /* 指引线 */
    DC_MainLine = 2,  /* 主线 */
    DC_BranchLine = 3,  /* 支线 */
    DC_Daily = 4,  /* 日常 */
    DC_Activity = 5,  /* 活动 */
    DC_Other = 6,  /* 其他 */
}
