/*
 * Shows the Dak entry for the current state/county level. It displays the sold item, opens a coin
 * buy panel for its price, and fills the previous and next entries from DakMgr.
 */
using UnityEngine;
using UnityEngine.UI;

public class DakUI : UIWndBase
{
    public ItemUI Zuoqi;

    public ItemEquipTips EquipTips;

    public DakItem LastDak;

    public DakItem NextDak;
    //地图信息
    private uint FuBenID;

    private uint DakID;

    private garravex.Dak mDak;

    public override void InitUIData()
    {
        base.InitUIData();
        
        FuBenID = Util.GetNewIdByStateCountyLevel();

        // The Dak key is the level id times 1000 plus 117; for example, FuBenID 3 gives key 3117.
        DakID = FuBenID * 1000 + 117;

        mDak = DicDataManager.GetInstance().dic_Dak[DakID];

        Zuoqi.SetData(mDak.Sell);

        EquipTips.ShowItemTips(mDak.Sell);

        EquipTips.ShowBuyPanel(ShowType.Right,mDak.SellNum,MoneyType.MoneyType_Coin,1,true);

        LastDak.SetData(ISingleton<DakMgr>.Instance().GetLastDak(FuBenID), false);

        NextDak.SetData(ISingleton<DakMgr>.Instance().GetNextDak(FuBenID), true);
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
    }

}
