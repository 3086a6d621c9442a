using UnityEngine;

/// <summary>
/// 1：引导点击下，2：引导点击上
/// </summary>
public enum YinDaoType
{
    Down  = 1,
    Up    = 2
}
