/*
 * Builds BuffData records for an attack and raises each one as the ARMY_TO_ENEMY_BUFF event;
 * nothing here changes a unit directly, so constructing the object is the whole effect. The
 * constructors cover a normal hit, a skill and a counterattack.
 */
using System;
using System.Collections.Generic;
using ATFrame.Main;
using garravex;

public class BuffAction
{
    /// <summary>
    /// 英雄攻击怪物
    /// </summary>
    /// <param name="from"></param>
    /// <param name="to"></param>
    public BuffAction(BaseAction from, BaseAction to)
    {
        // Normal hit value: the attacker's Atk, doubled on a crit, then scaled by the subtype
        // modifier, so Atk 100 with a crit and modifier 20 gives 200 × 1.2 = 240.
        BuffData data = new BuffData();
        data.ID = 0;
        data.fromAction = from;
        data.toAction = to;
        data.ValueType = EBuffValueType.Fixed_Value;
        data.Type      = EBuffType.ValueBuff;
        data.SubType   = EBuffSubType.None;
        
        // Random.Range with ints excludes the upper bound, so the roll is 0..99 and Cirt 0.2 crits
        // on 20 of them; a Cirt of 1 or more always crits.
        int cirt = UnityEngine.Random.Range(0, 100);
        if (cirt < from.Cirt * 100)
        {
           data.BuffValue = from.Atk * 2;
           data.IsCrit = true;
        }
        else
        {
            data.IsCrit = false;
            data.BuffValue = from.Atk;
        }
        data.BuffValue *= (1 + ProfesXiangke(from.mActionSubType, to.mActionSubType) / 100f);       
        data.ContinueTime = 0;
        data.BuffEffectPrefab_ = ISingleton<BuffDataMgr>.Instance().GetHitEffectBySubType(from.mActionSubType,data.IsCrit);
        data.ID = 0u;
        ISingleton<EventsMgr>.Instance().TriigerEvent("ARMY_TO_ENEMY_BUFF", data);

    }

    /// <summary>
    /// 英雄攻击英雄
    /// </summary>
    /// <param name="from"></param>
    /// <param name="skill"></param>
    /// <param name="to"></param>
    public BuffAction(BaseAction from, uint skill,BaseAction to)
    {
        // Each buff the skill lists goes to each target GetTargetByBuff picks, with one BuffData
        // apiece. BuffBaseValue keeps the table value before GetBuffValueByType converts it, and
        // only ValueBuff entries can crit, doubling the converted value.
        List<EBuffParam> buffparam = DicDataManager.GetInstance().GetBuffListBySkillID(skill);
        for(int i=0 ; i < buffparam.Count;i++)
        {
            Buff infoBuff = buffparam[i].buff;
            List<BaseAction> action = ISingleton<BuffDataMgr>.Instance().GetTargetByBuff((EBufTargetType)infoBuff.Target, from, to);

            for (int j = 0; j < action.Count;j++ )
            {
                BuffData data = new BuffData();
                data.fromAction = from;
                data.toAction = action[j];

                data.Type = (EBuffType)infoBuff.Type;
                data.SubType = (EBuffSubType)infoBuff.SubType;
                data.BuffValue = buffparam[i].buffValue;
                data.BuffBaseValue = data.BuffValue;

                data.ValueType = (EBuffValueType)infoBuff.ValueType;
                data.BuffValue = ISingleton<BuffDataMgr>.Instance().GetBuffValueByType(data);

                if (data.Type == EBuffType.ValueBuff)
                {
                    int cirt = UnityEngine.Random.Range(0, 100);
                    if (cirt < from.Cirt * 100)
                    {
                        data.BuffValue = data.BuffValue * 2;
                        data.IsCrit = true;
                    }
                }

                data.ContinueTime = buffparam[i].continueTime;
                data.BuffEffectPrefab_ = infoBuff.ToEffect;
                data.BuffIcon = infoBuff.BuffIcon;
                data.ID = infoBuff.ID;

                ISingleton<EventsMgr>.Instance().TriigerEvent("ARMY_TO_ENEMY_BUFF", data);
            }
        }
    }

    /// <summary>
    /// 英雄被反击
    /// </summary>
    /// <param name="from"></param>
    /// <param name="data"></param>
    public BuffAction(BaseAction from,BuffData data)
    {
        // Aimed back at the original attacker, using the value of from's CounterattackBuff, or 0
        // if it has none; subtype, effect and icon come from the triggering data.
        BuffData newdata = new BuffData();
        newdata.fromAction = from;
        newdata.toAction = data.fromAction;

        newdata.ValueType = EBuffValueType.Fixed_Value;
        newdata.Type = EBuffType.ValueBuff;
        newdata.SubType = data.SubType;

        BuffData getdata = from.GetComponent<BuffReceiveChecking>().GetBuffByType(EBuffType.CounterattackBuff);
        if(getdata != null)
        {
            newdata.BuffValue = getdata.BuffValue;
        }
        else
        {
            newdata.BuffValue = 0;
        }
        
        newdata.ContinueTime = 0;
        newdata.BuffEffectPrefab_ = data.BuffEffectPrefab_;
        newdata.BuffIcon = data.BuffIcon;
        newdata.ID = 0u;
        ISingleton<EventsMgr>.Instance().TriigerEvent("ARMY_TO_ENEMY_BUFF", newdata);
    }


    /// <summary>
    /// Type and Value in the attacker subtype's dic_XiangKe row are parallel lists; this returns
    /// the value paired with the defender's subtype, or 0 if none, read as a percent, so 20 means
    /// +20% damage.
    /// </summary>
    private int ProfesXiangke(ActionSubType from,ActionSubType to)
    {
        Xiangke xiangke = DicDataManager.GetInstance().dic_XiangKe[(uint)from];
        string[] type = xiangke.Type.Split(AppConst.GameFenHao);
        string[] value = xiangke.Value.Split(AppConst.GameFenHao);
        for(int i =0; i< type.Length;i++)
        {
            if(int.Parse(type[i]) == (int)to)
            {
                return int.Parse(value[i]);
            }
        }
        return 0;
    }
}
