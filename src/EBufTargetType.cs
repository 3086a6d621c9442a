using UnityEngine;

/// <summary>
/// Who a buff reaches: the Target column of the Buff table.
/// </summary>
public enum EBufTargetType
{
    None = 0,
    All_Enemy = 1,
    All_Friend = 2,
    All_Friend_Enemy = 3,
    Eneny_Friend_NoSelf = 4,
    Self = 5,
    Single_Enemy = 6,
    Single_Friend = 7,
    Single_Friend_Dead = 8,     //a chosen friend, the dead included
    All_Friend_Dead = 9,
    Random_Three = 10,

    NONE = None,
}
