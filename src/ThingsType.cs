using UnityEngine;

public enum ThingsType
{
    GetItem = 11,     //拾取道具（#次数）
    GetStrategy = 12, //拾取锦囊（#次数）
    GetHp = 13,       //恢复生命（#次数）
    GetMp = 14,       //恢复内力（#次数）

    LostItem = 21,     //损失道具（#次数）
    LostStrategy = 22, //损失锦囊（#次数）
    LostHp = 23,       //损失生命（#次数）
    LostMp = 24,       //损失内力（#次数）

    EnterBattle = 31
}
