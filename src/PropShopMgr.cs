/*
 * Singleton that keeps, for each sellable item, how many units are still left to sell today and
 * which shop-table row supplies its daily quota, plus the time of the last sale. Loaded data
 * replaces the instance through SetPropShopItemData. Changes are written back through
 * GameDataConfig after each add or sale.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using garravex;

public class PropShopMgr : ISingleton<PropShopMgr>
{
    public DateTime LastGetTreasureMapTime;//最后一张可以获得的地图
    public List<SellItemNumData> SellItemNumData = new List<SellItemNumData>();//可以出售的数量和对应渠道的key
    public void SetPropShopItemData(PropShopMgr data)
    {
        instance = data;
    }
    public void SavePropShopItemData()
    {
        ISingleton<GameDataConfig>.Instance().WritePropShopItemData(ISingleton<PropShopMgr>.instance);
    }
    public void AddItemNumData(uint id,uint fuBenId,int num)
    {
        // Duplicate ids are ignored, so the first registered quota and row key stay.
        if(IsExitTheItem(id))
        {
            return;
        }
        SellItemNumData itemData = new SellItemNumData();
        itemData.Id = id;
        itemData.FuBenId = fuBenId;
        itemData.NoBeSoldNum = num;

        SellItemNumData.Add(itemData);
        SavePropShopItemData();
    }
    public void SetSellItemData(uint id,int num)
    {
        if(GetSellItemData(id) != null)
        GetSellItemData(id).NoBeSoldNum -= num;

        // The sale time is stamped and saved even when no entry matches the id.
        LastGetTreasureMapTime = TimeSynchMgr.GetInstance().GetCurTime();
        SavePropShopItemData();
    }
    bool IsExitTheItem(uint id)
    {
        bool temp = false;

        foreach(SellItemNumData data in SellItemNumData)
        {
            if(data.Id == id)
            {
                temp = true;
                break;
            }
        }
        return temp;
    }
    public SellItemNumData GetSellItemData(uint id)
    {
        SellItemNumData Data = null;
        foreach(SellItemNumData data in SellItemNumData)
        {
            if(data.Id == id)
            {
                Data = data;
                break;
            }
        }
        return Data;
    }
    public void ResetCanGetNumToday()
    {
        Dictionary<uint, PropShop> dic = DicDataManager.GetInstance().dic_PropShop;

        foreach(SellItemNumData data in SellItemNumData)
        {
            // Restores each quota from the table row named by FuBenId; a missing key throws, and
            // nothing is saved here, so the restored counts persist only with the next save.
            data.NoBeSoldNum = dic[data.FuBenId].Num;
        }
    }
}
public class SellItemNumData
{
    public uint Id;
    public uint FuBenId;//对应渠道的key
    public int NoBeSoldNum;
}
