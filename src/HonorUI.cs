/*
 * Lists every honor title from the dic_Rongyu config in a loop scroll whose rows are HonorItem
 * components.
 */
using UnityEngine;
using garravex;
using System.Collections.Generic;

//远征中荣誉界面的UI类
public class HonorUI : UIWndBase
{
    public HonorScroll mScroll;
    List<Rongyu> mRongyuList = new List<Rongyu>();

    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
    }

    //初始化UI界面
    void Init() {
        // Cleared first so running Init again does not append the titles twice.
        mRongyuList.Clear();
        Dictionary<uint, garravex.Rongyu> dataList = DicDataManager.GetInstance().dic_Rongyu;
        foreach (KeyValuePair<uint, Rongyu> item in dataList)
        {
            mRongyuList.Add(item.Value);
        }
        mScroll.InitData(mRongyuList);
        mScroll.Refresh();
    }
}
