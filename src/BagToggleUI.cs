/*
 * A bag filter tab: when its toggle turns on, it sends its item type and package type to window
 * wID as a ChangeBagTag message.
 */
#region

using UnityEngine;
using UnityEngine.UI;

#endregion

public class BagToggleUI : MonoBehaviour
{
    public WindowID wID;
    public ItemType type;
    public PackageType package;

    public void OnValueChanged()
    {
        if (GetComponent<Toggle>().isOn)
        {


            BagToggleContent cot;
            cot.ty = type;
            cot.pg = package;
            UIManager.Instance.SendMsg(wID, WindowMsgID.ChangeBagTag, cot);
        }
    }

}
