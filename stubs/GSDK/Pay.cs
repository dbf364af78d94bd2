// Stand-in of the channel SDK GSDKUnityLib: the payment and order-check types.
namespace GSDKUnityLib.Pay
{
    public class PayInfo
    {
        public string PropID;
        public string PropName;
        public string PropDesc;
        public int PriceInCurrency; // in fen
        public string UserID;
        public string UserAccount;
        public string ServerID;
    }

    public class PayResultInfo
    {
        public EPayResultStatus Status;
        public string OrderIDStr;
        public string InfoStr;
        public string InternalErrorStr;
    }

    // The callers spell success and cancel four ways; each spelling of one is the same value.
    public enum EPayResultStatus
    {
        SUCCESS = 0,
        kEPayResultSuccess = SUCCESS,
        PayResultSuccess = SUCCESS,
        PAY_SUCCESS = SUCCESS,
        CANCEL = 1,
        kEPayResultCancel = CANCEL,
        PayResultCancel = CANCEL,
        PAY_CANCEL = CANCEL,
        FAILED = 2,
    }
}

namespace GSDKUnityLib.Pay.CheckOrder
{
    public class CheckOrderResultInfo
    {
        public ECheckOrderResultStatus Status;
        public string Order;
    }

    public enum ECheckOrderResultStatus
    {
        Success = 0,
        CheckSuccess = Success,
        NotPaid = 1,
    }
}
