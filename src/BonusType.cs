using UnityEngine;

/// <summary>
/// Troop bonus, as the attribute ID it raises.
/// </summary>
public enum BonusType
{
    SHOUBING_HP = 1101,
    SHOUBING_ATTACK = 1102,
    SHOUBING_MP = 1103,
    SHOUBING_SPEED = 1104,
}
