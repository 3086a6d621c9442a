/*
 * Keeps the current merchant's list of twenty randomly drawn exchange offers and saves it through
 * GameDataConfig after each change. SetExchangeData installs the loaded instance, then builds the
 * pool of tradable ids from items with a positive MarketNum. GetItemlistByID rerolls only when a
 * different merchant id is asked for, and DeleteShopItemByID drops one offer by its Flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExchangeData
{
    public uint Flag;
    public uint exchange_id;
    public uint need_id;
}

public class ExchangeMgr : ISingleton<ExchangeMgr>
{
    /// <summary>
    /// 当前兑换商人id
    /// </summary>
    public uint LastExchangeID = 0;

    public List<ExchangeData> ItemList = new List<ExchangeData>();

    private List<uint> allExchange = new List<uint>();


    public void SetExchangeData(ExchangeMgr data)
    {
        ISingleton<ExchangeMgr>.instance = data;
        foreach (var item in DicDataManager.GetInstance().dic_RandomItem)
        {
            if (item.Value.MarketNum > 0)
            {
                instance.allExchange.Add(item.Key);
            }
        }
    }

    /// <summary>
    /// 存储兑换信息
    /// </summary>
    public void SaveExchangeData()
    {
        ISingleton<GameDataConfig>.Instance().WriteExchangeData(instance);
    }

    /// <summary>
    /// 重置商人信息
    /// </summary>
    public void ResetShopByID()
    {
        RandomExchangeItem();
    }

    /// <summary>
    /// 删除一条数据
    /// </summary>
    public void DeleteShopItemByID(uint flag)
    {
        for(int i =0; i < ItemList.Count; i++)
        {
            if(ItemList[i].Flag == flag)
            {
                ItemList.Remove(ItemList[i]);
                break;
            }
        }
        SaveExchangeData();
    }

    /// <summary>
    /// 返回商人信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public List<ExchangeData> GetItemlistByID(uint id)
    {
        if (id != LastExchangeID)
        {
            LastExchangeID = id;
            RandomExchangeItem();
        }
        return ItemList;
    }

    /// <summary>
    /// 随机出一个商人数据
    /// </summary>
    private void RandomExchangeItem()
    {
        ItemList.Clear();
        // Flag is the row index 0 to 19 and is unique within one list, so it can find the row
        // later. Ids may repeat across rows.
        for (uint i = 0; i < 20; i++)
        {
            ExchangeData data = new ExchangeData();
            data.Flag = i;
            data.exchange_id = allExchange[UnityEngine.Random.Range(0, allExchange.Count)];
            data.need_id = GetNeedID(allExchange,data.exchange_id);
            ItemList.Add(data);
        }
        SaveExchangeData();
    }

    private uint GetNeedID(List<uint> list, uint id)
    {
        uint need_id = 0;
        // Redraws until the need id differs from the offered one, so the pool must hold at least
        // one other id or the loop never ends.
        do
        {
            need_id = list[UnityEngine.Random.Range(0, allExchange.Count)];
        } while (need_id == id);
        return need_id;
    }
}
