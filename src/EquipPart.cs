using UnityEngine;

/// <summary>
/// Troop part shown for a troop that has its general.
/// </summary>
public enum EquipPart
{
    PART_Weapon = (int)EquipPosition.Postion_Zhujiang_All,   //武将
}
