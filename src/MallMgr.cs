/*
 * Keeps the persisted random shop stock as a singleton. SetMallData swaps in a loaded instance,
 * ResetMall draws new stock from the RandomItem table and records the time, and DeleteMallItemByID
 * removes a bought entry. Every change is written back through SaveMallData.
 */
using System.Collections.Generic;
using garravex;

public class MallMgr : ISingleton<MallMgr> {

    public int LastUpdateTime;
    private Dictionary<uint, RandomItem> dic_data;
    public List<SellItem> MallList = new List<SellItem>();
    //初始化
    public void SetMallData(MallMgr data)
    {
        instance = data;
    }
    //保存数据
    public void SaveMallData()
    {
        GameDataConfig.Instance().WriteMallData(instance);
    }

    /// <summary>
    /// 获取商城数组
    /// </summary>
    /// <returns></returns>
    public List<SellItem> GetMalllist()
    {
        return MallList;
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void ResetMall()
    {
        LastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();
        MallList.Clear();
        dic_data = DicDataManager.GetInstance().dic_RandomItem;
        List<uint> aList = new List<uint>();
        foreach (KeyValuePair<uint,RandomItem> item in dic_data)
        {
            if (item.Value.MallNum > 0)
            {
                aList.Add(item.Key);
            }
        }
        // Only rows with MallNum > 0 are candidates. Util.RandomDiffList, called with 15 and true,
        // decides which of them are stocked, and each one gets its table price and count in
        // diamonds.
        aList = Util.RandomDiffList(aList, 15,true);
        for (int i = 0; i < aList.Count; i++)
        {
            SellItem sellItem = new SellItem();
            sellItem.id = aList[i];
            sellItem.type = MoneyType.MoneyType_Diamond;
            sellItem.price = dic_data[aList[i]].MallPrice;
            sellItem.num = dic_data[aList[i]].MallNum;

            MallList.Add(sellItem);

        }
        SaveMallData();

    }

    public void DeleteMallItemByID(uint id)
    {
        for (int i = 0; i < MallList.Count; i++)
        {
            // Only the first match is removed, and the data is saved even when no id matches.
            if (MallList[i].id ==id)
            {
                MallList.Remove(MallList[i]);
                break;
            }
        }
        SaveMallData();
    }
}
