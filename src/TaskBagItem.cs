/*
 * Row of the accepted-task list. SetTaskData must be called before SetData, which reads the stored
 * progress to choose what to show. A finished task gets a claim button, an unfinished one gets a
 * progress line and a give-up button, and the main-line task (id 100) gets a claim button only
 * while its fuben is unlocked. Pressing the button claims the reward, removes the task or advances
 * the main-line task, and raises the finish count. On an unfinished task it asks before giving up.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class TaskBagItem : TaskItem
{
    TaskData mTaskData;
    public void SetTaskData(TaskData data)
    {
        mTaskData = data;
    }

    public override void SetData(uint id, int fb, TaskType type = TaskType.RewardTask)
    {
        // The type argument is ignored, and the base always receives RewardTask.
        base.SetData(id, fb, TaskType.RewardTask);
        if (id == 100)
        {
            CommonText.gameObject.SetActive(false);
            if (FuBenMgr.Instance().IsUnLockFuBen(fuben))
            {
                CommonButton.SetActive(true);
				CommonButton.GetComponent<Image>().sprite = ResourceManager.LoadSprite("button_103");
                CommonButtonText.text = "领取奖励";
            }
            else
            {
                CommonButton.SetActive(false);
            }
        }
        else
        {
            CommonText.gameObject.SetActive(true);
            if (mTaskData.finishNum >= mTask.CtionNum)
            {
                CommonText.text = Util.SetTextColor("已完成", Quality.Quality_Green);
                CommonButton.SetActive(true);
				CommonButton.GetComponent<Image>().sprite = ResourceManager.LoadSprite("button_103");
                CommonButtonText.text = "领取奖励";
            }
            else
            {
                CommonText.text = "任务进度 " + mTaskData.finishNum + "/" + mTask.CtionNum;

                // IsCanGiveUp returns true for every subtype, so unfinished tasks always show the
                // give-up button.
                if (IsCanGiveUp((TaskSubType)mTask.SubType))
                {
                    CommonButton.SetActive(true);
					CommonButton.GetComponent<Image>().sprite = ResourceManager.LoadSprite("button_104");
                    CommonButtonText.text = "放弃";
                }
                else
                {
                    CommonButton.SetActive(false);
                }
            }
        }

        // Subtypes 4 and 5 append the stored target coordinates to the description.
        if (mTask.SubType == 4 || mTask.SubType == 5)
            Dec.text += Util.SetTextColor(string.Format("(x {0},y{1})", mTaskData.x, mTaskData.y), Quality.Quality_Green);
    }

    void GetMianTask()
    {
        // The reward count is DropNum times the multiplier set by the base SetData, which differs
        // from 1 only for drop 1001.
        ItemDataMgr.Instance().GMGetItem(drop_id,
            mTask.DropNum * index, true);

        int id = TaskMgr.Instance().GetMainTaskNextFuBenID();
        TaskMgr.Instance().SetMainTaskFuBenID(id);

        // Once the id passes AppConst.MaxFuben, SetMainTaskFuBenID has already dropped the task,
        // so the whole list is rebuilt. Otherwise the row redraws in place for the next fuben.
        if (id > AppConst.MaxFuben)
        {
            UIManager.Instance.SendMsg(WindowID.TaskBagUI, WindowMsgID.GetTaskReward);
        }
        else
        {
            SetData(100, id);
        }
    }

    public override void OnCommonButtonCallBack()
    {
        if (mTaskData.finishNum >= mTask.CtionNum)
        {
            if (mTaskData.id == 100)
            {
                GetMianTask();
            }
            else
            {
                ItemDataMgr.Instance().GMGetItem(drop_id,
                    mTask.DropNum * index, true);

                TaskMgr.Instance().DeleteGetTaskByID(mTaskData);

                UIManager.Instance.SendMsg(WindowID.TaskBagUI, WindowMsgID.GetTaskReward);
            }
            // This runs after either branch, so claiming the main-line task also counts as
            // finishing a task.
            TaskMgr.Instance().AddFinishTaskCount();
        }
        else
        {
            UIManager.Instance.ShowMessageBox("是否放弃该任务", MessageBoxType.Cancle_OK, GiveUpCallBack);
        }
    }

    private void GiveUpCallBack(MessageBoxEvent evt)
    {
        if (evt == MessageBoxEvent.OK)
        {
            TaskMgr.Instance().DeleteGetTaskByID(mTaskData);
            UIManager.Instance.SendMsg(WindowID.TaskBagUI, WindowMsgID.GiveUpTask);
        }
    }

    private bool IsCanGiveUp(TaskSubType sub)
    {
        return true;
     }
}
