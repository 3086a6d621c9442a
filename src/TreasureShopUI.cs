/*
 * Treasure shop window built on the daily timer base. On open it derives this shop's id and
 * regenerates the items if a refresh point passed since the stored refresh time; otherwise it
 * shows the stored items. It then shows details of the first item. The base countdown calls
 * FixedUpdateUI at the refresh hour, and a paid reset calls it after the deduction, so both
 * regenerate and redraw. Selection messages carry the TreasureItem, and purchase messages carry
 * its id, which is removed before the list is rebuilt.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using garravex;

public class TreasureShopUI : FixedTimeUpdateUI
{
    public TreasreListUI ShopList;

    public ShowMoneyUI showMoney;

    public GameObject[] TipsList;
  
    public Button ResetButton;

    public Text PriceText;

    uint shopID;

    List<TreasureItem> treasureList;

    //洗牌消耗的金币
    int price= 20;

    public override void InitUIData()
    {
        base.InitUIData();
        Init();

        if(ShopList.BagItemList != null && ShopList.BagItemList.Count>0)
        {
            ShowTipsByInfo(ShopList.BagItemList[0]);
        }
        else
        {
            ShowTipsByInfo(null);
        }

        // Checked only on opening; later balance changes do not update the button.
        ResetButton.interactable = ISingleton<GameDataMgr>.Instance().Gold >= price;
    }
    public override void FixedUpdateUI()
    {
        ISingleton < TreasureShopMgr>.Instance().ResetShopByID(shopID);
        UpdateTreasureItem();
    }
    public void UpdateTreasureItem()
    {
        treasureList = ISingleton<TreasureShopMgr>.Instance().GetItemlistByID(shopID);
        ShopList.SetListData(treasureList);
        UpdateMonoy();

        if (ShopList.BagItemList == null || ShopList.BagItemList.Count == 0)
        {
            ShowTipsByInfo(null);
        }
    }
    public void Init()
    {
       

        // The shop id below appends 55 to the market id, e.g. market 1203 gives 120355.
        PriceText.text = price.ToString();

        //先获取市集ID，再获取珍宝阁ID
        shopID = Util.GetNewIdByStateCountyLevel()*100+55;

        // This call also creates the shop entry in the manager, so later resets and deletions find
        // it; a new shop reports 0.
        int lastUpdateTime = ISingleton<TreasureShopMgr>.Instance().GetShopLastUpdateTimeByID(shopID);

        if (IsReset(lastUpdateTime))
            FixedUpdateUI();
        else
            UpdateTreasureItem();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.ChageBagItemToggle)
        {
            // param is the TreasureItem sent by the selected cell.
            ShowTipsByInfo((TreasureItem)param);
        }
        else if(msgId == WindowMsgID.BuyItemCallBack)//购买的回调，从背包转换过去的。
        {
            // param is the bought item's slot id, sent by the tips panel.
            ISingleton<TreasureShopMgr>.Instance().DeleteShopItemByID(shopID, (uint)param);
            UpdateTreasureItem();
        }
    }
	/// <summary>
    /// 显示提示信息
    /// </summary>
    public void ShowTipsByInfo(TreasureItem item)
    {
        if (item == null)
        {
            TipsList[0].SetActive(false);
            return;
        }
        else
        {
            TipsList[0].SetActive(true);
            TreasureTips Tips = TipsList[0].GetComponent<TreasureTips>();
            Tips.SetData(item);
            UpdateMonoy();
        }     
    }
    void UpdateMonoy()
    {
        // Always shows the coin balance, the currency treasure items are bought with.
        showMoney.SetData(ShowType.Right, ISingleton<GameDataMgr>.Instance().Coin, MoneyType.MoneyType_Coin);
    }
	//普通重置金币
    public void OnResetTreasureShop()
    {
        if (ISingleton<GameDataMgr>.Instance().Gold >= price)
            ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Diamond, -price, FixedUpdateUI);
        else
        {
            ISingleton<CommonTip>.Instance().ShowGoldNotEnough(WindowID.TreasureShopUI);
        }
    }
}
