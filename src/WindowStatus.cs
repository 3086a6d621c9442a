using UnityEngine;

/// <summary>
/// WindowStatus only edit it in order to CloseWindow.
/// </summary>
public enum WindowStatus
{
    /// <summary>
    /// 主体是Active状态，前景背景都可见，Collider都可用
    /// </summary>
    Active = 0,

    /// <summary>
    /// 窗口是Inactive状态，不可见，Colliders都不可用
    /// </summary>
    Inactive,

    /// <summary>
    /// 窗口转换到Active下的那一层状态， 前景背景都可见，Collider都不可用
    /// </summary>
    Gray
}
