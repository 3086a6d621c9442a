/*
 * Adds the description and type name to the tips chain, plus a put-into action that sends the
 * shown item to the RefiningDemonCabinUI window and closes the current window.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;
using ccU3DEngine;
public class ItemMaterTips : ItemOpTips
{
    public Text Dec;
    public Text Type;

    public override void ShowSelfItemData()
    {
        base.ShowSelfItemData();
        Dec.text = ItemData.Des;
        Type.text = Util.GetTypeNameByType((ItemType)ItemData.Type);
    }

    public void OnClickPutInto()
    {
        UIManager.Instance.SendMsg(WindowID.RefiningDemonCabinUI, WindowMsgID.UpdateItemUI, itemInfo);
        UIManager.Instance.CloseWindow(UIManager.Instance.CurShowWnd.wndID);
    }
}
