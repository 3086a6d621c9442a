/*
 * Tab toggle that stores its index from EquipUI. When switched on, it asks EquipUI to show the
 * case panel with that index.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipToggle : MonoBehaviour
{
    private int type;

    public void SetData(int index)
    {
        type = index;
    }

    public void OnValueChanged()
    {
        if (GetComponent<Toggle>().isOn)
        {
            UIManager.Instance.SendMsg(WindowID.EquipUI, WindowMsgID.ChangeBagTag, type);
        }
    }
}
