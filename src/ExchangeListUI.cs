/*
 * Builds the list of exchange offers. ExchangeListUI fills each cell from an ExchangeData entry,
 * and ExchangeItemUI sends that entry's Flag to the exchange window when its toggle turns on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using garravex;

/// <summary>
/// 单个item列表
/// </summary>
public class ExchangeItemUI : ItemUI
{
    private uint mFlag;

    public void SetFlag(uint flag)
    {
        mFlag = flag;
    }

    public override void OnValueChanged()
    {
        // Turning the toggle off sends nothing; only switching it on selects the row.
        if (GetComponent<Toggle>().isOn)
        {
            ShowHighligth(true);
            UIManager.Instance.SendMsg(WindowID.ExchangeUI, WindowMsgID.ChageBagItemToggle, mFlag);
        }
    }
}

public class ExchangeListUI : EquipListUI
{
    ExchangeData exchange;

    private ExchangeItemUI eItemUI;
    public override void SetListData(List<object> list)
    {
        BagItemList = list;
        UpdateItemGridList();
    }

    /// <summary>
    /// Handles only ExchangeData entries; any other id leaves the cell unchanged.
    /// </summary>
    protected override void SetItem(ItemUI item, object id, bool flag)
    {
        // 兑换物品需要重写
        if (id.GetType() == typeof(ExchangeData))
        {
            exchange = (ExchangeData)id;
            eItemUI = (ExchangeItemUI)item;
            mID = exchange.exchange_id;
            eItemUI.SetData(mID);
            eItemUI.SetCount(DicDataManager.GetInstance().dic_RandomItem[exchange.exchange_id].MarketNum);
            eItemUI.name = mID.ToString();
            // Setting false first means a cell that was already on still goes from off to on when
            // flag is true.
            eItemUI.GetComponent<Toggle>().isOn = false;
            eItemUI.GetComponent<Toggle>().isOn = flag;
            eItemUI.SetFlag(exchange.Flag);
        }
    }
}
