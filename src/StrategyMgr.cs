/*
 * Holds the strategy pool: the current value Strategy and the time of the last automatic refill.
 * SetStrategyData swaps in loaded data, and GetMaxStategy derives the cap from the strategy
 * logistics slots. UpdateSrategy is the one method here that changes the value: it clamps it and
 * writes it to GameDataConfig.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class StrategyMgr : ISingleton<StrategyMgr>
{
    public int Strategy = 200;

    public int LastUpdateTime;


    public void SetStrategyData(StrategyMgr data)
    {
        instance = data;
        if (instance.LastUpdateTime == 0)
        {
            instance.LastUpdateTime = GameDataMgr.Instance().StartGameTime;
        }
    }

    /// <summary>
    /// 获得装备了武将的策略兵营
    /// </summary>
    /// <returns></returns>
    public int GetRoleNum()
    {
        int r = 0;
        uint[] items = HouQinDataMgr.Instance().GetHouQinProp(HouQinType.Strategy).GetAllEquipmentID();

        for (int i = 0; i < items.Length; i++)
        {
            if (items[i] > 0)
                r++;

        }
        return r;
    }

    /// <summary>
    /// 获取最大策略值
    /// </summary>
    /// <returns></returns>
    public int GetMaxStategy()
    {
        int num = 0;
        ItemInfo info = null;
        uint[] items = HouQinDataMgr.Instance().GetHouQinProp(HouQinType.Strategy).GetAllEquipmentID();

        for (int i = 0; i < items.Length; i++)
        {
            if (items[i] > 0)
            {
                info = ItemDataMgr.Instance().GetOverLayItemListByID(items[i]);
                // Each equipped slot adds half its JunShi attribute, truncated, and slots with id
                // 0 are skipped. Example: JunShi values of 45 and 30 give 22 + 15 + 200 = 237.
                num += info.GetAttrValueByID((int)AttributeType.Att_JunShi) / 2;
            }

        }
        return num + 200;
    }

    public void UpdateSrategy(int strate, bool auto = false)
    {
        Strategy += strate;
        if (Strategy >= GetMaxStategy())
        {
            Strategy = GetMaxStategy();
        }
        if (Strategy < 0)
            Strategy = 0;

        // Only automatic refills move the timer, so paid or manual changes do not shift the next
        // regeneration period.
        if (auto)
        {
            LastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();
        }

        GameDataConfig.Instance().WriteStategyData(instance);
    }
}
