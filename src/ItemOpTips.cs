/*
 * Base tip for items that can be equipped, attached as spirits or bought. Callers first fill the
 * view, then call SetOpButton or SetOpButton_Spirit to store the target slot or host that the
 * click handlers act on. Equip clicks fetch the current occupant of the slot and hand both items
 * to ItemDataMgr. Buy clicks pass the structure prepared by ShowBuyPanel to TipsManager.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;
using ccU3DEngine;

public class ItemOpTips : ItemTipsBase
{
    public Button OpButton;
    SelectEquip mSelect;
    ItemInfo curInfo;
    public GameObject BuyPanel;
    public ShowMoneyUI ShowMoney;
    SellItem mSellitem = new SellItem();
    ItemInfo _curhostInfo;
    SetGuardianSpiritTip _setGuardianSpiritTip;
    ItemRoleDevTips m_itemRoleTips;
    private bool showtips = true;
    /// <summary>
    /// Hides the op button on every refresh, so it only reappears after a later SetOpButton or
    /// SetOpButton_Spirit call.
    /// </summary>
    public override void ShowSelfItemData()
    {
        if (OpButton != null)
        {
            OpButton.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Does nothing when there is no BuyPanel. Otherwise it fills mSellitem with the current
    /// ItemID, price, currency and count that OnClickBuyButton hands to the buy tips, and keeps the
    /// show flag for that call.
    /// </summary>
    public void ShowBuyPanel(ShowType type, int price, MoneyType mType,int num = 1,bool show = true)
    {
        if (BuyPanel != null)
        {
            BuyPanel.gameObject.SetActive(true);
            ShowMoney.SetData(type, price, mType);
            //购买物品通用结构体
            mSellitem.type = mType;
            mSellitem.id = ItemID;
            mSellitem.price = price;
            mSellitem.num = num;
            showtips = show;
        }
    }

    public void OnClickBuyButton()
    {
        Util.LogYang("显示购买界面");


        // In the prop shop the purchase limit is the shop's remaining NoBeSoldNum for this item;
        // everywhere else it is fixed at 100.
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.PropShopUI)
        {
            SellItemNumData operationdata = PropShopMgr.Instance().GetSellItemData(ItemID);
            TipsManager.GetInstance().LoadBuyTips(ItemID, mSellitem, showtips, (int)operationdata.NoBeSoldNum);
        }
        else
        {
            TipsManager.GetInstance().LoadBuyTips(ItemID, mSellitem, showtips, 100);
        }
    }

    public void OnClickOpButton()
    {
        // curInfo is the item currently in the selected slot and is passed to the equip calls as
        // the one being replaced; mSelect must have been set by SetOpButton.
        curInfo = ItemDataMgr.Instance().GetItemByPostion(mSelect.pType, mSelect.pos_x, mSelect.pos_y);
        if (itemInfo == curInfo)
        {
            CommonTip.Instance().ShowTip("该装备已装上", TipType.PopTip, 1.5f);
            return;
        }
        if(itemInfo.is_explore)
        {
            CommonTip.Instance().ShowTip("正在探险中,不能移除", TipType.PopTip, 1.5f);
            return;
        }

        // Equip-package slots must pass the weapon/role matching check, while any other package
        // type is equipped without it. The window is closed before the equip call.
        if (mSelect.pType == PackageType.PackageType_Equip)
        {
            if (IsCanEquip(itemInfo,mSelect.pos_x,mSelect.pos_y))
            {
                UIManager.Instance.CloseWindow(UIManager.Instance.CurShowWnd.wndID);
                ItemDataMgr.Instance().ArmyEquipItem(itemInfo, mSelect.pos_x, mSelect.pos_y, curInfo);
            }
        }
        else
        {
            UIManager.Instance.CloseWindow(UIManager.Instance.CurShowWnd.wndID);
            ItemDataMgr.Instance().HouQinEquipItem(itemInfo, mSelect.pos_x, mSelect.pos_y, curInfo);
        }
    }

    public void SetOpButton(SelectEquip pos)
    {
        if (OpButton != null)
        {
            OpButton.gameObject.SetActive(true);
        }
        mSelect = pos;
    }

    public void SetOpButton_Spirit(ItemInfo hostInfo, SetGuardianSpiritTip setGuardianSpiritTip, ItemRoleDevTips itemRoleTips)
    {
        if (OpButton != null)
        {
            if (hostInfo == null && setGuardianSpiritTip == null)
            {
                OpButton.gameObject.SetActive(false);
            }
            else
            {
                OpButton.gameObject.SetActive(true);
            }
        }
        _curhostInfo = hostInfo;
        _setGuardianSpiritTip = setGuardianSpiritTip;
        m_itemRoleTips = itemRoleTips;
    }
    public void OnClickOpButton_Spirit()
    {
        // The spirit's package_pos.x is compared with the host's Id to detect that the spirit is
        // already attached to this host.
        if ((_curhostInfo.Id == itemInfo.package_pos.x))
        {
            CommonTip.Instance().ShowTip("该妖已装上", TipType.PopTip, 1.5f);
            return;
        }
        UIManager.Instance.CloseWindow(UIManager.Instance.CurShowWnd.wndID);
        ItemDataMgr.Instance().SetSpiritItem(_curhostInfo, itemInfo);
        // When a guardian tip was given, it and the role tips are redrawn for the host, so
        // m_itemRoleTips must be non-null in that case.
        if (_setGuardianSpiritTip != null)
        {
            _setGuardianSpiritTip.SetData(_curhostInfo, m_itemRoleTips);
            m_itemRoleTips.ShowItemTips(_curhostInfo);
        }
    }

    /// <summary>
    /// Checks the pair of slots 0 and 4 in the same column x: a weapon passes when its profession
    /// is 0 or equals either profession of the role in slot 4, and the same rule is applied in
    /// reverse when placing a role. E.g. weapon profession 2 against role professions 1 and 3 is
    /// rejected with a tip. Other rows, and an empty partner slot, always pass.
    /// </summary>
    private bool IsCanEquip(ItemInfo common, int x,int y)
    {
        if (y == 0)//武器，要和威武将匹配
        {
			ItemInfo item = ItemDataMgr.Instance().GetItemByPostion(PackageType.PackageType_Equip, x, 4);
			if (item != null)
            {
                Hero roleinfo = DicDataManager.GetInstance().dic_Hero[item.Id];
                if(common.GetProfe() > 0&&common.GetProfe() 
                    != roleinfo.profes1&&common.GetProfe() != roleinfo.profes2)
                {
                    CommonTip.Instance().ShowTip("选择武器与武将不匹配", TipType.PopTip, 1.5f);
                    return false;
                }
            }
        }
		else if (y == 4)//武将， 要和武器匹配
        {
            ItemInfo item = ItemDataMgr.Instance().GetItemByPostion(PackageType.PackageType_Equip, x, 0);
            if (item != null)
            {
                Hero roleinfo = DicDataManager.GetInstance().dic_Hero[common.Id];
                if (item.GetProfe() > 0 && item.GetProfe() 
                    != roleinfo.profes1 && item.GetProfe() != roleinfo.profes2)
                {
                    CommonTip.Instance().ShowTip("选择武将与武器不匹配", TipType.PopTip, 1.5f);
                    return false;
                }
            }
        }

        return true;
    }
}
