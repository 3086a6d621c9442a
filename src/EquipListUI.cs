/*
 * Base grid for equipment lists. SetListData stores the entries, and UpdateItemGridList grows a
 * pool of cloned cells to fit them. It fills one cell per entry through the overridable SetItem
 * and hides any surplus cells. Pooled cells are kept rather than destroyed, so later shorter lists
 * reuse them. Entries may be ItemInfo objects or uint ids.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EquipListUI : MonoBehaviour
{
    public GameObject Itemobj;

    public GameObject ItemPanel;

    [HideInInspector]
    public List<object> BagItemList;

    [HideInInspector]
    protected List<ItemUI> BagItemPool = new List<ItemUI>();

    /// <summary>
    /// Scratch fields written by SetItem for the entry being filled; they are meaningful only
    /// during that call.
    /// </summary>
    protected ItemInfo mInfo;

    protected uint mID;

    protected void OnDestroy()
    {
        BagItemPool.Clear();
    }

    public virtual void SetListData(List<object> list)
    {
        // The caller's list is stored by reference, not copied.
        BagItemList = list;
        UpdateItemGridList();
    }

    protected void InstantiateItmeBg(int num)
    {
        int totalnum = Util.Ceiling(num, 5) + 5;
        for (int i = 0; i < totalnum - num; i++)
        {
            BagItemList.Add(0);
        }
    }

    #region 序列化奖励物品列表 ***************************************************************************************START

    protected void UpdateItemGridList()
    {
        // Only the shortfall is cloned. For example, 12 entries with 8 pooled cells clones 4 more;
        // 6 entries with 8 cells clones none and hides the last 2.
        int num = (BagItemList.Count) - (BagItemPool.Count);
        if (num > 0)
        {
            for (int i = 0; i < num; i++)
            {
                GameObject item = Util.AddCloneToTarget(Itemobj, ItemPanel);
                ItemUI itemUi = item.GetComponent<ItemUI>();
                BagItemPool.Add(itemUi);
            }
        }
        for (int i = 0; i < BagItemPool.Count; i++)
        {
            if (i < BagItemList.Count)
            {
                BagItemPool[i].gameObject.SetActive(true);
                // flag is true only for the first entry, so the base SetItem switches that cell on
                // and the list opens with a selection.
                SetItem(BagItemPool[i], BagItemList[i],i==0);
            }
            else
            {
                BagItemPool[i].gameObject.SetActive(false);
            }
        }
    }

    protected virtual void SetItem(ItemUI item, object id,bool flag)
    {
        mInfo = null;
        // Only exact ItemInfo instances take this branch; anything else is unboxed as uint.
        if (id.GetType() == typeof(ItemInfo))
        {
            mInfo = (ItemInfo)id;
            mID = mInfo.Id;
        }
        else
        {
            mID = (uint)id;
        }
        if (!DicDataManager.GetInstance().dic_Item.ContainsKey(mID))
        {
            if (item != null)
            {
                item.SetDefaultValue();
                item.name = "item";
            }
        }
        else
        {
            if (item != null)
            {
                if (mInfo != null)
                {
                    item.SetData(mInfo);
                    item.name = mInfo.GetSortName();
                }
                else
                {
                    item.SetData(mID);
                    item.name = id.ToString();
                }

                // Forcing the toggle off before applying flag means a cell that was already on
                // still changes from off to on, so its value-changed event is raised again.
                item.GetComponent<Toggle>().isOn = false;

                item.GetComponent<Toggle>().isOn = flag;
            }
        }
    }
    #endregion 序列化奖励物品列表 *****************************************************************************************END
}
