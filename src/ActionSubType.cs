using UnityEngine;

/// <summary>
/// Profession of a battle action; same numbers as ProfeType, and the key of dic_XiangKe.
/// </summary>
public enum ActionSubType
{
    DUN = (int)ProfeType.Profe_Dun,
    JIAN = (int)ProfeType.Profe_jian,
}
