/*
 * Window listing one row per treasure-map level. On open, and on each GetTreasureMap message, it
 * first resets the daily counters if the date has changed. It then rebuilds the row list from the
 * treasure-map table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using garravex;

public class JunJiChuUI : UIWndBase{


    public JunJiChuScroll mScroll;
    private List<TreasureMap> mJunJiChuList = new List<TreasureMap>();


    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch (msgId)
        {
            case WindowMsgID.GetTreasureMap:
                Init();
                break;
            default:
                break;
        }
    }
    private void Init()
    {
        DateTime now = TimeSynchMgr.GetInstance().GetCurTime();
        DateTime last = ISingleton<JunJiChuMgr>.Instance().LastGetTreasureMapTime;
        // Only the calendar date is compared. A default LastGetTreasureMapTime, before any claim,
        // also differs from today and triggers a reset.
        if (last.Date != now.Date)
        {
            ISingleton<JunJiChuMgr>.Instance().ResetCanGetNumToday();
        }       
        mJunJiChuList.Clear();        
        Dictionary<uint, TreasureMap> dic= DicDataManager.GetInstance().dic_TreasureMap;
        int currlevel = 0;
        // A row is added whenever Level differs from the one just seen, so each level's entries
        // must be adjacent in the enumeration. A Level of 0 at the start matches the initial
        // currlevel and adds no row.
        foreach (var key in dic)
        {
            if (key.Value.Level!= currlevel)
            {
                mJunJiChuList.Add(key.Value);
                currlevel = key.Value.Level;
            }            
        }
        mScroll.InitData(mJunJiChuList);
        mScroll.Refresh();
    }
}
