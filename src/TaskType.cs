using UnityEngine;

public enum TaskType
{
    CommonTask = 1,  //普通任务
    RewardTask = 2,  //悬赏任务
}
