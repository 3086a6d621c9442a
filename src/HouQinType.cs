using UnityEngine;

/// <summary>
/// Logistics building: index into HouQinDataMgr's list and SelectEquip.pos_x of its slots.
/// </summary>
public enum HouQinType
{
    Strategy = 0,   //策略
    XunLian = 1,    //训练
    JunJiChu = 2,   //军机处
}
