using UnityEngine;

/// <summary>
/// Buff sub kind: the SubType column of the Buff table; 1 is a gain.
/// </summary>
public enum EBuffSubType
{
    None = 0,
    DecBuff = 2,    //减益, the value is negated
}
