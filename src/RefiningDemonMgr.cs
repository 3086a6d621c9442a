/*
 * Persistent refining data: the item ids in the refining slots, where 0 marks an empty slot, and
 * the ids of formulas already learned. Each change is written back through GameDataConfig.
 * SetRefiningDemonData installs the loaded instance and returns any slotted items to the bag, so
 * the slots start empty after loading. The spirit section adds experience to an item and
 * recomputes its level from dic_YaoLevel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using garravex;

/// <summary>
/// 炼妖数据
/// </summary>
public class RefiningDemonMgr : ISingleton<RefiningDemonMgr>
{
    /// <summary>
    /// 炼妖栏道具
    /// </summary>
    public uint[] RefineYaoItemIds = new uint[4];

    /// <summary>
    /// 已有的炼妖配方
    /// </summary>
    public List<uint> YaoFormulas = new List<uint>();

    public void SetRefiningDemonData(RefiningDemonMgr data)
    {
        // Replaces the singleton first, so the loop below works on the loaded data.
        ISingleton<RefiningDemonMgr>.instance = data;
        for (int i = 0; i < instance.RefineYaoItemIds.Length; i++)
        {
            if (instance.RefineYaoItemIds[i] != 0)
            {
                ISingleton<ItemDataMgr>.Instance().GMGetItem(instance.RefineYaoItemIds[i], 1, false);
                instance.RefineYaoItemIds[i] = 0;
            }
        }
        SaveYaoData();
    }
    public void SaveYaoData()
    {
        ISingleton<GameDataConfig>.Instance().WriteRefiningDemonData(instance);
    }

    /// <summary>
    /// 添加炼妖配方
    /// </summary>
    /// <param name="formulaid"></param>
    /// <param name="itemIds"></param>
    public void AddYaoFormulas(uint formulaid, uint[] itemIds)
    {
        // A formula that is already known is ignored, so the tips appear only the first time.
        if (!YaoFormulas.Contains(formulaid))
        {
            YaoFormulas.Add(formulaid);
            SaveYaoData();
            TipsManager.GetInstance().LoadGetFormulaTips(itemIds);
        }
    }

    /// <summary>
    /// 配方是否已记录
    /// </summary>
    /// <returns></returns>
    public bool GetFormulaBySuccessID(uint id)
    {
        // If no entry has this SuccessID, the id stays 0 and the result is whether 0 is in
        // YaoFormulas.
        uint formulaId = 0;
        Dictionary<uint, Lianyaohu> dics = DicDataManager.GetInstance().dic_Lianyaohu;

        foreach (KeyValuePair<uint, Lianyaohu> item in dics)
        {
            if (item.Value.SuccessID == id)
            {
                formulaId = item.Key;
                break;
            }
        }
        if (YaoFormulas.Contains(formulaId))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 成功妖灵id获取配方id
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public uint GetFormulaIDBySuccessID(uint id)
    {
        uint formulaId = 0;
        Dictionary<uint, Lianyaohu> dics = DicDataManager.GetInstance().dic_Lianyaohu;
        // Returns the first match in dictionary order, or 0 when nothing matches.
        foreach (KeyValuePair<uint, Lianyaohu> item in dics)
        {
            if (item.Value.SuccessID == id)
            {
                formulaId = item.Key;
                break;
            }
        }
        return formulaId;
    }

    /// <summary>
    /// 添加炼妖栏道具
    /// </summary>
    /// <param name="id"></param>
    /// <param name="index"></param>
    public void AddRefineYaoItemIds(uint id, int index)
    {
        // Grows the array just enough to hold index; for example, length 4 with index 6 adds three
        // slots, giving length 7.
        if (index >= RefineYaoItemIds.Length)
        {
            int i = index - RefineYaoItemIds.Length + 1;
            ArrayExpansion(i);
        }
        RefineYaoItemIds[index] = id;
        SaveYaoData();
    }

    /// <summary>
    /// 放回妖灵到背包
    /// </summary>
    /// <param name="index"></param>
    public void GetRefineYaoItem(int index)
    {
        // Gives the slotted item back to the bag, then marks the slot empty with 0.
        ISingleton<ItemDataMgr>.Instance().GMGetItem(RefineYaoItemIds[index], 1);
        RefineYaoItemIds[index] = 0;
        SaveYaoData();
    }

    /// <summary>
    /// 清空炼妖栏
    /// </summary>
    public void ClearArray()
    {
        for (int i = 1; i < RefineYaoItemIds.Length; i++)
        {
            RefineYaoItemIds[i] = 0;
        }
        SaveYaoData();
    }

    #region 妖灵面板
    /// <summary>
    /// 妖灵增加经验并升级
    /// </summary>
    /// <param name="yao"></param>
    /// <param name="addExp"></param>
    public void SetYaoExp(ItemInfo yao, int addExp)
    {
        if (yao != null)
        {
            // Experience accumulates, and the level is then recomputed from the total rather than
            // from the added amount.
            yao.YaoCurExp += addExp;

            Dictionary<uint, YaoLevel> dics = DicDataManager.GetInstance().dic_YaoLevel;
            int length = dics.Count + 1;
            uint index = 1;

            // Walks levels upward from 2 and keeps the last one whose NeedExp the total reaches,
            // stopping at the first it does not. For example, if level 2 needs 100 and level 3
            // needs 300, a total of 150 gives level 2.
            for (uint i = 2; i <= length; i++)
            {
                if (yao.YaoCurExp >= dics[i].NeedExp)
                {
                    index = i;
                }
                else
                {
                    break;
                }
            }
            if (index <= length)
            {
                // Level and attributes are reset only when the computed level differs from the
                // current one.
                if (index != yao.level)
                {
                    yao.SetLevelAndAttrForSpirit(index);
                }
            }
            SaveYaoData();
        }
    }

    /// <summary>
    /// 获取妖灵经验
    /// </summary>
    /// <param name="yao"></param>
    /// <returns></returns>
    public int GetYaoExp(ItemInfo yao)
    {
        foreach (var info in ISingleton<ItemDataMgr>.instance.Itemlist)
        {
            // Matches by reference, so only the same ItemInfo object in the bag list counts;
            // anything else returns 0.
            if (info == yao)
            {
                return info.YaoCurExp;
            }
        }
        return 0;
    }
    #endregion

    /// <summary>
    /// 炼妖栏数组扩容
    /// </summary>
    /// <param name="num"></param>
    public void ArrayExpansion(int num)
    {
        // Copies the array into a list, appends num empty slots and replaces the array, keeping
        // existing entries.
        List<uint> list = RefineYaoItemIds.ToList();
        for (int i = 0; i < num; i++)
        {
            list.Add(0);
        }
        RefineYaoItemIds = list.ToArray();
        SaveYaoData();
    }
}
