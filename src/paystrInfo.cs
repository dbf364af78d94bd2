/*
 * Value struct of order and prop ids, a count and a sent flag that is false by default.
 */
using UnityEngine;

public struct paystrInfo
{
    public string orderid;
    public string propid;
    public int count;
    public bool hasSendMessage;
}
