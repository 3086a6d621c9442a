/*
 * Lists activities from dic_Activity in a looping scroll, skipping any whose ActivityFinishState
 * entry is set. When an UpdadteAcivityFinish message arrives, it closes the window whose ID the
 * message carries and rebuilds the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivityUI : UIWndBase
{
    public ActivityScroll mScroll;
    List<garravex.Activity> mActivityList = new List<garravex.Activity>();

    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.UpdadteAcivityFinish)
        {
            // The param must be a boxed int holding a WindowID value.
            WindowID id = (WindowID)((int)param);
            UIManager.Instance.CloseWindow(id);
            Init();
        }
    }

    void Init()
    {
        mActivityList.Clear();
        Dictionary<uint, garravex.Activity> tmpDic = DicDataManager.GetInstance().dic_Activity;
        foreach (var item in tmpDic)
        {
            // Keys start at 1, so key 1 reads ActivityFinishState[0].
            if (!ISingleton<ActivityMgr>.Instance().ActivityFinishState[item.Key - 1])
            {
                mActivityList.Add(item.Value);
            }
        }

        mScroll.InitData(mActivityList);
        mScroll.Refresh();
    }
}
