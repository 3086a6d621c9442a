/*
 * Shows today's hero pool for one bar type, taking the list from BarMgr or CopyCatMgr depending on
 * fromWindowID. OnMsg sets the source and type, then rerolls through FixedUpdateUI when IsReset
 * reports the stored pool time as due, and otherwise only redraws. A manual refresh charges
 * diamonds and runs FixedUpdateUI as the deduction's callback.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class BarPoolUI : FixedTimeUpdateUI
{
    private BarType mType = BarType.Coin;

    public Text TitleName;
    public Text PriceText;
    public ItemUI[] ItemList;

    int price;

    List<uint> list;

    WindowID fromWindowID = WindowID.BarUI;

    public void SetData(BarType type)
    {
        mType = type;

        // The refresh price and title depend only on the type: 100 for Gold and 20 otherwise, in
        // either source window.
        if (fromWindowID == WindowID.BarUI)
        {

            if (mType == BarType.Gold)
            {
                price = 100;
                TitleName.text = "今日钻石武将池";
            }
            else
            {
                price = 20;
                TitleName.text = "今日黄金武将池";
            }

            list = ISingleton<BarMgr>.Instance().GetList(type);
        }
        else if (fromWindowID == WindowID.CopycatUI)
        {
            if (mType == BarType.Gold)
            {
                price = 100;
                TitleName.text = "今日SSSSR怪物池";
            }
            else
            {
                price = 20;
                TitleName.text = "今日SSSR怪物池";
            }

            list = ISingleton<CopyCatMgr>.Instance().GetList(type);
        }

        PriceText.text = price.ToString();

        // ItemList must have at least list.Count slots; slots past the list keep their previous
        // data.
        for (int i = 0; i < list.Count; i++)
        {
            ItemList[i].SetData(list[i]);
        }
    }

    public override void InitUIData()
    {
        base.InitUIData();
    }

    //更新Item
    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);

        if (msgId == WindowMsgID.EnterBarPool)
        {
            fromWindowID = WindowID.BarUI;
            mType = (BarType)param;
            // The source must be set before FixedUpdateUI, which rerolls through the manager that
            // fromWindowID selects.
            if (IsReset(ISingleton<BarMgr>.Instance().GetPoolLastUpdate(mType)))
            {
                FixedUpdateUI();
            }
            else
            {
                SetData(mType);
            }
        }
        else if (msgId == WindowMsgID.CopyCatPool)
        {
            fromWindowID = WindowID.CopycatUI;
            mType = (BarType)param;
            if (IsReset(ISingleton<CopyCatMgr>.Instance().GetPoolLastUpdate(mType)))
            {
                FixedUpdateUI();
            }
            else
            {
                SetData(mType);
            }
        }

    }

    public override void FixedUpdateUI()
    {
        if (fromWindowID == WindowID.BarUI)
        {
            ISingleton<BarMgr>.Instance().SetList(mType);
        }
        else if (fromWindowID == WindowID.CopycatUI)
        {
            ISingleton<CopyCatMgr>.Instance().SetList(mType);
        }
        
        SetData(mType);
    }

    public void OnClickUpdatePool()
    {
        // The pool rerolls only inside the deduction's callback, not at the moment of the click.
        if (ISingleton<GameDataMgr>.Instance().Gold >= price)
        {
            ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Diamond, -price, FixedUpdateUI);
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowGoldNotEnough(fromWindowID);
        }
    }
}
