/*
 * Loop scroll that passes each row's data object, a TreasureMap, to the JunJiChuItem on that row.
 */
using CommonComponent;
using UnityEngine;

public class JunJiChuScroll : UILoopScroll
{

    protected override void SetItem(GameObject gobj, object data)
    {
        gobj.GetComponent<JunJiChuItem>().SetData(data);
    }


}
