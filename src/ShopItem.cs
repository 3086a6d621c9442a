/*
 * List cell for shop items: when its toggle turns on it highlights itself and tells window WID
 * which item id was selected.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonMethod;
using garravex;

public class ShopItem : ItemUI 
{
    public WindowID WID;
    public override void OnValueChanged()
    {
		if(GetComponent<Toggle>().isOn)
        {
            Util.LogBrarano("ShopItemUI--");
            ShowHighligth(true);
            //通知物品详情面板进行购买道具的显示
            UIManager.Instance.SendMsg(WID, WindowMsgID.ChageBagItemToggle, mID);
        }
    }
}
