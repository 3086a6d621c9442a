/*
 * Illustrated list panel. SetData stores the title, type and showType, then fills the scroll view,
 * and RefreshUI repeats that fill with the stored values. Equip, Role, Enemy and Formula entries
 * are loaded as Item lists, JiBan entries as a separate list, and the entry count is shown as the
 * total.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using garravex;

public class ItemTuJianDevTip : MonoBehaviour
{
    public Text TitleText;
    public Text NumText;
    public IllsratedScollView ScollView;

    private List<garravex.Item> _itemList;
    /// <summary>
    /// Kept, with mshowType, so RefreshUI can rebuild without arguments.
    /// </summary>
    private ItemType mType;
    private uint mshowType;

    public void SetData(string title, ItemType type,uint showType)
    {
        TitleText.text = title;
        mType = type;
        mshowType = showType;
        Init(type, showType);
    }
    public void RefreshUI()
    {
        Init(mType, mshowType);
    }

    private void Init(ItemType type, uint showType)
    {
        int num = 0;
        switch (type)
        {
            case ItemType.Equip:
            case ItemType.Role:
            case ItemType.Enemy:
                _itemList = ISingleton<IllstratedDataMgr>.Instance().GetItemListByShowType(type, showType);
                // Equip, Role and Enemy lists are all passed to the view as ItemType.Equip.
                ScollView.SetData(_itemList,ItemType.Equip);
                num = _itemList.Count;
                break;
            case ItemType.Formula:
                _itemList = ISingleton<IllstratedDataMgr>.Instance().GetFormulaListByShowType(showType);
                ScollView.SetData(_itemList, ItemType.Formula);
                num = _itemList.Count;
                break;
            case ItemType.JiBan:
                List<garravex.Jiban> jiBanList = ISingleton<IllstratedDataMgr>.Instance().GetJiBanListByShowType(showType);
                ScollView.SetData_JiBan(jiBanList);
                num = jiBanList.Count;
                break;
        }

        // Any other type leaves num at 0 and the scroll view unchanged.
        NumText.text = "总计 " + num;
    }

    public void OnClickCloseWin()
    {
        // The panel is only hidden, not destroyed, so SetData or RefreshUI can fill it again.
        gameObject.SetActive(false);
    }
}
