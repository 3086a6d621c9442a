/*
 * Holds the string names of battle events: buffs between the army and enemy sides, starting and
 * finishing attack or skill target selection, toggling auto battle, tapping an army skill and an
 * army attack finishing.
 */
using UnityEngine;

public class EventsType {

	public const string EnemyToArmyBuff = "ENEMY_TO_ARMY_BUFF";
	public const string ArmyToArmyBuff = "ARMY_TO_ARMY_BUFF";
	public const string ArmyToEnemyBuff = "ARMY_TO_ENEMY_BUFF";
	public const string EnemyToEnemyBuff = "ENEMY_TO_ENEMY_BUFF";
	public const string SelectAttackTarget = "SELECT_ATTACK_TARGET";
	public const string SelectSkillTarget = "SELECT_SKILL_TARGET";
	public const string SelectAttackTargetFinish = "SELECT_ATTACK_TARGET_FINISH";
	public const string SelectSkillTargetFinish = "SELECT_SKILL_TARGET_FINISH";
	public const string AutoBattleChange = "AUTO_BATTLE_CHANGE";
	public const string ClickArmySkill = "CLICK_ARMY_SKILL";
	public const string ArmyAttackFinish = "ARMY_ATTACK_FINISH";
}
