/*
 * Window frame kinds; the default value 0 is FrameInvalid.
 */
using UnityEngine;

public enum WinFrameID
{
    FrameInvalid = 0,
	FrameWithTabLeft  = 1,
	FrameWithTabRight = 2,
}
