/*
 * Runs a player troop through a battle turn. Init copies the troop's stored strength and its
 * health and mana fractions from ArmyProp. The BaseAction overrides then step through the forward
 * swing, target selection, the hit and the back swing. A confused troop picks a random target,
 * auto mode picks one by position, and otherwise the turn waits for the player, whose pick arrives
 * in SelectAttackTargetFinish. Skill targeting and its cancellation reuse the same target markers,
 * and a troop's death checks for defeat and for losing the formation bonus.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ArmyAction : BaseAction
{
    /// <summary>
    /// Hint image shown while the player must pick a target. AttckFinish hides it when resetSpeed
    /// is set, and AutoBattleChange hides it too.
    /// </summary>
    public Image TipsImage;

    public override void Init(BattleBloodUI blood, BaseProp prop, uint zhengxing,int zxqua)
    {
        base.Init(blood, prop, zhengxing,zxqua);

        ArmyProp army = (ArmyProp)prop;
        // Battle values start from the saved fractions, so a troop that ended its last battle at
        // 40% of 1000 HP enters with 400.
        this.Hp = army.GetHP() * army.HpPercent;
        this.Mp = army.GetMp() * army.MpPercent;
        this.mActionType = DataDefine.ActionType.Army;
        this.Cost1 = Util.GetSkillCost(Skill1);

        // Cost2 is left as it was when there is no second skill.
        if (Skill2 > 0)
        {
            this.Cost2 = Util.GetSkillCost(Skill2);
        }

        // Skill3 depends on owning item type 1918 and is cleared otherwise, so every Init resets
        // it from the bag.
        if (ISingleton<ItemDataMgr>.Instance().GetItemNumByType(1918) > 0)
        {
            this.Skill3 = 9119;
        }
        else
        {
            this.Skill3 = 0;
        }

        
        // Cost3 drops by one for every 5 points of attribute 2103 on this troop's item; a value of
        // 100 gives 60 - 20 = 40.
        this.Cost3 = 60 - ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(prop.GetID()).GetAttrValueByID(2103) / 5;
    }


    public override void OnEnable()
    {
        base.OnEnable();
    }

    public override void OnDisable()
    {
        base.OnDisable();
    }

    //攻击流程-前摇
    public override void StartAttackQianYao()
    {
        Util.LogBrarano("army --- StartAttAckQianYao");
        base.StartAttackQianYao();
        this.QianYaoMove(MoveDirection.RIGHT);
    }

    //攻击流程：选择目标
    public override void StartAttackSelect()
    {
        // No target is chosen once the battle has ended, so a turn that finishes after the result
        // stops here.
        if (ISingleton<BattleManager>.Instance().IsOver)
        {
            return;
        }

        Util.LogBrarano("army --- StartAttackSelect");

        base.StartAttackSelect();

        this.IsSkillAttack = false;
        
        if (this.IsConfusionBuff)
        {
            List<BaseAction> actionList = ISingleton<BattleManager>.Instance().GetAllAction();
            // A confused troop picks uniformly from GetAllAction instead of the enemy list and
            // attacks at once, skipping auto and manual choice.
            this.AttackTarget = actionList[UnityEngine.Random.Range(0, actionList.Count)];
            this.StartAttackZhong(this.AttackTarget);
            return;
        }

        if (this.isAuto)
        {
            // Auto mode takes a living enemy chosen by AutoFindActionByPotion from this troop's
            // position; with none found, the troop stays in the select step.
            this.AttackTarget = Util.AutoFindActionByPotion(ISingleton<BattleManager>.Instance().enemyActionList.GetNoDeadList(),Postion);
            if (this.AttackTarget != null)
            {
                this.StartAttackZhong(AttackTarget);
            }
            else
            {
                Util.LogBrarano("没有找到enemy");
            }
        }
        else
        {
            //这里就需要显示出来可以选择的角色
            ShowSelectAttackImage(ISingleton<BattleManager>.Instance().enemyActionList.GetNoDeadList(),false);
            // The turn pauses here and continues when the player's pick comes back through
            // SelectAttackTargetFinish.
            TipsImage.gameObject.SetActive(true);
            UIManager.Instance.SendMsg(WindowID.BattleUI, WindowMsgID.ShowBattleingArmyInfo, this);
        }
    }

    //攻击流程：攻击进行中
    public override void StartAttackZhong(BaseAction action)
    {
        Util.LogBrarano("army --- StartAttackZhong");
        base.StartAttackZhong(action);
    }

    public override void StartAttackHouYao()
    {
        Util.LogBrarano("army --- StartAttackHouyao");
        base.StartAttackHouYao();
        this.HouYaoMove(MoveDirection.LEFT);
    }

    public override void AttckFinish()
    {
        Util.LogBrarano("army --- AttckFinish");
        if (this.resetSpeed)
        {
            this.TipsImage.gameObject.SetActive(false);
            UIManager.Instance.SendMsg(WindowID.BattleUI, WindowMsgID.DisShowBattleingArmyInfo, null);
        }
        base.AttckFinish();
    }


    public override void SelectAttackTargetFinish(object obj)
    {
        base.SelectAttackTargetFinish(obj);
        // A pick is acted on only while the troop is still in ATTACK_SELECT, so a late or repeated
        // pick does not start a second attack.
        if (this.mStatus == DataDefine.StatusType.ATTACK_SELECT)
        {
            StartAttackZhong((BaseAction)obj);
        }
    }

    public override void AutoBattleChange(object obj)
    {
        base.AutoBattleChange(obj);
        // Switching auto mode clears the manual-pick hint so it does not stay up over an automatic
        // turn.
        if (this.TipsImage.gameObject.activeSelf)
        {
            this.TipsImage.gameObject.SetActive(false);
        }
    }

    public void UseSkillResetSelectTarget(uint skill,DataDefine.ActionType type)
    {
        this.IsSkillAttack = true;
        this.UseSkillID = skill;
        List<BaseAction> targetlist = null;
        // Army skills target the player's own troops and other types target enemies. Skills that
        // BuffDataMgr reports as having a single receiver list every action on that side, the dead
        // included; the rest list only living ones.
        if (type == DataDefine.ActionType.Army)
        {
            if (ISingleton<BuffDataMgr>.Instance().IsHaveSingleReciveBySkill(skill))
            {
                targetlist = ISingleton<BattleManager>.Instance().armyActionList.GetActionList();
            }
            else
            {
                targetlist = ISingleton<BattleManager>.Instance().armyActionList.GetNoDeadList();
            }
        }
        else
        {
            if (ISingleton<BuffDataMgr>.Instance().IsHaveSingleReciveBySkill(skill))
            {
                targetlist = ISingleton<BattleManager>.Instance().enemyActionList.GetActionList();
            }
            else
            {
                targetlist = ISingleton<BattleManager>.Instance().enemyActionList.GetNoDeadList();
            }
        }

        ShowSelectAttackImage(targetlist, true);
    }

    public override void ActioOnDeath()
    {
        base.ActioOnDeath();
        // Defeat is checked first. Only while some troops still live can the formation bonus be
        // dropped, and only by a troop that carries a formation id.
        if(Util.GameOver(ISingleton<BattleManager>.Instance().armyActionList.GetNoDeadList()))
        {
            UIManager.Instance.SendMsg(WindowID.BattleUI, WindowMsgID.BattleFail, null);
        }
        else if (Util.ZhenXingFade(ISingleton<BattleManager>.Instance().armyActionList.GetNoDeadList()))
        {
            if (this.zhenxing_id > 0)
            {
                ISingleton<BattleManager>.Instance().OnBattleZhenXingDisable(DataDefine.ActionType.Army);
            }
        }
    }

    //终止了使用技能的流程，已知是可以选择多个目标的
    public void CancleUseSkill(List<BaseAction> list)
    {
        this.IsSkillAttack = false;
        // Restores the plain attack markers after a skill is abandoned, using the same sneer rule
        // as normal selection.
        if (Util.IsHaveSneerBuff(list))
        {
            foreach (BaseAction action in list)
            {
                if (action.IsSneerBuff)
                {
                    action.ShowAttackTargetImage(true, false);
                }
            }
        }
        else
        {
            foreach (BaseAction action in list)
            {
                action.ShowAttackTargetImage(true, false);
            }
        }
    }

    void ShowSelectAttackImage(List<BaseAction> list,bool skill)
    {
        if (skill)
        {
            // Skill mode first clears the markers on every enemy, whichever side the list belongs
            // to. It then marks the whole list without any sneer filter.
            foreach (BaseAction action in ISingleton<BattleManager>.Instance().enemyActionList.GetActionList())
            {
                action.ShowAttackTargetImage(false, skill);
            }
            foreach (BaseAction action in list)
            {
                    action.ShowAttackTargetImage(true, skill);
            }
        }
        else
        {
            // For plain attacks, if any target has IsSneerBuff, only those targets are marked.
            if(Util.IsHaveSneerBuff(list))
            {
                foreach (BaseAction action in list)
                {
                    if (action.IsSneerBuff)
                        action.ShowAttackTargetImage(true, skill);
                }
            }
            else
            {
                foreach (BaseAction action in list)
                {
                    action.ShowAttackTargetImage(true, skill);
                }
            }
        }

    }
}
