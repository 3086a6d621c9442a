using UnityEngine;

/// <summary>
/// Player a Normal sound row uses: the type column of the Sound table.
/// </summary>
public enum SoundType
{
    BackSound = 0,  //背景音乐
    Cover = 1,      //覆盖音乐
}
