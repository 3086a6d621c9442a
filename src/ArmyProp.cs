/*
 * Holds one troop's nine equipment parts and computes its battle stats from them.
 * UpDateArmyBaseData fills in identity, skills and profession from the hero in part 4, then calls
 * the four Update methods. Each of those adds per-part attributes scaled by upgrade stars from
 * ArmyDataMgr and applies the add and all bonuses through Util. Health and mana are kept as
 * fractions from 0 to 1, which the add, revive and refill methods keep in range, and GetArmyFight
 * folds Atk, Sp and HP into one strength number.
 */
using UnityEngine;
using garravex;

public class ArmyProp : BaseProp
{
    //存储装备ID
    private uint[] m_equipids;

    private  int  mArmyType;
    /// <summary>
    /// star, add1 and add2 are overwritten for each part inside the Update loops and carry no
    /// meaning between calls.
    /// </summary>
    private int star;
    private float add1;
    private float add2;
    // Use this for initialization
    public ArmyProp()
    {
    }

    public void SetArmyData(int type)
    {
        if (m_equipids == null)
        {
            // Existing ids are kept when this is called again, so re-initialising a loaded record
            // keeps its equipment.
            m_equipids = new uint[9];
        }
        mArmyType = type;
    }

    public void SetArmyEquipByPart(int part_id, uint equip_id)
    {
        m_equipids[part_id] = equip_id;
    }

    public uint GetArmyEqumentIdByPart(int partId)
    {
        return m_equipids[partId];
    }

    public ItemInfo GetItemInfoByPart(int partId)
    {
        return ISingleton<ItemDataMgr>.Instance().GetItemByPostion(DataDefine.PackageType.PackageType_Equip, mArmyType, partId);
    }

    public uint[] GetArmyAllEquipmentID()
    {
        return m_equipids;
    }

    public bool IsHaveMainRole()
    {
        if (m_equipids != null && m_equipids[4] != 0)
        {
            return true;
        }
        else
        {
            return false;
        }
       
    }
    /// <summary>
    /// 判断部队是否可以参与战斗
    /// </summary>
    /// <returns></returns>
    public bool IsCanBattle()
    {
        // A troop fights only with a hero in part 4 and some HP left.
        if (m_equipids != null && m_equipids[4] != 0  && this.HpPercent > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 更新军队属性
    /// </summary>
    /// <param name="index"></param>
    public void UpDateArmyBaseData(int index)
    {
        // The leader slot keeps whatever stats it had; only troops 0 to 4 are recomputed.
        if (index == 5)
        {
            return;
        }
        uint id = m_equipids[4];
        ItemInfo itemInfo = null;
        if (id > 0)
        {
            itemInfo = ISingleton<ItemDataMgr>.Instance().GetItemByPostion(DataDefine.PackageType.PackageType_Equip, index, 4);
            garravex.Hero hero = DicDataManager.GetInstance().dic_Hero[itemInfo.Id];
            mID = itemInfo.Id;
            mSkill1 = hero.Skill;
            mSkill2 = 0;
            mPos = index;
            mlevel = itemInfo.level;
            mQuality = itemInfo.m_qaulity;



            // Profession comes from the part 0 item when it has one, and otherwise from the hero's
            // profes1.
            ItemInfo myItemInfo = ArmyDataMgr.Instance().GetArmyList()[index].GetItemInfoByPart(0);
            if (myItemInfo != null && myItemInfo.GetProfe() > 0)
            {
                mSubType = DicDataManager.GetInstance().dic_Equip[myItemInfo.Id].profes;
            }
            else
            {
                mSubType = hero.profes1;
            }

            mType = 1;
            garravex.Item item = DicDataManager.GetInstance().GetItemDataByID(itemInfo.Id);
            mIcon = item.Icon;
            mName = item.Name;
            // Part 7 holds a second hero whose skill becomes Skill2.
            if (m_equipids[7] > 0)
            {
                ItemInfo itemInfo2 = ISingleton<ItemDataMgr>.Instance().GetItemByPostion(DataDefine.PackageType.PackageType_Equip, index, 7);
                garravex.Hero hero2 = DicDataManager.GetInstance().dic_Hero[itemInfo2.Id];
                mSkill2 = hero2.Skill;
            }
            UpdateHp(index, itemInfo);
            UpdateAtk(index, itemInfo);
            UpdateMp(index, itemInfo);
            UpdateSp(index, itemInfo);

            // Both values come from the formation, whose id is 0 unless all five troops can fight.
            // Crit starts at 0.2 and attribute 3102 adds a percentage, so a value of 10 gives 0.3.
            mDecDamage = (Util.GetInfoByZhenXing(ArmyDataMgr.Instance().GetZhenXingID(), index, ArmyDataMgr.Instance().GetZhenXingQuality())).GetAttrValueByID(3101) * 0.01f;
            mCirt = 0.2f + (Util.GetInfoByZhenXing(ArmyDataMgr.Instance().GetZhenXingID(), index, ArmyDataMgr.Instance().GetZhenXingQuality())).GetAttrValueByID(3102) * 0.01f;
        }
        else
        {
            // Without a hero, every stat is zeroed so an empty troop adds nothing to the totals.
            mID = 0;
            mAtk = 0;
            mHp = 0;
            mSp = 0;
            mMp = 0;
            mSkill1 = 0;
            mSkill2 = 0;
            mPos = 0;
            mlevel = 0;
            mIcon = string.Empty;
            mSubType = 0;
            mType = 0;
            mName = string.Empty;
            mDecDamage = 0;
            mCirt = 0;
        }
    }

    ///这里需要的值还是稍有不同
    public void UpdateHp(int index, ItemInfo mInfo)
    {
        ItemInfo itemInfo = null;
        mHp = 0;
        for (int i = 0; i < m_equipids.Length; i++)
        {
            // On star-upgraded parts each term is truncated on its own, and the zizhi value uses
            // the leader's level. With Value1 10 and Value2 20, add1 is 0.1 and add2 is 0.2, so a
            // base of 205 becomes 225 (225.5 truncated) and a zizhi of 150 becomes 180, adding
            // 405.
            if (i == 0 || i == 2 || i == 6 || i == 8)
            {
                star = ArmyDataMgr.Instance().GetArmyPosStarByArmyPostion(index, i);
                add1 = ArmyDataMgr.Instance().GetUpStarAddBaseAtrr(star);
                add2 = ArmyDataMgr.Instance().GetUpStarAddZiZhiAtrr(star);

                itemInfo = ISingleton<ItemDataMgr>.Instance().GetItemByPostion(DataDefine.PackageType.PackageType_Equip, index, i);

                if (itemInfo != null)
                {
                    mHp += (int)(itemInfo.GetDevAttrValueByID(1101) * (1 + add1)) + (int)(itemInfo.GetAttrValueByZizhiID(2101, mInfo.level) * (1 + add2));
                }
            }
            else if (i == 3)
            {
                //书
                itemInfo = ISingleton<ItemDataMgr>.Instance().GetItemByPostion(DataDefine.PackageType.PackageType_Equip, index, i);
                // The book's value is read at the book's own level, not the leader's.
                if (itemInfo != null)
                {
                    mHp += (itemInfo.GetAttrValueByZizhiID(2101, itemInfo.level));
                }
            }
            else if (i == 4)
            {
                //领导
                mHp += (mInfo.GetAttrValueByZizhiID(2101, mInfo.level));
            }
        }

        // The base is stored first, then the add bonus is computed from it, and the all bonus is
        // applied to their sum; mHp ends as that final value.
        this.mBaseHp = mHp;
        this.mAddHp = Util.GetArmyAddBonus(mHp, (uint)index, 1101);
        mHp = Util.GetArmyAllBonus(mHp + mAddHp, (uint)index, 1101);
    }

    ///这里需要的值还是稍有不同
    public void UpdateAtk(int index, ItemInfo mInfo)
    {
        ItemInfo itemInfo = null;
        mAtk = 0;
        for (int i = 0; i < m_equipids.Length; i++)
        {
            if (i == 0 || i == 2 || i == 6 || i == 8)
            {
                star = ArmyDataMgr.Instance().GetArmyPosStarByArmyPostion(index, i);
                add1 = ArmyDataMgr.Instance().GetUpStarAddBaseAtrr(star);
                add2 = ArmyDataMgr.Instance().GetUpStarAddZiZhiAtrr(star);

                itemInfo = ISingleton<ItemDataMgr>.Instance().GetItemByPostion(DataDefine.PackageType.PackageType_Equip, index, i);

                if (itemInfo != null)
                {
                    mAtk += (int)(itemInfo.GetDevAttrValueByID(1102) * (1 + add1)) + (int)(itemInfo.GetAttrValueByZizhiID(2102, mInfo.level) * (1 + add2));
                }
            }
            else if (i == 1)
            {
                //武器
                itemInfo = ISingleton<ItemDataMgr>.Instance().GetItemByPostion(DataDefine.PackageType.PackageType_Equip, index, i);
                if (itemInfo != null)
                {
                    mAtk += (itemInfo.GetAttrValueByZizhiID(2102, itemInfo.level));
                }
            }
            else if (i == 4)
            {
                //领导
                mAtk += (mInfo.GetAttrValueByZizhiID(2102, mInfo.level));
            }
        }
        this.mBaseAtk = mAtk;
        this.mAddAtk = Util.GetArmyAddBonus(mAtk, (uint)index, 1102);
        mAtk = Util.GetArmyAllBonus(mAtk + mAddAtk, (uint)index, 1102);
    }

    ///这里需要的值还是稍有不同
    public void UpdateMp(int index, ItemInfo mInfo)
    {
        ItemInfo itemInfo = null;
        mMp = 0;
        for (int i = 0; i < m_equipids.Length; i++)
        {
            if (i == 0 || i == 2 || i == 6 || i == 8)
            {
                star = ArmyDataMgr.Instance().GetArmyPosStarByArmyPostion(index, i);
                add1 = ArmyDataMgr.Instance().GetUpStarAddBaseAtrr(star);
                add2 = ArmyDataMgr.Instance().GetUpStarAddZiZhiAtrr(star);

                itemInfo = ISingleton<ItemDataMgr>.Instance().GetItemByPostion(DataDefine.PackageType.PackageType_Equip, index, i);

                if (itemInfo != null)
                {
                    mMp += (int)(itemInfo.GetDevAttrValueByID(1103) * (1 + add1)) + (int)(itemInfo.GetAttrValueByZizhiID(2103, mInfo.level) * (1 + add2));
                }
            }
            else if (i == 5)
            {
                //主角
                itemInfo = ISingleton<ItemDataMgr>.Instance().GetItemByPostion(DataDefine.PackageType.PackageType_Equip, index, i);
                if (itemInfo != null)
                {
                    // The part 5 item adds its value less 50, so 80 adds 30 and anything under 50
                    // lowers Mp.
                    mMp += (itemInfo.GetAttrValueByZizhiID(2103, itemInfo.level)) - 50;
                }
            }
            else if (i == 4)
            {
                //领导
                mMp += (mInfo.GetAttrValueByZizhiID(2103, mInfo.level));
            }

        }
        this.mBaseMp = mMp;
        this.mAddMp = Util.GetArmyAddBonus(mMp, (uint)index, 1103);
        mMp = Util.GetArmyAllBonus(mMp + mAddMp, (uint)index, 1103);
    }

    ///这里需要的值还是稍有不同
    public void UpdateSp(int index, ItemInfo mInfo)
    {
        ItemInfo itemInfo = null;
        mSp = 0;
        for (int i = 0; i < m_equipids.Length; i++)
        {
            if (i == 0 || i == 2 || i == 6 || i == 8)
            {
                star = ArmyDataMgr.Instance().GetArmyPosStarByArmyPostion(index, i);
                add1 = ArmyDataMgr.Instance().GetUpStarAddBaseAtrr(star);
                add2 = ArmyDataMgr.Instance().GetUpStarAddZiZhiAtrr(star);

                itemInfo = ISingleton<ItemDataMgr>.Instance().GetItemByPostion(DataDefine.PackageType.PackageType_Equip, index, i);

                if (itemInfo != null)
                {
                    // Sp has no single-part bonus; only the star parts and the leader count.
                    mSp += (int)(itemInfo.GetDevAttrValueByID(1104) * (1 + add1)) + (int)(itemInfo.GetAttrValueByZizhiID(2104, mInfo.level) * (1 + add2));
                }
            }
            else if (i == 4)
            {
                //领导
                mSp += (mInfo.GetAttrValueByZizhiID(2104, mInfo.level));
            }

        }
        this.mBaseSp = mSp;
        this.mAddSp = Util.GetArmyAddBonus(mSp, (uint)index, 1104);
        mSp = Util.GetArmyAllBonus(mSp + mAddSp, (uint)index, 1104);
    }


    public void AddHpPercent(float add)
    {
        // Dead troops are left unchanged. A living troop is capped at 1, and if a negative add
        // would take it to 0 or below it is left at 0.01, so 0.3 - 0.5 gives 0.01 rather than
        // death.
        if (HpPercent > 0)
        {
            HpPercent += add;
            if (HpPercent > 1.000f)
            {
                 HpPercent = 1.000f;
            }
            else if (HpPercent <= 0)
            {
                HpPercent = 0.010f;
            }


        }    
    }

    public void AddMpPercent(float add)
    {
        // Mana changes whatever the HP and is kept between 0 and 1.
        MpPercent += add;
        if (MpPercent > 1.00f)
        {
            MpPercent = 1.00f;
        }
        else if (MpPercent < 0.000f)
        {
            MpPercent = 0.000f;
        }
    }

    public void ReviveHp()
    {
        // An exact 0 is the dead value that SaveArmyData's clamp produces; such a troop comes back
        // at 0.2.
        if (HpPercent == 0)
        {
            HpPercent = 0.2f;
        }
        else
        {
            AddHpPercent(0.20f);
        }
    }
    public void ReviveMp()
    {
        MpPercent = 1.0f;
    }

    public void ReciveHpToMax()
    {
        if (HpPercent > 0)
        {
            HpPercent = 1;
        }
    }

    public void ReciveMpToMax()
    {
        // Refilling mana requires the troop to be alive.
        if (HpPercent > 0)
        {
            MpPercent = 1;
        }
    }




    /// <summary>
    /// 这里返回部队的战力
    /// </summary>
    /// <returns></returns>
    public int GetArmyFight()
    {
        // With Atk 200, Sp 50 and HP 1000: 200*5*50/100 = 500, plus 1000 = 1500, then integer /10
        // = 150. The cast happens before the division, so 1509 also gives 150.
        return (int)(GetAtk() * 5 * GetSp() / 100 + GetHP()) / 10;
    }

}
