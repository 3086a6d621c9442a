/*
 * Runs one enemy unit's turn in battle on top of BaseAction. Init syncs auto mode with
 * BattleManager and shows or hides Baobao. StartAttackSelect then decides whether to use Skill1,
 * picks a target and passes it to StartAttackZhong. The QianYao and HouYao steps add a left and a
 * right move around the base steps. ActioOnDeath reports a win or disables the enemy formation
 * based on Util checks of the enemies still alive.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyAction : BaseAction
{
    public GameObject Baobao;

    //***控制抽取某个pos编号的目标，使其受到攻击的几率较大
    private List<int> postlist = new List<int>();
    /// <summary>
    /// Together with postlist, this is a scratch pool that is cleared and refilled on each weighted
    /// pick in GetEnemyAttackTarget.
    /// </summary>
    private List<int> RangeList = new List<int>();
    public override void Init(BattleBloodUI blood, BaseProp prop, uint zhenxing, int zxqua)
    {
        base.Init(blood, prop, zhenxing, zxqua);
        mActionType = ActionType.Enemy;

        // The cost is read once here, and IsUseSkill compares Mp against it on each turn.
        Cost1 = Util.GetSkillCost(Skill1);
        // AutoBattleChange runs only when the local flag differs from BattleManager's, so a
        // matching flag causes no extra call.
        if (isAuto != ISingleton<BattleManager>.Instance().IsAuto)
        {
            isAuto = ISingleton<BattleManager>.Instance().IsAuto;
            AutoBattleChange(isAuto);
        }

        // Baobao is shown exactly when the enemy table entry for this prop's ID has CanCatch set.
        if (DicDataManager.GetInstance().dic_Enemy[prop.GetID()].CanCatch)
        {
            Baobao.SetActive(true);
        }
        else
        {
            Baobao.SetActive(false);
        }
    }
    public override void OnEnable()
    {
        base.OnEnable();
      
    }
    public override void OnDisable()
    {
        base.OnDisable();
    }
    public override void StartAttackQianYao()
    {
        Util.LogBrarano("enemy --- StartAttAckQianYao");
        base.StartAttackQianYao();
        QianYaoMove(MoveDirection.LEFT);
    }
    public override void StartAttackSelect()
    {
        if (ISingleton<BattleManager>.Instance().IsOver)
            return;
        
        Util.LogBrarano("enemy --- StartAttackSelect");

        base.StartAttackSelect();
        //是否需要选择目标
        if (isAuto)
        {
            // Auto mode always uses a plain attack, so skills are considered only when not in
            // auto.
            IsSkillAttack = false;  
        }
        else
        {
            IsSkillAttack = IsUseSkill();   
        }
        AttackTarget = GetEnemyAttackTarget(isAuto, IsSkillAttack);//找攻击目标
        // A skill attack goes ahead even with a null target, while a plain attack needs one.
        if(IsSkillAttack)
        {
            Util.LogBraranoFormat("敌人释放技能 " + DicDataManager.GetInstance().GetSkillDataByID(Skill1).Name);
            StartAttackZhong(AttackTarget);
        }
        else if (AttackTarget != null)
        {
            StartAttackZhong(AttackTarget);
        }
        else
        {
            Util.LogBrarano("没有找到army");
        }
    }
    public override void StartAttackZhong(BaseAction action)
    {
        Util.LogBrarano("enemy --- StartAttackZhong");

        base.StartAttackZhong(action);
    }
    public override void StartAttackHouYao()
    {
        Util.LogBrarano("enemy --- StartAttackHouyao");
        base.StartAttackHouYao();
        HouYaoMove(MoveDirection.RIGHT);
    }
    public override void AttckFinish()
    {
        Util.LogBrarano("enemy --- AttckFinish");
        base.AttckFinish();
    }

    private bool IsUseSkill()
    {
        // This needs enough Mp, a usable skill and no confusion buff. Random.Range(0, 100) yields
        // 0 to 99, so there is a 20 percent chance when BaseValue3 is below 100 and 80 percent
        // otherwise.
        if (Mp >= Cost1 && IsCanUseSkill && !IsConfusionBuff)
        {
            int baseValue = DicDataManager.GetInstance().dic_Enemy[actionProp.GetID()].BaseValue3;
            int per = baseValue < 100 ? 20 : 80;
            if (Random.Range(0, 100) < per)
            {
                // UseSkillID is set here because the skill branch of GetEnemyAttackTarget reads it
                // to find the skill's target type.
                UseSkillID = this.Skill1;
                return true;
            }
        }
        return false;
    }
    private AttackType GetEnemyAttackType()
    {
        return AttackType.SKILL_ATTACK;
    }
    private BaseAction GetEnemyAttackTarget(bool auto, bool skill)
    {
        // Confusion overrides every other rule: any action returned by GetAllAction can be picked,
        // with equal chance.
        if(IsConfusionBuff)
        {
            var target = ISingleton<BattleManager>.Instance().GetAllAction();
            return target[Random.Range(0, target.Count)];
        }
        if (auto)
        {
            // Auto mode hands the living army units and this unit's Postion to
            // Util.AutoFindActionByPotion.
            return Util.AutoFindActionByPotion(ISingleton<BattleManager>.Instance().armyActionList.GetNoDeadList(), Postion);
        }
        else if(!skill)
        {
            List<BaseAction> list = ISingleton<BattleManager>.Instance().armyActionList.GetNoDeadList();
            postlist.Clear();
            RangeList.Clear();
            // Weights come from a split global string indexed by each candidate's Postion, so it
            // needs an entry for every position in use.
            string str = GlobalValueMgr.GetStringValue("Enemy_Attack_Army_Postion_Weight");
            string[] str_list = str.Split(AppConst.GameFenHao);
            // Sneer narrows the candidates before weighting, so indices in RangeList refer to the
            // narrowed list.
            if (Util.IsHaveSneerBuff(list))
                list = Util.GetSneerList(list);
            foreach (var item in list)
            {
                postlist.Add(int.Parse(str_list[item.Postion]));
            }
            // Each candidate index is repeated by its weight. For example, weights 3 and 1 give
            // RangeList [0,0,0,1], so the first candidate is picked three times in four.
            for (int i = 0; i < postlist.Count; i++)
            {
                for (int j = 0; j < postlist[i]; j++)
                {
                    RangeList.Add(i);
                }
            }
            int r = RangeList[Random.Range(0, RangeList.Count)];

            return list[r];
        }
        else
        {
            List<BaseAction> list = null;
            var eReciveType = ISingleton<BuffDataMgr>.Instance().IsNeedSlectSkillTarget(this.UseSkillID);

            // A target type of NONE falls through to return null.
            if (eReciveType != EBufTargetType.NONE)
            {
                // Single_Enemy draws from armyActionList, and any other type draws from
                // enemyActionList. If IsHaveSingleReciveBySkill is true the full list is used,
                // dead units included; otherwise only living units are used.
                var action = (eReciveType == EBufTargetType.Single_Enemy) ? ActionType.Enemy : ActionType.Army;
                if (action == ActionType.Army)
                {
                    if (!ISingleton<BuffDataMgr>.Instance().IsHaveSingleReciveBySkill(this.UseSkillID))
                        list = ISingleton<BattleManager>.Instance().enemyActionList.GetNoDeadList();
                    else
                        list = ISingleton<BattleManager>.Instance().enemyActionList.GetActionList();
                }
                else
                {
                    if (!ISingleton<BuffDataMgr>.Instance().IsHaveSingleReciveBySkill(this.UseSkillID))
                        list = ISingleton<BattleManager>.Instance().armyActionList.GetNoDeadList();
                    else
                        list = ISingleton<BattleManager>.Instance().armyActionList.GetActionList();
                }

                return list[Random.Range(0, list.Count)];
            }
        }

        return null;
    }
    public override void ActioOnDeath()
    {
        base.ActioOnDeath();
        // The check runs after base.ActioOnDeath, on the enemies still alive.
        if (Util.GameOver(ISingleton<BattleManager>.Instance().enemyActionList.GetNoDeadList()))
        {
            UIManager.Instance.SendMsg(WindowID.BattleUI, WindowMsgID.BattleSuccess, null);
        }
        else
        {
            // The formation is disabled only when this unit has a positive zhenxing_id.
            if (Util.ZhenXingFade(ISingleton<BattleManager>.Instance().enemyActionList.GetNoDeadList()) && zhenxing_id > 0)
            {
                ISingleton<BattleManager>.Instance().OnBattleZhenXingDisable(ActionType.Enemy);
            }
        }
    }
}
