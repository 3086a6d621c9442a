/*
 * Runs the diamond-priced random shop window. On opening, it restocks through MallMgr when the
 * base class's IsReset judges the saved LastUpdateTime stale; otherwise it reloads the saved
 * stock. Either way it hands the list to MarketListUI and selects the first entry. Toggling an
 * item shows its tip panel and buy panel, a buy confirmation removes the item and redraws, and
 * paying price diamonds forces an early restock.
 */
using System;
using System.Collections.Generic;
using garravex;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 杂货铺
/// </summary>
public class MallMarketUI : FixedTimeUpdateUI
{
   public MarketListUI ShopList;
   public ShowMoneyUI showMoney;
   public GameObject[] TipsList;

    public Text PriceText;

   protected List<SellItem> sellList;

   private List<SellItem> list;

   private SellItem selectItem;

   /// <summary>
   /// This is the diamond cost of a manual restock, and PriceText also shows it.
   /// </summary>
   private int price = 20;

   public override void InitUIData()
   {
       base.InitUIData();
       Init();

       // With an empty list, every tip panel is hidden.
       if (ShopList.BagItemList != null && ShopList.BagItemList.Count > 0)
       {
           ShowTipsByInfo(ShopList.BagItemList[0]);
       }
       else
       {
           ShowTipsByInfo(null);
       }
   }


    public void Init()
    {
        PriceText.text = price.ToString();
        int time = MallMgr.Instance().LastUpdateTime;
        if (IsReset(time))
        {
            FixedUpdateUI();
        }
        else
        {
            UpdateItem();
        }
    }

    public override void FixedUpdateUI()
    {
        // ResetMall regenerates and saves the stock before UpdateItem reads it back.
        MallMgr.Instance().ResetMall();
        UpdateItem();
    }

    public void UpdateItem()
    {
        // list is the same List object that MallMgr holds, so it reflects deletions made there.
        list = MallMgr.Instance().GetMalllist();

        ShopList.SetListData(list);

       UpdateMonoy();

         if (ShopList.BagItemList == null || ShopList.BagItemList.Count == 0)
        {
            ShowTipsByInfo(null);
        }
    }

   public override void OnMsg(WindowMsgID msgId, object param)
   {
       base.OnMsg(msgId, param);
       switch (msgId)
       {
           case WindowMsgID.ChageBagItemToggle:
               // An id that is not in the current list gives null, which hides every tip panel.
               ShowTipsByInfo(GetSellItemByID((uint)param));
               break;
           case WindowMsgID.BuyItemCallBack:
               // The stock is shrunk and saved first, so UpdateItem redraws without the bought
               // item.
               MallMgr.Instance().DeleteMallItemByID((uint)param);
               UpdateItem();
               break;
           default:
               break;
       }
   }

    private SellItem GetSellItemByID(uint id)
    {
        foreach (SellItem item in list)
        {
            if (item.id == id)
            {
                return item;
            }
        }
        return null;
    }

    public void ShowTipsByInfo(SellItem sell)
    {
        for (int i = 0; i < TipsList.Length; i++)
        {
            if (sell == null)
            {
                TipsList[i].SetActive(false);
                continue;
            }
            else
            {
                Item item = DicDataManager.GetInstance().dic_Item[sell.id];
                // n picks the tip panel from the item Type: Type 2 gives n = 1, so only
                // TipsList[1] is shown. n is unsigned, so Type 0 wraps to uint.MaxValue and
                // matches no panel. A list with a single panel always uses panel 0.
                uint n = item.Type - 1;
                if (TipsList.Length == 1)
                {
                    n = 0;
                }
                TipsList[i].SetActive(n == i);
                if (n == i)
                {
                    ItemOpTips ItemTips = TipsList[n].GetComponent<ItemOpTips>();
                    ItemTips.ShowItemTips(sell.id);

                    // selectItem comes from the shop list rather than from the sell argument, and
                    // its price, currency and count fill the buy panel.
                    selectItem = ShopList.GetSellItemByID(sell.id);
                    ItemTips.ShowBuyPanel(ShowType.Right, selectItem.price, selectItem.type, selectItem.num, false);

                    UpdateMonoy();
                }
            }
        }
    }

    private void UpdateMonoy()
    {
        if (showMoney != null)
        {
            showMoney.SetData(ShowType.Right, GameDataMgr.Instance().GetMoneyByType(MoneyType.MoneyType_Diamond), MoneyType.MoneyType_Diamond);
        }
    }
    
    /// <summary>
    /// 进入充值界面
    /// </summary>
    public void OnClickRechargeButton()
    {
        Util.LogBrarano("进入充值界面");
        Close();
        UIManager.Instance.ShowWindow(WindowID.RechargeUI, true);
    }

    public void OnResetTreasureShop()
    {
        if (GameDataMgr.Instance().Gold >= price)
        {
            // FixedUpdateUI is passed to AddMoneyByType as the callback instead of being called
            // here.
            GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Diamond, -price, FixedUpdateUI, false);
        }
        else
        {
           CommonTip.Instance().ShowGoldNotEnough(WindowID.MallMarketUI);
        }
    }

    /// <summary>
    /// 返回商城界面
    /// </summary>
    public void ShowMall()
    {
        Close();
        UIManager.Instance.ShowWindow(WindowID.MallUI, true);
    }
}
