using UnityEngine;

/// <summary>
/// Step on the map; 3 * value + 1..3 are the names of the walk frames.
/// </summary>
public enum MapMove
{
    up = 0,
    down = 1,
    left = 2,
    right = 3,
}
