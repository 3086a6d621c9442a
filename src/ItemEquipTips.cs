/*
 * Equipment tip panel that, after the base display, sets the type text, the quality-coloured suit
 * name and three attribute lines. With an item instance, the lines use its attribute list, entries
 * 0 to 2, with GetDevAttrValueByID; without one, they use the equipment table row for ItemID,
 * showing its main attribute and two base attributes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
/// <summary>
/// 装备tips面板，继承自 ItemOpTips
/// </summary>
public class ItemEquipTips : ItemOpTips
{
    public Text Type;
    public Text AoCaoNum;
    public Text Attr1,Attr2,Attr3;

	public override void ShowSelfItemData ()
	{
		base.ShowSelfItemData ();
		Type.text = Util.GetEuqipTypeNameBySubType((EquipType)ItemData.SubType);
		AoCaoNum.text = Util.SetTextColor (DicDataManager.GetInstance().dic_Equip[ItemData.ID].ShowTypeName,
			Util.GetQualityColor (ItemData.Quality));
		if (itemInfo != null) {
			List<ItemAttr> Attrs = itemInfo.EquipAttrList;
            Attr1.text = Util.GetAttrNameByID(Attrs[0].id) + "  " +
                itemInfo.GetDevAttrValueByID(Attrs[0].id);
            Attr2.text = Util.GetAttrNameByID(Attrs[1].id) + "  " +
                itemInfo.GetDevAttrValueByID(Attrs[1].id);
            Attr3.text = Util.GetAttrNameByID(Attrs[2].id) + "  " +
                itemInfo.GetDevAttrValueByID(Attrs[2].id);
		} else {
			garravex.Equip equip = DicDataManager.GetInstance().dic_Equip[ItemID];
			Attr1.text = Util.GetAttrNameByID(equip.AttrID) + "  " + equip.Attr;
			Attr2.text = Util.GetAttrNameByID(equip.BaseID1) + "  " + equip.BaseValue1;
			Attr3.text = Util.GetAttrNameByID(equip.BaseID2) + "  " + equip.BaseValue2;
		}
        // Overflow lets long attribute lines run past the text width instead of wrapping.
        Attr1.horizontalOverflow = HorizontalWrapMode.Overflow;
        Attr2.horizontalOverflow = HorizontalWrapMode.Overflow;
        Attr3.horizontalOverflow = HorizontalWrapMode.Overflow;
	}

    public void OnClickPutInto()
    {
        // Sends the item to RefiningDemonCabinUI, then closes whichever window is currently shown.
        UIManager.Instance.SendMsg(WindowID.RefiningDemonCabinUI, WindowMsgID.UpdateItemUI, itemInfo);
        UIManager.Instance.CloseWindow(UIManager.Instance.CurShowWnd.wndID);
    }
}
