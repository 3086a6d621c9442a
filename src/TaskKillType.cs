using UnityEngine;

//杀怪类型
public enum TaskKillType
{
    CommonEnemy = 1,   //普通杀怪事件
    FileBoss = 2,  //打档BOSS事件(#BossID：#数量)
    WantedEnemy = 3,  //悬赏缉凶事件(#BossID：#数量)
}
