/*
 * Fills each scroll row by passing its data to HonorItem.SetData.
 */
using UnityEngine;
using CommonComponent;

public class HonorScroll : UILoopScroll
{
    protected override void SetItem(GameObject gobj, object data)
    {
        gobj.GetComponent<HonorItem>().SetData(data);
    }
}
