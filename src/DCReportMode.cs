/// <summary>
/// Values start at 1, so default(DCReportMode) matches no member.
/// </summary>
public enum DCReportMode
{
    /**
     * 在调用init方法时立即发送启动报告。
     */
    DC_DEFAULT = 1,
    /**
     * 设置账号之后，调用initDatacubeWithReportMode(DC_AFTER_LOGIN)
     * 方法，由该方 法延迟发送启动报告，该报告会带上账号信息。
     */
    DC_AFTER_LOGIN = 2,
}
