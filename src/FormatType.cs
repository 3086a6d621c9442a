using UnityEngine;

/// <summary>
/// Layout of a count-down text.
/// </summary>
public enum FormatType
{
    hour_min_sec,   //00:00:00
    min_sec,        //00:00
}
