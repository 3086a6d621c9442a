/*
 * Keeps the player's bag as one list of ItemInfo entries and routes every change to it: adding,
 * stacking, removing, using, equipping to army or HouQin slots, inlaying stones, and attaching
 * spirits to role items. AddItem is the entry point for gains; GMGetItem builds items from config
 * and feeds them to AddItem. The equip and unequip methods keep an item's package_type and
 * package_pos in step with the slot tables held by ArmyDataMgr and HouQinDataMgr. Most mutators
 * end with WriteBagData, which saves the object held in instance. SetBagItemData installs loaded
 * data into instance and rebuilds the army and HouQin slots from each item's saved position.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// Singleton bag store; the lookups below scan Itemlist linearly on every call.
/// </summary>
public class ItemDataMgr :ISingleton<ItemDataMgr>
{
    /// <summary>
    /// Stacking items (MaxNum not 0) are merged into one entry whose num grows; non-stacking items
    /// get one entry each, so several entries can share an Id.
    /// </summary>
    public List<ItemInfo> Itemlist = new List<ItemInfo>(); //物品列表  
    /// <summary>
    /// One record per used ShenQi id, holding the time it was last used.
    /// </summary>
    public List<UseShenQiItem> UseShenQiTime = new List<UseShenQiItem>();
    /// <summary>
    /// Returns every entry with this Id, in list order; the result is empty if none match.
    /// </summary>
    public List<ItemInfo> GetItemListByID(uint id)
    {
        List<ItemInfo> res = new List<ItemInfo>();
        foreach (ItemInfo info in Itemlist)
        {
            if (id == info.Id)
            {
                res.Add(info);
            }
        }
        return res;
    }

    /// <summary>
    /// Same as GetItemListByID(uint) but keeps only entries whose SynthesisLevel is 0.
    /// </summary>
    public List<ItemInfo> GetItemListByIDForEquip(uint id)
    {
        List<ItemInfo> res = new List<ItemInfo>();
        foreach (ItemInfo info in Itemlist)
        {
            if (id == info.Id && info.SynthesisLevel == 0)
            {
                res.Add(info);
            }
        }
        return res;
    }

    /// <summary>
    /// Matches on Id and on GetType() compared with the numeric value of the PackageType argument.
    /// </summary>
    public List<ItemInfo> GetItemListByID(uint id, PackageType type)
    {
        List<ItemInfo> res = new List<ItemInfo>();
        foreach (ItemInfo info in Itemlist)
        {
            if (id == info.Id && (uint)type == info.GetType())
            {
                res.Add(info);
            }
        }
        return res;
    }

    /// <summary>
    /// Scans the whole list, so when several entries match, the last one is returned; with no match
    /// the caller gets a fresh ItemInfo rather than null.
    /// </summary>
    public ItemInfo GetEquipItemListByID(uint id)
    {
        ItemInfo res = new ItemInfo();
        foreach (ItemInfo info in Itemlist)
        {
            if (id == info.Id && info.GetType() == 1)
            {
                res = info;
            }
        }
        return res;
    }

    /// <summary>
    /// A spirit stores its host's Id in package_pos.x, so the host is the role item whose Id equals
    /// that value; returns null when no role matches.
    /// </summary>
    public ItemInfo GetSpiritHostInfo(ItemInfo info)
    {
        foreach (ItemInfo hostInfo in Itemlist)
        {
            if (hostInfo.Id == info.package_pos.x && hostInfo.GetType() == (uint)ItemType.ItemType_Role)
            {
                return hostInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Reverse of GetSpiritHostInfo: the first spirit entry whose package_pos.x equals the host Id.
    /// </summary>
    public ItemInfo GetSpirItemInfoByHostID(uint id)
    {
        foreach (ItemInfo spInfo in Itemlist)
        {
            if (spInfo.GetType() == (uint)ItemType.ItemType_Spirit && spInfo.package_pos.x == id)
                return spInfo;
        }
        return null;
    }

    /// <summary>
    /// Returns the first item at this package and (x, y) slot, or null if the slot is empty.
    /// </summary>
    public ItemInfo GetItemByPostion(PackageType package, int posX, int posY)
    {
        foreach (ItemInfo info in Itemlist)
        {
            if (info.package_type == package && info.package_pos.x == posX && info.package_pos.y == posY)
            {
                return info;
            }
        }
        return null;
    }
    
    /// <summary>
    /// Returns the first entry with the Id, or null; AddItem, UseItem and the inlay methods use it
    /// to find the single stack of a stacking item.
    /// </summary>
    public ItemInfo GetOverLayItemListByID(uint id)
    {
        foreach (ItemInfo info in Itemlist)
        {
            if (info.Id == id)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Reads num from the first entry with the Id only; for non-stacking items that share an Id
    /// this is one entry's count, not a total.
    /// </summary>
    public int GetItemNumByType(uint id)
    {
        foreach (ItemInfo iter in Itemlist)
        {
            if (iter.Id == id)
            {
                return iter.num;
            }
        }
        return 0;
    }

    //获取所属类型物品总数
    public int GetItemNumByType(ItemType type)
    {
        // Counts entries, not quantities: a stack of 50 counts as 1.
        int count = 0;
        foreach (ItemInfo iter in Itemlist)
        {
            if ((uint)type == iter.GetType())
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Builds a new list, so the caller may change it without touching the bag.
    /// </summary>
    public List<ItemInfo> GetItemListByType(ItemType type)
    {
        List<ItemInfo> Infolist = new List<ItemInfo>();
        foreach (ItemInfo iter in Itemlist)
        {
            if ((uint)type == iter.GetType())
            {
                Infolist.Add(iter);
            }
        }
        return Infolist;
    }

    /// <summary>
    /// Ids are copied in GetItemListByType order; an Id repeats once per matching entry.
    /// </summary>
    public List<uint> GetItemIdListByType(ItemType type)
    {
        List<uint> idList = new List<uint>();
        foreach (ItemInfo iter in GetItemListByType(type))
        {
            idList.Add(iter.Id);
        }
        return idList;
    }

    /// <summary>
    /// Filters on both item type and the package the item currently sits in.
    /// </summary>
    public List<ItemInfo> GetItemListByType(ItemType type, PackageType package)
    {
        List<ItemInfo> Infolist = new List<ItemInfo>();
        foreach (ItemInfo iter in Itemlist)
        {
            if ((uint)type == iter.GetType() && package == iter.package_type)
            {
                Infolist.Add(iter);
            }
        }
        return Infolist;
    }

    /// <summary>
    /// Keeps matches on type and package as in the two-argument overload, and adds a subtype filter
    /// only when sub is not 0.
    /// </summary>
    public List<ItemInfo> GetItemListByType(ItemType type, PackageType package, uint sub)
    {
        List<ItemInfo> Infolist = new List<ItemInfo>();
        foreach (ItemInfo iter in Itemlist)
        {
            // A sub of 0 disables the subtype filter.
            if (sub == 0)
            {
                if ((uint)type == iter.GetType() && package == iter.package_type)
                {
                    Infolist.Add(iter);
                }
            }
            else 
            {
                if ((uint)type == iter.GetType() && package == iter.package_type && sub == iter.GetSubType())
                {
                    Infolist.Add(iter);
                }
            }
        }
        return Infolist;
    }

    /// <summary>
    /// Unlike the overload above, sub is always compared, so 0 here matches only subtype 0; package
    /// defaults to the common bag.
    /// </summary>
    public List<ItemInfo> GetItemListByType(ItemType type, uint sub, PackageType package = PackageType.PackageType_Common)
    {
        List<ItemInfo> Infolist = new List<ItemInfo>();
        foreach (ItemInfo iter in Itemlist)
        {
            if ((uint)type == iter.GetType() && sub == iter.GetSubType() && package == iter.package_type)
            {
                Infolist.Add(iter);
            }
        }
        return Infolist;
    }

    /// <summary>
    /// Returns the live list, so adding or removing through it changes the bag directly and is not
    /// saved until WriteBagData runs.
    /// </summary>
    public List<ItemInfo> GetItemList()
    {
        return Itemlist;
    }

    /// <summary>
    /// show controls the gain tip; showRole controls the sounds and the new-role tip.
    /// </summary>
    public void AddItem(ItemInfo info, bool show = true, bool showRole = true)
    {
        if(showRole)
        {
            MusicManager.Instance.Play(506);
        }
        // Config for the incoming Id; its MaxNum chooses the stacking path and its Name and
        // Quality feed the gain tip.
        garravex.Item ItemConfig = DicDataManager.GetInstance().GetItemDataByID(info.Id);
        // Type 0 entries are currency: the amount goes to GameDataMgr under the subtype as
        // MoneyType, and the method returns before the tip, book update and save.
        if(info.GetType()==0)
        {
            GameDataMgr.Instance().AddMoneyByType((MoneyType)info.GetSubType(), (int)info.num);
            return;
        }
        // MaxNum 0 means the item never stacks, so each copy is its own entry.
        if (ItemConfig.MaxNum == 0)
        {
            // A role is owned at most once; a second copy is converted into 10 of another item
            // instead of being added.
            if (info.GetType() == (uint)ItemType.ItemType_Role)
            {
                if(showRole)
                {
                    TipsManager.GetInstance().LoadGetRoleTips(info.Id);
                }
                // First copy of a role: it joins the bag and JunXianMgr is asked to re-check
                // unlocks.
                if (GetOverLayItemListByID(info.Id) == null)
                {
                    Itemlist.Add(info);
                    JunXianMgr.Instance().UnLockJunXian();
                    if (showRole)
                    {
                        MusicManager.Instance.Play(503);
                    }
                }
                else
                {
                    // Duplicate role: if the owned copy has quality 6, it becomes 10 of the item
                    // picked by GetSoulContainerId from the role's hero Rare.
                    if (GetOverLayItemListByID(info.Id).m_qaulity == 6)
                    {
                        GMGetItem(GetSoulContainerId(info.Id), 10, false);
                    }
                    else
                    {
                        // Otherwise it becomes 10 of the id 20000 higher, e.g. a duplicate of role
                        // 1234 gives 10 of item 21234; the fragment path below subtracts 20000 to
                        // find that role again.
                        GMGetItem(info.Id + 20000, 10, false);
                    }
                }
            }
            else if (info.GetType() == (uint)ItemType.ItemType_Spirit)
            {
                // Spirits never stack; each one is appended and announced with its own tip.
                Itemlist.Add(info);
                TipsManager.GetInstance().LoadGetSpiritTips(info.Id);
            }
            else
            {
                Itemlist.Add(info);
            }
        }
        else
        {
            // Fragment ids sit 20000 above their role, so info.Id - 20000 looks up the owning
            // role.
            if (info.GetType() == (uint)ItemType.ItemType_Fragment)
            {
                // Only an owned role changes how its fragments are stored; without it, fragments
                // always stack below.
                if (GetOverLayItemListByID(info.Id-20000) != null)
                {
                    // When the owned role has quality 6, the fragments are handed to
                    // FragmentTurnToHorcruxes.
                    if (GetOverLayItemListByID(info.Id-20000).m_qaulity == 6)
                    {
                        FragmentTurnToHorcruxes(info.Id, info.num);
                    }
                    else
                    {
                        // Otherwise the fragments merge into an existing stack of the same Id, or
                        // become a new entry.
                        ItemInfo suipianInfo = GetOverLayItemListByID(info.Id);
                        if (suipianInfo != null)
                        {
                            suipianInfo.num += info.num;
                        }
                        else
                        {
                            Itemlist.Add(info);
                        }
                    }
                }
                else
                {
                    ItemInfo suipianInfo = GetOverLayItemListByID(info.Id);
                    if (suipianInfo != null)
                    {
                        suipianInfo.num += info.num;
                    }
                    else
                    {
                        Itemlist.Add(info);
                    }
                }
            }
            else
            {
                // Any other stacking item merges into the first entry with the same Id.
                ItemInfo item = GetOverLayItemListByID(info.Id);

                if (item != null)
                {
                    item.num += info.num;
                    // A merged stack left in the refine pot package is moved back to the common
                    // bag.
                    if (item.package_type == PackageType.PackageType_RefineYaoPot)
                    {
                        item.package_type = PackageType.PackageType_Common;
                    }
                }
                else
                {
                    Itemlist.Add(info);
                }
            }
        }
        // Tip id 102 takes one argument: the item name in brackets, colored by quality, followed
        // by x and the added amount.
        if (show)
        {
            ISingleton<CommonTip>.Instance().ShowTipsById(102, new object[] { Util.SetTextColor("【" + ItemConfig.Name + "】", Util.GetQualityColor(ItemConfig.Quality)) + "x" + info.num });
        }
        // Equipment, roles and fragments are recorded in the illustrated book; a role also
        // refreshes its JiBan data.
        if(info.GetType() == (uint)ItemType.ItemType_Equip || info.GetType() == (uint)ItemType.ItemType_Role || info.GetType() == (uint)ItemType.ItemType_Fragment)
        {
            IllstratedDataMgr.Instance().AddItem(info.Id);
            if(info.GetType() == (uint)ItemType.ItemType_Role)
            {
                IllstratedDataMgr.Instance().SetJiBanData();
            }
        }

        // Every non-currency path saves here, including the duplicate-role path, whose nested
        // GMGetItem call has already saved once.
        WriteBagData();
    }

    /// <summary>
    /// id is a fragment id; id - 20000 is its role, which must be in the bag or the lookup below
    /// returns null.
    /// </summary>
    public void FragmentTurnToHorcruxes(uint id, int num, bool tips=true)
    {
        // Quality-6 roles turn fragments into the soul container item for the role's Rare; other
        // roles get the fragments back through GMGetItem, which re-enters AddItem.
        if (GetOverLayItemListByID(id - 20000).m_qaulity == 6)
        {
            GMGetItem(GetSoulContainerId(id - 20000), num, tips);
        }
        else
        {
            GMGetItem(id, num, tips);
        }
    }

    /// <summary>
    /// 通过id对应魂器碎片信息，转化为对应的魂器信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public uint GetSoulContainerId(uint id)
    {
        // Maps the hero's Rare to a container id: Rare 2 or 3 gives 1501, 4 gives 1502, 5 or 6
        // gives 1503; any other Rare leaves 0.
        uint newId = 0;
        switch(DicDataManager.GetInstance().dic_Hero[id].Rare)
        {
            case 2:
            case 3:
                newId = 1501;
                break;
            case 4:
                newId = 1502;
                break;
            case 5:
            case 6:
                newId = 1503;
                break;
        }
        return newId;
    }

    /// <summary>
    /// Clears every link the item holds before it leaves the list, so no slot or spirit still
    /// points at it afterwards.
    /// </summary>
    public void RemoveItem(ItemInfo info)
    {
        // Each non-zero stone slot is returned to the bag through unInlayItem, with a gain tip for
        // each stone.
        uint[] stoneInfoList = info.InlayStones;
        for (int i = 0; i < stoneInfoList.Length; ++i )
        {
            if (stoneInfoList[i] > 0)
            {
                unInlayItem(info, stoneInfoList[i],  i, true);
            }
        }
        // An equipped item empties its army or HouQin slot, found at package_pos (x is the row, y
        // the part).
        if (info.package_type == PackageType.PackageType_Equip)
        {
            ArmyDataMgr.Instance().GetArmyList()[info.package_pos.x].SetArmyEquipByPart(info.package_pos.y, 0);
        }
        else if (info.package_type == PackageType.PackageType_HouQin)
        {
            HouQinDataMgr.Instance().GetHouQinList()[info.package_pos.x].SetEquipByPart(info.package_pos.y, 0);
        }
        else if(info.package_type == PackageType.PackageType_Role || info.package_type == PackageType.PackageType_RefineYaoPot)
        {
            UnLoadSpiritItem(info);
        }
        // The Contains check leaves the list unchanged for an item that was never in it; the save
        // still runs.
        if (Itemlist.Contains(info))
        {
            Itemlist.Remove(info);
        }
        WriteBagData();
    }

    /// <summary>
    /// Takes num from the first stack with this Id and drops the entry once its count reaches 0 or
    /// less; e.g. a stack of 3 used with num 5 is removed.
    /// </summary>
    public void UseItem(uint id, int num = 1)
    {
        ItemInfo info = GetOverLayItemListByID(id);
        if (info != null)
        {
            info.num -= num;
            if (info.num <= 0)
            {
                Itemlist.Remove(info);
            }
        }
        WriteBagData();
        // The task check runs with the requested id and num even when no stack was found.
        ISingleton<TaskMgr>.Instance().CommonTaskCheck(TaskCheckType.UseProp, id, num);
    }

    /// <summary>
    /// Grants one of the item whose id is 10 below id, then records the current synced time as this
    /// id's last use.
    /// </summary>
    public void UseShenQiItem(uint id)
    {
        // GMGetItem goes through AddItem, so the bag is saved there and again at the end of this
        // method.
        GMGetItem(id - 10, 1);
        bool isExit = false;
        foreach (UseShenQiItem iter in UseShenQiTime)
        {
            if (iter.ShenQiId == id)
            {
                isExit = true;
                iter.LastUseShenQiTime = TimeSynchMgr.GetInstance().GetCurTime();
                break;
            }
        }
        // First use of this id adds a new timing record; later uses update the existing one.
        if (!isExit)
        {
            UseShenQiItem item = new UseShenQiItem()
            {
                ShenQiId = id,
                LastUseShenQiTime = TimeSynchMgr.GetInstance().GetCurTime()
            };
            UseShenQiTime.Add(item);
        }
        WriteBagData();
    }

    /// <summary>
    /// Returns the last use time of this id, or default(DateTime) if it was never used.
    /// </summary>
    public DateTime GetUseShenQiLasTime(uint id)
    {
        DateTime time = new DateTime();
        foreach (UseShenQiItem iter in UseShenQiTime)
        {
            if (iter.ShenQiId == id)
            {
                time = iter.LastUseShenQiTime;
            }
        }
        return time;
    }

    /// <summary>
    /// Saves the object held in instance, so SetBagItemData must have set it first.
    /// </summary>
    public void WriteBagData()
    {
        GameDataConfig.Instance().WriteBagData(instance);
    }

    /// <summary>
    /// 加载游戏物品数据
    /// </summary>
    public void SetBagItemData(ItemDataMgr data)
    {
        // The loaded object replaces instance, so later saves write this data.
        instance = data;
        // An empty bag is treated as a new save and gets its starting items from GMMainRole.
        if (instance.Itemlist.Count==0)
        {
            instance.GMMainRole();
        }
        for (int i = 0; i < instance.Itemlist.Count; ++i)
        {
            ItemInfo info =  instance.Itemlist[i];
            if (info.package_type == PackageType.PackageType_Equip)
            {
                ArmyDataMgr.Instance().SetArmyData(info);
            }
            else if (info.package_type == PackageType.PackageType_HouQin)
            {
                // A HouQin item with a negative part index is sent back to the common bag with its
                // position and explore flag cleared; otherwise its slot is rebuilt in
                // HouQinDataMgr.
                if (info.package_pos.y < 0)
                {
                    info.package_type = PackageType.PackageType_Common;
                    info.package_pos.x = 0;
                    info.package_pos.y = 0;
                    info.is_explore = false;
                }
                else
                {
                    HouQinDataMgr.Instance().SetHouQinData(info);
                }
            }
            else if (info.package_type == PackageType.PackageType_Common)
            {
                // Common items carry no position, so x, y and is_explore are reset on load.
                info.package_pos.x = 0; 
                info.package_pos.y = 0;
                info.is_explore = false;
            }
            // Role items have their four base attribute values rewritten from the hero config;
            // EquipAttrList is indexed at 0 to 3, so it must hold at least four entries.
            if (info.GetType() == (uint)ItemType.ItemType_Role)//处理历史遗留数据，重新配置英雄属性未重置自己背包数据问题
            {
                garravex.Hero hero = DicDataManager.GetInstance().dic_Hero[info.Id];
                info.EquipAttrList[0].attrValue = hero.BaseValue1;
                info.EquipAttrList[1].attrValue = hero.BaseValue2;
                info.EquipAttrList[2].attrValue = hero.BaseValue3;
                info.EquipAttrList[3].attrValue = hero.BaseValue4;
            }
            // Equipment takes entry 0 from Attr and entry 1 from BaseValue1; entry 2 is taken from
            // BaseValue2.
            if (info.GetType() == (uint)ItemType.ItemType_Equip) //处理历史遗留数据，重新配置装备属性未重置自己背包数据问题
            {
                garravex.Equip equip = DicDataManager.GetInstance().dic_Equip[info.Id];
                info.EquipAttrList[0].attrValue = equip.Attr;
                info.EquipAttrList[1].attrValue = equip.BaseValue1;
                // Saves with fewer than three attributes get a third entry built from BaseID2 and
                // BaseValue2.
                if (info.EquipAttrList.Count < 3)
                {
                    ItemAttr attr = new ItemAttr();
                    attr.id = equip.BaseID2;
                    attr.attrValue = equip.BaseValue2;
                    info.EquipAttrList.Add(attr);
                }
                else
                {
                    info.EquipAttrList[2].attrValue = equip.BaseValue2;
                }
            }
        }
        // Army totals are recomputed once, after every equipped slot has been restored.
        ArmyDataMgr.Instance().UpDateArmyData();
    }

    /// <summary>
    /// Adds one of every configured item with a non-zero Type; it neither merges with existing
    /// entries nor saves.
    /// </summary>
    public void ParseAllItemData()
    {
        Dictionary<uint, garravex.Item> allItemData = DicDataManager.GetInstance().dic_Item;
        foreach (var iter in allItemData)
        {
            // Type 0 items are currency and are skipped.
            if (iter.Value.Type == 0)
                continue;
            ItemInfo item = new ItemInfo(iter.Value, 1);
            Itemlist.Add(item);
        }
    }

    //GM功能请求item
    public void GMGetItem(uint id, int num = 1, bool tips=true)
    {
        // The dictionary indexer throws KeyNotFoundException for an id missing from the config.
        garravex.Item info = DicDataManager.GetInstance().dic_Item[id];
        // Non-stacking items are added one at a time, num separate entries of one each.
        if (info.MaxNum == 0)
        {
            for (int i = 0; i < num; ++i)
            {
                ItemInfo item = new ItemInfo(info, 1);
                AddItem(item, tips);
            }
        }
        else
        {
            // Stacking items arrive as one entry of num; num 0 or less adds nothing.
            if (num > 0)
            {
                ItemInfo item = new ItemInfo(info, num);
                AddItem(item, tips);
            }
        }
    }

    /// <summary>
    /// Gives the starting kit to a new save without tips or sounds: one item placed in army row 0
    /// at the JiaShi slot, and one role in the bag.
    /// </summary>
    public void GMMainRole()
    {
        garravex.Item info = DicDataManager.GetInstance().dic_Item[42101];
        ItemInfo item = new ItemInfo(info, 1);
        item.package_type = PackageType.PackageType_Equip;
        // The position is set before AddItem so the item enters the bag already equipped.
        item.package_pos.x = 0; item.package_pos.y = (int)ArmyEquipType.ArmyEquipType_JiaShi;
        AddItem(item, false, false);
        garravex.Item roleInfo = DicDataManager.GetInstance().dic_Item[34204];
        ItemInfo roleItem = new ItemInfo(roleInfo, 1);
        AddItem(roleItem, false, false);
    }

    public void ChangeItemCount()
    {
    }

    /// <summary>
    /// Moves common into army row x, part y. equip, if given, is the item it replaces and goes back
    /// to the common bag.
    /// </summary>
    public void ArmyEquipItem(ItemInfo common, int x, int y, ItemInfo equip = null)
    {
        // Army fight is read before and after the change so ShowFight can show the difference.
        int oldFight = ArmyDataMgr.Instance().GetArmyTotalFight();
        //已上阵的英雄替换相对应的装备
        if (common.package_type == PackageType.PackageType_Equip)
        {
            // Moving the main-role piece off the main-role slot is refused while only one army can
            // battle.
            if (common.package_pos.y == (int)PositionType.PositionType_MainRole && ArmyDataMgr.Instance().GetCanBattleArmyNum()== 1 && y != (int)PositionType.PositionType_MainRole)
            {
                ISingleton<CommonTip>.Instance().ShowTip("不能移除最后一个主将", TipType.PopTip, 1.5f);
                return;
            }
            // The old army slot is cleared first, so the item is not listed in two places.
            ArmyDataMgr.Instance().GetArmyList()[common.package_pos.x].SetArmyEquipByPart(common.package_pos.y, 0);
        }
        else if (common.package_type == PackageType.PackageType_HouQin)
        {
            HouQinDataMgr.Instance().GetHouQinList()[common.package_pos.x].SetEquipByPart(common.package_pos.y, 0);
        }
        // The new package and position are written onto the item before the slot table is updated.
        common.package_type = PackageType.PackageType_Equip;
        common.package_pos.x = x; common.package_pos.y = y;
        // The replaced item's position is left unchanged; only its package changes.
        if (equip != null)
        {
            equip.package_type = PackageType.PackageType_Common;
        }
        // The army slot stores the item Id, not the ItemInfo.
        ArmyDataMgr.Instance().GetArmyList()[x].SetArmyEquipByPart(y, common.Id);
        WriteBagData();
        ArmyDataMgr.Instance().UpDateArmyData();
        // Only the window currently shown is told to refresh; ArmyUI receives the row x.
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.ArmyUI)
        {
            UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.UpdateItemUI, x);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.SelectEquipUI)
        {
            UIManager.Instance.SendMsg(WindowID.SelectEquipUI, WindowMsgID.UpdateItemUI, 0);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.SelectRoleUI)
        {
            UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.UpdateItemUI, 0);
        }
        int newFight = ArmyDataMgr.Instance().GetArmyTotalFight();
        ISingleton<CommonTip>.Instance().ShowFight(oldFight, newFight);
    }

    /// <summary>
    /// Same move as ArmyEquipItem, but with no refusal tip, no save and no fight display; the
    /// caller must call WriteBagData afterwards.
    /// </summary>
    public void ArmyEquipItem_AllArmy(ItemInfo common, int x, int y, ItemInfo equip = null)
    {
        //已上阵的英雄替换相对应的装备
        if (common.package_type == PackageType.PackageType_Equip)
        {
            if (common.package_pos.y == (int)PositionType.PositionType_MainRole && ArmyDataMgr.Instance().GetCanBattleArmyNum() == 1 && y != (int)PositionType.PositionType_MainRole)
            {
                return;
            }
            ArmyDataMgr.Instance().GetArmyList()[common.package_pos.x].SetArmyEquipByPart(common.package_pos.y, 0);
        }
        else if (common.package_type == PackageType.PackageType_HouQin)
        {
            HouQinDataMgr.Instance().GetHouQinList()[common.package_pos.x].SetEquipByPart(common.package_pos.y, 0);
        }
        common.package_type = PackageType.PackageType_Equip;
        common.package_pos.x = x; common.package_pos.y = y;
        if (equip != null)
        {
            equip.package_type = PackageType.PackageType_Common;
        }
        ArmyDataMgr.Instance().GetArmyList()[x].SetArmyEquipByPart(y, common.Id);
        ArmyDataMgr.Instance().UpDateArmyData();
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.ArmyUI)
        {
            UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.UpdateItemUI, x);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.SelectEquipUI)
        {
            UIManager.Instance.SendMsg(WindowID.SelectEquipUI, WindowMsgID.UpdateItemUI, 0);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.SelectRoleUI)
        {
            UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.UpdateItemUI, 0);
        }
    }

    /// <summary>
    /// Returns an army-equipped item to the common bag and clears its slot.
    /// </summary>
    public void ArmyUnEquipItem(ItemInfo equip)
    {
        int oldFight = ArmyDataMgr.Instance().GetArmyTotalFight();
        // The last main role is kept in place when it sits in a row below 5 and is the only army
        // that can battle.
        if (equip.package_pos.x < 5 && equip.package_pos.y == (int)PositionType.PositionType_MainRole && ArmyDataMgr.Instance().GetCanBattleArmyNum() == 1)
        {
            ISingleton<CommonTip>.Instance().ShowTip("不能移除最后一个主将", TipType.PopTip, 1.5f);
            return;
        }
        equip.package_type = PackageType.PackageType_Common;
        ArmyDataMgr.Instance().GetArmyList()[equip.package_pos.x].SetArmyEquipByPart(equip.package_pos.y, 0);
        WriteBagData();
        ArmyDataMgr.Instance().UpDateArmyData();
        // All three windows are notified whichever is showing.
        UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.UpdateItemUI, equip.package_pos.x);
        UIManager.Instance.SendMsg(WindowID.SelectEquipUI, WindowMsgID.ArmyUnEquipCallBack, 0);
        UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.ArmyUnEquipCallBack, 0);
        int newFight = ArmyDataMgr.Instance().GetArmyTotalFight();
        ISingleton<CommonTip>.Instance().ShowFight(oldFight, newFight);
    }

    /// <summary>
    /// Same as ArmyUnEquipItem without the tip, save and fight display; the caller must save.
    /// </summary>
    public void ArmyUnEquipItem_AllArmy(ItemInfo equip)
    {
        if (equip.package_pos.x < 5 && equip.package_pos.y == (int)PositionType.PositionType_MainRole && ArmyDataMgr.Instance().GetCanBattleArmyNum() == 1)
        {
            return;
        }
        equip.package_type = PackageType.PackageType_Common;
        ArmyDataMgr.Instance().GetArmyList()[equip.package_pos.x].SetArmyEquipByPart(equip.package_pos.y, 0);
        ArmyDataMgr.Instance().UpDateArmyData();
        UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.UpdateItemUI, equip.package_pos.x);
        UIManager.Instance.SendMsg(WindowID.SelectEquipUI, WindowMsgID.ArmyUnEquipCallBack, 0);
        UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.ArmyUnEquipCallBack, 0);
    }

    /// <summary>
    /// Moves common into HouQin row x, part y, freeing any army or HouQin slot it held.
    /// </summary>
    public void HouQinEquipItem(ItemInfo common, int x, int y, ItemInfo equip = null)
    {
        //已上阵的英雄替换相对应的装备
        if (common.package_type == PackageType.PackageType_Equip)
        {
            // An item on the main-role slot cannot leave the army while only one army can battle.
            if (common.package_pos.y == (int)PositionType.PositionType_MainRole && ArmyDataMgr.Instance().GetCanBattleArmyNum() == 1)
            {
                ISingleton<CommonTip>.Instance().ShowTip("不能移除最后一个主将", TipType.PopTip, 1.5f);
                return;
            }
            // Leaving the army changes army totals, so they are recomputed here.
            ArmyDataMgr.Instance().GetArmyList()[common.package_pos.x].SetArmyEquipByPart(common.package_pos.y, 0);
            ArmyDataMgr.Instance().UpDateArmyData();
        }
        else if (common.package_type == PackageType.PackageType_HouQin)
        {
            HouQinDataMgr.Instance().GetHouQinList()[common.package_pos.x].SetEquipByPart(common.package_pos.y, 0);
        }
        common.package_type = PackageType.PackageType_HouQin;
        common.package_pos.x = x; common.package_pos.y = y;
        if (equip != null)
        {
            equip.package_type = PackageType.PackageType_Common;
        }
        HouQinDataMgr.Instance().GetHouQinList()[x].SetEquipByPart(y, common.Id);
        WriteBagData();
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.StrategyUI)
        {
            UIManager.Instance.SendMsg(WindowID.StrategyUI, WindowMsgID.UpdateItemUI, 0);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.SelectRoleUI)
        {
            UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.UpdateItemUI, 0);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.TrainUI)
        {
            UIManager.Instance.SendMsg(WindowID.TrainUI, WindowMsgID.UpdateItemUI, 0);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.TreasureInfoUI)
        {
            UIManager.Instance.SendMsg(WindowID.TreasureInfoUI, WindowMsgID.UpdateItemUI, 0);
        }
    }

    /// <summary>
    /// No main-role check applies to HouQin slots; the item always returns to the common bag.
    /// </summary>
    public void HouQinUnEquipItem(ItemInfo equip)
    {
        equip.package_type = PackageType.PackageType_Common;
        HouQinDataMgr.Instance().GetHouQinList()[equip.package_pos.x].SetEquipByPart(equip.package_pos.y, 0);
        WriteBagData();
        UIManager.Instance.SendMsg(WindowID.StrategyUI, WindowMsgID.ArmyUnEquipCallBack, 0);
        UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.ArmyUnEquipCallBack, 0);
        UIManager.Instance.SendMsg(WindowID.TrainUI, WindowMsgID.ArmyUnEquipCallBack, 0);
        UIManager.Instance.SendMsg(WindowID.TreasureInfoUI, WindowMsgID.ArmyUnEquipCallBack, 0);
    }

    /// <summary>
    /// Puts one stone with id common into baseInfo's slot pos; a non-zero equip is the stone it
    /// replaces, which goes back to the bag.
    /// </summary>
    public void InlayItem(ItemInfo baseInfo, uint common, int pos, uint equip = 0)
    {
        ItemInfo commonInfo = GetOverLayItemListByID(common);
        if (commonInfo!=null)
        {
            // The slot changes only when a stone with that id is in the bag; the stack is then
            // reduced by one and removed at 0.
            baseInfo.InlayStones[pos] = common;
            commonInfo.num -= 1;
            if (commonInfo.num <= 0)
            {
                Itemlist.Remove(commonInfo);
            }
        }
        // The replaced stone is returned even when the new stone was not found.
        if (equip != 0)
        {
            ItemInfo equipInfo = GetOverLayItemListByID(equip);
            if (equipInfo != null)
            {
                equipInfo.num += 1;
            }
            else
            {
                garravex.Item itemInfo = DicDataManager.GetInstance().GetItemDataByID(equip);
                ItemInfo newEquip = new ItemInfo(itemInfo, 1);
                Itemlist.Add(newEquip);
            }
        }
        WriteBagData();
    }

    //装备装备到主角
    public void SetSpiritItem(ItemInfo hostInfo, ItemInfo spiritInfo)
    {
        // The host's current spirit is taken off first, then spiritInfo is detached from any other
        // host, so each host has at most one spirit and each spirit one host.
        if (GetSpirItemInfoByHostID(hostInfo.Id) != null) //先卸掉已装备到主角上的武魂
        {
            UnLoadSpiritItem(GetSpirItemInfoByHostID(hostInfo.Id),hostInfo);
        }
        // Passing hostInfo makes the UI refresh target the new host's army row.
        UnLoadSpiritItem(spiritInfo, hostInfo);

        int oldFight = ArmyDataMgr.Instance().GetArmyTotalFight();
        // The link is the host Id stored in package_pos.x, read back by GetSpiritHostInfo.
        spiritInfo.package_pos.x = (int)hostInfo.Id;
        spiritInfo.package_type = PackageType.PackageType_Role;
        WriteBagData();
        ArmyDataMgr.Instance().UpDateArmyData();
        if(UIManager.Instance.CurShowWnd.wndID == WindowID.ArmyUI)
        {
            UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.UpdateItemUI, (int)hostInfo.package_pos.x);
        }
        else if(UIManager.Instance.CurShowWnd.wndID == WindowID.SelectSpiritUI)
        {
            UIManager.Instance.SendMsg(WindowID.SelectSpiritUI, WindowMsgID.UpdateItemUI, 0);
        }
        int newFight = ArmyDataMgr.Instance().GetArmyTotalFight();
        ISingleton<CommonTip>.Instance().ShowFight(oldFight, newFight);
    }

    //从主角卸载装备
    public void UnLoadSpiritItem(ItemInfo spiritInfo,ItemInfo curHostInfo = null)
    {
        // curHostInfo chooses which army row to refresh and defaults to the spirit's current host.
        int oldFight = ArmyDataMgr.Instance().GetArmyTotalFight();
        ItemInfo hostInfo = GetSpiritHostInfo(spiritInfo);
        if(curHostInfo == null)
        {
            curHostInfo = hostInfo;
        }
        // A spirit with no host keeps its data; the army update, UI refresh and fight tip still
        // run.
        if (hostInfo != null)
        {
            spiritInfo.package_type = PackageType.PackageType_Common;
            spiritInfo.package_pos.x = 0;
            WriteBagData();
        }
        // Army totals are recomputed in both cases.
        ArmyDataMgr.Instance().UpDateArmyData();
        // ArmyUI is refreshed when it is shown or when it opened the current window.
        if (UIManager.Instance.CurShowWnd.preWndID == WindowID.ArmyUI || UIManager.Instance.CurShowWnd.wndID == WindowID.ArmyUI)
        {
            if (curHostInfo != null)
            {
                UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.UpdateItemUI, (int)curHostInfo.package_pos.x);
            }
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.SelectSpiritUI)
        {
            UIManager.Instance.SendMsg(WindowID.SelectSpiritUI, WindowMsgID.ArmyUnEquipCallBack, 0);
        }
        int newFight = ArmyDataMgr.Instance().GetArmyTotalFight();
        ISingleton<CommonTip>.Instance().ShowFight(oldFight, newFight);
    }

    /// <summary>
    /// Changes only the package; package_pos is left as it was.
    /// </summary>
    public void SetItemPackageType(ItemInfo info, PackageType type)
    {
        info.package_type = type;
        WriteBagData();
    }

    /// <summary>
    /// Returns one stone with id to the bag, adding to its stack or creating a new entry from
    /// config, then empties slot pos.
    /// </summary>
    public void unInlayItem(ItemInfo baseInfo, uint id, int pos, bool show = false)
    {
        ItemInfo itemInfo = GetOverLayItemListByID(id);
        garravex.Item info = DicDataManager.GetInstance().GetItemDataByID(id);
        if (itemInfo != null)
        {
            itemInfo.num += 1;
        }
        else
        {
            if (info != null)
            {
                ItemInfo newItem = new ItemInfo(info, 1);
                Itemlist.Add(newItem);

            }
        }
        // The slot is cleared even if the id has no config entry and no stone was returned.
        baseInfo.InlayStones[pos] = 0;
        if(show)
        {
            ISingleton<CommonTip>.Instance().ShowTipsById(102, new object[] { Util.SetTextColor("【" + info.Name + "】", Util.GetQualityColor(info.Quality)) + "x" + 1 });
        }
        WriteBagData();
    }
}
