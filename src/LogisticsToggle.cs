/*
 * Holds a mine type number and, when its Toggle turns on, tells LogisticsUI to show that type.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogisticsToggle : MonoBehaviour
{   
    private uint type;
    public void SetData(uint index)
    {      
        type = index;  
    }    
    /// <summary>
    /// Only a toggle turning on sends ChangeBagTag, so a change that also turns another toggle off
    /// sends one message.
    /// </summary>
    public void OnValueChanged()
    {
        if (GetComponent<Toggle>().isOn)
        {
            UIManager.Instance.SendMsg(WindowID.LogisticsUI, WindowMsgID.ChangeBagTag, type);   
        }
    }




}
