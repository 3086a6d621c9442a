using UnityEngine;

/// <summary>
/// WindowOpenType only edit it in order to Openwindow.
/// </summary>
public enum WindowOpenType
{
    /// <summary>
    /// None
    /// </summary>
    None = 0,

    /// <summary>
    /// Left2Rgiht.
    /// </summary>
    Left2Rgiht,

    /// <summary>
    /// Right2Left.
    /// </summary>
    Right2Left,

    /// <summary>
    /// Fade
    /// </summary>
    Fade, 

    /// <summary>
    /// Scale
    /// </summary>
    Scale
}
