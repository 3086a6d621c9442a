using UnityEngine;

/// <summary>
/// Profession of heroes, weapons and enemies (profes columns); 0 is none. Icons zhiye1..4.
/// </summary>
public enum ProfeType
{
    Profe_Dun = 1,      //盾兵
    Profe_Qiang = 2,    //枪兵
    Profe_Gong = 3,     //弓兵
    Profe_jian = 4,     //剑兵
}
