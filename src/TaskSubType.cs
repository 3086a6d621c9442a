using UnityEngine;

public enum TaskSubType
{    
    Reward_KillEnemy = 1,   //悬赏杀怪任务（#检测类型 = 0,#怪物id，#数量：#怪物ID，#数量）
    Reward_Things = 2,  //悬赏物件交互任务（#检测类型=1，#物件ID，#物件交互类型）
    Reward_KillBoss = 3,  //悬赏打BOSS任务（#检测类型 = 2,#BossID: #数量）
    Reward_WantedEenemy = 4,  //悬赏缉凶任务（检测类型= 3，#BossID: #数量）
    Reward_FindNpc = 5,    //找NPC
    Reward_Collect = 6,  //采集
    Reward_Max = 7,//数量


    Common_KillEnemy = 11,  //普通杀怪任务（#检测类型 = 0,#怪物id，#数量：#怪物ID，#数量）
    Common_Things = 12,//普通物件交互任务（#检测类型=1，#物件ID，#物件交互类型）
    Common_KillBoss = 13, //普通打Boss任务（检测类型=2, #BossID：#数量）
    Common_UseProp = 14, //#道具ID, #数量
    Common_MakeEquip = 15, //（#装备ID, #数量）
    Common_RoleUpGrade = 16, //（武将ID, #等级）
    Common_UseSkill = 17, //（#神行技小地图名字, #使用次数）
    Common_Wanted = Reward_WantedEenemy,
    Common_Collect = Reward_Collect,
}
