using System;
using System.Collections.Generic;
using garravex;

/// <summary>
/// Counts what the achievements (Chengjiu rows) measure, one value per AchievementType, and keeps
/// the achievements reached. A row is reached once the value of its Type is at least its Num; it
/// then gives its troop (Army) AttrValue of AttrID for good.
/// </summary>
public class AchievementMgr : ISingleton<AchievementMgr>
{
    //每种成就类型累计的数值，下标为AchievementType
    public int[] AchievementValue = new int[11];

    //已达成的成就
    public List<uint> FinishList = new List<uint>();

    //还魂返还、尚未退回的魂；返还的魂从花费的魂中扣除
    public int RenewedGetAllSoul = 0;

    public void SetAchievementData(AchievementMgr data)
    {
        instance = data;
    }

    public void SaveAchievementData()
    {
        ISingleton<GameDataConfig>.Instance().WriteAchievementData(instance);
    }

    /// <summary>
    /// add adds value to the count of type; otherwise the count is set to value (total fight).
    /// </summary>
    public void UpdateAchievementData(AchievementType type, int value = 1, bool add = true)
    {
        int old = AchievementValue[(int)type];
        AchievementValue[(int)type] = add ? old + value : value;
        if (type == AchievementType.CostSoul && value < 0)
        {
            RenewedGetAllSoul = Math.Max(0, RenewedGetAllSoul + value);
        }
        if (AchievementValue[(int)type] == old)
        {
            return;
        }

        bool addAttr = false;
        foreach (Chengjiu item in DicDataManager.GetInstance().dic_Achievement.Values)
        {
            if (item.Type == (int)type && AchievementValue[(int)type] >= item.Num && !FinishList.Contains(item.ID))
            {
                FinishList.Add(item.ID);
                TipsManager.GetInstance().LoadAchievementTips(item.ID);
                addAttr |= item.AttrValue != 0;
            }
        }
        SaveAchievementData();
        if (addAttr)
        {
            ArmyDataMgr.Instance().UpDateArmyData();
        }
    }

    public void GetRenewedAllSoul(int soul)
    {
        RenewedGetAllSoul += soul;
    }

    /// <summary>
    /// Sum of the attrId bonuses that the reached achievements give to troop pos.
    /// </summary>
    public int GetAchArmyAttrByPos(ArmyType pos, uint attrId)
    {
        int value = 0;
        foreach (uint id in FinishList)
        {
            Chengjiu item = DicDataManager.GetInstance().dic_Achievement[id];
            if (item.Army == (int)pos && item.AttrID == attrId)
            {
                value += item.AttrValue;
            }
        }
        return value;
    }
}
