/*
 * Lists the fixed shop: Init builds one diamond-priced SellItem per dic_Mall row, using the row
 * key as id and its Price, and gives the list to ShopList. The buttons close this window before
 * opening the recharge window or the random shop window.
 */
using System.Collections.Generic;
using garravex;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商城
/// </summary>
public class MallUI : PropShopUI
{
    private Dictionary<uint, Shop> data;

    public override void Init()
    {
        sellList = GetMallList();
        ShopList.SetListData(sellList);
    }

    private List<SellItem> GetMallList()
    {
        List<SellItem> list = new List<SellItem>();
        data = DicDataManager.GetInstance().dic_Mall;
        foreach (KeyValuePair<uint, Shop> kv in data)
        {
            SellItem item = new SellItem();
            item.id = kv.Key;
            item.price = kv.Value.Price;
            // num is left at its default.
            item.type = MoneyType.MoneyType_Diamond;

            list.Add(item);
        }
        return list;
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

    public void ShowMallMarket()
    {
        Close();
        UIManager.Instance.ShowWindow(WindowID.MallMarketUI, true);
    }
}
