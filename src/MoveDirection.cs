using UnityEngine;

/// <summary>
/// Way a battle action steps before and after its attack.
/// </summary>
public enum MoveDirection
{
    LEFT,
    RIGHT,
}
