using UnityEngine;

//任务检测类型
public enum TaskCheckType
{
    KillEnemy = 0,   //打怪（具体类型看 TaskKillType）
    Things = 1,

    FindNpc = 5,  //找NPC
    Collect = 6,
    UseProp = 14,  //使用道具（#道具ID, #数量）
    MakeEquip = 15,  //制作装备（#装备ID, #数量）
    RoleUpGrade = 16,   //武将升级（武将ID, #等级）
    UseSkill = 17,   //释放神行技小地图名字（#神行技ID, #使用次数）
}
