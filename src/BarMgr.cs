/*
 * Keeps the lottery state for each pool in one BarData per BarType, creating a record with a
 * freshly rolled hero pool the first time a type is looked up. Each setter fetches the record
 * through GetBarDataByType, changes it, then writes the whole singleton through GameDataConfig.
 * Free draws come from comparing the synced current second with lastUpdateTime. Every draw grants
 * its item at once through ItemDataMgr. GetLotteryList draws first and then calls SetTimes, so the
 * counters and isFirst read during a draw are the values from before it.
 */
using System.Collections.Generic;
using UnityEngine;
using CommonMethod;
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using cmd = Command.CommandData;

public class BarMgr : ISingleton<BarMgr>
{
    /// <summary>
    /// GetBarDataByType returns the first entry whose type matches and adds a new entry only when
    /// none matches.
    /// </summary>
    public List<BarData> BarList = new List<BarData>();

    /// <summary>
    /// Swaps the stored singleton instance for data without copying fields, so the passed object
    /// itself becomes the shared state.
    /// </summary>
    public void SetBarData(BarMgr data)
    {
        instance = data;
    }

    public void SaveBarDate()
    {
        // Writes instance rather than this, so the save always holds the current singleton.
        GameDataConfig.Instance().WriteBarData(instance);
    }

    public BarData GetBarDataByType(BarType type)
    {
        foreach (BarData item in BarList)
        {
            if (type == item.type)
            {
                return item;
            }
        }
        // No record for this type yet: a new one is built with a rolled pool and added, but it is
        // not saved until a setter runs.
        var data = new BarData();
        data.type = type;
        data.list = GetBarList(type);
        BarList.Add(data);
        return data;
    }



    public void SetLastUpdate(BarType type)
    {
        var data = GetBarDataByType(type);
        // Stamping the current second restarts the free-draw cooldown that IsFree checks.
        data.lastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();
        SaveBarDate();
    }

    public int GetLastUpdate(BarType type)
    {
        var data = GetBarDataByType(type);
        return data.lastUpdateTime;
    }

    public bool IsFree(BarType type)
    {
        // The cooldown is 300 seconds for Coin and 86400 for any other type. Example:
        // lastUpdateTime 1000 and now 1299 gives 299 < 300, so not free; at 1300 it is free.
        int free_time = 0;
        if (type == BarType.Coin)
        {
            free_time = 300;
        }
        else
        {
            free_time = 86400;
        }
        var data = GetBarDataByType(type);
        if (TimeSynchMgr.GetInstance().GetCurSecond() - data.lastUpdateTime >= free_time)
        {
            return true;
        }

        return false;
    }

    public void SetTimes(BarType type, bool isten, bool free)
    {
        var data = GetBarDataByType(type);
        // A ten-draw only clears isFirst, which makes the tenth item of the first ten-draw
        // bar.Reward; counters are left unchanged.
        if (isten)
        {
            data.isFirst = false;
        }
        else
        {
            if (type == BarType.Gold)
            {
                // Gold single draws cycle times through 0..9 and wrap to 0 on the tenth.
                // BarOneItemUI shows 10 - times and forces a pool hero when that is at most 1,
                // which is when times is 9.
                data.times += 1;
                if (data.times >= 10)
                {
                    data.times = 0;
                }
            }
            else
            {
                // Other types count only free single draws, capped at 5. BarOneItemUI shows 5 -
                // times as the remaining draws, and UpdateTimesTime zeroes the count.
                if (free)
                {
                    data.times += 1;
                }
                if (data.times > 5)
                {
                    data.times = 5;
                }
            }
        }

        SaveBarDate();
    }

    public int GetTimes(BarType type)
    {
        var data = GetBarDataByType(type);
        return data.times;
    }

    public int GetLastUpdateTimesTime(BarType type)
    {
        var data = GetBarDataByType(type);
        return data.LastUpdateTimesTime;
    }

    /// <summary>
    /// Starts a new counter period by recording the reset time and zeroing times; BarUI calls this
    /// when IsReset reports the stored time as due.
    /// </summary>
    public void UpdateTimesTime(BarType type)
    {
        var data = GetBarDataByType(type);
        data.LastUpdateTimesTime = TimeSynchMgr.GetInstance().GetCurSecond();
        data.times = 0;
        SaveBarDate();
    }

    public void SetPoolLastUpdate(BarType type)
    {
        var data = GetBarDataByType(type);
        data.LastPoolUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();
        SaveBarDate();
    }

    public int GetPoolLastUpdate(BarType type)
    {
        var data = GetBarDataByType(type);
        return data.LastPoolUpdateTime;
    }

    public void SetList(BarType type)
    {
        var data = GetBarDataByType(type);
        // Rerolls the pool and stamps LastPoolUpdateTime, which BarPoolUI passes to IsReset to
        // decide when the next reroll is due.
        data.list = GetBarList(type);
        data.LastPoolUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();
        SaveBarDate();
    }

    public List<uint> GetList(BarType type)
    {
        var data = GetBarDataByType(type);
        // An empty stored list triggers a reroll, which also saves.
        if (data.list.Count == 0)
        {
            SetList(type);
        }
        return data.list;
    }


    private List<uint> GetBarList(BarType type)
    {
        var result = new List<uint>();
        List<uint> list = null;
        // The Coin pool takes heroes of Rare 2 or 3; every other type takes Rare 4 or 5.
        int first_quality  = 0;
        int second_quality = 0;
        if (type == BarType.Coin)
        {
            first_quality = 2;
            second_quality = 3;
        }
        else 
        {
            first_quality = 4;
            second_quality = 5;
        }

        // The map tier comes from integer division: MapState 0–19 gives 1, 20–39 gives 2, and 45
        // gives 45/20+1 = 3.
        int mapType = ISingleton<PlayerMapMgr>.Instance().MapState /20 + 1 ;

        var dic =  DicDataManager.GetInstance().dic_Hero;
        foreach (var item in dic)
        {
            if((long)item.Value.MapType == mapType )
            {
                if(item.Value.Rare == first_quality || item.Value.Rare == second_quality)
                {
                    result.Add(item.Key);
                }
            }
        }
        list = Util.RandomDiffList(result, 10, true);
        return list;
    }

    public bool IsFirst(BarType type)
    {
        var data = GetBarDataByType(type);
        return data.isFirst;
    }


    /// <summary>
    /// A ten-draw is nine regular rolls plus a tenth item taken from the pool, or bar.Reward on the
    /// first ten-draw; a single draw is one roll. The free flag only feeds SetTimes.
    /// </summary>
    public List<DropItem> GetLotteryList(BarType type, bool isten, garravex.Bar bar, bool free = false, bool must = false)
    {
        var result = new List<DropItem>();
        BarData data = GetBarDataByType(type);
        if (isten)
        {
            for (int i = 0; i < 9; i++)
            {
                result.Add(RandomLotteryOnes(type, bar));
            }

            //十连第十个
            DropItem item = new DropItem();
            if (data.isFirst)
            {
                item.id = bar.Reward;
            }
            else
            {
                // Random.Range with int bounds excludes the upper bound, so the index runs from 0
                // to Count-1; the pool must be non-empty.
                item.id = data.list[UnityEngine.Random.Range(0, data.list.Count)];
            }
            item.num = 1;
            ISingleton<ItemDataMgr>.Instance().GMGetItem(item.id, item.num,false);
            result.Add(item);
        }
        else
        {
            result.Add(RandomLotteryOnes(type, bar, must));
        }

        SetTimes(type, isten, free);
        return result;
    }


    //单抽随机产出物品
    private DropItem RandomLotteryOnes(BarType type, garravex.Bar bar, bool must = false)
    {
        var result = new DropItem();
        uint random_id = 0;
        int random_num = 0;
        BarData data = GetBarDataByType(type);
        // must forces a hero taken directly from the pool, skipping the weighted roll.
        if (must)
        {
            random_id = data.list[UnityEngine.Random.Range(0, data.list.Count)];
            random_num = 1;
           
            ISingleton<ItemDataMgr>.Instance().GMGetItem(random_id, random_num,false);
            result.id = random_id;
            result.num = random_num;
        }
        else
        {
            // GetRandomValue1 picks an outcome index from bar.Gailv: 0 gives a random item, 1
            // gives a pool hero's id plus 20000, and any other value gives the hero itself.
            // GetItemTips subtracts the same 20000 to look the hero up.
            int random_type = Util.GetRandomValue1(bar.Gailv);
            if (random_type == 0)
            {
                result = GetRandomItem(type);
            }
            else if (random_type == 1)
            {
                random_id = data.list[UnityEngine.Random.Range(0, data.list.Count)] + 20000;
                random_num = 1;
                ISingleton<ItemDataMgr>.Instance().GMGetItem(random_id, random_num,false);
                result.id = random_id;
                result.num = random_num;
            }
            else
            {
                random_id = data.list[UnityEngine.Random.Range(0, data.list.Count)];
                random_num = 1;
                ISingleton<ItemDataMgr>.Instance().GMGetItem(random_id, random_num,false);
                result.id = random_id;
                result.num = random_num;
            }
        }
       
        return result;
    }


    private DropItem GetRandomItem(BarType type)
    {
        var list = DicDataManager.GetInstance().dic_RandomItem;
        List<uint> itemList = new List<uint>();
        foreach (var item in list)
        {
            // Candidates are random items with a positive barNum for Coin or barNum2 otherwise;
            // that same field is the quantity granted. Example: barNum 50 grants 50 units on a
            // Coin draw.
            if (type == BarType.Coin)
            {
                if (item.Value.barNum > 0)
                {
                    itemList.Add(item.Key);
                }
            }
            else
            {
                if (item.Value.barNum2 > 0)
                {
                    itemList.Add(item.Key);
                }
            }
        }

        uint id = itemList[UnityEngine.Random.Range(0, itemList.Count)];

        int num = 0;
        if (type == BarType.Coin)
        {
            num = list[id].barNum;
        }
        else
        {
            num = list[id].barNum2;
        }

        ISingleton<ItemDataMgr>.Instance().GMGetItem(id, num,false);

        return new DropItem() { id = id, num = num };
    }
}
