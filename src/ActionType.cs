using UnityEngine;
namespace DataDefine;

/// <summary>
/// Side of a battle action. Attack_Mine and Attack_Enemy name the side a skill target is picked on.
/// </summary>
public enum ActionType
{
    Army = 1,   //the player's troops (ArmyProp type 1)
    Enemy = 2,

    Attack_Mine = Army,
    Attack_Enemy = Enemy,
}
