/*
 * When its Toggle turns on, stores its item type as IllstratedDataMgr's current type and messages
 * IllustratedUI; turning off does nothing.
 */
using UnityEngine;
/// <summary>
/// 图鉴大类别选择响应
/// </summary>
public class IllustratedItemTypeToggle : MonoBehaviour {
    public ItemType type;

    //响应函数
    public void OnValueChanged()
    {
        if (this.GetComponent<UnityEngine.UI.Toggle>().isOn)
        {
            IllstratedDataMgr.Instance().CurItemType = type;
            UIManager.Instance.SendMsg(WindowID.IllustratedUI, WindowMsgID.IllstatedChangeItemTypeToggle, type);
        }
    }
}
