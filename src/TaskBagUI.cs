/*
 * Window listing the accepted tasks. Init sorts TaskMgr's list, shows its size against the cap of
 * 15 that GetTaskByFuBen enforces, and feeds the scroll view. Give-up and reward messages rerun
 * Init.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using garravex;
public class TaskBagUI : UIWndBase
{

    public TaskScroll mScroll;
    public Text TaskCount;


    List<TaskData> mTaskList;

    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);

        if (msgId == WindowMsgID.GiveUpTask || msgId == WindowMsgID.GetTaskReward)
        {
            Init();
        }
    }

    void Init()
    {
        mTaskList = TaskSort(TaskMgr.Instance().GetTaskList);

        TaskCount.text = "悬赏任务数量 " + mTaskList.Count + "/" + 15;


        mScroll.InitData(mTaskList);
        mScroll.Refresh();
    }


    List<TaskData> TaskSort(List<TaskData> list)
    {
        // List.Sort works in place, so TaskMgr.GetTaskList itself is reordered. The sort is not
        // stable, so tasks of equal rank may swap places.
        list.Sort((TaskData list1, TaskData list2) =>
        {
            return ComparTask(list1, list2);
        });

        return list;
    }

    int ComparTask(TaskData list1, TaskData list2)
    {
        int result = 0;

        Task _1 = DicDataManager.GetInstance().dic_Task[list1.id];
        Task _2 = DicDataManager.GetInstance().dic_Task[list2.id];

        bool _1_finish = list1.finishNum >= _1.CtionNum;

        bool _2_finish = list2.finishNum >= _2.CtionNum;

        bool _1_zerg = list1.id == 100;
        bool _2_zerg = list2.id == 100;
  
        // Comparing the second item to the first puts true values first: the main-line task (id
        // 100) leads, then finished tasks come before unfinished ones. Example: for a finished A
        // and an unfinished B, false.CompareTo(true) is -1, so A comes first.
        result = _2_zerg.CompareTo(_1_zerg);

        if(result == 0)
        {
            result = _2_finish.CompareTo(_1_finish);
        }
        return result;
    }


    // 显示成就界面
    public void OnShowAchevementUI()
    {
        Close();
        UIManager.Instance.ShowWindow(WindowID.AchievementUI);
    }

	// 显示藏宝图界面
	public void OnShowTreasureMapUI()
	{
		Close();
		UIManager.Instance.ShowWindow(WindowID.TreasureMapUI);
	}
}
