using UnityEngine;

/// <summary>
/// Kind of battle BattleManager.EnterBattleUI starts.
/// </summary>
public enum BattleType
{
    Common,
    Expedition,     //远征
}
