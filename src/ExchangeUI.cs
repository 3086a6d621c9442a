/*
 * Runs the market exchange window. On open it derives the shop id, names the window after the
 * region, loads that shop's ExchangeData entries into the list control and shows details for the
 * first entry. Selection and purchase arrive as window messages: a purchase deletes the entry from
 * ExchangeMgr and rebuilds the list. A paid reset reshuffles the shop inside the currency callback
 * and then rebuilds.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using garravex;
using DG.Tweening;

public class ExchangeUI : UIWndBase
{
    public ExchangeListUI ShopList;
    
    public ExchangeItemTips changeTips;

    public Button ResetButton;

    public Text TitleName;

    uint shopID;

    List<ExchangeData> list;

    //洗牌消耗的金币
    int price= 20;

    List<object> exchangeList = new List<object>();

    public override void InitUIData()
    {
        base.InitUIData();

        shopID = Util.GetNewIdByStateCountyLevel();

        // Dividing the shop id by 100 drops its last two digits to get the region key, e.g. 1203
        // gives 12; the region name then gets the market suffix.
        TitleName.text = DicDataManager.GetInstance().dic_ZhouID[(int)shopID / 100].Name + "市集";
        UpdateExchangeItem();

        if(ShopList.BagItemList !=null && ShopList.BagItemList.Count>0)
        {
            ShowTipsByInfo((ExchangeData)ShopList.BagItemList[0]);
        }
        else
        {
            ShowTipsByInfo(null);
        }
    }

    public void UpdateExchangeItem()
    {
        list = ISingleton<ExchangeMgr>.Instance().GetItemlistByID(shopID);
        // Entries are copied into a reused object list because the list control takes object
        // items; clearing first keeps entries from an earlier load out.
        exchangeList.Clear();
        foreach (ExchangeData data in list)
        {
            exchangeList.Add(data);
        }
        ShopList.SetListData(exchangeList);

        if (ShopList.BagItemList == null || ShopList.BagItemList.Count == 0)
        {
            ShowTipsByInfo(null);
        }
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.BuyItemCallBack)//购买的回调，从背包转换过去的。
        {
            ISingleton<ExchangeMgr>.Instance().DeleteShopItemByID((uint)param);
            UpdateExchangeItem();
        }
        else if (msgId == WindowMsgID.ChageBagItemToggle)
        {
            // param is an entry's Flag; an unknown flag yields null, which hides the tips panel.
            ShowTipsByInfo(GetDataByID((uint)param));
        }
    }
    ExchangeData GetDataByID(uint flag)
    {
        // Loads the list lazily in case a selection message arrives before UpdateExchangeItem has
        // run.
        if (list == null)
            list = ISingleton<ExchangeMgr>.Instance().GetItemlistByID(shopID);

        foreach (ExchangeData item in list)
        {
            if (item.Flag == flag)
            {
                return item;
            }
        }
        return null;
    }
    public void ShowTipsByInfo(ExchangeData item)
    {
        if(item == null)
        {
            changeTips.gameObject.SetActive(false);
             return;
        }
        else
        {
            changeTips.gameObject.SetActive(true);
            changeTips.SetData(item);
        }
    }

    public void OnResetShop()
    {
        if (ISingleton<GameDataMgr>.Instance().Gold >= price)
            ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Diamond, -price, CostGoldCallBack);
        else
        {
            ISingleton<CommonTip>.Instance().ShowGoldNotEnough(WindowID.ExchangeUI);
        }
    }

    void CostGoldCallBack()
    {
        // Runs only as the callback of the deduction, so the reshuffle happens after payment, then
        // the list is rebuilt from the new entries.
        ISingleton<ExchangeMgr>.Instance().ResetShopByID();
        UpdateExchangeItem();
    }
}
