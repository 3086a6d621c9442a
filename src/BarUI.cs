/*
 * The bar window holds the Coin and Gold panels. On init it resets the Coin counter period when
 * IsReset reports it as due, then fills both panels. A BarLotteryCallBack message refreshes both
 * panels, while the timed FixedUpdateUI refreshes only Coin.
 */
using UnityEngine;

public class BarUI : FixedTimeUpdateUI
{
    public BarItemUI BarItemCoin;
    public BarItemUI BarItemGold;
    public override void InitUIData()
    {
        base.InitUIData();

        if (IsReset(ISingleton<BarMgr>.Instance().GetLastUpdateTimesTime(BarType.Coin)))
        {
            ISingleton<BarMgr>.Instance().UpdateTimesTime(BarType.Coin);
        }

        BarItemCoin.SetData(BarType.Coin);
        BarItemGold.SetData(BarType.Gold);
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);

        if (msgId == WindowMsgID.BarLotteryCallBack)
        {
            BarItemCoin.SetData(BarType.Coin);
            BarItemGold.SetData(BarType.Gold);
        }
    }

    public override void FixedUpdateUI()
    {
        BarItemCoin.SetData(BarType.Coin);
    }
}
