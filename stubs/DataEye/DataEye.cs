// Stand-in of the DataEye analytics SDK: each event is written as a console line (its enums are in src).
using UnityEngine;

public static class DCEvent
{
    public static void onEvent(string eventId)
    {
        Debug.Log("DataEye event: " + eventId);
    }
}

public static class DCItem
{
    public static void get(string itemId, string itemType, int count, string reason)
    {
        Debug.Log("DataEye item: " + itemId + " (" + itemType + ") x" + count + ", " + reason);
    }
}

public static class DCLevels
{
    public static void begin(string levelId)
    {
        Debug.Log("DataEye level begin: " + levelId);
    }

    public static void complete(string levelId)
    {
        Debug.Log("DataEye level complete: " + levelId);
    }

    public static void fail(string levelId, string reason)
    {
        Debug.Log("DataEye level fail: " + levelId + ", " + reason);
    }
}

public static class DCVirtualCurrency
{
    public static void paymentSuccess(string orderId, string iapId, double amount, string currencyType, string paymentType)
    {
        Debug.Log("DataEye payment: " + orderId + " " + iapId + " " + amount + " " + currencyType + " " + paymentType);
    }
}
