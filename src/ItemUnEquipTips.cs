/*
 * Tip panel for an equipped item that shows its name and, when a second item is given, the
 * difference for each attribute, green for a gain and blue for a loss. SetData stores the base
 * item and the optional spirit-related panels that UnEquip later uses, so SetData must run first.
 * UnEquip routes by item type and package to ItemDataMgr, then hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemUnEquipTips : MonoBehaviour {
    /// <summary>
    /// Attribute rows; the equipment and HouQin paths fill one row per entry, while stones use rows
    /// 0–1 and 2–3.
    /// </summary>
    public Text[] Attrlist;
    public Text Name;       //物品名称
    public GameObject CompairPanel;
    
    private ItemInfo baseInfo;

    private SetGuardianSpiritTip _setGuardianSpiritTip;
    private ItemRoleDevTips m_itemRoleTips;
    private ItemInfo _hostInfo;

    /// <summary>
    /// Each difference is the compare value minus the base value; the spirit-related arguments are
    /// only needed for UnEquip on HouQin items.
    /// </summary>
    public void SetData(ItemInfo baseinfo,ItemInfo comparinof,SetGuardianSpiritTip setGuardianSpiritTip = null,ItemInfo hostInfo = null,ItemRoleDevTips itemRoleTips = null)
    {
        baseInfo = baseinfo;
        _setGuardianSpiritTip = setGuardianSpiritTip;
        _hostInfo = hostInfo;
        m_itemRoleTips = itemRoleTips;
        var baseAttr = baseinfo.EquipAttrList;
        string base_color = string.Empty;
        int align = 0;
        int count1 = 0;
        int count2 = 0;
        //名称
        garravex.Item itemdata = DicDataManager.GetInstance().GetItemDataByID(baseinfo.Id);
        Name.text = itemdata.Name;
        //差值
        CompairPanel.SetActive(comparinof != null);
        if(comparinof != null)
        {
            var comparAttr = comparinof.EquipAttrList;
            // GetType here returns an item type code compared against ItemType values.
            if (baseinfo.GetType() == (uint)ItemType.ItemType_Equip)
            {
                // Attribute i of each list is paired; for example, a compare value of 120 against
                // a base of 100 gives "+20" in green, and 80 gives "-20" in blue, the minus coming
                // from the number itself.
                for (int i = 0; i < Attrlist.Length; i++)
                {
                    align = comparinof.GetDevAttrValueByID(comparAttr[i].id) - baseinfo.GetDevAttrValueByID(baseAttr[i].id);
                    if (align >= 0)
                    {
                        //增长的
                        base_color = Util.SetTextColor("     +" + align, "b4ff32");
                    }
                    else
                    {
                        //降低
                        base_color = Util.SetTextColor("     " + align, "32c8ff");
                    }
                    Attrlist[i].text = Util.GetAttrNameByID(comparAttr[i].id) + base_color;
                }                
            }
            else if (baseinfo.GetType() == (uint)ItemType.ItemType_Stone)
            {
                // A stone has two attributes; rows i and i + 2 are hidden first, then only the
                // needed ones are shown again.
                for (int i = 0; i < 2; i++) //2 是属性数量
                {
                    Attrlist[i].gameObject.SetActive(false);
                    Attrlist[i + 2].gameObject.SetActive(false);
                    count1 = baseinfo.GetDevAttrValueByID(comparAttr[i].id);
                    count2 = comparinof.GetDevAttrValueByID(comparAttr[i].id);
                    // A non-zero count1 means the base already has this attribute id, so one row
                    // shows the plain difference.
                    if (count1 != 0) //宝石属性类型一样  传进来的比较属性id应该是一样的 走这个分支
                    {
                        align = count2 - count1;
                        if (align >= 0)
                        {
                            //增长的
                            base_color = Util.SetTextColor("     +" + align, "b4ff32");
                        }
                        else
                        {
                            //降低
                            base_color = Util.SetTextColor("     " + align, "32c8ff");
                        }
                        Attrlist[i].text = Util.GetAttrNameByID(comparAttr[i].id) + base_color;
                        Attrlist[i].gameObject.SetActive(true);
                    }
                    else //宝石属性不一样 走这个分支 属性id一定不一样
                    {
                        //新加
                        align = count2 - count1;
                        base_color = Util.SetTextColor("     +" + align, "b4ff32");
                        Attrlist[i].text = Util.GetAttrNameByID(comparAttr[i].id) + base_color;
                        Attrlist[i].gameObject.SetActive(true);
                        //降低 其他属性
                        count1 = baseinfo.GetDevAttrValueByID(baseAttr[i].id);
                        base_color = Util.SetTextColor("     -" + count1, "32c8ff");
                        Attrlist[i + 2].text = Util.GetAttrNameByID(baseAttr[i].id) + base_color;
                        Attrlist[i + 2].gameObject.SetActive(true);
                    }
                }
            }
            else if (baseinfo.GetType() == (uint)ItemType.ItemType_HouQin)
            {
                // HouQin items are compared attribute by attribute, the same way as equipment.
                for (int i = 0; i < Attrlist.Length; i++)
                {
                    align = comparinof.GetDevAttrValueByID(comparAttr[i].id) - baseinfo.GetDevAttrValueByID(baseAttr[i].id);
                    if (align >= 0)
                    {
                        //增长的
                        base_color = Util.SetTextColor("     +" + align, "b4ff32");
                    }
                    else
                    {
                        //降低
                        base_color = Util.SetTextColor("     " + align, "32c8ff");
                    }
                    Attrlist[i].text = Util.GetAttrNameByID(comparAttr[i].id) + base_color;
                }
            }
        }
    }

    /// <summary>
    /// 取下
    /// </summary>
    public void UnEquip()
    {
        // The HouQin path unloads the spirit only from the role package, then refreshes both
        // spirit panels for the host, so those SetData arguments must not be null.
        if (baseInfo.GetType() == (uint)ItemType.ItemType_HouQin)
        {
            if(baseInfo.package_type == PackageType.PackageType_Role)
            {
                ISingleton<ItemDataMgr>.Instance().UnLoadSpiritItem(baseInfo, null);
            }
            _setGuardianSpiritTip.SetData(_hostInfo, m_itemRoleTips);
            m_itemRoleTips.ShowItemTips(_hostInfo);
        }
        else if(baseInfo.package_type == PackageType.PackageType_Equip)
        {
            ISingleton<ItemDataMgr>.Instance().ArmyUnEquipItem(baseInfo);
        }
        else if (baseInfo.package_type == PackageType.PackageType_HouQin)
        {
            ISingleton<ItemDataMgr>.Instance().HouQinUnEquipItem(baseInfo);
        }
        // The panel hides in every branch, including when no unequip call matched.
        gameObject.SetActive(false);
    }
}
