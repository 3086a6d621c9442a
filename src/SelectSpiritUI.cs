/*
 * Spirit picker. ArmyShowSelectUI carries a HostAndSpirit holding the current spirit, its host,
 * the guardian tip, the role tip and whether the put-in button may be used. The bag lists
 * Enemy-type items from the common package, and both tips receive those references so their
 * buttons can act on the host.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectSpiritUI : BagUI
{
    public Button putIntoBtn;
    private ItemInfo curInfo;

    /// <summary>
    /// 更换位置
    /// </summary>
    private ItemInfo hostInfo;
    private HostAndSpirit hostAndSpirit;
    /// <summary>
    /// 选择守护妖灵位置
    /// </summary>
    private SetGuardianSpiritTip setGuardianSpiritTip;

    private ItemRoleDevTips m_itemRoleTips;
    private bool canUseBtn;

    public override void InitUIData()
    {
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        switch (msgId)
        {
            case WindowMsgID.ArmyShowSelectUI:
                hostAndSpirit = (HostAndSpirit)param;
                curInfo = hostAndSpirit.SpiritInfo;
                hostInfo = hostAndSpirit.HostInfo;
                setGuardianSpiritTip = hostAndSpirit.SetGuardianSpiritTip;
                m_itemRoleTips = hostAndSpirit.ItemRoleTips;
                canUseBtn = hostAndSpirit.CanUseBtn;
                mBagBase.Init(ItemType.Enemy, PackageType.PackageType_Common);
                InitTips();
                break;
            case WindowMsgID.ArmyUnEquipCallBack:
                // Clearing curInfo hides the left tip on the next ShowTipsByInfo.
                curInfo = null;
                mBagBase.UpdateData(null);
                break;
        }
        base.OnMsg(msgId, param);
    }
    public override void ShowTipsByInfo(ItemInfo info)
    {
        TipsList[0].SetActive(curInfo != null);
        // The right tip appears only once an item is selected.
        TipsList[1].SetActive(info != null);
        if (curInfo != null)
        {
            ItemUnEquipTips ui = TipsList[0].GetComponent<ItemUnEquipTips>();
            ui.SetData(curInfo, info, setGuardianSpiritTip, hostInfo, m_itemRoleTips);
        }
        if (info != null)
        {
            ItemOpTips ui2 = TipsList[1].GetComponent<ItemOpTips>();
            ui2.ShowItemTips(info);
            ui2.SetOpButton_Spirit(hostInfo, setGuardianSpiritTip, m_itemRoleTips);
        }

        // With neither a host nor a guardian tip, the current-item tip is hidden even if it was
        // shown above, and putIntoBtn follows canUseBtn. Otherwise putIntoBtn stays hidden.
        if (hostInfo == null && setGuardianSpiritTip == null)
        {
            putIntoBtn.gameObject.SetActive(canUseBtn);
            TipsList[0].SetActive(false);
        }
        else
        {
            putIntoBtn.gameObject.SetActive(false);
        }
    }
}
