using UnityEngine;

/// <summary>
/// Troop part of the general.
/// </summary>
public enum EquipmentType
{
    MainRole = (int)EquipPosition.Postion_Zhujiang_All,
}
