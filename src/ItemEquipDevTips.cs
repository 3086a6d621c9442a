/*
 * Fills a detailed equipment tip panel and wires its two action buttons. ShowSelfItemData sets the
 * type text and sale price, chooses the button actions from the item's package type, fills three
 * attribute rows and hands the panel to the inlay widget. Items in the bag get sell and split;
 * equipped items get replace and unequip, and a click on the panel itself closes it. SetData
 * should run before the replace action, since the stored army type and slot are sent to the
 * equipment selection window. Split and synthesis open ItemEquipSplAndSynUI first and then send it
 * the item by message.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 装备tips面板，继承自 ItemEquipTips
/// </summary>
public class ItemEquipDevTips : ItemEquipTips {
    public InlayUI Inlay;
    public Text EquipPos, NameAttr1, BaseAttr1, AStarAttr1, InlayAttr1, TotalAttr1, 
        NameAttr2, BaseAttr2, AStarAttr2, TotalAttr2, NameAttr3, BaseAttr3, AStarAttr3, TotalAttr3;
    public GameObject RiseStarPanel, InlayPanel;
    public ShowMoneyUI PriceUI;
    public Button SellButton, SpliteButton;
    public Text AddAttrName, SuitName;
    [HideInInspector]
    public ArmyType MType;
    /// <summary>
    /// Equipment slot stored by SetData and sent as pos_y when the player asks to replace the
    /// equipment.
    /// </summary>
    private EquipPosition mPos;

    /// <summary>
    /// Stores the army type and slot that OnClickChangeEquip sends as pos_x and pos_y;
    /// OnClickSynthes also forwards MType to the split and synthesis window.
    /// </summary>
    public void SetData(ArmyType type, EquipPosition pos)
    {
        MType = type;
        mPos = pos;
    }

    public override void ShowSelfItemData()
    {
        Type.text = Util.GetEuqipTypeNameBySubType((EquipType)ItemData.SubType);
        if(PriceUI!=null)
        {
            PriceUI.SetData(ShowType.Left, (int)ItemData.SalePrice, MoneyType.MoneyType_Coin);
        }
        // The buttons are wired from the item's package type before the attribute rows are filled.
        InitBtnEvent(itemInfo.package_type);
        ShowEquipAttr();
        Inlay.SetData(this);
    }

    private void ShowEquipAttr()
    {
        // The star panel shows only for a nonzero star count, and the inlay panel only when at
        // least one stone is set.
        RiseStarPanel.SetActive(itemInfo.star != 0);
        InlayPanel.SetActive(itemInfo.InlayStones.Length > 0);
        // Rows index entries 0 to 2, so the list needs at least three attributes; only the first
        // row has an inlay column.
        List<ItemAttr> Attrs = itemInfo.EquipAttrList;
        NameAttr1.text = Util.GetAttrNameByID(Attrs[0].id);
        int synthe_value = Util.GetAddValuebySynthesisLevel(Attrs[0].attrValue, Attrs[0].id, itemInfo.SynthesisLevel);
        // Base shown is the raw value plus the synthesis bonus at the current level; e.g. raw 100,
        // synthesis bonus 20, rise 5, inlay 10 gives base 120 and total 135.
        int attr_value = synthe_value + Attrs[0].attrValue;
        BaseAttr1.text = attr_value.ToString();
        int rise_value = Util.GetRiseStarValueByID(Attrs[0].id);
        AStarAttr1.text = rise_value.ToString();
        int inlay_value = Util.GetInlayValuebyAttrID(itemInfo.InlayStones,Attrs[0].id);
        InlayAttr1.text = "+" + inlay_value;
        TotalAttr1.text = (attr_value +rise_value + inlay_value)+ ""; 

        // Rows 2 and 3 have no inlay column, so their total is base plus the rise-star value only.
        NameAttr2.text = Util.GetAttrNameByID(Attrs[1].id); 
        int synthe_value2 = Util.GetAddValuebySynthesisLevel(Attrs[1].attrValue, Attrs[1].id, itemInfo.SynthesisLevel);
        int attr_value2 = synthe_value2 + Attrs[1].attrValue;       
        BaseAttr2.text = attr_value2.ToString();
        int rise_value2 = Util.GetRiseStarValueByID(Attrs[1].id);
        AStarAttr2.text = rise_value2.ToString();
        TotalAttr2.text = (attr_value2 + rise_value2) + "";

        NameAttr3.text = Util.GetAttrNameByID(Attrs[2].id);
        int synthe_value3 = Util.GetAddValuebySynthesisLevel(Attrs[2].attrValue, Attrs[2].id, itemInfo.SynthesisLevel);
        int attr_vlaue3 = synthe_value3 + Attrs[2].attrValue;
        BaseAttr3.text = attr_vlaue3.ToString();
        int rise_value3 = Util.GetRiseStarValueByID(Attrs[2].id);
        AStarAttr3.text = rise_value3.ToString();
        TotalAttr3.text = (attr_vlaue3 + rise_value3) + "";
        // The added-attribute label reuses the first row's attribute name.
        AddAttrName.text = NameAttr1.text;
        // The suit name comes from the equipment table entry for this item and is tinted by the
        // item's quality colour.
        SuitName.text = Util.SetTextColor(DicDataManager.GetInstance().dic_Equip[ItemData.ID].ShowTypeName,
            Util.GetQualityColor(ItemData.Quality));
    }

    private void InitBtnEvent(PackageType packageType)
    {
        // For a package type other than bag or equipped, both labels stay empty and no callback is
        // chosen.
        string btnname1 = string.Empty;
        string btnname2 = string.Empty;
        UnityEngine.Events.UnityAction call1 = null;
        UnityEngine.Events.UnityAction call2 = null;
		// The panel's own background image is hidden for bag items and shown for equipped ones.
		Image itemBg = transform.GetComponent<Image>();
        if (packageType == PackageType.PackageType_Bag)
        {
			itemBg.enabled = false;
            btnname1 = "出售";
            btnname2 = "分解";
            call1 = OnClickSellButton;
            call2 = OnClickSplite;
            // In the bag the first button is visible only if the item can be sold.
            if (SellButton != null) SellButton.gameObject.SetActive(ItemData.CanSale);
        }
        else if (packageType == PackageType.PackageType_Equip)
        {		
            // In equipped mode, a click on the panel itself closes it.
            UIEventListener.Get(gameObject).onClick = OnCloseSelfCallBack;
			itemBg.enabled = true;
            btnname1 = "替换";
            btnname2 = "卸下";
            call1 = OnClickChangeEquip;
            call2 = OnClickUnLoadEquip;
            if (SellButton != null) SellButton.gameObject.SetActive(true);
		}
        if (SellButton != null)
        {
            // The label is the Text component on the button's first child.
            SellButton.transform.GetChild(0).GetComponent<Text>().text = btnname1;
            // Old listeners are cleared first so that showing the panel again does not stack extra
            // handlers.
            SellButton.onClick.RemoveAllListeners();
            SellButton.onClick.AddListener(call1);
        }
        if (SpliteButton != null)
        {
            SpliteButton.transform.GetChild(0).GetComponent<Text>().text = btnname2;
            SpliteButton.onClick.RemoveAllListeners();
            SpliteButton.onClick.AddListener(call2);
        }
    }

    public void OnCloseSelfCallBack(GameObject obj)
    {
        CloseItemTips();
    }

    public override void CloseItemTips()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the equipment selection window, then tells it which army and slot to fill, and hides
    /// this panel.
    /// </summary>
    public void OnClickChangeEquip()
    {
        UIManager.Instance.ShowWindow(WindowID.SelectEquipUI);
        SelectEquip data = new SelectEquip();
        data.pType = PackageType.PackageType_Equip;
        data.pos_x = (int)MType;
        data.pos_y = (int)mPos;
        UIManager.Instance.SendMsg(WindowID.SelectEquipUI, WindowMsgID.ArmyShowSelectUI, data);
        this.gameObject.SetActive(false);
    }

    public void OnClickUnLoadEquip()
    {
        // Unequips only an equipped item; the panel hides in either case.
        if (itemInfo.package_type == PackageType.PackageType_Equip)
        {
            ISingleton<ItemDataMgr>.Instance().ArmyUnEquipItem(itemInfo);
        }
        this.gameObject.SetActive(false);
    }

    public void OnClickSplite()
    {
        // Splitting needs a synthesis level above zero; otherwise a tip says the item is already
        // at the lowest level.
        if (itemInfo.SynthesisLevel > 0)
        {
            UIManager.Instance.ShowWindow(WindowID.ItemEquipSplAndSynUI);
            UIManager.Instance.SendMsg(WindowID.ItemEquipSplAndSynUI, WindowMsgID.SplitEquipment, itemInfo);
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowTip("已是最低等级，无法再分解", TipType.PopTip);
        }
    }

    public void OnClickSynthes()
    {
        // The maximum synthesis level is read from the synthesis table row for the item's quality.
        int maxLevel = (int)DicDataManager.GetInstance().dic_EquipSynthesis[(uint)(itemInfo.m_qaulity)].Level;
        if (itemInfo.SynthesisLevel < maxLevel)
        {
            UIManager.Instance.ShowWindow(WindowID.ItemEquipSplAndSynUI);
            UIManager.Instance.SendMsg(WindowID.ItemEquipSplAndSynUI, WindowMsgID.SynthesisEquipment, itemInfo);
            // The army type goes out after the item, because the window rebuilds its synthesis
            // view from the item it already holds.
            UIManager.Instance.SendMsg(WindowID.ItemEquipSplAndSynUI, WindowMsgID.UpdateItemUI, MType);
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowTip("已是最高等级，无法再合成", TipType.PopTip);
        }
        // Only an equipped item's panel hides after the synthesis request.
        if (itemInfo.package_type == PackageType.PackageType_Equip)
        {
            this.gameObject.SetActive(false);
        }
    }
}
