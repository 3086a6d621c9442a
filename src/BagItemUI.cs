/*
 * When its toggle turns on, highlights the slot and sends ChageBagItemToggle with its info to wID
 * (BagUI by default), but only while that window is the one currently shown.
 */
#region

using CommonComponent;
using UnityEngine.EventSystems;
using UnityEngine.UI;

#endregion

public class BagItemUI : ItemUI
{


    public WindowID wID = WindowID.BagUI;
    public override void OnValueChanged()
    {
        if (GetComponent<Toggle>().isOn)
        {
            Util.LogYang("BagItemUI-----  BagItemUI");
            ShowHighligth(true);
            if (UIManager.Instance.CurShowWnd.wndID == wID)//装备抛出来 然后传递装备tip信息
            {
                UIManager.Instance.SendMsg(wID, WindowMsgID.ChageBagItemToggle, mInfo);
            }
        }
    }
}
