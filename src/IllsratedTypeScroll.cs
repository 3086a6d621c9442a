/*
 * Fills each cell of a looping illustrated-item list, with the mode chosen by the item type passed
 * to SetData. In recipe mode a cell is shown only when RefiningDemonMgr reports the recipe as
 * learned. Otherwise a cell is shown only when its item ID is in IllstratedDataMgr's unlocked
 * list. Unknown entries get the "icon_weizhi" placeholder and no click handler. Clicks open tips
 * through TipsManager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using garravex;

/// <summary>
/// 图鉴物品循环拉滚动
/// </summary>
public class IllsratedTypeScroll : CommonComponent.UILoopScroll
{
    //图鉴数据
    private List<uint> mIllstrated;
    private ItemUI item;
    private Item itemData;
    private ItemType CurSelectType;//当前选择的类型

    public void SetData(ItemType type)
    {
        CurSelectType = type;
    }

    protected override void SetItem(GameObject gobj, object data)
    {
        //判断数据是否获得
        if (mIllstrated == null)
        {
            // Fetched on the first SetItem and kept. GetList returns the manager's own list
            // object, so later additions to that same list are seen here.
            mIllstrated = ISingleton<IllstratedDataMgr>.Instance().GetList();
        }
        item = gobj.GetComponent<ItemUI>();
        itemData = (Item)data;
        // A GameObject can be filled again for another entry, so the previous click handler is
        // cleared before anything else is set.
        item.OnClickCallBack = null;
        item.SetDefaultValue2();
        uint itemID = itemData.ID;
        if (CurSelectType == ItemType.Formula)
        {
            if (ISingleton<RefiningDemonMgr>.Instance().GetFormulaBySuccessID(itemID))//是否已学
            {
                item.OnClickCallBack = OnClickCallBack_PeiFang;
                item.SetData(new ItemInfo(itemData, 1));
                item.Level.SetActive(false);
                item.StoneUI.gameObject.SetActive(false);
                item.name = itemID.ToString();
            }
            else
            {
                item.SetDefaultValue();
                item.name = "item";
                item.SetIcon("icon_weizhi");
            }
        }
        else
        {
            if (mIllstrated.Contains(itemID))
            {
                ItemInfo itemInfo = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(itemID);
                // For type 4, a held item is shown with its real ItemInfo and is clickable. If it
                // is not held, the ID plus 20000 is shown instead, with no click handler.
                if (itemData.Type == 4)  //隐藏英雄
                {
                    if (itemInfo != null)
                    {
                        item.OnClickCallBack = OnClickCallBack;
                        item.SetData(itemInfo);
                    }
                    else
                    {
                        item.SetData((itemID + 20000));
                    }
                }
                else
                {
                    item.SetData(itemID);
                }
                item.name = itemID.ToString();
            }
            else
            {
                item.SetDefaultValue();
                item.name = "item";
                item.SetIcon("icon_weizhi");
            }
        }
    }

    private void OnClickCallBack_PeiFang(object obj)//配方Item onclick回调
    {
        ItemInfo iteminfo = (ItemInfo)obj;
        // Slot 0 holds the recipe result ID, and slots 1–4 hold the two required yao and item IDs
        // from the Lianyaohu entry with that SuccessID. If several entries match, the last one
        // enumerated wins. If none match, slots 1–4 stay 0.
        uint[] array = new uint[5];
        array[0] = iteminfo.Id;
        foreach (KeyValuePair<uint, Lianyaohu> kv in DicDataManager.GetInstance().dic_Lianyaohu)
        {
            if (kv.Value.SuccessID == iteminfo.Id)
            {
                array[1] = kv.Value.NeedYao1ID;
                array[2] = kv.Value.NeedItem1ID;
                array[3] = kv.Value.NeedYao2ID;
                array[4] = kv.Value.NeedItem2ID;
            }
        }
        TipsManager.GetInstance().LoadGetFormulaTips(array);
    }

    private void OnClickCallBack(object info)
    {
        TipsManager.GetInstance().LoadRoleDevTips((ItemInfo)info);
    }

}
