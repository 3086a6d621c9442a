/*
 * Window for a fixed-price item shop. Init fetches the current shop list, binds it to the list
 * control and restores daily sale quotas when the last sale was on another day. A selection
 * arrives as a message carrying the item id. That id picks a tips panel by the item's type, which
 * shows the item, its buy panel and the player's balance in that item's currency.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using garravex;

public class PropShopUI : UIWndBase 
{
    public ShopListUI ShopList;

    public ShowMoneyUI showMoney;

    public GameObject[] TipsList;

    protected List<SellItem> sellList;

    SellItem selectItem;
    public override void InitUIData()
    {
        base.InitUIData();

        Init();

        if(ShopList.BagItemList.Count >0)
            ShowTipsByInfo(ShopList.BagItemList[0].id);
    }
    //初期化商品信息
    public virtual void Init()
    {
        sellList = Util.GetCurShopList();
        ShopList.SetListData(sellList);
        //判断是否重置商品的出售数量
        DateTime curTime = TimeSynchMgr.GetInstance().GetCurTime();
        DateTime lastGetTime = ISingleton < PropShopMgr>.Instance().LastGetTreasureMapTime;

        // Before any sale LastGetTreasureMapTime is the default DateTime.MinValue, whose date
        // never matches today, so the first opening also resets.
        if (lastGetTime.Date != curTime.Date)
        {
            ISingleton<PropShopMgr>.Instance().ResetCanGetNumToday();
        }
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if(msgId == WindowMsgID.ChageBagItemToggle)
        {
            ShowTipsByInfo((uint)param);
        }
        else if (msgId == WindowMsgID.BuyItemCallBack)//购买的回调，从背包转换过去的。
        {
            // Only refreshes the balance; the list is left as it is.
            UpdateMonoy();
        }
    }
    /// <summary>
    /// 显示提示信息
    /// </summary>
    public void ShowTipsByInfo(uint id)
    {
        for (int i = 0; i < TipsList.Length; i++)
        {
            // Id 0 means no selection and hides every panel.
            if (id == 0)
            {
                TipsList[i].SetActive(false);
            }
            else
            {
                garravex.Item itemInfo = DicDataManager.GetInstance().dic_Item[id];
                // The item type picks the panel, e.g. type 3 shows TipsList[2]; with a single
                // panel every type uses index 0.
                uint quality = itemInfo.Type - 1;
                if (TipsList.Length == 1)
                    quality = 0;
                TipsList[i].SetActive(quality == i);
                if (quality == i)
                {
                    ItemOpTips Tips = TipsList[quality].GetComponent<ItemOpTips>();
                    Tips.ShowItemTips(id);
                    selectItem = ShopList.GetSellItemByID(id);
                    Tips.ShowBuyPanel(ShowType.Right, selectItem.price, selectItem.type,1,true);

                    UpdateMonoy();
                }
            }
        }
    }
    void UpdateMonoy()
    {
        // Reads selectItem, so a selection through ShowTipsByInfo has to happen first.
        if (showMoney != null)
            showMoney.SetData(ShowType.Right, ISingleton<GameDataMgr>.Instance().GetMoneyByType(selectItem.type), selectItem.type);
    }
}
