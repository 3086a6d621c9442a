using UnityEngine;

/// <summary>
/// Kind of attack an enemy makes.
/// </summary>
public enum AttackType
{
    SKILL_ATTACK,
}
