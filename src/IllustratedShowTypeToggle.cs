/*
 * Acts as one show-type toggle in the illustrated catalogue. SetData stores the item type and show
 * type and puts the matching category name in the title. A click opens the shared tip panel with
 * that title, type and show type. The name comes from scanning the config dictionary for that item
 * type and taking the first entry whose ShowType matches.
 */
using UnityEngine;
using UnityEngine.UI;

public class IllustratedShowTypeToggle : MonoBehaviour {

    public ItemTuJianDevTip ItemTip;
    public Text TitleText;
    ItemType mType;
    uint mshowType;
    public void SetData(ItemType type,uint showType){
        mType = type;
        mshowType = showType;
        TitleText.text = GetTitle(type, showType);
    }

    /// <summary>
    /// Returns an empty string when no entry matches or the item type has no case here. Each loop
    /// breaks at the first match in the dictionary's enumeration order, so if entries sharing a
    /// show type carry different names, whichever comes first wins.
    /// </summary>
    private string GetTitle(ItemType type,uint showType) {
        string itemShowTypeName = string.Empty;
        switch (type) {
            case ItemType.Role:
                foreach (var item in DicDataManager.GetInstance().dic_Hero) {
                    if (item.Value.ShowType == showType) {
                        itemShowTypeName = item.Value.ShowTypeName;
                        break;
                    }
                }
                break;
            case ItemType.Enemy:
                foreach (var item in DicDataManager.GetInstance().dic_Enemy) {
                    if (item.Value.ShowType == showType) {
                        itemShowTypeName = item.Value.ShowTypeName;
                        break;
                    }
                }
                break;
            case ItemType.Equip:
                foreach (var item in DicDataManager.GetInstance().dic_Equip) {
                    if (item.Value.ShowType == showType) {
                        itemShowTypeName = item.Value.ShowTypeName;
                        break;
                    }
                }
                break;
            case ItemType.Formula:
                foreach (var item in DicDataManager.GetInstance().dic_Lianyaohu) {
                    if (item.Value.ShowType == showType) {
                        itemShowTypeName = item.Value.ShowTypeName;
                        break;
                    }
                }
                break;
            case ItemType.JiBan:
                foreach (var item in DicDataManager.GetInstance().dic_Jiban) {
                    if (item.Value.ShowType == showType) {
                        itemShowTypeName = item.Value.ShowTypeName;
                        break;
                    }
                }
                break;
        }
        return itemShowTypeName;
    }

    public void OnClickShowItem() {
        // The tip gets the title text already on display, so the name is not looked up again.
        ItemTip.gameObject.SetActive(true);
        ItemTip.SetData(TitleText.text, mType, mshowType);
    }
}
