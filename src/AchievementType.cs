using UnityEngine;
namespace DataDefine;

/// <summary>
/// What an achievement counts.
/// </summary>
public enum AchievementType
{
    Fight = 1,                  //total fight power, set rather than added
    KillEnemy = 2,
    TriggerThings = 3,
    UnlockIllustraedRole = 4,
    UnlockIllustraedEnemy = 5,
    UnlockIllustraedEquip = 6,
    CostMoney = 7,
    CostDiamond = 8,
    CostSoul = 9,
    FinishTask = 10,
}
