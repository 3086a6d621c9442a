/*
 * A loop-scroll subclass whose per-item SetItem hook does nothing.
 */
#region

using CommonComponent;
using UnityEngine;

#endregion

public class BagScroll : UILoopScroll
{
    protected override void SetItem(GameObject gobj, object data)
    {
    }
}
