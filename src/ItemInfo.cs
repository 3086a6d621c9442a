/*
 * Holds one owned item's runtime state (count, quality, level, skill progress, inlay stones and a
 * per-item attribute list) and derives its displayed stat values by combining that state with
 * static table rows from DicDataManager. The seeding constructor fills the attribute list from the
 * Equip, Hero or Yao table according to the item's type. The calculation methods read that list
 * back and layer Advanced, JiBan, spirit, stone, synthesis and level-table factors on top.
 * Mutators change one field, then notify ArmyDataMgr, TaskMgr or IllstratedDataMgr as needed, and
 * most persist the bag through ItemDataMgr.WriteBagData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using garravex;

/// <summary>
/// 物品信息
/// </summary>
public class ItemInfo
{
    /// <summary>
    /// 物品ID
    /// </summary>
    public uint Id;
    /// <summary>
    /// 数量 
    /// </summary>
    public int num;
    /// <summary>
    /// 背包类型
    /// </summary>
    public PackageType package_type = PackageType.PackageType_Common;


    /// <summary>
    ///  装备 （主颜色）
    ///  武将 资质
    ///  道具 - 颜色
    /// </summary>
    public int m_qaulity = 0;
    /// <summary>
    ///  武将 - 星级
    /// </summary>
    public uint star;
    /// <summary>
    ///  - 觉醒
    /// </summary>
    public int SynthesisLevel = 0;
    /// <summary>
    ///  武将 - 魂值/等级
    /// </summary>
    public uint level = 0;
    /// <summary>
    ///  武将 - 技能值
    /// </summary>
    public uint skill_exp = 0;
    /// <summary>
    ///  武将，装备 - 技能/镶嵌
    /// </summary>
    public uint skill_level = 0;
    /// <summary>
    /// 类型 装备，武将，精怪，道具 
    /// </summary>
    private uint m_type = 0;

    /// <summary>
    ///  武将 - 装备位置
    /// </summary>
    public PackagePostion package_pos = new PackagePostion();

    /// <summary>
    ///  武将，装备 - 镶嵌孔
    /// </summary>
    public uint [] InlayStones = new uint[5];
    /// <summary>
    ///  装备 - 装备基础属性列表 
    /// </summary>
    public List<ItemAttr> EquipAttrList = new List<ItemAttr>();
    /// <summary>
    ///  精怪 - 探险
    /// </summary>
    public bool is_explore = false;
    /// <summary>
    ///  精怪 - 修为
    /// </summary>
    public int YaoCurExp;
    #region m_构造函数
    /// <summary>
    /// Leaves every field at its initializer, so the attribute list stays empty and every attribute
    /// lookup returns 0 until entries are added.
    /// </summary>
    public ItemInfo()
    { }
    /// <summary>
    /// Seeds state from an Item table row, with the count defaulting to 1. Id, type and quality are
    /// copied first because the branches below use Id to index the type-specific tables, and some
    /// of them overwrite quality.
    /// </summary>
    public ItemInfo(Item item, int count = 1)
    {
        Id = item.ID;
        num = count;
        m_type = item.Type;
        m_qaulity = item.Quality;
        // Position starts at (0,0) whatever the type.
        package_pos.x = 0;
        package_pos.y = 0;
        // Equipment gets three attribute entries in a fixed order: the AttrID/Attr pair, then
        // BaseID1/BaseValue1, then BaseID2/BaseValue2. GetAttrValueByID returns the first entry
        // whose id matches, so a repeated id later in the list is never read.
        if(m_type == (uint)ItemType.Equip)
        {
            Equip Equip_item = DicDataManager.GetInstance().dic_Equip[Id];
            ItemAttr attr1 = new ItemAttr();
            attr1.id = Equip_item.AttrID;
            attr1.attrValue = Equip_item.Attr;
            EquipAttrList.Add(attr1);
            ItemAttr attr2 = new ItemAttr();
            attr2.id = Equip_item.BaseID1;
            attr2.attrValue = Equip_item.BaseValue1;
            EquipAttrList.Add(attr2);
            ItemAttr attr3 = new ItemAttr();
            attr3.id = Equip_item.BaseID2;
            attr3.attrValue = Equip_item.BaseValue2;
            EquipAttrList.Add(attr3);
        }
        else if (m_type == (uint)ItemType.Role)
        {
            // Role items start at level 1 and skill level 1, and the quality copied from the Item
            // row is replaced by 1, so AddQaulity raises it from there. Four base attributes come
            // from the Hero row.
            level = 1;
            skill_level = 1;
            m_qaulity = 1;
            Hero Hero_item = DicDataManager.GetInstance().dic_Hero[Id];
            ItemAttr attr1 = new ItemAttr();
            attr1.id = Hero_item.BaseID1;
            attr1.attrValue = Hero_item.BaseValue1;
            EquipAttrList.Add(attr1);
            ItemAttr attr2 = new ItemAttr();
            attr2.id = Hero_item.BaseID2;
            attr2.attrValue = Hero_item.BaseValue2;
            EquipAttrList.Add(attr2);
            ItemAttr attr3 = new ItemAttr();
            attr3.id = Hero_item.BaseID3;
            attr3.attrValue = Hero_item.BaseValue3;
            EquipAttrList.Add(attr3);
            ItemAttr attr4 = new ItemAttr();
            attr4.id = Hero_item.BaseID4;
            attr4.attrValue = Hero_item.BaseValue4;
            EquipAttrList.Add(attr4);
        }
        else if (m_type == (uint)ItemType.Yao)
        {
            // Yao items take their quality from the Yao row's Rare value instead of the Item row,
            // start at level 1 and get four base attributes, which SetLevelAndAttrForSpirit later
            // rescales per level.
            Yao Yao_item = DicDataManager.GetInstance().dic_Yao[Id];
            level = 1;
            m_qaulity = Yao_item.Rare;
            ItemAttr attr1 = new ItemAttr();
            attr1.id = Yao_item.BaseID1;
            attr1.attrValue = Yao_item.BaseValue1;
            EquipAttrList.Add(attr1);
            ItemAttr attr2 = new ItemAttr();
            attr2.id = Yao_item.BaseID2;
            attr2.attrValue = Yao_item.BaseValue2;
            EquipAttrList.Add(attr2);
            ItemAttr attr3 = new ItemAttr();
            attr3.id = Yao_item.BaseID3;
            attr3.attrValue = Yao_item.BaseValue3;
            EquipAttrList.Add(attr3);
            ItemAttr attr4 = new ItemAttr();
            attr4.id = Yao_item.BaseID4;
            attr4.attrValue = Yao_item.BaseValue4;
            EquipAttrList.Add(attr4);
        }
    }
    #endregion
    #region m_获取物品表中相关属性
    /// <summary>
    /// Reads the type from dic_Item on every call rather than from m_type, so it also works for
    /// instances built with the parameterless constructor; Id must be a key of dic_Item.
    /// </summary>
    public uint GetType()
    {
        Item item = DicDataManager.GetInstance().dic_Item[Id];
        return item.Type;
    }
    public uint GetSubType()
    {
        Item item = DicDataManager.GetInstance().dic_Item[Id];
        return item.SubType;
    }
    /// <summary>
    /// Reads the profession from dic_Equip, so it only applies to Ids present there; IsCanEquip
    /// treats 0 as no restriction.
    /// </summary>
    public uint GetProfe()
    {
        Equip equip = DicDataManager.GetInstance().dic_Equip[Id];
        return equip.profes;
    }
    #endregion

    #region 排序名称
    /// <summary>
    /// Builds a key of quality followed by Id, e.g. quality 3 and Id 1001 give "3_1001".
    /// </summary>
    public string GetSortName()
    {
        return m_qaulity + "_" + Id.ToString();
    }
    #endregion

    #region 升级/加星/加资质/追加值/加技能值
    /// <summary>
    /// 增加等级
    /// </summary>
    public void AddLevel(bool isAdd)
    {
        // Passing false resets the level to 1 instead of lowering it by one.
        if (isAdd)
            level++;
        else
        {
            level = 1;
        }
        //刷新军队属性
        ArmyDataMgr.Instance().UpDateArmyData();
        //任务检查
        TaskMgr.Instance().CommonTaskCheck(TaskCheckType.RoleUpGrade);
        //数据保存
        ItemDataMgr.Instance().WriteBagData();

        // Every tenth level (10, 20, ...) refreshes the JiBan data, but only when the table type
        // is 4; a reset to 1 never triggers it.
        if (level % 10 == 0)
        {
            if (GetType() == 4)
            {
                IllstratedDataMgr.Instance().SetJiBanData();
            }
        }
    }

    /// <summary>
    /// 设置精怪等级别属性
    /// </summary>
    /// <param name="lv"></param>
    public void SetLevelAndAttrForSpirit(uint lv)
    {
        // Only items whose table type is 5 are rescaled; any other item returns unchanged and
        // nothing is saved.
        if (GetType() != 5)
        {
            return;
        }

        // Each attribute is treated as a value per level: it is divided by the old level and then
        // multiplied by the new one in integer arithmetic, so remainders are dropped. E.g. 25 at
        // level 2 moved to level 3 gives 25 / 2 = 12, then 12 * 3 = 36.
        int oldlv = (int)level;
        level = lv;
        for(int i = 0;i < EquipAttrList.Count;++i)
        {
            EquipAttrList[i].attrValue = EquipAttrList[i].attrValue / oldlv * (int)level;
        }
        //刷新军队属性
        ArmyDataMgr.Instance().UpDateArmyData();
        //数据保存
        ItemDataMgr.Instance().WriteBagData();
    }
    /// <summary>
    /// 增加技能值
    /// </summary>
    public void AddSkillExp()
    {
        // Skill level 6 is the cap, and further calls only clear the progress.
        if (skill_level >= 6)
        {
            skill_exp = 0;
            return;
        }
        skill_exp++;
        // Progress can only become a new skill level while quality is above the current skill
        // level, so quality 3 allows skill levels up to 3.
        if(m_qaulity > skill_level)
        {
            //任务检查
            TaskMgr.Instance().CommonTaskCheck(TaskCheckType.UseSkill);

            // The threshold comes from Util.GetSkillExpByIDlevel for this Id and the current skill
            // level. Reaching it raises the level, clears the progress and shows a tip, and in
            // this branch the bag is saved whether or not the level changed.
            if (skill_exp >= Util.GetSkillExpByIDlevel(Id, skill_level))
            {
                skill_level++;
                skill_exp = 0;
                CommonTip.Instance().ShowTip("技能升级", TipType.PopTip, 1.5f);
            }

            //数据保存
            ItemDataMgr.Instance().WriteBagData();
        }
        else
        {
            // When quality blocks leveling, progress is held one below the threshold so it stays
            // ready for when quality rises; nothing is saved in this branch.
            if (skill_exp >= Util.GetSkillExpByIDlevel(Id, skill_level))
            {
                skill_exp = Util.GetSkillExpByIDlevel(Id, skill_level) - 1;
            }
            else
            {
                //任务检查
                TaskMgr.Instance().CommonTaskCheck(TaskCheckType.UseSkill);
            }
        }
    }

    /// <summary>
    /// 增加资质
    /// </summary>
    public void AddQaulity()
    {
        // Army and JiBan data are refreshed so that derived stats pick up the Advanced row for the
        // new quality.
        m_qaulity++;
        //刷新军队属性
        ArmyDataMgr.Instance().UpDateArmyData();
        //刷新图鉴纪伴属性
        IllstratedDataMgr.Instance().SetJiBanData();
    }
    public void AddStar()
    {
    }
    public void AddSynthesisLevel()
    {
        // SynthesisLevel feeds GetSynthesisLevelAttr, and each change is written to the bag
        // immediately.
        SynthesisLevel++;
        //数据保存
        ItemDataMgr.Instance().WriteBagData();
    }
    public void ClearSynthesisLevel()
    {
        SynthesisLevel = 0;
        //数据保存
        ItemDataMgr.Instance().WriteBagData();
    }
    #endregion
    #region 属性计算
    /// <summary>
    /// 根据属性ID获取属性值
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetAttrValueByID(uint id)
    {
        // Linear scan that returns the stored base value of the first matching entry, or 0 when no
        // entry has the id; no level, quality or bonus factor is applied.
        foreach (ItemAttr attr in EquipAttrList)
        {
            if (attr.id == id)
            {
                return attr.attrValue;
            }
        }
        return 0;
    }

    /// <summary>
    /// 获得发育属性值
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetDevAttrValueByID(uint id)
    {
        // Refreshes m_type from the table so the branch below also works for instances built
        // without the seeding constructor.
        m_type = GetType();
        int value = 0;
        foreach (ItemAttr attr in EquipAttrList)
        {
            if (attr.id == id)
            {
                value = attr.attrValue;
                break;
            }
        }
        // A zero base value skips every bonus below, and GetAttrValueByZizhiID then treats the
        // attribute as absent.
        if (value != 0)
        {
            // For roles the base is replaced, not added to: the result is the Advanced-scaled base
            // plus the JiBan value for this role and attribute plus the attached spirit's value
            // for the same attribute. For equipment, the stone bonus and a synthesis bonus
            // computed from the base are added to the base.
            if(m_type == (uint)ItemType.Role)
            {
                //成长潜力 = 培养表攻击基数/血和基数/法术基数 * 潜力百分比
                value = GetAdvanceAttr(id, (uint)m_qaulity)
                    + IllstratedDataMgr.Instance().GetJiBanData(Id, id)
                    + GetSpiritAdd(id);
            }
            else if (m_type == (uint)ItemType.Equip)
            {
                //宝石 - 
                value += GetStoneAttr(id) + GetSynthesisLevelAttr(value,id);
            }
        }
        return value;
    }
    /// <summary>
    /// 根据属性ID和等级获取属性值
    /// </summary>
    /// <param name="id"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public int GetAttrValueByZizhiID(uint id, uint level)
    {
        // Both the hero and the equipment level rows are looked up for this level whatever the
        // item type, so the level must exist in both tables.
        m_type = GetType();
        float value = 0;
        int count = GetDevAttrValueByID(id);
        if (count == 0)
        {
            return count;
        }
        Level lvInfo = DicDataManager.GetInstance().dic_HeroLevel[level];
        EquipLevel equinfo = DicDataManager.GetInstance().dic_EquipLevel[level];
        // Ids 2101 and 2102 multiply the developed value by the row's Hp or Atk, while 2103 and
        // 2104 add the row's Mp or Speep to it. Other ids, and types other than Role and Equip,
        // fall through and return 0 even when the developed value is nonzero.
        switch (id)
        {
            case 2101:
                if (m_type == (uint)ItemType.Role)
                {
                    value = count * lvInfo.Hp;
                }
                else if(m_type == (uint)ItemType.Equip)
                {
                    value = count * equinfo.Hp;
                }
                break;
            case 2102:
                if (m_type == (uint)ItemType.Role)
                {
                    value = count * lvInfo.Atk;
                }
                else if (m_type == (uint)ItemType.Equip)
                {
                    value = count * equinfo.Atk;
                }
                break;
            case 2103:
                if (m_type == (uint)ItemType.Role)
                {
                    value = count + lvInfo.Mp;
                }
                else if (m_type == (uint)ItemType.Equip)
                {
                    value = count + equinfo.Mp;
                }
                break;
            case 2104:
                if (m_type == (uint)ItemType.Role)
                {
                    value = count + lvInfo.Speep;
                }
                else if (m_type == (uint)ItemType.Equip)
                {
                    value = count + equinfo.Speep;
                }
                break;
            default:
                break;
        }
        // The float result is truncated toward zero.
        return (int)value;
    }

    /// <summary>
    /// Finds the spirit attached to this item's Id and returns that spirit's stored base value for
    /// the attribute, or 0 when none is attached.
    /// </summary>
    public int GetSpiritAdd(uint attrId)
    {
        ItemInfo hostspiritinfo = ItemDataMgr.Instance().GetSpirItemInfoByHostID(Id);
        if (hostspiritinfo != null)
        {
            return hostspiritinfo.GetAttrValueByID(attrId);
        }
        return 0;
    }
    /// <summary>
    /// Scales the stored base by the Advanced row's percentage column that matches the attribute,
    /// e.g. base 200 with a column value of 150 gives 200 * 150 / 100 = 300. Other ids return the
    /// base unchanged, and integer division drops any fraction.
    /// </summary>
    public int GetAdvanceAttr(uint attr, uint qaulity)
    {
        int value = GetAttrValueByID(attr);
        Advanced advancedInfo = DicDataManager.GetInstance().dic_Advanced[qaulity];
        if (attr == 2101)
        {
            value = value * advancedInfo.R_ATS / 100;
        }
        else if (attr == 2102)
        {
            value = value * advancedInfo.R_AWL / 100;
        }
        else if (attr == 2103)
        {
            value = value * advancedInfo.R_AZL / 100;
        }
        else if (attr == 2104)
        {
            value = value * advancedInfo.R_ASD / 100;
        }
        return value;
    }
    /// <summary>
    /// 镶嵌宝石属性值
    /// </summary>
    /// <param name="attr"></param>
    /// <returns></returns>
    public int GetStoneAttr(uint attr)
    {
        int value = 0;
        value += Util.GetInlayValuebyAttrID(InlayStones,attr);
        return value;
    }
    public int GetSynthesisLevelAttr(int attrValue,uint attr)
    {
        int value = 0;
        value = Util.GetAddValuebySynthesisLevel(attrValue, attr, SynthesisLevel);
        return value;
    }
    /// <summary>
    /// 武将资质及资质
    /// </summary>
    /// <param name="attr"></param>
    /// <returns></returns>
    public int GetStarAttr(uint attr)
    {
        int value = 0;
        // Star 0 adds nothing. Otherwise the result is the base times the RiseStar row's AttrValue
        // percent, e.g. base 80 with AttrValue 25 gives 25 * 80 / 100 = 20.
        if (star > 0)
        {
            value = GetAttrValueByID(attr);
            RiseStar starinfo = DicDataManager.GetInstance().dic_RiseStar[star];
            value = starinfo.AttrValue * value / 100;
        }
        return value;
    }
    #endregion

    #region 装备属性显示
    /// <summary>
    /// 获得角色属性
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetShowAttrStr(uint id,float add = 0)
    {
        // The developed value is multiplied by 1 + add and then truncated, e.g. 200 with add 0.5
        // shows "  +300" after the attribute name.
        string strattr = Util.GetAttrNameByID(id)
            + "  +" + (int)(GetDevAttrValueByID(id) * (1 + add));

        return strattr;
    }
    /// <summary>
    /// 获得角色资质属性
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetShowZiZhiStr(uint id,uint level,float add = 0)
    {
        // The label uses the id minus 1000, so attribute 2101 is named after id 1101, while the
        // value uses the original id and the given level.
        string strattr = Util.GetAttrNameByID(id - 1000)
            + "  +" + (int)(GetAttrValueByZizhiID(id, level) * (1 + add));

        return strattr;
    }
    /// <summary>
    /// 判断是否有宝石
    /// </summary>
    /// <returns></returns>
    public bool IsInlayStones()
    {
        // Any slot value above 0 counts as a stone, so all-zero slots mean none is inlaid.
        foreach(uint stone in InlayStones)
        {
            if(stone > 0)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    public void SetExplore(bool state)
    {
        // While this flag is set, ItemOpTips.OnClickOpButton refuses to equip this item.
        is_explore = state;
    }
}
