/*
 * Equipment picker for one army slot. When ArmyShowSelectUI arrives with a SelectEquip, it looks
 * up the item already equipped at that position and shows bag equipment of the matching subtype.
 * ShowTipsByInfo then shows the equipped item beside the selected one, with an operation button
 * bound to the same SelectEquip.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class SelectEquipUI : BagUI
{
    private SelectEquip select;
    private ItemInfo curInfo;

    public override void InitUIData()
    {
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        switch (msgId)
        {
            case WindowMsgID.ArmyShowSelectUI:
                select = (SelectEquip)param;
                // Reads from the equipment package using pos_x and pos_y. A null result hides the
                // left tip in ShowTipsByInfo.
                curInfo = ISingleton<ItemDataMgr>.Instance().GetItemByPostion(PackageType.PackageType_Equip, select.pos_x, select.pos_y);
                mBagBase.Init(ItemType.Equip, PackageType.PackageType_Common, null, GetSubByPostion(select.pos_y));
                InitTips();
                break;
            case WindowMsgID.ArmyUnEquipCallBack:
                // With no current item, the left tip stays hidden on the next ShowTipsByInfo.
                curInfo = null;
                mBagBase.UpdateData(null);
                break;

            case WindowMsgID.YinDaoEquipWuQi:
                TipsList[1].GetComponent<ItemEquipTips>().OnClickOpButton();
                break;
        }
        // Base handling runs only after the local state above is set.
        base.OnMsg(msgId, param);
    }

    private uint GetSubByPostion(int pos)
    {
        uint SubType = 0;
        // pos_y is read as an EquipPosition. The four known positions map to subtypes 1 to 4, and
        // anything else maps to 0.
        switch ((EquipPosition)pos)
        {
            case EquipPosition.Position_Wuqi_ATK:
                SubType = 1;
                break;
            case EquipPosition.Postion_fangju_HP:
                SubType = 2;
                break;
            case EquipPosition.Postion_Fabao_Random:
                SubType = 3;
                break;
            case EquipPosition.Postion_Zuoji_SP:
                SubType = 4;
                break;
            default:
                SubType = 0;
                break;
        }
        return SubType;
    }

    public override void ShowTipsByInfo(ItemInfo info)
    {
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
}
