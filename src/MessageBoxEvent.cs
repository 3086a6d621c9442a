using UnityEngine;

/// <summary>
/// Button a message box answers with. OK, Event_OK and STYLE1_YES are other spellings of Ok.
/// </summary>
public enum MessageBoxEvent
{
    Cancle = 0,
    Ok = 1,
    Other = 2,

    OK = Ok,
    Event_OK = Ok,
    STYLE1_YES = Ok,
}
