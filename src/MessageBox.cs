using UnityEngine;
using UnityEngine.UI;
using TMPro;

public enum MessageBoxCallBack
{
    OK,
    CANCEL
}
/// <summary>
/// OK exists here and in MessageBoxCallBack, so the type name tells a button layout from a returned
/// choice.
/// </summary>
public enum MessageBoxType
{
    OK_CANCEL,
    OK,
    NONE
}
