using UnityEngine;

public enum RoleSex
{
    /// <summary>
    /// boy.
    /// </summary>
    boy = 1,

    /// <summary>
    /// girl.
    /// </summary>
    girl = 2
}
