/*
 * Shows one socket per equipment quality level and gives each the stone ID stored at that
 * position. Clearing removes stones from every visible socket.
 */
using UnityEngine;
using garravex;
public class InlayUI : MonoBehaviour {

    ItemEquipDevTips EquipTips;
    Item itemData;
    public InlayItem[] Inlaylist;

    public void SetData(ItemEquipDevTips tips) {
        EquipTips = tips;
        itemData = tips.ItemData;
        UpdateUI();
    }

    public void UpdateUI() {
        uint[] ids = EquipTips.itemInfo.InlayStones;
        // With quality 2 and four sockets, sockets 0 and 1 are activated and 2 and 3 are hidden.
        // InlayStones needs an entry for every shown socket.
        for (int i = 0; i < Inlaylist.Length; i++) {
            Inlaylist[i].gameObject.SetActive(i < itemData.Quality);
            if (i < itemData.Quality) {
                Inlaylist[i].SetData(EquipTips, i, ids[i]);
            }
        }
    }

    public void OnClickClearCallBack() {
        foreach (var item in Inlaylist) {
            if (item.gameObject.activeSelf) {
                item.ClearItemUI();
            }
        }
    }
}
