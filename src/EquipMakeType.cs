using UnityEngine;

/// <summary>
/// What EquipMakeUI makes: the equipment of a smithy map cell, or a given item.
/// </summary>
public struct EquipMakeType
{
    public bool IsFromMap;
    public uint MapID;
    public uint ItemID;
}
