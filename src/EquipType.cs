using UnityEngine;

/// <summary>
/// Equipment kind: Item.SubType of the equipment items.
/// </summary>
public enum EquipType
{
    Equip_WuQi = 1,     //武器
    Equip_FangJu = 2,   //防具
    Equip_FaBao = 3,    //法宝
    Equip_ZuoJi = 4,    //坐骑

    ItemSubType_Equip_Weapon = Equip_WuQi,
}
