/*
 * Make tips panel that opens the make window for the item it shows. It sends StartMakeEquip with
 * IsFromMap false, so the window uses ItemID.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipMakeTips : ItemEquipTips
{
    
    //显示打造界面
    public void OnClickMakeEquip()
    {
        Util.LogBrarano("显示打造界面");
        UIManager.Instance.ShowWindow(WindowID.EquipMakeUI,true);
        EquipMakeType type;
        type.IsFromMap = false;

        type.MapID = 0;

        type.ItemID = ItemID;
        UIManager.Instance.SendMsg(WindowID.EquipMakeUI, WindowMsgID.StartMakeEquip,type);
    }

}
