/*
 * Singleton that stores, for each treasure shop id, the second of its last refresh and its current
 * 20 items. It saves the whole instance through GameDataConfig after each reset or removal.
 * ResetShopByID regenerates a shop's items from its table row, and DeleteShopItemByID removes one
 * bought item. The UI asks for the last refresh time first, which also creates the shop entry,
 * before it resets or reads items.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using garravex;

public class TreasureShopMgr :ISingleton<TreasureShopMgr>
{
    public List<TreasureUpdate> TreasureShopList = new List<TreasureUpdate>();

    public void SetTreasureShopData(TreasureShopMgr data)
    {
        instance = data;
    }
    public void SaveTreasureShopData()
    {
        ISingleton<GameDataConfig>.Instance().WriteTreasureShopData(ISingleton<TreasureShopMgr>.instance);
    }
    bool IsContains(uint id)
    {
        foreach (TreasureUpdate item in TreasureShopList)
        {
            if (item.shopID == id)
                return true;
        }
        return false;
    }
    void AddShop(uint id)
    {
        if (!IsContains(id))
        {
            TreasureUpdate update = new TreasureUpdate();
            update.shopID = id;
            update.LastUpdateTime = 0;
            TreasureShopList.Add(update);
        }
    }
    public int GetShopLastUpdateTimeByID(uint id)
    {
        // Creates the entry with LastUpdateTime 0 if it is missing, so a new shop reports 0.
        AddShop(id);
        foreach(TreasureUpdate item in TreasureShopList)
        {
            if (item.shopID == id)
                return item.LastUpdateTime;
        }
        return 0;
    }
    /// <summary>
    /// 20格，格子1~20,id0表示无道具，根据id随机出道具种类，最大和最小值，及购买需要的金币数量。
    /// 只有购买的时候开始扣金币
    /// </summary>
    public List<TreasureItem> GetItemlistByID(uint shop)
    {
        foreach(TreasureUpdate item in TreasureShopList)
        {
            if (item.shopID == shop)
                return item.ItemList;
        }
        return new List<TreasureItem>();
    }
    //获取列表中是否包含此项，没有则返回空列表
    private TreasureUpdate GetTreasureUpdate(uint shop)
    {
        foreach (TreasureUpdate item in TreasureShopList)
        {
            if (item.shopID == shop)
                return item;
        }
        // A shop not in the list gets a fresh entry that is never added, so changes to it are not
        // kept; callers rely on GetShopLastUpdateTimeByID having created the entry.
        return new TreasureUpdate();
    }
    public void ResetShopByID(uint shop)
    {
        TreasureUpdate Update = GetTreasureUpdate(shop);

        Update.LastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();
        Update.ItemList.Clear();

        garravex.PreciousShop data = DicDataManager.GetInstance().dic_PreciousShop[shop];

        for(uint i=0;i<20;i++)
        {
            TreasureItem item =new TreasureItem();
            // Slots are numbered 1 to 20, which leaves 0 free to mean an empty slot.
            item.id = i + 1;
            // The int overload of Random.Range excludes its upper bound, so types run from 1 to
            // 11, and PriceMax + 1 makes PriceMax itself reachable.
            item.eType = (uint)UnityEngine.Random.Range(1, 12);
            item.price = UnityEngine.Random.Range(data.PriceMin, data.PriceMax + 1);
            item.shopID = shop;
            Update.ItemList.Add(item);
        }
        SaveTreasureShopData();
    }
    public void DeleteShopItemByID(uint shop,uint id)
    {
        TreasureUpdate Update = GetTreasureUpdate(shop);

        foreach (TreasureItem item in Update.ItemList)
        {
            if (item.id == id)
            {
                Update.ItemList.Remove(item);
                // Leaving the loop right after Remove matters, because enumerating a List after it
                // has changed throws InvalidOperationException.
                break;
            }
        }
        SaveTreasureShopData();
    }
}
public class TreasureUpdate
{
    public uint shopID;//市集id
    public int LastUpdateTime;//上次刷新时间
    public List<TreasureItem> ItemList = new List<TreasureItem>(); //商品道具列表
}
public class TreasureItem
{
    public uint id;//道具id
    public uint eType;//装备种类
    public int price;//价格
    public uint shopID;//商店id
}
