using UnityEngine;

/// <summary>
/// Building or level a map is entered from. ZhuBen..YingXiongTa are also the level digit of a
/// map ID (Util.GetCurFubenID).
/// </summary>
public enum MapBulidType
{
    None = 0,
    ZhuBen = 1,             //主城
    ChengChi = 2,           //城池
    CunZhuang = 3,          //村庄
    DongXue = 4,            //洞穴
    BaoLei = 5,             //堡垒
    YingXiongTa = 6,        //英雄塔
    MingYuanShiZhao = 7,
    LastZhuBen = 8,         //上一张主图
    NextZhuBen = 9,         //下一张主图
    DakWndBulid = 10,       //驿站
    ShiGuangZhiMen = 11,    //时光之门
}
