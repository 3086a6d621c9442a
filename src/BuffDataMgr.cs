/*
 * Answers skill and buff questions for the battle code from the tables in DicDataManager. It
 * decides which target type a skill needs, which combatants a target type covers, how large a
 * buff's value is, and which effect or icon name to load. The only state kept between calls is the
 * result list of GetTargetByBuff, which each call clears and refills. Other classes reach it
 * through ISingleton<BuffDataMgr>.Instance(), as BuffReceiveChecking does when it scales stat
 * buffs and loads clear-buff icons.
 */
using UnityEngine;
using System.Collections.Generic;
using garravex;
using LitJson;

public class BuffDataMgr : ISingleton<BuffDataMgr>
{
    /// <summary>
    /// Returned by GetTargetByBuff on every call and cleared at the start of each one, so a caller
    /// that needs the result after another call must copy it first.
    /// </summary>
    private List<BaseAction> list = new List<BaseAction>();

    public BuffDataMgr() { }

    /// <summary>
    /// Walks the skill's buffs in the order DicDataManager returns them and gives the Target of the
    /// first one with IsHand set, cast to EBufTargetType. A skill with no such buff, or with no
    /// buffs at all, yields None.
    /// </summary>
    public EBufTargetType IsNeedSlectSkillTarget(uint skill)
    {
        List<EBuffParam> list = DicDataManager.GetInstance().GetBuffListBySkillID(skill);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].buff.IsHand)
            {
                return (EBufTargetType)list[i].buff.Target;
            }
        }
        return EBufTargetType.None;
    }

    public List<BaseAction> GetTargetByBuff(EBufTargetType type, BaseAction from, BaseAction to = null)
    {
        // Drops the previous call's targets, because the same list object is handed back every
        // time.
        list.Clear();

        switch (type)
        {
            case EBufTargetType.All_Enemy:
                // Sides are relative to the caster: for an Army caster the enemies are
                // enemyActionList, and for any other caster they are armyActionList.
                if (from.mActionType == ActionType.Army)
                {
                    list.AddRange(ISingleton<BattleManager>.Instance().enemyActionList.GetNoDeadList());
                }
                else
                {
                    list.AddRange(ISingleton<BattleManager>.Instance().armyActionList.GetNoDeadList());
                }
                break;
            case EBufTargetType.All_Friend:
                if (from.mActionType == ActionType.Army)
                {
                    list.AddRange(ISingleton<BattleManager>.Instance().armyActionList.GetNoDeadList());
                }
                else
                {
                    list.AddRange(ISingleton<BattleManager>.Instance().enemyActionList.GetNoDeadList());
                }
                break;
            case EBufTargetType.All_Friend_Enemy:
                list.AddRange(ISingleton<BattleManager>.Instance().GetAllAction());
                break;
            case EBufTargetType.Eneny_Friend_NoSelf:
                list.AddRange(ISingleton<BattleManager>.Instance().GetAllActionNoSelf(from));
                break;
            case EBufTargetType.Self:
                list.Add(from);
                break;
            // All three single-target types take the passed target as it is. If to is left at its
            // null default, the result holds one null entry.
            case EBufTargetType.Single_Enemy:
            case EBufTargetType.Single_Friend:
            case EBufTargetType.Single_Friend_Dead:
                list.Add(to);
                break;
            // Unlike the other side-wide cases, this uses GetActionList rather than GetNoDeadList,
            // so members are not filtered by death here.
            case EBufTargetType.All_Friend_Dead:
                if (from.mActionType == ActionType.Army)
                {
                    list.AddRange(ISingleton<BattleManager>.Instance().armyActionList.GetActionList()); ;
                }
                else
                {
                    list.AddRange(ISingleton<BattleManager>.Instance().enemyActionList.GetActionList()); ;
                }
                break;
            case EBufTargetType.Random_Three:
                List<BaseAction> otherActionList = null;
                if (from.mActionType == ActionType.Army)
                {
                    otherActionList = ISingleton<BattleManager>.Instance().enemyActionList.GetNoDeadList();
                }
                else
                {
                    otherActionList = ISingleton<BattleManager>.Instance().armyActionList.GetNoDeadList();
                }

                // With three or fewer living opponents, all of them are taken; for example, two
                // opponents give a two-entry list.
                if (otherActionList.Count <= 3)
                {
                    list.AddRange(otherActionList);
                }
                else
                {
                    // Otherwise it builds the index list 0..Count-1 (five opponents give
                    // 0,1,2,3,4), passes it to Util.RandomDiffList with 3 and true, and adds the
                    // opponents at the returned indices.
                    List<uint> targetNumList = new List<uint>();
                    for (uint n = 0; n < otherActionList.Count; n++)
                    {
                        targetNumList.Add(n);
                    }

                    targetNumList = Util.RandomDiffList(targetNumList, 3, true);

                    for (int i = 0; i < targetNumList.Count; i++)
                    {
                        list.Add(otherActionList[(int)targetNumList[i]]);
                    }
                }
                break;
        }

        return list;
    }

    /// <summary>
    /// Reports whether any of the skill's buffs has Target equal to 8; an empty buff list gives
    /// false.
    /// </summary>
    public bool IsHaveSingleReciveBySkill(uint skill)
    {
        List<EBuffParam> list = DicDataManager.GetInstance().GetBuffListBySkillID(skill);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].buff.Target == 8)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Ratio types treat BuffValue as a percentage of a stat on the caster (from) or on the
    /// receiver (to). For example, BuffValue 20 with From_ATK_Ratio and a caster Atk of 150 gives
    /// 20 * 150 / 100 = 30. Fixed_Value, From_Damage and any unlisted type keep BuffValue
    /// unchanged.
    /// </summary>
    public float GetBuffValueByType(BuffData data)
    {
        float value = data.BuffValue;
        switch (data.ValueType)
        {
            case EBuffValueType.Fixed_Value:
                break;
            case EBuffValueType.From_ATK_Ratio:
                value = value * data.fromAction.Atk / 100;
                break;
            case EBuffValueType.From_Damage:
                break;
            case EBuffValueType.To_ATK_Ratio:
                value = value * data.toAction.Atk / 100;
                break;
            case EBuffValueType.From_HP_Ratio:
                value = value * data.fromAction.actionProp.GetHP() / 100;
                break;
            case EBuffValueType.To_MP_Ratio:
                value = value * data.toAction.actionProp.GetMp() / 100;
                break;
            case EBuffValueType.To_SP_Ratio:
                value = value * data.toAction.Sp / 100;
                break;
            case EBuffValueType.To_HP_Ratio:
                value = value * data.toAction.actionProp.GetHP() / 100;
                break;
        }

        // DecBuff flips the sign after scaling, so the example above becomes -30.
        if (data.SubType == EBuffSubType.DecBuff)
        {
            value = -value;
        }

        return value;
    }

    public string GetAttackEffectBySubType(ActionSubType type)
    {
        string effect = string.Empty;
        // DUN and JIAN share one effect name, and every other subtype gets the other name.
        if (type == ActionSubType.DUN || type == ActionSubType.JIAN)
        {
            effect = "attack_daoguang";
        }
        else
        {
            effect = "attack_qiang";
        }
        return effect;
    }

    public string GetHitEffectBySubType(ActionSubType type, bool baoji)
    {
        string effect = string.Empty;
        // A crit overrides the subtype choice entirely.
        if (baoji)
        {
            effect = "hit_baoji";
        }
        else if (type == ActionSubType.DUN || type == ActionSubType.JIAN)
        {
            effect = "hit_dao";
        }
        else
        {
            effect = "hit_qiang";
        }
        return effect;
    }

    /// <summary>
    /// Picks the dec effect when IsHaveDecBuff finds a qualifying buff and the inc effect
    /// otherwise, so a skill with no buffs gets the inc effect.
    /// </summary>
    public string GetSkillEffectByID(uint skill)
    {
        string effect = string.Empty;
        List<EBuffParam> list = DicDataManager.GetInstance().GetBuffListBySkillID(skill);
        if (IsHaveDecBuff(list))
        {
            effect = "skill_buff_dec";
        }
        else
        {
            effect = "skill_buff_inc";
        }
        return effect;
    }

    /// <summary>
    /// Returns true as soon as one buff has SubType 2 or 0, and false for an empty list.
    /// </summary>
    private bool IsHaveDecBuff(List<EBuffParam> list)
    {
        foreach (EBuffParam param in list)
        {
            if (param.buff.SubType == 2 || param.buff.SubType == 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true when at least one of the skill's buffs has IsShowAttackEffect set.
    /// </summary>
    public bool IsShowEffectAttack(uint skill)
    {
        List<EBuffParam> list = DicDataManager.GetInstance().GetBuffListBySkillID(skill);
        foreach (EBuffParam param in list)
        {
            if (param.buff.IsShowAttackEffect)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Scans dic_Buff and returns the BuffIcon of the first entry found whose CleanType equals type
    /// and whose SubType is 2. If nothing matches, it returns an empty string.
    /// </summary>
    public string GetBuffIconByType(uint type)
    {
        Dictionary<uint, Buff> dic = DicDataManager.GetInstance().dic_Buff;
        foreach (KeyValuePair<uint, Buff> pair in dic)
        {
            if (pair.Value.CleanType == type && pair.Value.SubType == 2)
            {
                return pair.Value.BuffIcon;
            }
        } 
        return string.Empty;
    }

}
