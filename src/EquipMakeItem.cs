/*
 * One slot of the make window. It shows either the item to be made, with its name in its quality
 * colour, or a required material with an owned/needed count coloured green or red. For equipment
 * materials it counts matching bag equipment and keeps the lowest-quality copy; for other items it
 * reads the stack count. EquipMakeUI sums CanMakeValue over the slots to enable its button and
 * calls GetEquipInfo to choose which copies to consume.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EquipMakeItem : MonoBehaviour
{
    public ItemUI Eitem;

    public Text Name;

    public Text Num;

    private int haveNum;

    private int needNum;

    private garravex.Item item;

    private ItemInfo info;

    private bool isEquip = false;

    public void SetData(uint id,int num,bool newItem)
    {
        // Reset on each call, so a slot reused for a non-equipment material returns null from
        // GetEquipInfo.
        isEquip = false;
        Eitem.SetData(id);

        needNum = num;

        item = DicDataManager.GetInstance().dic_Item[id];

        // For the item being made, only the name is shown; the count text and counters are left
        // untouched.
        if (newItem)
        {
            Name.text = item.Name;

            Name.text = Util.SetTextColor(Name.text,(Quality) item.Quality);
        }
        else
        {
            // Type 3 takes the equipment path: each copy is a separate bag entry, so the owned
            // amount is the number of entries.
            if (item.Type == 3)
            {
                isEquip = true;
                haveNum = ISingleton<ItemDataMgr>.Instance().GetItemListByIDForEquip(id).Count;
                info = GetWorstEqiup(id);
            }
            else
            {
                info = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(id);
                if (info != null)
                {
                    haveNum = info.num;
                }
                else
                {
                    haveNum = 0;
                }
            }
            // For example, owning 2 of 3 needed shows "2/3" in red; owning 3 or more turns it
            // green.
            Num.text = haveNum +"/" + num;
            
            if (IsCanMake())
            {
                Num.text = Util.SetTextColor(Num.text, Quality.Quality_Green);
            }
            else
            {
                Num.text = Util.SetTextColor(Num.text, Quality.Quality_Red);
            }
        }
    }

    public List<ItemInfo> GetEquipInfo()
    {
        if (isEquip)
        {
            // Re-queries the bag by the kept copy's Id and sorts lowest quality first, so
            // EquipMakeUI removes the worst copies.
            return GetWorstEqiupList(info.Id);
        }

        return null;
    }

    public bool IsCanMake()
    {
        return haveNum >= needNum;
    }

    /// <summary>
    /// Returns 1 or 0 so that callers can sum the ready slots.
    /// </summary>
    public int CanMakeValue()
    {
        if (IsCanMake())
        {
            return 1;
        }
        return 0;
    }
    
    //获取某物品最差的一件装备  
    private ItemInfo GetWorstEqiup(uint id)
    {
        List<ItemInfo> tem = ISingleton<ItemDataMgr>.Instance().GetItemListByIDForEquip(id);
        
        if (tem.Count > 0)
        {
            tem = BagSort(tem);
            return tem[0];
        }

        return null;
    }

    private List<ItemInfo> GetWorstEqiupList(uint id)
    {
        List<ItemInfo> tem = ISingleton<ItemDataMgr>.Instance().GetItemListByIDForEquip(id);

        if (tem.Count > 0)
        {
            tem = BagSort(tem);
        }

        return tem;
    }
    //适用Icon背包的排序方法
    private List<ItemInfo> BagSort(List<ItemInfo> list)
    {
        // Sorts in place, ascending by m_qaulity, so index 0 is the lowest quality. List.Sort is
        // not stable, so copies of equal quality can come in any order.
        list.Sort((list1, list2) => SortGameItemList(list1, list2));
        return list;
    }

    private int SortGameItemList(ItemInfo list1, ItemInfo list2)
    {
        return list1.m_qaulity.CompareTo(list2.m_qaulity);
    }
}
