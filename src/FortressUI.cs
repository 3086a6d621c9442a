/*
 * Shows the fortress dungeon panel: on open it makes sure FuBenMgr has a record for the current
 * fortress ID, resets it when FuBenMgr reports it cannot be reset, and displays the remaining
 * chests and bosses. A diamond payment resets the dungeon through FixedUpdateUI, and EnterFuBen
 * leaves for the dungeon map.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class FortressUI : FixedTimeUpdateUI
{
    public Text Titile;
    public Text Infomation;
    public Text BoxNum;
    public Text BossNum;
    public Text PriceText;
    uint FubenID;
    FuBenData mFubenData;
    int price = 50; //重置副本需求的钻石数量

    public override void InitUIData()
    {
        base.InitUIData();
        PriceText.text = price.ToString();
        FubenID = Util.GetCurFubenID(MapBulidType.BaoLei);
        ISingleton<FuBenMgr>.Instance().AddFuBen(FubenID);
        // mFubenData is the same object FuBenMgr keeps in its list, so the reset below changes
        // what ShowUI then reads.
        mFubenData = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(FubenID);
        if (!ISingleton<FuBenMgr>.Instance().IsCanResetFuBen(FubenID))
        {
            ISingleton<FuBenMgr>.Instance().ResetFuBen(FubenID, IsReset(mFubenData.LastUpdateMapTime));
        }
        PagodaEnemy enemy = DicDataManager.GetInstance().dic_Pagoda[FubenID];
        Infomation.text = enemy.Dia;
        Titile.text = Util.GetMapNameByID(FubenID);
        ShowUI();
    }

    private void ShowUI()
    {
        // Remaining counts are the config totals minus the record's progress; with
        // AppConst.FubenBox at 5 and 2 chests taken, "Remain_Box" gets 3 and 5.
        BoxNum.text = LanguageMgr.Instance.GetText("Remain_Box", AppConst.FubenBox - mFubenData.GetBoxNum, AppConst.FubenBox);
        BossNum.text = LanguageMgr.Instance.GetText("Remain_Boss", AppConst.FubenBoss - mFubenData.KillCommonBoss, AppConst.FubenBoss);
    }

    // 监听消息
    public override void OnMsg(global::WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
    }

    public override void FixedUpdateUI()
    {
        ISingleton<FuBenMgr>.Instance().ResetFuBen(FubenID, true);
        ShowUI();
    }

    void CostGoldCallBack() { 
        FixedUpdateUI();
        ISingleton<CommonTip>.Instance().ShowTip("重置副本成功", TipType.PopTip, 1.5f);
    }

    public void ResetFuBenData()
    {
        if (ISingleton<GameDataMgr>.Instance().Gold >= price)
        {
            // Passes CostGoldCallBack, which forces a reset with reset true, redraws the counts
            // and shows the success tip.
            ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Diamond, -price, CostGoldCallBack, false);
        }
        else {
            ISingleton<CommonTip>.Instance().ShowGoldNotEnough(WindowID.FortressUI);
        }
    }

    public void EnterFuBen()
    {
        ISingleton<PlayerMapMgr>.Instance().SetLevel(5);
        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.EnterOtherMap, MapBulidType.None);
        Close();
    }
}
