using UnityEngine;

/// <summary>
/// Part of a troop: index into ArmyProp's equipment ids (package_pos.y).
/// </summary>
public enum EquipPosition
{
    Position_Wuqi_ATK = 0,      //武器
    Position_Qianfeng_ATK = 1,  //前锋
    Postion_fangju_HP = 2,      //防具
    Postion_Hujun_HP = 3,       //护军
    Postion_Zhujiang_All = 4,   //主将
    Postion_Hufa_MP = 5,        //护法
    Postion_Fabao_Random = 6,   //法宝
    Postion_Moushi_Skill = 7,   //谋士
    Postion_Zuoji_SP = 8,       //坐骑
}
