using UnityEngine;

/// <summary>
/// How a sound row is played: the change column of the Sound table.
/// </summary>
public enum SoundChangeType
{
    Normal = 0,     //fixed player by SoundType
    AddPlayer = 1,  //a player of its own
}
