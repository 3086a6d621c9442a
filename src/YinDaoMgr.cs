/*
 * Advances the new-player tutorial state held in GameDataMgr. Each stage check logs, then fires
 * only when a tutorial is needed, the stored step and case match what that stage expects, and the
 * window on top has the WndID configured in dic_YinDao under the stage key; it then saves the next
 * step and case. Stages ending in 1 show YinDaoUI, while the others send the UpdateYinDaoUI
 * message to it. Stages 11, 12 and 21 through 26 form one chain and 51 leads to 52, while 31, 41
 * and 51 accept any lower step.
 */
using UnityEngine;
using garravex;

public class YinDaoMgr : ISingleton<YinDaoMgr>
{
    public void CheckYindao11() {
        Util.LogBrarano("检测第11引导");
        // Requires step 0 and stores step 1, case 1, the state CheckYindao12 waits for; because &&
        // short-circuits, dic_YinDao is read only after the state checks pass.
        if (ISingleton<GameDataMgr>.Instance().IsNeedYinDao && ISingleton<GameDataMgr>.Instance().YinDaoStep == 0 && (int)UIManager.Instance.CurShowWnd.wndID == DicDataManager.GetInstance().dic_YinDao[11].WndID)
        {
            Util.LogBrarano("开启11引导");
            ISingleton<GameDataMgr>.Instance().SetYinDaoStep(1, 1);
            UIManager.Instance.ShowWindow(WindowID.YinDaoUI, true);
        }
    }

    public void CheckYindao12() {
        Util.LogBrarano("检测第12引导");
        // Requires step 1, case 1 and advances only the case to 2; no window is shown here, only a
        // message is sent.
        if (ISingleton<GameDataMgr>.Instance().IsNeedYinDao && ISingleton<GameDataMgr>.Instance().YinDaoStep == 1 && ISingleton<GameDataMgr>.Instance().YinDaoStepCase == 1 && (int)UIManager.Instance.CurShowWnd.wndID == DicDataManager.GetInstance().dic_YinDao[12].WndID)
        {
            Util.LogBrarano("开启12引导");
            ISingleton<GameDataMgr>.Instance().SetYinDaoStep(1, 2);
            UIManager.Instance.SendMsg(WindowID.YinDaoUI, WindowMsgID.UpdateYinDaoUI, (object)0);
        }
    }
    public void CheckYindao21() {
        Util.LogBrarano("检测21引导");
        // Needs the step 1, case 2 state left by CheckYindao12; success moves to step 2, case 1
        // and shows YinDaoUI.
        if (ISingleton<GameDataMgr>.Instance().IsNeedYinDao && ISingleton<GameDataMgr>.Instance().YinDaoStep == 1 && ISingleton<GameDataMgr>.Instance().YinDaoStepCase == 2 && (int)UIManager.Instance.CurShowWnd.wndID == DicDataManager.GetInstance().dic_YinDao[21].WndID)
        {
            Util.LogBrarano("开启21引导");
            ISingleton<GameDataMgr>.Instance().SetYinDaoStep(2, 1);
            UIManager.Instance.ShowWindow(WindowID.YinDaoUI, true);
        }
    }
    public void CheckYindao22() {
        Util.LogBrarano("检测22引导");
        // Stages 22 through 26 each require the previous case within step 2 and store the next, so
        // after stage 26 the state is step 2, case 6.
        if (ISingleton<GameDataMgr>.Instance().IsNeedYinDao && ISingleton<GameDataMgr>.Instance().YinDaoStep == 2 && ISingleton<GameDataMgr>.Instance().YinDaoStepCase == 1 && (int)UIManager.Instance.CurShowWnd.wndID == DicDataManager.GetInstance().dic_YinDao[22].WndID)
        {
            Util.LogBrarano("开启22引导");
            ISingleton<GameDataMgr>.Instance().SetYinDaoStep(2, 2);
            UIManager.Instance.SendMsg(WindowID.YinDaoUI, WindowMsgID.UpdateYinDaoUI, (object)0);
        }
    }
    public void CheckYindao23() {
        Util.LogBrarano("检测23引导");
        if (ISingleton<GameDataMgr>.Instance().IsNeedYinDao && ISingleton<GameDataMgr>.Instance().YinDaoStep == 2 && ISingleton<GameDataMgr>.Instance().YinDaoStepCase == 2 && (int)UIManager.Instance.CurShowWnd.wndID == DicDataManager.GetInstance().dic_YinDao[23].WndID)
        {
            Util.LogBrarano("开启23引导");
            ISingleton<GameDataMgr>.Instance().SetYinDaoStep(2, 3);
            UIManager.Instance.SendMsg(WindowID.YinDaoUI, WindowMsgID.UpdateYinDaoUI, (object)0);
        }
    }
    public void CheckYindao24() {
        Util.LogBrarano("检测24引导");
        if (ISingleton<GameDataMgr>.Instance().IsNeedYinDao && ISingleton<GameDataMgr>.Instance().YinDaoStep == 2 && ISingleton<GameDataMgr>.Instance().YinDaoStepCase == 3 && (int)UIManager.Instance.CurShowWnd.wndID == DicDataManager.GetInstance().dic_YinDao[24].WndID)
        {
            Util.LogBrarano("开启24引导");
            ISingleton<GameDataMgr>.Instance().SetYinDaoStep(2, 4);
            UIManager.Instance.SendMsg(WindowID.YinDaoUI, WindowMsgID.UpdateYinDaoUI, (object)0);
        }
    }
    public void CheckYindao25() {
        Util.LogBrarano("检测25引导");
        if (ISingleton<GameDataMgr>.Instance().IsNeedYinDao && ISingleton<GameDataMgr>.Instance().YinDaoStep == 2 && ISingleton<GameDataMgr>.Instance().YinDaoStepCase == 4 && (int)UIManager.Instance.CurShowWnd.wndID == DicDataManager.GetInstance().dic_YinDao[25].WndID)
        {
            Util.LogBrarano("开启25引导");
            ISingleton<GameDataMgr>.Instance().SetYinDaoStep(2, 5);
            UIManager.Instance.SendMsg(WindowID.YinDaoUI, WindowMsgID.UpdateYinDaoUI, (object)0);
        }
    }
    public void CheckYindao26() {
        Util.LogBrarano("检测26引导");
        if (ISingleton<GameDataMgr>.Instance().IsNeedYinDao && ISingleton<GameDataMgr>.Instance().YinDaoStep == 2 && ISingleton<GameDataMgr>.Instance().YinDaoStepCase == 5 && (int)UIManager.Instance.CurShowWnd.wndID == DicDataManager.GetInstance().dic_YinDao[26].WndID)
        {
            Util.LogBrarano("开启26引导");
            ISingleton<GameDataMgr>.Instance().SetYinDaoStep(2, 6);
            UIManager.Instance.SendMsg(WindowID.YinDaoUI, WindowMsgID.UpdateYinDaoUI, (object)0);
        }
    }

    public void CheckYinDaoMap() {
        uint id = Util.GetNewIdByStateCountyLevel();
        // Only IDs 111 and 112 trigger a check, routing to stage 31 and stage 51; any other ID
        // does nothing.
        if (id == 111)
        {
            CheckYindao31();
        }
        else if (id == 112)
        {
            CheckYindao51();
        }
    }

    public void CheckYindao31()
    {
        Util.LogBrarano("检测31引导");
        // A less-than test lets this stage start from any earlier step, so step 2, case 4 still
        // moves straight to step 3, case 1.
        if (ISingleton<GameDataMgr>.Instance().IsNeedYinDao && ISingleton<GameDataMgr>.Instance().YinDaoStep < 3 && (int)UIManager.Instance.CurShowWnd.wndID == DicDataManager.GetInstance().dic_YinDao[31].WndID)
        {
            Util.LogBrarano("开启31引导");
            ISingleton<GameDataMgr>.Instance().SetYinDaoStep(3, 1);
            UIManager.Instance.ShowWindow(WindowID.YinDaoUI, true);
        }
    }

    public void CheckCloseYindao31()
    {
        Util.LogBrarano("检测关闭31引导");
        // Closes YinDaoUI only when it is the window on top; otherwise nothing happens.
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.YinDaoUI)
        {
            UIManager.Instance.CloseWindow(WindowID.YinDaoUI);
        }
    }

    public void CheckYindao41()
    {
        Util.LogBrarano("检测41引导");
        // As with stage 31, any step below 4 qualifies, and success sets step 4, case 1.
        if (ISingleton<GameDataMgr>.Instance().IsNeedYinDao && ISingleton<GameDataMgr>.Instance().YinDaoStep < 4 && (int)UIManager.Instance.CurShowWnd.wndID == DicDataManager.GetInstance().dic_YinDao[41].WndID)
        {
            Util.LogBrarano("开启41引导");
            ISingleton<GameDataMgr>.Instance().SetYinDaoStep(4, 1);
            UIManager.Instance.ShowWindow(WindowID.YinDaoUI, true);
        }
    }

    public void CheckYindao51() {
        Util.LogBrarano("检测51引导");
        // Any step below 5 qualifies; success sets step 5, case 1, the state CheckYindao52
        // requires.
        if (ISingleton<GameDataMgr>.Instance().IsNeedYinDao && ISingleton<GameDataMgr>.Instance().YinDaoStep < 5 && (int)UIManager.Instance.CurShowWnd.wndID == DicDataManager.GetInstance().dic_YinDao[51].WndID)
        {
            Util.LogBrarano("开启51引导");
            ISingleton<GameDataMgr>.Instance().SetYinDaoStep(5, 1);
            UIManager.Instance.ShowWindow(WindowID.YinDaoUI, true);
        }
    }
    public void CheckYindao52() {
        Util.LogBrarano("检测52引导");
        // Needs exactly step 5, case 1, and stores case 2 without changing the step.
        if ( ISingleton<GameDataMgr>.Instance().IsNeedYinDao && ISingleton<GameDataMgr>.Instance().YinDaoStep == 5 && ISingleton<GameDataMgr>.Instance().YinDaoStepCase == 1 && (int)UIManager.Instance.CurShowWnd.wndID == DicDataManager.GetInstance().dic_YinDao[52].WndID)
        {
            Util.LogBrarano("开启52引导");
            ISingleton<GameDataMgr>.Instance().SetYinDaoStep(5, 2);
            UIManager.Instance.SendMsg(WindowID.YinDaoUI, WindowMsgID.UpdateYinDaoUI, (object)0);
        }
    }
}
