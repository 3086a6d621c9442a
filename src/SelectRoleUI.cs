/*
 * Hero picker for an army slot, built like the equipment picker but for role items.
 * ArmyShowSelectUI carries a SelectEquip whose pType, pos_x and pos_y locate the role currently
 * placed there, and the bag shows the role items of the common package. The left tip compares that
 * role with the selected one, and the right tip shows the selected role with an operation button
 * bound to the SelectEquip. Five sort buttons re-sort the bag by a stat and highlight their own
 * label.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class SelectRoleUI : BagUI
{
    private SelectEquip select;
    private ItemInfo curInfo;

    public Text[] SortBtnText;
    private string[] _sortBtnstr = new string[] { "等级\n排序", "统帅\n排序", "武力\n排序", "智力\n排序", "敏捷\n排序" };

    public override void InitUIData()
    {
        // SortBtnText must not have more entries than the five label strings.
        for (int i = 0; i < SortBtnText.Length; i++)
        {
            SortBtnText[i].text = _sortBtnstr[i];
        }
        // -1 matches no button, so every label starts white.
        SetSortBtnTextColor(-1);
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        switch (msgId)
        {
            case WindowMsgID.ArmyShowSelectUI:
                select = (SelectEquip)param;
                curInfo = ISingleton<ItemDataMgr>.Instance().GetItemByPostion(select.pType, select.pos_x, select.pos_y);
                mBagBase.Init(ItemType.Role, PackageType.PackageType_Common);
                InitTips();
                break;
            case WindowMsgID.ArmyUnEquipCallBack:
                curInfo = null;
                mBagBase.UpdateData(null);
                break;
            case WindowMsgID.YinDaoEquipHero:
                // Calls OnClickOpButton on the right tip's ItemRoleTips from code.
                TipsList[1].GetComponent<ItemRoleTips>().OnClickOpButton();
                break;
        }
        base.OnMsg(msgId, param);
    }

    public override void ShowTipsByInfo(ItemInfo info)
    {
        // Each tip shows only when it has an item. With nothing placed in the slot, only the right
        // tip can appear.
        TipsList[0].SetActive(curInfo != null);
        TipsList[1].SetActive(info != null);
        if (curInfo != null)
        {
            ItemUnEquipTips ui = TipsList[0].GetComponent<ItemUnEquipTips>();
            ui.SetData(curInfo, info);
        }
        if (info != null)
        {
            ItemOpTips ui2 = TipsList[1].GetComponent<ItemOpTips>();
            ui2.ShowItemTips(info);
            ui2.SetOpButton(select);
        }
    }

    /// <summary>
    /// 设置按钮显示颜色,
    /// </summary>
    /// <param name="index"></param>
    private void SetSortBtnTextColor(int index)
    {
        for (int i = 0; i < SortBtnText.Length; i++)
        {
            SortBtnText[i].text = Util.SetTextColor(_sortBtnstr[i], index == i ? Quality.GREEN : Quality.WHITE);
        }
    }

    #region 按钮
    public void SortByLevel()
    {
        mBagBase.SetBag(ItemType.Role, BagPackType, null, CompareType.Level);
        SetSortBtnTextColor(0);
    }

    public void SortByCommander()
    {
        mBagBase.SetBag(ItemType.Role, BagPackType, null, CompareType.Commander);
        SetSortBtnTextColor(1);
    }

    public void SortByForce()
    {
        mBagBase.SetBag(ItemType.Role, BagPackType, null, CompareType.Force);
        SetSortBtnTextColor(2);
    }

    public void SortByIntelligence()
    {
        mBagBase.SetBag(ItemType.Role, BagPackType, null, CompareType.Intelligence);
        SetSortBtnTextColor(3);
    }

    public void SortBySpeed()
    {
        mBagBase.SetBag(ItemType.Role, BagPackType, null, CompareType.Speed);
        SetSortBtnTextColor(4);
    }
    #endregion
}
