/*
 * Fills a bag grid from ItemDataMgr for one item type and package, sorted by a chosen key. Init or
 * SetBag stores the filter and calls UpdateData, which refetches and sorts the list, pads it with
 * blank ItemInfo entries, binds slots from a reusable pool of BagItemUI objects and then invokes
 * the caller's callback. Equip and Enemy types are paged 50 slots at a time using curPage and
 * maxPageNum. Other types show the whole list on one page with the page controls hidden.
 */
#region

using System;
using System.Collections.Generic;
using CommonComponent;
using garravex;
using UnityEngine;
using UnityEngine.UI;

#endregion

public class BagBase : MonoBehaviour
{
    #region 属性声明

    [HideInInspector]
    public List<ItemInfo> BagItemList = new List<ItemInfo>();

    /// <summary>
    /// One-based page index; UpdateData clamps it to maxPageNum, and the page buttons keep it
    /// within 1..maxPageNum.
    /// </summary>
    [HideInInspector]
    public int curPage = 1;
    [HideInInspector]
    public CompareType mCompareType = new CompareType();

    private uint mSubType;
    private ItemType mType = ItemType.Prop;
    private PackageType mPackageType = new PackageType();

    public Text TotalNum;

    public BagToggleUI[] BagToggleList;

    /// <summary>
    /// Slot widgets reused across refreshes; the pool only grows, and slots beyond the current data
    /// are hidden rather than destroyed.
    /// </summary>
    [HideInInspector]
    private List<BagItemUI> BagItemPool = new List<BagItemUI>();

    public GameObject Itemobj;
    public GameObject ItemPanel;

    public Button LastBtn;
    public Button NextBtn;
    public Text PageText;

    private int bagSize;
    private int maxPageNum = 0;

    /// <summary>
    /// Invoked at the end of every UpdateData; BagUI passes one through SetBag to clear its tips
    /// when the bag is empty.
    /// </summary>
    private Action mUpDateCallBack;
    #endregion

    #region 方法区

    public void Init(ItemType type, PackageType pack, Action callback = null, uint sub = 0, CompareType ctype = CompareType.Quality)
    {
        mType = type;
        mSubType = sub;
        mPackageType = pack;
        mUpDateCallBack = callback;
        mCompareType = ctype;

        // Init keeps curPage as it is, whereas SetBag resets it to 1.
        UpdateData(null, ctype);
        InitTag();
    }

    public void SetBag(ItemType type, PackageType pack, Action callback = null, CompareType ctype = CompareType.Quality)
    {
        mType = type;
        mPackageType = pack;
        mUpDateCallBack = callback;
        mCompareType = ctype;
        curPage = 1;
        UpdateData(null, ctype);
    }



    public void InitTag()
    {
        for (int i = 0; i < BagToggleList.Length; i++)
        {
            BagToggleList[i].GetComponent<Toggle>().isOn = (i == 0);
        }
    }

    public void Awake()
    {
        // Slot cap read from global config; InstantiateItmeBg clamps both the requested count and
        // the padded total to it.
        bagSize = GlobalValueMgr.GetIntValue("Common_Bag_Size");
    }

    private void OnDestroy()
    {
        BagItemList.Clear();
        BagItemPool.Clear();
    }


    public void UpdateData(ItemInfo select = null, CompareType type = CompareType.Quality)
    {
        BagItemList.Clear();
        BagItemList = ISingleton<ItemDataMgr>.Instance().GetItemListByType(mType, mPackageType, mSubType);
        BagItemList = BagSort(BagItemList, type);
        // The total is taken before padding, so blank slots aren't counted.
        TotalNum.text = LanguageMgr.Instance.GetText("COMMON_TOTAL_NUM", BagItemList.Count);

        if (mType == ItemType.Equip || mType == ItemType.Enemy)
        {
            // The page count is the item count divided by 50, rounded up, with a minimum of 1: 0
            // or 50 items give 1 page, 51 give 2, and 120 give 3.
            if (BagItemList.Count % 50 == 0)
            {
                maxPageNum = BagItemList.Count / 50;
                if (maxPageNum <= 0)
                {
                    maxPageNum = 1;
                }
            }
            else
            {
                maxPageNum = BagItemList.Count / 50 + 1;
            }

            if (curPage > maxPageNum)
            {
                curPage = maxPageNum;
            }
            ShowPageBtnAndText();
            // For paged types the padding is computed from 50, not from the list's length.
            InstantiateItmeBg(50);
            UpdateItemGridListForEquip(select, curPage);
            if (mUpDateCallBack != null)
                mUpDateCallBack();
        }
        else
        {
            if (LastBtn != null)
            {
                LastBtn.gameObject.SetActive(false);
            }

            if (NextBtn != null)
            {
                NextBtn.gameObject.SetActive(false);
            }

            if (PageText != null)
            {
                PageText.gameObject.SetActive(false);
            }
            InstantiateItmeBg(BagItemList.Count);
            UpdateItemGridList(select);
            if (mUpDateCallBack != null)
                mUpDateCallBack();
        }
    }

    public void OnClickNextPage()
    {
        if (curPage < maxPageNum)
        {
            ++curPage;
            UpdateItemGridListForEquip(null, curPage);
        }
    }

    public void OnClickLastPage()
    {
        if (curPage > 1)
        {
            --curPage;
            UpdateItemGridListForEquip(null, curPage);
        }
    }

    public int GetItemNum()
    {
        int num = 0;
        // Counts only entries with a positive Id, whereas BagItemList.Count includes every padding
        // entry as well.
        foreach (ItemInfo item in BagItemList)
        {
            if (item.Id > 0)
                num++;
        }

        return num;
    }



    //根据每五个出现一个整数递增  减五
    private void InstantiateItmeBg(int num)
    {

        // At or over the cap, tip 59 is shown and num is clamped to bagSize.
        if (num >= bagSize)
        {
            ISingleton<CommonTip>.Instance().ShowTipsById(59);
            num = bagSize;
        }

        int realNum; //物品格子数量
        if (mType == ItemType.Equip || mType == ItemType.Enemy) //(装备时) 每排5个 显示十排即可
        {
            realNum = Util.Ceiling(num, 5); //最小单位 5 
        }
        else
        {
            realNum = Util.Ceiling(num, 5) + 5;  //最下面一行为空白背景 显示附加一排  最小单位 5 
        }

        // The slot total is capped at bagSize, and count minus num blank ItemInfo entries are
        // appended; a zero or negative difference appends nothing.
        int count = realNum < bagSize ? realNum : bagSize;

        int bagNum = count - num;

        for (int i = 0; i < bagNum; i++)
        {
            ItemInfo item = new ItemInfo();
            BagItemList.Add(item);
        }

    }


    private List<ItemInfo> BagSort(List<ItemInfo> list, CompareType type)
    {
        // List.Sort sorts in place, so the returned list is the same object that was passed in.
        list.Sort((list1, list2) => SortGameItemList(list1, list2, type)); //按品质排序
        return list;
    }


    private int SortGameItemList(ItemInfo list1, ItemInfo list2, CompareType type)
    {
        int tem = 0;
        switch (type)
        {
            case CompareType.Quality:
                // The operands are reversed (list2 first), so each key sorts descending, with the
                // highest quality or level first.
                tem = list2.m_qaulity.CompareTo(list1.m_qaulity);
                break;
            case CompareType.Level:
                tem = list2.level.CompareTo(list1.level);
                break;
            case CompareType.Commander:
                tem = list2.GetDevAttrValueByID(2101).CompareTo((list1.GetDevAttrValueByID(2101)));
                break;
            case CompareType.Force:
                tem = list2.GetDevAttrValueByID(2102).CompareTo((list1.GetDevAttrValueByID(2102)));
                break;
            case CompareType.Intelligence:
                tem = list2.GetDevAttrValueByID(2103).CompareTo((list1.GetDevAttrValueByID(2103)));
                break;
            case CompareType.Speed:
                tem = list2.GetDevAttrValueByID(2104).CompareTo((list1.GetDevAttrValueByID(2104)));
                break;
            default:
                break;
        }

        // Ties, and any CompareType without a case, fall back to ascending Id.
        if (tem == 0)
        {
            tem = list1.Id.CompareTo(list2.Id);
        }

        return tem;
    }

    private int GetIndexByInfo(ItemInfo info)
    {
        // Matches by reference, not by Id; when nothing matches it returns 0, so a missing
        // selection falls to the first entry.
        for (int i = 0; i < BagItemList.Count; i++)
        {
            if (info == BagItemList[i])
            {
                return i;
            }
        }

        return 0;
    }

    #region 更新背包物品列表

    /// <summary>
    /// 更新背包信息
    /// </summary>
    private void UpdateItemGridList(ItemInfo select)
    {
        // The pool grows to the list length, and existing slots are reused.
        int count = BagItemList.Count - BagItemPool.Count;

        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                GameObject itemObj = Util.AddCloneToTarget(Itemobj, ItemPanel);
                BagItemUI newItem = itemObj.GetComponent<BagItemUI>();
                BagItemPool.Add(newItem);
            }
        }

        for (int i = 0; i < BagItemPool.Count; i++)
        {
            if (i < BagItemList.Count)
            {
                BagItemPool[i].gameObject.SetActive(true);
                if (select == null)
                {
                    SetItem(BagItemPool[i], BagItemList[i], i == 0);  //首次进入显示第一个(i)
                }
                else
                {
                    SetItem(BagItemPool[i], BagItemList[i], i == GetIndexByInfo(select));
                }
            }
            else
            {
                BagItemPool[i].gameObject.SetActive(false);
            }

        }
    }

    private void UpdateItemGridListForEquip(ItemInfo select, int pageNum)
    {
        curPage = pageNum;
        if (PageText != null)
        {
            PageText.text = curPage + "/" + maxPageNum;
        }
        int num;
        // Slots to show on this page: every entry when there is one page, 50 on earlier pages, and
        // the remainder on the last page, with 0 meaning a full 50. Example: 120 entries over 3
        // pages show 50, then 50, then 120 % 50 = 20.
        if (maxPageNum == 1)
        {
            num = BagItemList.Count;
        }
        else
        {
            if (curPage == maxPageNum)
            {
                num = BagItemList.Count % 50;
                if (num == 0)
                {
                    num = 50;
                }
            }
            else
            {
                num = 50;
            }
        }


        // The pool is kept at 50 or more slots so any page can be shown.
        int count = 50 - BagItemPool.Count;

        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                GameObject itemObj = Util.AddCloneToTarget(Itemobj, ItemPanel);
                BagItemUI newItem = itemObj.GetComponent<BagItemUI>();
                BagItemPool.Add(newItem);
            }
        }

        for (int i = 0; i < BagItemPool.Count; i++)
        {
            if (i < num)
            {
                BagItemPool[i].gameObject.SetActive(true);
                if (select == null)
                {
                    // Slot i on page p shows entry i + 50 * (p - 1); for example, slot 3 on page 2
                    // shows entry 53.
                    SetItem(BagItemPool[i], BagItemList[i + 50 * (pageNum - 1)], i == 0);  //首次进入显示第一个(i)
                }
                else
                {
                    SetItem(BagItemPool[i], BagItemList[i + 50 * (pageNum - 1)], i + 50 * (pageNum - 1) == GetIndexByInfo(select));
                }
            }
            else
            {
                BagItemPool[i].gameObject.SetActive(false);
            }
        }
        ShowPageBtnAndText();
    }

    private void ShowPageBtnAndText()
    {
        if (LastBtn != null)
        {
            // Page controls show only when there is more than one page and the list is non-empty;
            // Last is hidden on page 1 and Next on the last page.
            LastBtn.gameObject.SetActive(maxPageNum != 1 && curPage != 1 && BagItemList.Count > 0);
        }

        if (NextBtn != null)
        {
            NextBtn.gameObject.SetActive(maxPageNum != 1 && curPage != maxPageNum && BagItemList.Count > 0);
        }

        if (PageText != null)
        {
            PageText.gameObject.SetActive(maxPageNum != 1 && BagItemList.Count > 0);
        }
    }

    private void SetItem(BagItemUI item, ItemInfo info, bool flag)
    {
        // Entries whose Id has no dic_Item record are drawn as empty default slots.
        if (!DicDataManager.GetInstance().dic_Item.ContainsKey(info.Id))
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
                item.SetData(info);
                item.name = info.GetSortName();
                // Forcing the toggle off first means a true flag always switches it off and then
                // on, so its change handler runs even when the slot was already selected.
                item.GetComponent<Toggle>().isOn = false;
                item.GetComponent<Toggle>().isOn = flag;
            }
        }
    }
    #endregion

    #endregion
}
