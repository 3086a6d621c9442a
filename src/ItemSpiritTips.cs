/*
 * Spirit tip: after the base fills the name and icon, it shows the host's name when
 * GetSpiritHostInfo finds one, and one attribute value per AttrList entry. A button sends the item
 * to RefiningDemonCabinUI and closes the current window.
 */
using UnityEngine;
using UnityEngine.UI;
using switchTable;
using System.Collections.Generic;

public class ItemSpiritTips : ItemOpTips
{
    public Text HostName;
    uint hostId;
    public List<Text> AttrList = new List<Text>();

    public override void ShowSelfItemData()
    {
        base.ShowSelfItemData();
        // A host id of 0 stands for no host and leaves the host text empty.
        hostId = ISingleton<ItemDataMgr>.Instance().GetSpiritHostInfo(itemInfo) != null ? ISingleton<ItemDataMgr>.Instance().GetSpiritHostInfo(itemInfo).Id : 0;
        HostName.text = hostId == 0 ? string.Empty : "主人  " + Util.SetTextColor(DicDataManager.GetInstance().dic_Item[hostId].Name, Quality.Quality_Green);
        for (int i = 0; i < AttrList.Count; i++)
        {
            // Entry i reads attribute 2101 + i, so three texts show ids 2101, 2102 and 2103.
            AttrList[i].text = itemInfo.GetDevAttrValueByID((uint)(2101 + i)).ToString();
        }
    }

    public void OnClickPutIntoYao()
    {
        UIManager.Instance.SendMsg(WindowID.RefiningDemonCabinUI, WindowMsgID.UpdateItemUI, itemInfo);
        UIManager.Instance.CloseWindow(UIManager.Instance.CurShowWnd.wndID);
    }
}
