using UnityEngine;

/// <summary>
/// Effect of a usable item: the Type column of the ItemUse table.
/// </summary>
public enum PropType
{
    AHpProp = 1,        //回复兵力
    AMpProp = 2,        //回复法力
    AHpMpProp = 3,      //回满
    ASrategy = 4,       //策略
    ACoin = 5,          //金钱
    ARandompiece = 6,   //随机武将碎片
    ARandomProp = 7,    //随机道具礼包
    KunLunJing = 8,     //昆仑镜碎片
    AddSoul = 9,        //女娲石
    ARevival = 10,      //复活
    UseLianYaoShu = 11, //炼药配方
    UseShenQi = 12,     //神器
}
