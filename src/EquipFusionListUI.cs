/*
 * Smelting list built on EquipListUI's pooled cells. It tracks which bag items the player has
 * ticked. On confirm, it removes the ticked items and grants material per quality from the
 * Ronglian table. Cells report toggles through AddSelectNum, which keeps the counter text and the
 * button in step. IsInitFinish tells cells to ignore toggle changes raised while SetListData
 * resets them. SelectAllSameQuality sets cell toggles directly for a whole quality.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EquipFusionListUI : EquipListUI {

    public bool IsInitFinish = false;

    public Text FusionNum;

    public Button FusionButton;

    private uint id;

    private garravex.Factory mSmithy;

    private Quality quality;

    private List<ItemInfo> SelectNum = new List<ItemInfo>();

    private List<uint> fusionNewList;
    
    public override void SetListData(List<object> list)
    {
        // Lowered before the base fills the cells, so toggle resets done by SetItem are ignored by
        // EquipFusionItemUI instead of being counted as deselections.
        IsInitFinish = false;
        SelectNum.Clear();
        base.SetListData(list);

        IsInitFinish = true;
        
        id = Util.GetNewIdByStateCountyLevel() * 1000 + 109;
        mSmithy = DicDataManager.GetInstance().dic_Smithy[id];
        quality = (Quality) Util.GetRandomValue(mSmithy.Num);
        SelectUpdateUI();
    }

    public void SelectUpdateUI()
    {
        
        // The count shows red when nothing is selected and green otherwise; for example, three
        // selections render a green 3.
        string strfext = Util.SetTextColor (SelectNum.Count.ToString(),Quality.Quality_Red);
        if (SelectNum.Count > 0)
        {
            strfext = Util.SetTextColor(SelectNum.Count.ToString(), Quality.Quality_Green);
        }

        FusionNum.text = "点击选择需要熔炼的装备 已选择 " + strfext + " 个";

        // Smelting needs at least one selected item.
        FusionButton.interactable = SelectNum.Count > 0;
    }

    /// <summary>
    /// Same as the base SetItem, except that flag is ignored: every cell is reset to off and made
    /// interactable, so no cell starts selected.
    /// </summary>
    protected override void SetItem(ItemUI item, object id, bool flag)
    {
        mInfo = null;
        if (id.GetType() == typeof(ItemInfo))
        {
            mInfo = (ItemInfo)id;
            mID = mInfo.Id;
        }
        else
        {
            mID = (uint)id;
        }

        // Unknown ids get an empty default cell.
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

                item.GetComponent<Toggle>().isOn = false;

                item.GetComponent<Toggle>().interactable = true;

                item.ShowHighligth(false);
            }
        }
    }

    /// <summary>
    /// True appends the item, and false removes its first occurrence; the label and button refresh
    /// either way.
    /// </summary>
    public void AddSelectNum(ItemInfo item,bool addOrDel)
    {
        if (addOrDel)
        {
            SelectNum.Add(item);
        }
        else
        {
            SelectNum.Remove(item);
        }

        SelectUpdateUI();
    }

    public void OnClickFusionCallBack()
    {
        Util.LogBrarano("点击熔炼");
        // Items are removed according to the cells' live toggle state, while rewards below come
        // from SelectNum. Only active cells are checked, so hidden pool cells left from a longer
        // earlier list are skipped.
        foreach (var item in BagItemPool)
        {
            if (item.gameObject.activeSelf && item.GetComponent<Toggle>().isOn)
            {
                ISingleton<ItemDataMgr>.Instance().RemoveItem(item.GetInfo());
            }
        }

        // Rewards are granted before EquipUI is told; its FinishFusion handler rebuilds the
        // smelting tab through EquipCaseUI.SetData(1), which resets the selection.
        GetItemListByQuality();

        // The message is sent only when the equipment window is the one currently shown.
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.EquipUI)
        {
            UIManager.Instance.SendMsg(WindowID.EquipUI, WindowMsgID.FinishFusion,0);
        }
    }

    //获取相应的材料
    public void GetItemListByQuality()
    {
        // One counter per quality from 1 to 7, indexed by m_qaulity - 1, so quality must stay in
        // that range. For example, two quality-3 items and one quality-5 item give temp[2] = 2 and
        // temp[4] = 1.
        int[] temp = new int[7];
        foreach (var item in SelectNum)
        {
            temp[item.m_qaulity-1]++;
        }

        for (int i = 0;i<temp.Length;i++)
        {
            if (temp[i]>0)
            {
                // Ronglian rows are keyed by quality. MakeItem is an item id and a count separated
                // by GameFenHao, and the count is multiplied by the number of items of that
                // quality; a row giving 5 with temp[i] = 2 grants 10.
                garravex.Ronglian _ronglian = DicDataManager.GetInstance().dic_Ronglian[(uint) (i + 1)];
                uint id = uint.Parse(_ronglian.MakeItem.Split(AppConst.GameFenHao)[0]);
                int num = int.Parse(_ronglian.MakeItem.Split(AppConst.GameFenHao)[1]);
                ISingleton<ItemDataMgr>.Instance().GMGetItem(id, num*temp[i], true);
            }
        }

    }

    /// <summary>
    /// Only active cells are considered; matching cells get both their toggle and their highlight
    /// set to isSelected.
    /// </summary>
    public void SelectAllSameQuality(int quality,bool isSelected)
    {
        foreach (var item in BagItemPool)
        {
            if (item.gameObject.activeSelf)
            {
                if (item.GetInfo().m_qaulity == quality)
                {
                    item.GetComponent<Toggle>().isOn = isSelected;
                    item.ShowHighligth(isSelected);
                }
            }
        }
    }
}
