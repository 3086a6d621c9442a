/*
 * Shows the daily check-in calendar from the Activity1 table in a looping scroll. Each item shows
 * the first reward entry for its day. Its state comes from ActivityMgr's total check-in days and
 * the time of the last check-in. Days already counted are marked done. Only the next day is
 * clickable, and only if the last check-in did not fall on the current date from TimeSynchMgr.
 * Clicking records the check-in, marks the item done and grants its item.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ActivityQiandao : UIWndBase
{
    public QiandaoScroll mScroll;
    List<garravex.Activity1> mActivityList = new List<garravex.Activity1>();
    public Text Dec;

    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
    }

    void Init()
    {
        mActivityList.Clear();
        Dictionary<uint, garravex.Activity1> tmpDic = DicDataManager.GetInstance().dic_Activity_Qiandao;
        foreach (var item in tmpDic)
        {
            mActivityList.Add(item.Value);
        }

        mScroll.InitData(mActivityList);
        mScroll.Refresh();
        Dec.text = DicDataManager.GetInstance().dic_Activity[1].Explain3;
    }
}

public class ActivityQiandaoItem : MonoBehaviour
{
    public ItemUI item;
    public Text DayText;
    public Image GetState;

    uint id;
    int num;
    public void SetData(object obj)
    {
        garravex.Activity1 activity = (garravex.Activity1)obj;
        var r = DicDataManager.GetInstance().dic_Activity_Reward[activity.Reward];
        // Only the first entry of Items and Num is used; any further entries are ignored.
        id = uint.Parse(r.Items.Split(AppConst.GameFenHao)[0]);
        num = int.Parse(r.Num.Split(AppConst.GameFenHao)[0]);

        item.SetData(id);
        item.SetCount(num, 1);
        DayText.text = activity.ID.ToString() + "天";
        int day = ISingleton<ActivityMgr>.Instance().QiandaoTotalDay;
        System.DateTime time = ISingleton<ActivityMgr>.Instance().LastQiandaoTime;
        // Cleared before branching, so an item becomes clickable only in the two branches that
        // assign OnClickQiandao.
        item.OnClickCallBack = null;
        if (day == 0)//没有签到过
        {
            // When there are no check-ins yet, day 1 is offered whatever the last check-in time
            // is.
            if (activity.ID == 1)
            {
                GetState.gameObject.SetActive(true);
                GetState.sprite = ResourceManager.LoadSprite("icon_gaoliang");
                item.OnClickCallBack = OnClickQiandao;
            }
            else
            {
                GetState.gameObject.SetActive(false);
            }
        }
        else if (activity.ID <= day)
        {
            GetState.gameObject.SetActive(true);
            GetState.sprite = ResourceManager.LoadSprite("icon_gaoliangxuanzhe");
        }
        else if (activity.ID == day + 1)
        {
            System.DateTime cur = TimeSynchMgr.GetInstance().GetCurTime();
            if (time.Year == cur.Year && time.Month == cur.Month && time.Day == cur.Day)
            {
                GetState.gameObject.SetActive(false);
            }
            else
            {
                GetState.gameObject.SetActive(true);
                GetState.sprite = ResourceManager.LoadSprite("icon_gaoliang");
                item.OnClickCallBack = OnClickQiandao;
            }
        }
        else
        {
            GetState.gameObject.SetActive(false);
        }
        // Resizes the image to its sprite's native size. This runs in every branch, including the
        // ones that hide it.
        GetState.SetNativeSize();
    }

    /// <summary>
    /// Receives the ItemUI click; the argument is not used. The callback is cleared afterwards, so
    /// a second click does nothing.
    /// </summary>
    void OnClickQiandao(object obj)
    {
        ISingleton<ActivityMgr>.Instance().QiandaoSucceed();
        GetState.gameObject.SetActive(true);
        GetState.sprite = ResourceManager.LoadSprite("icon_gaoliangxuanzhe");
        GetState.SetNativeSize();
        item.OnClickCallBack = null;
        ISingleton<ItemDataMgr>.Instance().GMGetItem(id, num, true);
    }
}

public class QiandaoScroll : CommonComponent.UILoopScroll
{
    protected override void SetItem(GameObject gobj, object data)
    {
        gobj.GetComponent<ActivityQiandaoItem>().SetData(data);
    }
}
