/*
 * Keeps the player's six troop records in a singleton that is created on first use. Slots 0 to 4
 * are the fighting troops, and slot 5 is the leader whose hero supplies the formation. Health and
 * mana are stored as fractions on each ArmyProp, and most changes are followed by SaveArmyData,
 * which writes the current instance through GameDataConfig. Upgrade stars sit in a flat array
 * indexed by troop and star slot, and the order swap moves items between troops through
 * ItemDataMgr before writing the bag.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ArmyDataMgr
{
    private static  ArmyDataMgr  instance = null;

    /// <summary>
    /// Slots 0 to 4 are troops and slot 5 is the leader; loops that run to Length - 1 or to 5 skip
    /// the leader.
    /// </summary>
    public ArmyProp[] Armylist = new ArmyProp[6];

    /// <summary>
    /// Four star slots for each of troops 0 to 4, stored at army * 4 + slot.
    /// </summary>
    public int[] ArmyPosStar = new int[20];

    public ArmyDataMgr()
    {
        
    }

    public static ArmyDataMgr Instance()
    {
        if (instance == null)
        {
            instance = new ArmyDataMgr();
        }

        return instance;
    }

    private void InitArmyData(ArmyDataMgr data)
    {
        for (int i = 0; i < 6; i++)
        {
            // Creates any missing record and gives each one its slot index, plus an equipment
            // array if it lacks one, so loaded data with gaps can still be used.
            if (data.Armylist[i] == null)
            {
                data.Armylist[i] = new ArmyProp();
            }
            data.Armylist[i].SetArmyData(i);
        }
    }

    public ArmyProp[] GetArmyList()
    {
        return Armylist;
    }

    public ArmyProp GetArmyProp(DataDefine.ArmyType type)
    {
        return Armylist[(int)type];
    }

    public void SetArmyData(ItemInfo item)
    {
        // package_pos.x picks the troop and package_pos.y the equipment part.
        Armylist[item.package_pos.x].SetArmyEquipByPart(item.package_pos.y, item.Id);
    }

    public void UpDateArmyData()
    {
        for (int i = 0; i < Armylist.Length; i++)
        {
            Armylist[i].UpDateArmyBaseData(i);
        }

        // After every troop is recomputed, the summed fight value is reported to achievements.
        ISingleton<AchievementMgr>.Instance().UpdateAchievementData(DataDefine.AchievementType.Fight, GetArmyTotalFight(), false);
    }

    public void SaveArmyData(int pos, float hp, float mp)
    {
        Armylist[pos].HpPercent = hp;
        Armylist[pos].MpPercent = mp;

        // A remainder below 0.001 counts as dead, since IsCanBattle needs HpPercent above zero.
        if (Armylist[pos].HpPercent < 0.001f)
        {
            Armylist[pos].HpPercent = 0.000f;
        }
        if (Armylist[pos].MpPercent < 0.000f)
        {
            Armylist[pos].MpPercent = 0.000f;
        }
    }

    /// <summary>
    /// 这里任然需要虚拟出来一个部队，在装备加载损失后，存储新的数据
    /// </summary>
    /// <param name="data"></param>
    public void SetArmyData(ArmyDataMgr data)
    {
        // Later Instance() calls return data, while the object this method is called on keeps its
        // own lists.
        instance = data;
        InitArmyData(instance);
    }

    public void SaveArmyData()
    {
        ISingleton<GameDataConfig>.Instance().WriteArmyData(instance);
    }

    public int GetCanBattleArmyNum()
    {
        int num = 0;
        // Counts troops 0 to 4 only; the leader slot is not counted.
        for (int i = 0; i < Armylist.Length - 1; i++)
        {
            if (Armylist[i].IsCanBattle())
                num += 1;
        }
        return num;
    }

    //判断是够阵法是否布满
    public bool IsActionZhenFa()
    {
        // True only when all five troops 0 to 4 can fight; the leader slot is not checked.
        for (int i = 0; i < Armylist.Length - 1; i++)
        {
            if (!Armylist[i].IsCanBattle())
                return false;
        }
        return true;
    }

    public bool IsHaveLeader()
    {
        if (Armylist[5].IsCanBattle())
            return true;

        return false;
    }

    public ItemInfo GetLeaderInfo()
    {
        ItemInfo item = null;
        if (IsHaveLeader())
        {
            // Part 4 of the leader record holds the hero item whose formation is used.
            uint itemId = Armylist[5].GetArmyEqumentIdByPart(4);
            item = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(itemId);
        }
        return item;
    }

    public uint GetLeaderZhenXingID()
    {
        uint id = 0;
        if (IsHaveLeader())
        {
            uint itemId = Armylist[5].GetArmyEqumentIdByPart(4);
            id = DicDataManager.GetInstance().dic_Hero[itemId].Zhenxing;
        }
        return id;
    }

    /// <summary>
    /// 这里返回当前军队的阵型,
    /// 判断是否有主角 
    /// 是否有
    /// </summary>
    /// <returns></returns>
    public uint GetZhenXingID()
    {
        uint id = GetLeaderZhenXingID();
        int num = GetCanBattleArmyNum();
        // The formation applies only when all five troops can fight and a leader hero exists; with
        // four ready, the result is 0.
        if (num == 5 && id > 0)
        {
            return id;
        }
        return 0;
    }
    public int GetZhenXingQuality()
    {
        ItemInfo item = GetLeaderInfo();
        if (item != null)
        {
            return item.m_qaulity;
        }
        // Quality 1 is the fallback when there is no leader.
        return 1;
    }

    public  void AddAllHp(float add)
    {
        for (int i = 0; i < 5; i++)
        {
            Armylist[i].AddHpPercent(add);
        }
        SaveArmyData();
    }

    public void AddAllMp(float add)
    {
        for (int i = 0; i < 5; i++)
        {
            Armylist[i].AddMpPercent(add);
        }
        SaveArmyData();
    }

    public  void AddAllHpMp(float add)
    {
        for (int i = 0; i < 5; i++)
        {
            Armylist[i].AddHpPercent(add);
            Armylist[i].AddMpPercent(add);
        }
        SaveArmyData();
    }

    public void UseReviveHp()
    {
        
        // Troops at 0 HP come back at 20%, and living ones gain 20% capped at full, through
        // ReviveHp.
        for (int i = 0; i < 5; i++)
        {
            Armylist[i].ReviveHp();

        }
        ISingleton<CommonTip>.Instance().ShowTip("全体军队复活，并恢复20%生命值", DataDefine.TipType.PopTip);
        SaveArmyData();

    }

    public void UseReviveMp()
    {
        for (int i = 0; i < 5; i++)
        {
            Armylist[i].ReviveMp();
        }
        SaveArmyData();
    }

    public void RvciveHpToMax()
    {
        for (int i = 0; i < 5; i++)
        {
            Armylist[i].ReciveHpToMax();
        }
        SaveArmyData();
    }

    public void RvciveHp(DataDefine.ArmyType type,float hp)
    {
        Armylist[(int)type].AddHpPercent(hp);
        SaveArmyData();

    }

    public void RvciveMp(DataDefine.ArmyType type ,float hp)
    {
        Armylist[(int)type].AddMpPercent(hp);
        SaveArmyData();
    }

    public void RvciveMp(float hp)
    {
        for (int i = 0; i < 5; i++)
        {
            Armylist[i].AddMpPercent(hp);
        }

        SaveArmyData();
    }
    /// <summary>
    /// 这里累积的血量损失值
    /// </summary>
    /// <returns></returns>
    public float GetArmyLostTotalHpPercnet()
    {
        float num = 0;
        for (int i = 0; i < 5; i++)
        {
            if (Armylist[i].HpPercent > 0.000f)
            {
                // Dead troops are skipped, so only missing health on living troops counts.
                // Fractions of 0.75, 0.5 and 0 give 0.25 + 0.5 = 0.75, with each term rounded to
                // three places.
                num += (float)Math.Round(1 - Armylist[i].HpPercent, 3);
            }
        }
        return num;
    }

    /// <summary>
    /// 返回全体军队战力
    /// </summary>
    /// <returns></returns>
    public int GetArmyTotalFight()
    {
        int num = 0;
        for (int i = 0; i < 5; i++)
        {
            num += Armylist[i].GetArmyFight();
        }
        return num;
    }

    public int GetArmyPosStar(int army,int pos)
    {
        return ArmyPosStar[army * 4 + pos];
    }

    /// <summary>
    /// 获取军队组件的等级
    /// </summary>
    /// <param name="army">军队</param>
    /// <param name="apos">军队的组件位置</param>
    /// <returns></returns>
    public int GetArmyPosStarByArmyPostion(int army,int apos)
    {
       // Maps the equipment parts that carry stars to star slots: 0 to 0, 2 to 1, 6 to 2 (6/2 - 1)
       // and 8 to 3. For army 1 and part 6, this reads index 1*4 + 2 = 6.
       if(apos < 4)
       {
           apos = (int)(apos / 2);
       }
       else
       {
           apos = (int)(apos / 2 - 1);
       }
       return GetArmyPosStar(army,apos);
    }

    /// <summary>
    /// 升级提升的组件基础属性
    /// </summary>
    /// <param name="star"></param>
    /// <returns></returns>
    public float GetUpStarAddBaseAtrr(int star)
    {
        // Star 0 means no upgrade and returns 0 without a table lookup. Otherwise Value1 is a
        // percentage, so 15 becomes 0.15.
        if (star > 0)
        {
            garravex.UpStar data = DicDataManager.GetInstance().dic_UpStar[star];
            return data.Value1 * 0.01f;

        }
        return 0;
    }

    /// <summary>
    /// 升级提升的资质
    /// </summary>
    /// <param name="star"></param>
    /// <returns></returns>
    public float GetUpStarAddZiZhiAtrr(int star)
    {
        // Same rule as above, read from Value2 for the zizhi part of an equipment stat.
        if (star > 0)
        {
            garravex.UpStar data = DicDataManager.GetInstance().dic_UpStar[star];
            return data.Value2 * 0.01f;

        }
        return 0;
    }


    /// <summary>
    /// 这里设置下存储字段
    /// </summary>
    /// <param name="army"></param>
    /// <param name="pos"></param>
    /// <param name="star"></param>
    public void SetArmyPosStar(int army, int pos, int star)
    {
        // Saves at once, but stats are not recomputed here, so UpDateArmyData must run before the
        // new star changes strength.
        ArmyPosStar[army * 4 + pos] = star;
        SaveArmyData();
    }


    public void SetArmyOrder(int curArmyType, int nextCurArmyType)
    {
        // Swaps all equipment between two troops, keeping each item on the same part.
        uint[] eids = Armylist[curArmyType].GetArmyAllEquipmentID();
        Dictionary<int, ItemInfo> pd = new Dictionary<int, ItemInfo>();
        uint[] neids = Armylist[nextCurArmyType].GetArmyAllEquipmentID();
        Dictionary<int, ItemInfo> npd = new Dictionary<int, ItemInfo>();

        // Items are captured before anything moves, and the first troop's equipped items are
        // unequipped, so its parts are free when the second troop's items move in.
        for (int i = 0; i < 9; i++)
        {
            if (eids[i] != 0)
            {
                pd.Add(i, Armylist[curArmyType].GetItemInfoByPart(i));

                if (Armylist[curArmyType].GetItemInfoByPart(i).package_type == DataDefine.PackageType.PackageType_Equip)
                {
                    ISingleton<ItemDataMgr>.Instance().ArmyUnEquipItem_AllArmy(Armylist[curArmyType].GetItemInfoByPart(i));
                }
            }
            if (neids[i] != 0)
            {
                npd.Add(i, Armylist[nextCurArmyType].GetItemInfoByPart(i));
            }
            
        }

        foreach (KeyValuePair<int, ItemInfo> kvp in npd)
        {
            if (kvp.Value.package_type == DataDefine.PackageType.PackageType_Equip)
            {
                ISingleton<ItemDataMgr>.Instance().ArmyEquipItem_AllArmy(kvp.Value, curArmyType, kvp.Key);
            }
        }

        // The first troop's items then go onto the second troop's parts, and the bag is written
        // once at the end.
        foreach (KeyValuePair<int, ItemInfo> kvp in pd)
        {
            ISingleton<ItemDataMgr>.Instance().ArmyEquipItem_AllArmy(kvp.Value, nextCurArmyType, kvp.Key);
        }

        ISingleton<ItemDataMgr>.Instance().WriteBagData();
    }
}
