using UnityEngine;

/// <summary>
/// Kind of a map cell: the Type column of the Map table.
/// </summary>
public enum MapItemType
{
    HaveEnemy = 1,  //terrain with hidden enemies
    NoEnemy = 2,    //terrain
    NoMove = 3,
    EnterWnd = 4,
    GetItem = 5,
    Enemy = 6,
    NPC = 7,
    EnterMap = 8,
    BaoXiang = 9,   //宝箱
    ChengChi = 10,  //城池
    TaskItem = 11,
    TaskNpc = 12,
}
