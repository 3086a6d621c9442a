/*
 * Controls one gem socket on an equipment tip. SetData records the socket index and the owning
 * tip, then shows the socketed stone, or a placeholder when the ID has no item data. Clicking the
 * socket builds a picker of owned stones and, for an occupied socket, a remove entry. The picker
 * cases call back into InlayItemUI or ClearItemUI. These change the data through ItemDataMgr, then
 * ask the bag window or the army window and tip to redraw.
 */
using UnityEngine;
using System.Collections.Generic;
using garravex;

public class InlayItem : MonoBehaviour {

    public UnityEngine.UI.Text AddAtk;
    public UnityEngine.UI.Image SelectStone;
    public GameObject StoneRoot;
    public GameObject Itemcase1;
    public GameObject Itemcase2;
    uint mID;
    List<ItemInfo> mlist;
    int index;
    ItemEquipDevTips mInlayInfo;
    public void OnClickItemCallBack() {
        // When no stones are owned, the method returns before StoneRoot is activated, so no picker
        // opens.
        mlist = ISingleton<ItemDataMgr>.Instance().GetItemListByType(ItemType.Material,1);
        if (mlist.Count == 0) {
            return;
        }
        // Sorts in ascending quality, so lower-quality stones come first in the picker.
        mlist.Sort((ItemInfo list1, ItemInfo list2) => {
            return list1.m_qaulity.CompareTo(list2.m_qaulity);
        });

        StoneRoot.SetActive(true);
        Util.ClearChild(StoneRoot.transform);
        foreach (var item in mlist) {
            if (item.Id == mID) {
                continue;
            }
            GameObject tempCase = Util.AddCloneToTarget(Itemcase2, StoneRoot);
            tempCase.SetActive(true);
            InlayItemcase newCase = tempCase.GetComponent<InlayItemcase>();
            newCase.SetData(this, item);
        }

        Item data = DicDataManager.GetInstance().GetItemDataByID(mID);
        if (data != null) {
            // The remove entry is added after the stones, so it comes last. Its null info leaves
            // the case in remove mode.
            GameObject tempCase = Util.AddCloneToTarget(Itemcase1, StoneRoot);
            tempCase.SetActive(true);
            InlayItemcase newCase = tempCase.GetComponent<InlayItemcase>();
            newCase.SetData(this, null);
        }
    }

    public void SetData(ItemEquipDevTips info,int pos,uint id) {
        // The index and tip are stored before UpdateSelectStone runs, because it reads the tip's
        // item info.
        index = pos;
        mInlayInfo = info;
        UpdateSelectStone(id);
    }

    public void ClearItemUI() {
        ISingleton<ItemDataMgr>.Instance().unInlayItem(mInlayInfo.itemInfo, mID, index);
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.BagUI) {
            UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.UpdateItemUI, mInlayInfo.itemInfo);
        } else {
            UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.ArmyEnterDetail, mInlayInfo.MType);
            ItemTipsBase itemTip = mInlayInfo.GetComponent<ItemTipsBase>();
            itemTip.ShowItemTips(mInlayInfo.itemInfo);
        }

    }

    public void InlayItemUI(uint id) {
        // Passes the new stone, the socket index, and the current stone mID that it replaces.
        ISingleton<ItemDataMgr>.Instance().InlayItem(mInlayInfo.itemInfo, id, index, mID);
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.BagUI) {
            UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.UpdateItemUI, mInlayInfo.itemInfo);
        } else {
            UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.ArmyEnterDetail, mInlayInfo.MType);
            ItemTipsBase itemTip = mInlayInfo.GetComponent<ItemTipsBase>();
            itemTip.ShowItemTips(mInlayInfo.itemInfo);
        }
    }

    void UpdateSelectStone(uint id) {
        mID = id;
        StoneRoot.SetActive(false);
        Item data = DicDataManager.GetInstance().GetItemDataByID(id);
        if (data == null) {
            AddAtk.text = string.Empty;
            SelectStone.sprite = ResourceManager.LoadSprite("icon_aocaojiahao");
        } else {
            SelectStone.sprite = ResourceManager.LoadSprite(data.Icon);
            // Shows the bonus this stone gives to the equipment's first attribute, so
            // EquipAttrList needs at least one entry.
            AddAtk.text = "+" + Util.GetInlayValuebyAttrID(id, mInlayInfo.itemInfo.EquipAttrList[0].id);
        }
    }
}
