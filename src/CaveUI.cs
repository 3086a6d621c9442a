/*
 * Entry window for the cave dungeon. InitUIData resolves the current cave id and registers it with
 * FuBenMgr before reading its data. It then shows the table description and the remaining boxes
 * and bosses, each as the configured total minus the recorded count. EnterFuBen sets the player
 * map level to 4, tells the main city window to enter another map and closes.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class CaveUI : UIWndBase
{
    public Text Titile;
    public Text Infomation;
    public Text BoxNum;
    public Text BossNum;
    private uint FubenID;
    public override void InitUIData()
    {
        base.InitUIData();
        FubenID = Util.GetCurFubenID(MapBulidType.DongXue);
        // 添加副本数据
        ISingleton<FuBenMgr>.Instance().AddFuBen(FubenID);
        PagodaEnemy temp = DicDataManager.GetInstance().dic_Pagoda[FubenID];
        Infomation.text = temp.Dia;
        ShowUI();
    }

    private void ShowUI()
    {
        FuBenData data = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(FubenID);
        // With no data, the title and counters keep their previous text.
        if (data!=null)
        {
            Titile.text = Util.GetMapNameByID(FubenID);
            BoxNum.text = LanguageMgr.Instance.GetText("Remain_Box", AppConst.FubenBox - data.GetBoxNum, AppConst.FubenBox);
            BossNum.text = LanguageMgr.Instance.GetText("Remain_Boss", AppConst.FubenBoss - data.KillCommonBoss, AppConst.FubenBoss);
        }
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
    }

    public void EnterFuBen()
    {
        ISingleton<PlayerMapMgr>.Instance().SetLevel(4);
        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.EnterOtherMap, MapBulidType.None);
        Close();
    }


}
