using UnityEngine;

/// <summary>
/// Troop part that takes the starting general.
/// </summary>
public enum ArmyEquipType
{
    ArmyEquipType_JiaShi = (int)EquipPosition.Postion_Zhujiang_All,
}
