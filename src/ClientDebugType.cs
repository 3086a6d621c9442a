using UnityEngine;

/// <summary>
/// Debug switches of ClientDebug.
/// </summary>
public enum ClientDebugType
{
    common,     //LogYangFormat, network logs
    yang,       //LogYang
    testMode,
}
