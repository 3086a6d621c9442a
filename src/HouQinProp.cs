/*
 * Stores equipment ids by part for one slot type, and looks up item details through ItemDataMgr by
 * that type.
 */
using UnityEngine;
using XNetwork;

public class HouQinProp
{
    private uint[] m_equipids;

    private int mHouQinType;

    public HouQinProp()
    {        
    }
    public void SetHouQinProp(int type)
    {
        if (m_equipids == null)
        {
            // Created only once, so SetEquipByPart and the getters need SetHouQinProp called
            // first. Part ids must be 0–149.
            m_equipids = new uint[150];
        }
        mHouQinType = type;
    }

    /// <summary>
    /// 设置装备
    /// </summary>
    public void SetEquipByPart(int part_id, uint equip_id)
    {
        m_equipids[part_id] = equip_id;
    }

    public uint GetEqumentIdByPart(int partId)
    {
        return m_equipids[partId];
    }

    public ItemInfo GetItemInfoByPart(int partId)
    {
        // Reads from the item manager by package position, not from m_equipids.
        return ISingleton<ItemDataMgr>.Instance().GetItemByPostion(PackageType.PackageType_HouQin, mHouQinType, partId);
    }

    public uint[] GetAllEquipmentID()
    {
        return m_equipids;
    }

    public int GetNumEquipment()
    {
        // Counts parts whose stored id is nonzero.
        int i = 0;
        for (int j = 0; j < m_equipids.Length; j++)
        {
            if (m_equipids[j] > 0)
            {
                i++;
            }
        }
        return i;
    }
}
