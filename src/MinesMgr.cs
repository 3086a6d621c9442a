/*
 * Tracks owned mines per type as a persisted singleton list. AddMines creates an entry or counts
 * one up, UpdateMines adds production for whole periods and clamps it to the table's NumMax, and
 * ResetMines pays the stored production out as items and zeroes it. The getters return 0 for types
 * not owned. Each change is written back through SaveMinesDate, and SetMinesData swaps in a loaded
 * instance.
 */
using System.Collections.Generic;
using garravex;

/// <summary>
/// 当前拥有矿场数据
/// </summary>
public class MinesMgr : ISingleton<MinesMgr>
{
    //矿场信息
    private Mines mines;

    //矿场数据表 类型+数量
    public List<MinesData> MinesList = new List<MinesData>();

    /// <summary>
    /// 初始化矿场
    /// </summary>
    /// <param name="data"></param>
    public void SetMinesData(MinesMgr data)
    {
        instance = data;
    }

    /// <summary>
    /// 保存数据
    /// </summary>
    public void SaveMinesDate()
    {
        GameDataConfig.Instance().WriteMinesData(instance);
    }

    /// <summary>
    /// 根据矿场类型返回对应矿场类数据
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private MinesData GetMines(uint type)
    {
        // This is a linear search: the first entry with the type wins, and null means the type is
        // not owned.
        foreach (MinesData data in MinesList)
        {
            if (data.TypeID == type)
            {
                return data;
            }
        }
        return null;
    }

    /// <summary>
    /// 增加数量
    /// </summary>
    /// <param name="type"></param>
    public void AddMines(uint type)
    {
        MinesData mine = GetMines(type);
        if (mine == null)
        {
            mine = new MinesData();
            mine.TypeID = type;
            // A new entry's production clock starts now.
            mine.LastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();
            MinesList.Add(mine);
        }
        mine.HaveNum = mine.HaveNum + 1;
        SaveMinesDate();
    }

    /// <summary>
    /// 获取上次刷新时间
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetLastUpdateTime(uint type)
    {
        MinesData mine = GetMines(type);
        if (mine == null)
        {
            return 0;
        }
        else
        {
            return mine.LastUpdateTime;
        }

    }

    /// <summary>
    /// 获取矿场数量
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public uint GetHaveNum(uint type)
    {
        MinesData mine = GetMines(type);
        if (mine == null)
        {
            return 0;
        }
        else
        {
            return mine.HaveNum;
        }
    }

    /// <summary>
    /// 获取总产量
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public uint GetTotalProdution(uint type)
    {
        MinesData mine = GetMines(type);
        if (mine == null)
        {
            return 0;
        }
        else
        {
            return mine.TotalProdution;
        }
    }

    /// <summary>
    /// 根据矿场类型更新矿场数据
    /// </summary>
    /// <param name="type"></param>
    public void UpdateMines(uint type, uint product)
    {
        uint maxNum = 0;
        MinesData mine = GetMines(type);
        if (mine != null)
        {
            // product is per mine: product 10 with HaveNum 3 adds 30 before the clamp.
            mine.TotalProdution = mine.TotalProdution + (product * mine.HaveNum);
            maxNum = DicDataManager.GetInstance().dic_Mines[type].NumMax;

            if (mine.TotalProdution > maxNum) //默认最大值不会超过int
            {
                mine.TotalProdution = maxNum;
            }
            int now = TimeSynchMgr.GetInstance().GetCurSecond();
            // Moves the clock back to the last whole period so the remainder counts next time.
            // Time 5 gives a 300 s period; last 1000 with now 1750 gives 750 % 300 = 150, so the
            // new time is 1600. Time must be nonzero because it is the divisor.
            mine.LastUpdateTime = now - (now - mine.LastUpdateTime) % (int)(DicDataManager.GetInstance().dic_Mines[type].Time * 60);
            SaveMinesDate();
        }
    }

    /// <summary>
    /// 重置
    /// </summary>
    /// <param name="type"></param>
    public void ResetMines(uint type)
    {
        MinesData mineData = GetMines(type);
        if (mineData != null)
        {
            mines = DicDataManager.GetInstance().dic_Mines[type];
            // The mine type's ItemID is granted in the stored amount, and then the amount is
            // zeroed and saved.
            ItemDataMgr.Instance().GMGetItem(mines.ItemID, (int)mineData.TotalProdution, true);
            mineData.TotalProdution = 0;
            SaveMinesDate();
        }
    }

    /// <summary>
    /// 根据不同的Tape返回矿场种类
    /// </summary>
    /// <param name="tape"></param>
    /// <returns></returns>
    public List<uint> GetTypeIDList(uint tape)
    {
        List<uint> list = new List<uint>();
        foreach (var item in DicDataManager.GetInstance().dic_Mines)
        {
            // This filters the table rather than owned mines, so types not yet owned are included.
            if (item.Value.Tape == tape)
            {
                list.Add(item.Key);
            }
        }
        return list;
    }
}
