/*
 * Enum of six members, with NONE as the zero default.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;

public enum UiInfoType
{
    NONE,
    ROLE,
    PET,
    MOUNT,
    WEAPON,
    PLAYERSHIP,

}
