/*
 * One entry in a socket's stone picker: with stone info, a click inlays that stone; without info,
 * a click removes the socket's current stone.
 */
using UnityEngine;
using garravex;

public class InlayItemcase : MonoBehaviour {

    public UnityEngine.UI.Image icon;
    public UnityEngine.UI.Text num;
    InlayItem mInlayItem;
    uint id;
    bool reduce = true;
    /// <summary>
    /// With null info only the owner is stored, so reduce stays true and the prefab's icon and
    /// count stay unchanged.
    /// </summary>
    public void SetData(InlayItem item,ItemInfo info) {
        mInlayItem = item;
        if (info != null) {
            Item data = DicDataManager.GetInstance().GetItemDataByID(info.Id);
            icon.sprite = ResourceManager.LoadSprite(data.Icon);
            num.text = info.num.ToString();
            reduce = false;
            id = info.Id;
        }
    }

    public void OnClickItemCase() {
        if (reduce) {
            mInlayItem.ClearItemUI();
        }else {
            mInlayItem.InlayItemUI(id);
        }
    }
}
