using UnityEngine;

public enum UseBagType
{
    /// <summary>
    /// 背包内使用
    /// </summary>
    InsideUse = 0,

    /// <summary>
    /// 背包外使用
    /// </summary>
    OutsideUse = 1
}
