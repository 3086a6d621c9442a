/*
 * Fills a consumable tip's description and type label from its table row on top of the base
 * display; OnClickPutInto sends the item to the refining cabin window, then closes whichever
 * window is current.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Events;
/// <summary>
/// 药品Tip类
/// </summary>
public class ItemPropTips : ItemOpTips
{

    public Text Type;//药品的类型 是转生药 --商品 --经验药--血药
    public Text Dec;
    public override void ShowSelfItemData()
    {
        base.ShowSelfItemData();
        Dec.text = ItemData.Des;
        ItemType type = (ItemType)ItemData.Type;

        Type.text = Util.GetTypeNameByType(type);



    }

    public void OnClickPutInto()
    {
        ////道具添加
        UIManager.Instance.SendMsg(WindowID.RefiningDemonCabinUI, WindowMsgID.UpdateItemUI, itemInfo);
        UIManager.Instance.CloseWindow(UIManager.Instance.CurShowWnd.wndID);
    }

  
}
