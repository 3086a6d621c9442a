/*
 * Timed window offering the current fuben's tasks. InitUIData takes the offers from TaskMgr and
 * regenerates them when IsReset accepts the stored update time; otherwise it only redraws.
 * FixedUpdateUI and the paid refresh both regenerate through ResetNewTaskByFuBen. Subclasses set
 * price and mType before calling InitUIData.
 */
using UnityEngine;
using UnityEngine.UI;

using garravex;

public class TaskRewardUI : FixedTimeUpdateUI
{
    protected int fuBen;

    protected FuBenTaskData mTaskData;

    public TaskItem[] TaskList;
    public Text PriceText;

    protected int price = 20;
    protected TaskType mType = TaskType.RewardTask;

    public override void InitUIData()
    {
        base.InitUIData();
        timeDec = "倒计时 ";
        fuBen = (int)Util.GetNewIdByStateCountyLevel();
        // The returned object is the one TaskMgr stores, so accepted offers vanish from it and a
        // reset refills it in place.
        mTaskData = TaskMgr.Instance().GetFbTaskData(fuBen);

        PriceText.text = price.ToString();

        // 判断一下是否是新的一天，如果是，则进行刷新
        if (IsReset(mTaskData.lastUpdateTime))
        {
            FixedUpdateUI();
        }
        else
        {
            UpdateTaskData();
        }
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
    }

    public override void FixedUpdateUI()
    {
        TaskMgr.Instance().ResetNewTaskByFuBen(fuBen);
        UpdateTaskData();
    }

    void UpdateTaskData()
    {
        // One row is filled per offer, in order, and rows beyond the offer count are hidden.
        for (int i = 0; i < TaskList.Length; ++i)
        {
            if (i < mTaskData.taskList.Count)
            {
                TaskList[i].SetData(mTaskData.taskList[i],
                    (int)Util.GetCurFubenID(MapBulidType.ChengChi), mType);
                TaskList[i].gameObject.SetActive(true);
            }
            else
            {
                TaskList[i].gameObject.SetActive(false);
            }
        }
    }
    // 点击更新任务
    public void OnClickUpdteTask()
    {
        if (GameDataMgr.Instance().Gold >= price)
        {
            // The refresh callback runs only after the price has been charged.
            GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Diamond, -price,
            FixedUpdateUI);
        }
        else
        {
            CommonTip.Instance().ShowGoldNotEnough(WindowID.TaskRewardUI);
        }
    }
}
