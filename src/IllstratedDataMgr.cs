/*
 * Keeps the player's unlocked illustrated IDs and bond (Jiban) bonus records, and answers
 * catalogue queries built from DicDataManager tables. AddItem records a new ID, saves through
 * GameDataConfig.WriteIllustratedData and bumps an unlock achievement. SetJiBanData walks every
 * bond, finds the highest level and quality tiers all its members reach, and hands them to
 * SaveJiBanAddData. That method stores the matching bonus values in JiBanAddAttrValue slots
 * indexed by attribute ID minus 2101. GetJiBanData later sums those slots for one member.
 */
using UnityEngine;
using garravex;
using System.Collections.Generic;
/// <summary>
/// 图鉴数据管理
/// </summary>
public class IllstratedDataMgr : ISingleton<IllstratedDataMgr>
{
    /// <summary>
    /// 当前图鉴类型
    /// </summary>
    public ItemType CurItemType;
    /// <summary>
    /// 当前图鉴ShowType
    /// </summary>
    public uint CurShowType;
    /// <summary>
    /// 图鉴数据
    /// </summary>
    public List<uint> IllstratedList = new List<uint>();
    /// <summary>
    /// 羁绊加成数据列表
    /// </summary>
    public List<JiBanAdditionData> JiBanAddData = new List<JiBanAdditionData>();

    /// <summary>
    /// Filled by LoadShowItemData with Enemy, Role and Equip items. That method only appends, so
    /// each call adds the matching items again.
    /// </summary>
    private List<Item> showlist = new List<Item>();
    /// <summary>
    /// Scratch list shared by GetItemListByShowType and GetFormulaListByShowType, and cleared at
    /// the start of each.
    /// </summary>
    private List<uint> IDlist = new List<uint>();
    public List<uint> GetList()
    {
        return IllstratedList;
    }

    /// <summary>
    /// 添加数据
    /// </summary>
    /// <param name="id"></param>
    public void AddItem(uint id)
    {
        // The dic_Item indexer throws for an unknown ID. A type 6 item is recorded as its ID minus
        // 20000: for example, 20105 is stored as 105. It counts toward the role unlock
        // achievement.
        uint itemtype = DicDataManager.GetInstance().dic_Item[id].Type;
        if (itemtype == 6)
        {
            if (!IllstratedList.Contains(id - 20000))
            {
                IllstratedList.Add(id - 20000);
                // Each new ID is saved immediately. An ID already in the list returns with no save
                // and no achievement update.
                ISingleton<GameDataConfig>.Instance().WriteIllustratedData(ISingleton<IllstratedDataMgr>.instance);
                ISingleton<AchievementMgr>.Instance().UpdateAchievementData(AchievementType.UnlockIllustraedRole, 1);
            }
        }
        else
        {
            if (!IllstratedList.Contains(id))
            {
                IllstratedList.Add(id);
                ISingleton<GameDataConfig>.Instance().WriteIllustratedData(ISingleton<IllstratedDataMgr>.instance);
                // Types 4, 5 and 3 feed the role, enemy and equip achievements. Any other type is
                // recorded and saved, but no achievement moves.
                if (itemtype == 4)
                {
                    ISingleton<AchievementMgr>.Instance().UpdateAchievementData(AchievementType.UnlockIllustraedRole, 1);
                }
                else if (itemtype == 5)
                {
                    ISingleton<AchievementMgr>.Instance().UpdateAchievementData(AchievementType.UnlockIllustraedEnemy, 1);
                }
                else if (itemtype == 3)
                {
                    ISingleton<AchievementMgr>.Instance().UpdateAchievementData(AchievementType.UnlockIllustraedEquip, 1);
                }
            }
        }
    }

    /// <summary>
    /// GM 一键解锁图鉴
    /// </summary>
    public void GMLockAllIllstrated()
    {
        Dictionary<uint, Item> dic = DicDataManager.GetInstance().dic_Item;
        uint type = 0;
        foreach (KeyValuePair<uint, Item> item in dic)
        {
            type = item.Value.Type;
            // Each match goes through AddItem, so every newly added ID triggers its own save and
            // achievement update, and IDs already present are skipped.
            if (type == (uint)ItemType.Equip || type == (uint)ItemType.Role || type == 6)
            {
                IllstratedDataMgr.Instance().AddItem(item.Key);
            }
        }
    }

    public List<Item> GetShowItemList()
    {
        return showlist;
    }

    public void SetIllstratedData(IllstratedDataMgr data)
    {
        // Replaces the singleton instance object. References taken before this call still point at
        // the previous object and its lists.
        ISingleton<IllstratedDataMgr>.instance = data;
    }

    public void LoadShowItemData()
    {
        Dictionary<uint, garravex.Item> dic = DicDataManager.GetInstance().dic_Item;
        foreach (var item in dic)
        {
            if (item.Value.Type == (uint)ItemType.Enemy || item.Value.Type == (uint)ItemType.Role || item.Value.Type == (uint)ItemType.Equip)
            {
                showlist.Add(item.Value);
            }
        }
    }

    /// <summary>
    /// Collects the IDs of the chosen table whose ShowType matches, then maps them through
    /// dic_Item. Types other than Role, Enemy and Equip give an empty list. The null check skips
    /// only entries stored as null; an ID missing from the dictionary throws KeyNotFoundException.
    /// </summary>
    public List<Item> GetItemListByShowType(ItemType type, uint showtype)
    {
        IDlist.Clear();
        switch (type)
        {
            case ItemType.Role:
                foreach (KeyValuePair<uint, Hero> kv in DicDataManager.GetInstance().dic_Hero)
                {
                    if (kv.Value.ShowType == showtype)
                    {
                        IDlist.Add(kv.Key);
                    }
                }
                break;
            case ItemType.Enemy:
                foreach (KeyValuePair<uint, Enemy> kv in DicDataManager.GetInstance().dic_Enemy)
                {
                    if (kv.Value.ShowType == showtype)
                    {
                        IDlist.Add(kv.Key);
                    }
                }
                break;
            case ItemType.Equip:
                foreach (KeyValuePair<uint, Equip> kv in DicDataManager.GetInstance().dic_Equip)
                {
                    if (kv.Value.ShowType == showtype)
                    {
                        IDlist.Add(kv.Key);
                    }
                }
                break;
        }
        List<Item> itemlist = new List<Item>();
        foreach (uint id in IDlist)
        {
            if (DicDataManager.GetInstance().dic_Item[id] != null)
            {
                itemlist.Add(DicDataManager.GetInstance().dic_Item[id]);
            }
        }
        return itemlist;
    }

    public List<Jiban> GetJiBanListByShowType(uint showtype)
    {
        List<Jiban> jibanlist = new List<Jiban>();
        foreach (KeyValuePair<uint, Jiban> kv in DicDataManager.GetInstance().dic_Jiban)
        {
            if (showtype == kv.Value.ShowType)
            {
                jibanlist.Add(kv.Value);
            }
        }
        return jibanlist;
    }

    /// <summary>
    /// Uses each recipe's SuccessID, the result item, as the item to show.
    /// </summary>
    public List<Item> GetFormulaListByShowType(uint showtype)
    {
        IDlist.Clear();
        foreach (KeyValuePair<uint, Lianyaohu> kv in DicDataManager.GetInstance().dic_Lianyaohu)
        {
            if (kv.Value.ShowType == showtype)
            {
                IDlist.Add(kv.Value.SuccessID);
            }
        }
        List<Item> itemlist = new List<Item>();
        foreach (uint id in IDlist)
        {
            if (DicDataManager.GetInstance().dic_Item[id] != null)
            {
                itemlist.Add(DicDataManager.GetInstance().dic_Item[id]);
            }
        }
        return itemlist;
    }

    /// <summary>
    /// Counts bonds of this show type whose members are all owned roles.
    /// </summary>
    public int GetUnLoackJiBanCountByShowType(uint showtype)
    {
        int count = 0;
        foreach (KeyValuePair<uint, Jiban> kv in DicDataManager.GetInstance().dic_Jiban)
        {
            if (IsHaveAllArmy(kv.Value.Name) && kv.Value.ShowType == showtype)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// The name holds member IDs separated by AppConst.GameFenHao. The result is true only if each
    /// part parses as a uint and is in the owned Role ID list. A part that does not parse throws a
    /// FormatException.
    /// </summary>
    public bool IsHaveAllArmy(string armyID)
    {
        string[] mArmyId = armyID.Split(AppConst.GameFenHao);
        List<uint> mList = ISingleton<ItemDataMgr>.Instance().GetItemIdListByType(ItemType.Role);
        for (int i = 0; i < mArmyId.Length; i++)
        {
            if (!mList.Contains(uint.Parse(mArmyId[i])))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Bonds without their full member set are saved with level and quality tiers of 1.
    /// </summary>
    public void SetJiBanData()
    {
        foreach (KeyValuePair<uint, Jiban> kv in DicDataManager.GetInstance().dic_Jiban)
        {
            if (IsHaveAllArmy(kv.Value.Name))
            {
                SaveJiBanAddData(kv.Value.ID, ComparedLevel(kv.Value), ComparedQuality(kv.Value));
            }
            else
            {
                SaveJiBanAddData(kv.Value.ID, 1, 1);
            }
        }
    }

    /// <summary>
    /// Starts from the stored level tier (1 when no record exists), finds its index in Level, then
    /// climbs through later entries while every member's level is at least that entry, stopping at
    /// the first failure. Example: Level parts 1, 5 and 10, stored tier 1, members at levels 7 and
    /// 12. Index 0 gives the start, 5 passes, 10 fails on the member at 7, so 5 is returned.
    /// </summary>
    private uint ComparedLevel(Jiban jiban)
    {
        string[] armyId = jiban.Name.Split(AppConst.GameFenHao);
        string[] mJibanLevel = jiban.Level.Split(AppConst.GameFenHao);
        uint curLevel = JiBanCurLevel(jiban);
        // JiBanCurLevelIndex returns 0 when the tier is not found, so the scan then starts at the
        // second entry.
        for (int i = JiBanCurLevelIndex(jiban, curLevel) + 1; i < mJibanLevel.Length; i++)
        {
            bool flag = true;
            for (int j = 0; j < armyId.Length; j++)
            {
                // Reached only after IsHaveAllArmy succeeded for this bond in SetJiBanData, and
                // the returned info is dereferenced without a null check.
                ItemInfo info = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(uint.Parse(armyId[j]));
                if (info.level < uint.Parse(mJibanLevel[i]))
                {
                    flag = false;
                    break;
                }
            }
            if (flag)
            {
                curLevel = uint.Parse(mJibanLevel[i]);
            }
            else
            {
                break;
            }
        }
        return curLevel;
    }

    /// <summary>
    /// Mirrors ComparedLevel, but compares each member's m_qaulity against the Quality parts. Here
    /// the index helper returns -1 when the tier is not found, so the scan starts at the first
    /// entry.
    /// </summary>
    private int ComparedQuality(Jiban jiban)
    {
        string[] armyId = jiban.Name.Split(AppConst.GameFenHao);
        string[] mJibanQuality = jiban.Quality.Split(AppConst.GameFenHao);
        int curQuality = JiBanCurQualit(jiban);
        for (int i = JiBanCurQualityIndex(mJibanQuality, curQuality) + 1; i < mJibanQuality.Length; i++)
        {
            bool flag = true;
            for (int j = 0; j < armyId.Length; j++)
            {
                ItemInfo info = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(uint.Parse(armyId[j]));
                if (info.m_qaulity < int.Parse(mJibanQuality[i]))
                {
                    flag = false;
                    break;
                }
            }
            if (flag)
            {
                curQuality = int.Parse(mJibanQuality[i]);
            }
            else
            {
                break;
            }
        }
        return curQuality;
    }

    /// <summary>
    /// Returns the stored quality tier for this bond, or 1 when no record exists.
    /// </summary>
    private int JiBanCurQualit(Jiban jiban)
    {
        foreach (JiBanAdditionData data in JiBanAddData)
        {
            if (data.JiBanId == jiban.ID)
            {
                return data.CurQualityMulti;
            }
        }
        return 1;
    }

    private int JiBanCurQualityIndex(string[] qualityArray, int curQuality)
    {
        for (int i = 0; i < qualityArray.Length; i++)
        {
            if (curQuality == int.Parse(qualityArray[i]))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the stored level tier for this bond, or 1 when no record exists.
    /// </summary>
    private uint JiBanCurLevel(Jiban jiban)
    {
        foreach (JiBanAdditionData data in JiBanAddData)
        {
            if (data.JiBanId == jiban.ID)
            {
                return data.CurLevelMulti;
            }
        }
        return 1;
    }

    public int JiBanCurLevelIndex(Jiban jiban, uint curLevel)
    {
        int index = 0;
        string[] levelArray = jiban.Level.Split(AppConst.GameFenHao);
        for (int i = 0; i < levelArray.Length; i++)
        {
            if (curLevel == uint.Parse(levelArray[i]))
            {
                index = i;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// For an existing record with every member owned, a first completion sets both tiers and fills
    /// the slots. Otherwise only the tier that changed is updated. Each change is saved right away.
    /// If some members are missing, an existing record is left untouched. needAdd becomes true once
    /// a record is found, and that path returns, so the block below runs only when none matched.
    /// </summary>
    public void SaveJiBanAddData(uint jiBanId, uint levelMulti, int qualityMulti)
    {
        bool needAdd = false;
        foreach (JiBanAdditionData data in JiBanAddData)
        {
            if (data.JiBanId == jiBanId)
            {
                needAdd = true;
                Jiban jiban = DicDataManager.GetInstance().dic_Jiban[jiBanId];
                if (IsHaveAllArmy(jiban.Name))
                {
                    if (data.HadAllArmy)
                    {
                        if (data.CurLevelMulti != levelMulti)
                        {
                            data.CurLevelMulti = levelMulti;
                            // When both bonuses target the same attribute, the slot holds the
                            // level value plus the quality value. Subtracting the current quality
                            // value leaves the old level part, and adding the new level value
                            // minus that part swaps it. Example: a slot of 30 made of level 10 and
                            // quality 20, with a new level value of 15: 30 − 20 = 10, then 30 +
                            // (15 − 10) = 35.
                            if (jiban.BaseID1 - 2101 == jiban.BaseID2 - 2101)
                            {
                                // CurLevelMulti was already updated above, so only the quality
                                // value is read here, and it still reflects the unchanged quality
                                // tier.
                                int qualityVAlue = data.JiBanAddAttrValue[jiban.BaseID1 - 2101] - GetLevelAddValue(jiban, data, AddType.Quality);  //原来品质加成
                                data.JiBanAddAttrValue[jiban.BaseID1 - 2101] += (GetLevelAddValue(jiban, data, AddType.Level) - qualityVAlue);
                            }
                            else
                            {
                                data.JiBanAddAttrValue[jiban.BaseID1 - 2101] = GetLevelAddValue(jiban, data, AddType.Level);
                            }
                            ISingleton<GameDataConfig>.Instance().WriteIllustratedData(ISingleton<IllstratedDataMgr>.instance);
                        }
                        if (data.CurQualityMulti != qualityMulti)
                        {
                            data.CurQualityMulti = qualityMulti;
                            if (jiban.BaseID1 - 2101 == jiban.BaseID2 - 2101)
                            {
                                // The same swap for quality. The level value read here uses
                                // CurLevelMulti, which may have just been updated along with the
                                // slot.
                                int levelVAlue = data.JiBanAddAttrValue[jiban.BaseID1 - 2101] - GetLevelAddValue(jiban, data, AddType.Level);  //原来等级加成  
                                data.JiBanAddAttrValue[jiban.BaseID1 - 2101] += (GetLevelAddValue(jiban, data, AddType.Quality) - levelVAlue);
                            }
                            else
                            {
                                data.JiBanAddAttrValue[(jiban.BaseID2 - 2101)] = GetLevelAddValue(jiban, data, AddType.Quality);
                            }
                            ISingleton<GameDataConfig>.Instance().WriteIllustratedData(ISingleton<IllstratedDataMgr>.instance);
                        }
                    }
                    else
                    {
                        // First time every member is owned. Slot index is the attribute ID minus
                        // 2101, so ID 2103 lands in slot 2.
                        data.HadAllArmy = true;   //直接设 BaseID1 BaseID2 由于ID从21开始  从AttrConfig去数据减掉了2101
                        data.CurLevelMulti = levelMulti;
                        data.CurQualityMulti = qualityMulti;
                        if (jiban.BaseID1 - 2101 == jiban.BaseID2 - 2101)     //如果是相同属性则 将等级和品质加成相加
                        {
                            data.JiBanAddAttrValue[jiban.BaseID1 - 2101] = GetLevelAddValue(jiban, data, AddType.Level) + GetLevelAddValue(jiban, data, AddType.Quality);
                        }
                        else                                                //将等级加成值赋给BaseID1 品质加成赋给BaseID2
                        {
                            data.JiBanAddAttrValue[jiban.BaseID1 - 2101] = GetLevelAddValue(jiban, data, AddType.Level);
                            data.JiBanAddAttrValue[jiban.BaseID2 - 2101] = GetLevelAddValue(jiban, data, AddType.Quality);
                        }
                        ISingleton<GameDataConfig>.Instance().WriteIllustratedData(ISingleton<IllstratedDataMgr>.instance);
                    }
                }
                return;
            }
        }

        if (!needAdd)
        {
            JiBanAdditionData mJiBanData = new JiBanAdditionData();
            mJiBanData.JiBanId = jiBanId;
            mJiBanData.CurLevelMulti = levelMulti;
            mJiBanData.CurQualityMulti = qualityMulti;
            // A new record gets bonus slots only when every member is owned. It is still stored,
            // with its tiers, when members are missing.
            Jiban jiban = DicDataManager.GetInstance().dic_Jiban[jiBanId];
            if (IsHaveAllArmy(jiban.Name))
            {
                mJiBanData.HadAllArmy = true;
                if (jiban.BaseID1 - 2101 == jiban.BaseID2 - 2101)
                {
                    mJiBanData.JiBanAddAttrValue[jiban.BaseID1 - 2101] = GetLevelAddValue(jiban, mJiBanData, AddType.Level) + GetLevelAddValue(jiban, mJiBanData, AddType.Quality);
                }
                else
                {
                    mJiBanData.JiBanAddAttrValue[jiban.BaseID1 - 2101] = GetLevelAddValue(jiban, mJiBanData, AddType.Level);
                    mJiBanData.JiBanAddAttrValue[jiban.BaseID2 - 2101] = GetLevelAddValue(jiban, mJiBanData, AddType.Quality);
                }
            }
            JiBanAddData.Add(mJiBanData);

            ISingleton<GameDataConfig>.Instance().WriteIllustratedData(ISingleton<IllstratedDataMgr>.instance);
        }
    }

    /// <summary>
    /// Finds the index of the current tier in Level or Quality and returns the entry at the same
    /// index in BaseValue1 or BaseValue2, or 0 if the tier is absent. Example: Level parts 1, 5 and
    /// 10 with BaseValue1 parts 2, 6 and 12, and CurLevelMulti 5, give index 1 and a value of 6.
    /// </summary>
    public int GetLevelAddValue(Jiban jiban, JiBanAdditionData jiBanData, AddType type) // 获取该等级或者品质的加成值
    {
        int value = 0;
        string[] valueArray = null;
        string[] addArray = null;
        switch (type)
        {
            case AddType.Level:
                valueArray = jiban.BaseValue1.Split(AppConst.GameFenHao);
                addArray = jiban.Level.Split(AppConst.GameFenHao);
                for (int j = 0; j < addArray.Length; j++)
                {
                    if (jiBanData.CurLevelMulti == uint.Parse(addArray[j]))
                    {
                        value = int.Parse(valueArray[j]);
                        break;
                    }
                }
                break;
            case AddType.Quality:
                valueArray = jiban.BaseValue2.Split(AppConst.GameFenHao);
                addArray = jiban.Quality.Split(AppConst.GameFenHao);
                for (int j = 0; j < addArray.Length; j++)
                {
                    if (jiBanData.CurQualityMulti == uint.Parse(addArray[j]))
                    {
                        value = int.Parse(valueArray[j]);
                        break;
                    }
                }
                break;
        }

        return value;
    }

    public int GetJiBanData(uint armyID, uint arrtID)  //arrtID=从左品质  右等级
    {
        int value = 0;
        foreach (KeyValuePair<uint, Jiban> kv in DicDataManager.GetInstance().dic_Jiban)
        {
            // Matches armyID against whole name parts as strings, so 12 does not match 120. Bonds
            // with no stored record add nothing.
            if (System.Array.IndexOf(kv.Value.Name.Split(AppConst.GameFenHao), armyID.ToString()) >= 0)
            {
                foreach (JiBanAdditionData data in JiBanAddData)
                {
                    if (data.JiBanId == kv.Value.ID)
                    {
                        value += data.JiBanAddAttrValue[arrtID - 2101];
                        break;
                    }
                }
            }
        }
        return value;
    }
}
