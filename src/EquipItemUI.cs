/*
 * Make-list cell. When switched on, it highlights itself and sends its item id to EquipUI, which
 * refreshes the make tips.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipItemUI : ItemUI
{

    public override void OnValueChanged()
    {
        if (GetComponent<Toggle>().isOn)
        {
            ShowHighligth(true);
            UIManager.Instance.SendMsg(WindowID.EquipUI, WindowMsgID.ChageBagItemToggle,mID);
        }
    }
}
