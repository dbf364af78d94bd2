// Stand-in of the channel SDK GSDKUnityLib: the sign-in types.
namespace GSDKUnityLib.Account.Login
{
    public enum ELoginResultStatus
    {
        SUCCESS,
        ACCOUNT_SWITCH,
        CANCELLED,
    }

    public class LoginResultInfo
    {
        public ELoginResultStatus Status;
        public AccountInfo AccountInfo;
    }

    public class AccountInfo
    {
        public string UID;
    }
}

// RechargeUI names this namespace in a using line and uses nothing from it.
namespace GSDKUnityLib.Common
{
    internal static class Placeholder { }
}
