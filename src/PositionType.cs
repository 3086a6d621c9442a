using UnityEngine;

/// <summary>
/// Troop part of the main general.
/// </summary>
public enum PositionType
{
    PositionType_MainRole = (int)EquipPosition.Postion_Zhujiang_All,
}
