using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The treasure maps the player holds (at most 30, one team slot block each). A map not explored
/// within its KeepTime is dropped; an exploration ends after ExploreTime hours, succeeds with the
/// success rate fixed at its start, gives the map's Reward on success, and uses up the map.
/// </summary>
public class TreasureMapMgr : ISingleton<TreasureMapMgr>
{
    public List<TreasureMapData> RecordState = new List<TreasureMapData>();

    public void SetTreasureMapData(TreasureMapMgr data)
    {
        instance = data;
    }

    public void SaveTreasureMapData()
    {
        ISingleton<GameDataConfig>.Instance().WriteTreasureMapData(instance);
    }

    //新的藏宝图使用第一个空闲的武将栏位
    public void AddRecordState(TreasureMapData data)
    {
        data.ArmyIndex = 0;
        while (RecordState.Exists(item => item.ArmyIndex == data.ArmyIndex))
        {
            data.ArmyIndex++;
        }
        RecordState.Add(data);
        SaveTreasureMapData();
    }

    /// <summary>
    /// Percent: half from the team's level sum and half from its attribute sum, each in
    /// proportion to the suggested value and full once it is reached.
    /// </summary>
    public int SuccessRate(int sumLevel, int sumAttr, int c1Num, int c2Num)
    {
        return (int)(50 * Mathf.Min(1f, (float)sumLevel / c1Num) + 50 * Mathf.Min(1f, (float)sumAttr / c2Num));
    }

    //删除藏宝图，探险队武将回到背包
    public void RemoveInvalidMap(TreasureMapData data)
    {
        SetInfoExploreState(false, 5 * data.ArmyIndex);
        HouQinProp prop = HouQinDataMgr.Instance().GetHouQinProp(HouQinType.JunJiChu);
        for (int i = 0; i < 5; i++)
        {
            ItemInfo info = prop.GetItemInfoByPart(5 * data.ArmyIndex + i);
            if (info != null)
            {
                ISingleton<ItemDataMgr>.Instance().HouQinUnEquipItem(info);
            }
        }
        RecordState.Remove(data);
        SaveTreasureMapData();
    }

    //探险中的武将不能移除
    public void SetInfoExploreState(bool exploring, int firstSlot)
    {
        HouQinProp prop = HouQinDataMgr.Instance().GetHouQinProp(HouQinType.JunJiChu);
        for (int i = 0; i < 5; i++)
        {
            ItemInfo info = prop.GetItemInfoByPart(firstSlot + i);
            if (info != null)
            {
                info.SetExplore(exploring);
            }
        }
        ISingleton<ItemDataMgr>.Instance().WriteBagData();
    }

    public void SetStartExploreTimeAndSuccessRate(TreasureMapData data, int time, int rate)
    {
        data.StartExploreTime = time;
        data.SuccessRate = rate;
        data.TMapState = TreasureMapState.Exploring;
        SaveTreasureMapData();
    }

    public void StopExplore(TreasureMapData data)
    {
        data.TMapState = TreasureMapState.NotStart;
        SaveTreasureMapData();
    }

    public void CheckInvalidData_One(TreasureMapData data)
    {
        if (data.TMapState == TreasureMapState.NotStart
            && TimeSynchMgr.GetInstance().GetCurSecond() >= data.StartKeepTime + data.TMap.KeepTime * 3600)
        {
            ISingleton<CommonTip>.Instance().ShowTip(data.TMap.Name + " 已过期", TipType.PopTip, 1.5f);
            RemoveInvalidMap(data);
        }
    }

    public void CheckSuccessData_One(TreasureMapData data)
    {
        if (data.TMapState == TreasureMapState.Exploring
            && TimeSynchMgr.GetInstance().GetCurSecond() >= data.StartExploreTime + data.TMap.ExploreTime * 3600)
        {
            if (Random.Range(0, 100) < data.SuccessRate)
            {
                ISingleton<CommonTip>.Instance().ShowTip(data.TMap.Name + " 探险成功", TipType.PopTip, 1.5f);
                garravex.ActivityReward reward = DicDataManager.GetInstance().dic_Activity_Reward[data.TMap.Reward];
                Util.GetAndShowAward2(reward.Items.Split(AppConst.GameFenHao), reward.Num.Split(AppConst.GameFenHao));
            }
            else
            {
                ISingleton<CommonTip>.Instance().ShowTip(data.TMap.Name + " 探险失败", TipType.PopTip, 1.5f);
            }
            RemoveInvalidMap(data);
        }
    }
}
