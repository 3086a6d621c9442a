/*
 * Keeps all task state and writes it through GameDataConfig after each change. For each fuben it
 * holds five randomly drawn offers, created on first request and replaced on reset. Accepting
 * moves an id from those offers into GetTaskList, which is capped at 15. Game events call the
 * check methods, which raise finishNum on accepted tasks whose definition matches, and the UI
 * removes tasks when they are claimed or given up. Task id 100 is the main-line task: it is seeded
 * on load and moved from fuben to fuben until it passes AppConst.MaxFuben.
 */
using UnityEngine;

using System.Collections.Generic;

using garravex;

using System;

public class TaskKillEnemyData
{
    public TaskKillType type;
    public int fb;
    public int mapId;
    public uint target;
    public int x;
    public int y;
}

public class FuBenTaskData
{
    public int id; //  副本ID
    /// <summary>
    /// Set to the last digit of id and used as a TaskType when drawing offers.
    /// </summary>
    public int type;
    public int lastUpdateTime; //  上次任务刷新时间
    public List<uint> taskList = new List<uint>(); // 5 条内的任务列表
}

public class TaskData
{
    public uint id;
    public int finishNum;
    public int from_Fb;
    /// <summary>
    /// x and y stay 0 until SetGetTaskDataTargetPostion binds a location, and 0,0 is treated as
    /// unbound.
    /// </summary>
    public int x;
    public int y;
}

public class TaskMgr : ISingleton<TaskMgr>
{
    /// <summary>
    /// 手动刷新后的随机新任务，只有更新时间到达的时候才刷新
    /// </summary>
    public List<FuBenTaskData> FuBenUpdateTask = new List<FuBenTaskData>();

    /// <summary>
    /// 接受任务后存储
    /// </summary>
    public List<TaskData> GetTaskList = new List<TaskData>();

    /// <summary>
    /// 完成任务的计数
    /// </summary>
    public int FinishTaskCount;

    #region 任务分类
    // 悬赏任务
    private int[] RewardTaskSubType = { 1, 2, 3, 4, 5, 14, 15, 16, 17 };

    // 杂事任务
    private int[] CommonTaskSubType = { 6, 11, 12, 13, 14, 15 };
    #endregion

    public void SetTaskData(TaskMgr data)
    {
        // Replaces the singleton with the loaded data, then seeds the main-line task only when no
        // tasks are held and AppConst.MaxFuben is still locked.
        instance = data;

        if (data.GetTaskList.Count == 0 &&
            !FuBenMgr.Instance().IsUnLockFuBen(AppConst.MaxFuben))
        {
            TaskData _data = new TaskData();
            _data.id = 100;
            _data.finishNum = 0;
            // GetMainTaskNextFuBenID splits 112 into state 1, county 1 and level 2.
            _data.from_Fb = 112;

            data.GetTaskList.Add(_data);
            SaveTaskData();
        }
    }

    public void SaveTaskData()
    {
        GameDataConfig.Instance().WriteTaskData(instance);
    }
    #region 给主线任务使用的方法

    public void SetMainTaskFuBenID(int next)
    {
        // Requires task 100 to be held; once the id passes AppConst.MaxFuben the task is removed
        // instead.
        GetTaskData(100).from_Fb = next;

        if (next > AppConst.MaxFuben)
        {
            GetTaskList.Remove(GetTaskData(100));
        }
        SaveTaskData();
    }
    #endregion
    #region 给成就系统使用的方法
    public int GetFinishTaskCount()
    {
        return FinishTaskCount;
    }
    #endregion
    /// <summary>
    /// ------------------------------------------------
    /// 副本逻辑中的方法
    /// ------------------------------------------------
    /// </summary>
    #region 副本 使用
    public void AddFinishTaskCount()
    {
        FinishTaskCount++;
        SaveTaskData();

        AchievementMgr.Instance().UpdateAchievementData(
            AchievementType.FinishTask);
    }
    #endregion
    #region Task Ui 逻辑 使用的方法
    /// <summary>
    /// 获取下一个任务的副本ID
    /// </summary>
    public int GetMainTaskNextFuBenID()
    {
        int curId = GetTaskData(100).from_Fb;

        // Ids are built as state × 100 + county × 10 + level. Example: 112 becomes 122, while 142
        // reaches county 5 after the increment and wraps to 212. The level digit is kept.
        int state = curId / 100;
        int county = (curId % 100) / 10;
        int level = (curId % 100) % 10;

        county++;

        if (county > 4)
        {
            county = 1;
            state++;
        }
        return state * 100 + county * 10 + level;
    }
    // 获取副本任务信息
    public FuBenTaskData GetFbTaskData(int id)
    {
        // Offers for an unseen fuben are created here on demand: for id 123 the type is 3, five
        // tasks are drawn, the time is stamped and the data is saved.
        foreach(var fb in FuBenUpdateTask)
        {
            if(fb.id == id)
            {
                return fb;
            }
        }
        FuBenTaskData data = new FuBenTaskData();
        data.id = id;
        data.type = (id % 100) % 10;
        data.lastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();

        for (int i = 0; i < 5; i++)
        {
            data.taskList.Add(RandomNewTask((TaskType)data.type));
        }
        FuBenUpdateTask.Add(data);
        SaveTaskData();
        return data;
    }
    
    // 重置还木有接的任务
    public void ResetNewTaskByFuBen(int id)
    {
        // The fetch creates the entry first if it is missing. The same object is then cleared and
        // refilled, so windows holding it see the new offers.
        FuBenTaskData data = GetFbTaskData(id);

        data.lastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();
        data.taskList.Clear();

        TaskType type = (TaskType)((id % 100) % 10);

        for (int i = 0; i < 5; i++)
        {
            data.taskList.Add(RandomNewTask(type));
        }
        SaveTaskData();
    }

    // 接受任务，成功返回真，失败返回假
    public bool GetTaskByFuBen(int id, uint task, int fb, bool chengchi = true)
    {
        // At 15 accepted tasks nothing is taken, a tip is shown and false is returned.
        if (GetTaskList.Count < 15)
        {
            // 获取任务在UI中时间在城池中，放入当前副本的ID
            FuBenTaskData mData = null;
            // Reward tasks read offers under fb and other types under fb - 1; the accepted task
            // still records fb.
            if(chengchi == true)
            {
                mData = GetFbTaskData(fb);
            }
            else
            {
                mData = GetFbTaskData(fb - 1);
            }

            for (int i = 0; i < mData.taskList.Count; i++)
            {
                if (task == mData.taskList[i])
                {
                    // Only the first matching offer moves before the loop stops, so any duplicate
                    // ids stay on offer.
                    mData.taskList.Remove(mData.taskList[i]);
                    TaskData data = new TaskData();
                    data.id = task;
                    data.finishNum = 0;
                    data.from_Fb = fb;
                    GetTaskList.Add(data);
                    break;
                }
            }
            SaveTaskData();
        }
        else
        {
            CommonTip.Instance().ShowTip("任务已满");
            return false;
        }
        return true;
    }
    #endregion
    TaskData GetTaskData(uint id)
    {
        foreach (var task in GetTaskList)
        {
            if (task.id == id)
            {
                return task;
            }
        }
        return null;
    }

    public void SetGetTaskDataTargetPostion(uint id, uint fb, int x, int y)
    {
        foreach(var task in GetTaskList)
        {
            // Only the first unbound match is bound, so several copies of the same task get their
            // locations one per call.
            if(task.id == id && task.from_Fb == fb && task.x == 0 && task.y == 0)
            {
                task.x = x;
                task.y = y;
                SaveTaskData();
                return;
            }
        }
    }
    #region taskUI 逻辑方法
    //  删除对应的任务，任务已经完成时
    public void DeleteGetTaskByID(TaskData data)
    {
        // TaskData does not override equality, so only that exact entry is removed, and nothing is
        // saved when it is absent.
        if (GetTaskList.Contains(data))
        {
            GetTaskList.Remove(data);
            SaveTaskData();
        }
    }

    #endregion
    #region 副本事件
    // 报点
    // 击杀某个敌人
    // 击杀某个Boss

    //获取一个随机的任务子类型
    TaskSubType GetTaskSubType(TaskType type)
    {
        int num = 0;
        // Random.Range with int bounds excludes the upper bound, so every array entry has an equal
        // chance. Subtypes 14 and 15 appear in both lists, and any type other than RewardTask
        // draws from the common list.
        if (type == TaskType.RewardTask)
        {
            // 随机悬赏任务
            num = RewardTaskSubType[UnityEngine.Random.Range(0, RewardTaskSubType.Length)];
        }
        else
        {
            // 随机杂事任务
            num = CommonTaskSubType[UnityEngine.Random.Range(0, CommonTaskSubType.Length)];
        }
        return (TaskSubType)num;
    }

    List<uint> GetTaskListByType(TaskType type, TaskSubType sub)
    {
        Dictionary<uint, Task> dic = DicDataManager.GetInstance().dic_Task;
        List<uint> taskList = new List<uint>();

        foreach (var task in dic)
        {
            // Scans every task definition and keeps the ids whose Type and SubType both match.
            if (task.Value.Type == (int)type &&
                task.Value.SubType == (int)sub)
            {
                taskList.Add(task.Key);
            }
        }

        return taskList;
    }

    uint RandomNewTask(TaskType type)
    {
        TaskSubType subType = GetTaskSubType(type);

        List<uint> lis = GetTaskListByType(type, subType);

        List<int> v1s = new List<int>();
        List<int> v2s = new List<int>();

        // Ids and their Trigger values are added in the same order, so position i in both lists
        // refers to the same task.
        foreach (var task in lis)
        {
            v1s.Add(DicDataManager.GetInstance().dic_Task[task].Trigger);
            v2s.Add((int)task);
        }
        return (uint)Util.RandomDiffProb(v2s, v1s);
    }
    #endregion
    #region 副本事件 逻辑代码

    // 杂事的任务的计数
    public void CommonTaskCheck(TaskCheckType type, uint target = 0, int num = 1)
    {
        Task mTask = null;

        bool isChange = false;

        foreach (var task in GetTaskList)
        {
            mTask = DicDataManager.GetInstance().dic_Task[task.id];
            // The check type is compared as an int with SubType, so the two enums share values.
            // finishNum grows by num and may pass CtionNum: at 8/10 with num 5 it becomes 13,
            // which still reads as finished.
            if (task.finishNum < mTask.CtionNum && (int)type == mTask.SubType &&
                target == mTask.Ction)
            {
                task.finishNum += num;
                isChange = true;

                CommonTip.Instance().ShowTip(mTask.Name + "完成 " + task.finishNum +
                   "/" + mTask.CtionNum);
            }
        }
        if (isChange)
        {
            SaveTaskData();
        }
    }
    // 需要绑定地点的任务  通缉  正义
    public void BindTaskCheck(TaskCheckType type, int fb, int mapid, int x = 0, int y = 0)
    {
        Task mTask = null;

        bool isChange = false;

        foreach (var task in GetTaskList)
        {
            mTask = DicDataManager.GetInstance().dic_Task[task.id];
            // Bound tasks also need the same fuben, the map given in MakeCtion and the exact
            // stored position.
            if (task.finishNum < mTask.CtionNum && (int)type == mTask.SubType &&
                fb == task.from_Fb && mapid == mTask.MakeCtion
                && task.x == x && task.y == y)
            {
                task.finishNum++;
                isChange = true;

                CommonTip.Instance().ShowTip(mTask.Name + "完成 " + task.finishNum +
                   "/" + mTask.CtionNum);
            }
        }
        if (isChange)
        {
            SaveTaskData();
        }
    }

    public void BindCollectTaskCheck(TaskCheckType type, int fb, int mapid)
    {
        Task mTask = null;

        bool isChange = false;

        foreach (var task in GetTaskList)
        {
            mTask = DicDataManager.GetInstance().dic_Task[task.id];
            // Collect checks match the fuben and the map but ignore the position.
            if (task.finishNum < mTask.CtionNum && (int)type == mTask.SubType &&
                fb == task.from_Fb && mapid == mTask.MakeCtion)
            {
                task.finishNum++;
                isChange = true;

                CommonTip.Instance().ShowTip(mTask.Name + "完成 " + task.finishNum +
                   "/" + mTask.CtionNum);
            }
        }
        if (isChange)
        {
            SaveTaskData();
        }
    }

    public void EnemyTaskCheck(TaskKillEnemyData data)
    {
        if (data.type == TaskKillType.FileBoss)
        {
            // A boss kill counts both for boss tasks (with target 0) and for kill tasks that have
            // this target.
            HybridTaskCheck(TaskSubType.Reward_KillBoss, TaskSubType.Common_KillBoss,
                data.fb);

            HybridTaskCheck(TaskSubType.Reward_KillEnemy, TaskSubType.Common_KillEnemy,
                data.fb, data.target);

        }
        else if (data.type == TaskKillType.WantedEnemy)
        {
            Task mTask = null;
            foreach (var task in GetTaskList)
            {
                mTask = DicDataManager.GetInstance().dic_Task[task.id];
                // Wanted tasks need the same fuben, the same map and the stored position; the save
                // after the branches covers these increments.
                if (task.finishNum < mTask.CtionNum &&
                    mTask.SubType == (int)TaskSubType.Common_Wanted &&
                    data.fb == task.from_Fb && data.mapId == mTask.MakeCtion
                    && task.x == data.x && task.y == data.y)
                {
                    task.finishNum++;

                    CommonTip.Instance().ShowTip(mTask.Name + "完成 " + task.finishNum +
                           "/" + mTask.CtionNum);
                }
            }
            HybridTaskCheck(TaskSubType.Reward_KillEnemy, TaskSubType.Common_KillEnemy,
                data.fb, data.target);
        }
        else
        {
            HybridTaskCheck(TaskSubType.Reward_KillEnemy, TaskSubType.Common_KillEnemy,
                data.fb, data.target);
        }
        // Saves even when nothing matched.
        SaveTaskData();
    }

    public void ThingsTaskCheck(int fb)
    {
        HybridTaskCheck(TaskSubType.Reward_Things, TaskSubType.Common_Things,
               fb);
    }
    void HybridTaskCheck(TaskSubType sub1, TaskSubType sub2, int fb, uint target = 0)
    {
        Task mTask = null;

        bool isChange = false;

        foreach (var task in GetTaskList)
        {
            mTask = DicDataManager.GetInstance().dic_Task[task.id];
            if (task.finishNum < mTask.CtionNum)
            {
                // Reward subtypes must come from the same fuben, while common subtypes count from
                // any fuben. Both need Ction to equal target, which defaults to 0.
                if (sub1 == (TaskSubType)mTask.SubType
                    && fb == task.from_Fb && mTask.Ction == target)
                {
                    task.finishNum++;
                    isChange = true;

                    CommonTip.Instance().ShowTip(mTask.Name + "完成 " + task.finishNum +
                           "/" + mTask.CtionNum);
                }
                else if (mTask.SubType == (int)sub2 && mTask.Ction == target)
                {
                    task.finishNum++;
                    isChange = true;

                    CommonTip.Instance().ShowTip(mTask.Name + "完成 " + task.finishNum +
                           "/" + mTask.CtionNum);
                }
            }
        }

        if (isChange)
        {
            SaveTaskData();
        }
    }

    public int GetCollectRandomNum(int itemid, uint fb)
    {
        Task mtask = null;

        int curNum = 0;
        List<int> nums = new List<int>();
        foreach (var task in GetTaskList)
        {
            if (task.from_Fb == fb)
            {
                mtask = DicDataManager.GetInstance().dic_Task[task.id];

                if (mtask.SubType == (int)TaskSubType.Common_Collect &&
                    mtask.MakeCtion == itemid)
                {
                    // Only tasks with a bound position are counted.
                    if (task.x != 0 || task.y != 0)
                    {
                        curNum = mtask.CtionNum - task.finishNum;

                        nums.Add(curNum < 0 ? 0 : curNum);
                    }
                }
            }
        }

        if (nums.Count > 0)
        {
            // Returns the largest remaining count, clamped at 0. Remaining counts of 3, -1 and 5
            // become [0, 3, 5], so 5 is returned; with no match the result is 0.
            nums.Sort();
            return nums[nums.Count - 1];
        }
        return 0;
    }

    #endregion
}
