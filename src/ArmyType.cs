using UnityEngine;
namespace DataDefine;

/// <summary>
/// Troop: index into ArmyDataMgr's list (package_pos.x).
/// </summary>
public enum ArmyType
{
    Army_Former = 0,    //前军
    Army_Left = 1,      //左军
    Army_Middle = 2,    //中军
    Army_Right = 3,     //右军
    Army_After = 4,     //后军
    Army_Leader = 5,    //军师
}
