using UnityEngine;

/// <summary>
/// Buff kind: the Type column of the Buff table (also CleanType, EnExist and CleanDebuff lists).
/// </summary>
public enum EBuffType
{
    ValueBuff = 1,          //伤害/治疗
    HpBuff = 2,             //回血
    ATKBuff = 3,
    ReviveBuff = 4,         //复活
    MpBuff = 5,
    SpBuff = 6,
    SpBuff1 = 7,
    SpBuff2 = 8,
    DefenseBuff = 9,
    ShieldBuff = 10,        //护盾
    CounterattackBuff = 11, //反击
    NoAddHp = 12,           //禁止回血
    RunAway = 13,           //逃跑
    GetZhuoYao = 14,        //捉妖
    LeaveGame = 15,
    SneerBuff = 16,         //嘲讽
    NoCanUseSkill = 17,     //沉默
    Confusion = 18,         //混乱
    BrokenArray = 19,       //破阵
}
