/*
 * Drives the illustrated catalogue window. On open it lists roles and turns on only the first type
 * tab. On window messages it either reloads the scroll for a new item type or refreshes the tip
 * panel. The total counts the active children of the scroll's item panel, so it is computed only
 * after the scroll has been refilled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class IllustratedUI : UIWndBase {

    public IllustratedItemTypeToggle[] ItemtypeTags;
    public IllsratedShowTypeScroll Scroll;
    public ItemTuJianDevTip ItemTip;
    private List<garravex.Item> ItemList;
    public Text TotalCount;
    ItemType m_ItemType;
    public override void InitUIData() {
        base.InitUIData();
        Scroll.SetData(ItemType.Role);
        m_ItemType = ItemType.Role;
        ShowDefaultItemType();
        TotalCount.text = "总计 "+GetItemNum()+"类";
    }

    int GetItemNum() {
        int count = 0;
        Transform tr = Scroll.ItemPanel.transform;
        for (int i = 0; i < tr.childCount; i++) {
            if (tr.GetChild(i).gameObject.activeSelf) {
                count += 1;
            } 
        }
        return count;
    }

    //显示默认选择的类型角色
    void ShowDefaultItemType() {
        for (int i = 0; i < ItemtypeTags.Length; i++) {
            ItemtypeTags[i].GetComponent<Toggle>().isOn = i == 0 ? true : false;
        }
    }

    public override void OnMsg(WindowMsgID msgId, object param) {
        base.OnMsg(msgId, param);
        switch (msgId) {
            case WindowMsgID.IllstatedChangeItemTypeToggle: {
                // The parameter must be a boxed int, because unboxing directly to int fails for
                // any other boxed type.
                m_ItemType = (ItemType)(int)param;
                Scroll.SetData(m_ItemType);
                TotalCount.text = "总计 " + GetItemNum() + "类";
            }
                break;
            case WindowMsgID.IllstatedChangeShowTypeToggle: {
                    ItemTip.RefreshUI();
                }
                break;
        }
    }
}
