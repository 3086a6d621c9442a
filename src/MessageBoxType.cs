using UnityEngine;

/// <summary>
/// Buttons of a message box.
/// </summary>
public enum MessageBoxType
{
    OK,
    Cancle_OK,
}
