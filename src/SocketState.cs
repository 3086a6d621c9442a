/*
 * Connection states with explicit values 0 to 2; None is the default.
 */
using UnityEngine;

public enum SocketState
{
    None = 0,

    Connect = 1,

    Disconnect = 2
}
