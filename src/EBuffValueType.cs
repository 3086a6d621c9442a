using UnityEngine;

/// <summary>
/// What a buff value is a percentage of: the ValueType column of the Buff table.
/// </summary>
public enum EBuffValueType
{
    Fixed_Value = 0,
    From_ATK_Ratio = 1,
    From_Damage = 2,
    To_ATK_Ratio = 3,
    From_HP_Ratio = 4,
    To_MP_Ratio = 5,
    To_SP_Ratio = 6,
    To_HP_Ratio = 7,
}
