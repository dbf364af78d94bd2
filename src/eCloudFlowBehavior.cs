/*
 * Enum with two members: SwitchLeftRight is zero and FlowTheSameWay is one.
 */
using UnityEngine;

public enum eCloudFlowBehavior
{
    SwitchLeftRight,
    FlowTheSameWay,
}
