using UnityEngine;

/// <summary>
/// Bag sort order.
/// </summary>
public enum CompareType
{
    Quality = 0,
    Level,
    Commander,      //2101
    Force,          //2102
    Intelligence,   //2103
    Speed,          //2104
}
