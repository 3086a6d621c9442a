/*
 * Shows a hero card tip and runs its ascend, level-up and return-soul actions, plus replace and
 * unload when opened from the army window. ShowSelfItemData works out the next ascend cost,
 * splitting it into pieces held and a shortfall paid with item 1902, and finds the next level row;
 * it stores these in ad, cost, costPiece, costNvwo and grade, which the click handlers spend, so
 * it must run before them. After each action the tip redraws through ShowItemTips, the current
 * window among the illustrated, role and army windows is told to refresh, and the change in total
 * army fight is shown. SetData must be called first so replacing knows the slot.
 */
using System.Collections.Generic;
using garravex;
using UnityEngine;
using UnityEngine.UI;
public class ItemRoleDevTips : ItemRoleTips
{
    //武将卡片
    public Image Card;
    public Text PieceNum;
    public Text NvWoShi;
    public Button AndancedButton;//升阶和升级共用一个按钮

    /// <summary>
    /// Next ascend tier row, full piece cost, shortfall to pay with item 1902, and pieces to
    /// deduct, all set by ShowSelfItemData.
    /// </summary>
    protected Advanced ad;
    protected int cost;
    protected int costNvwo;
    protected int costPiece;
    /// <summary>
    /// Upgrade row for the next level, spent by OnClickUpgradeCallBack; it is only set when
    /// ShowSelfItemData finds a level below the cap.
    /// </summary>
    private Streng grade;


    public Button ChangeRoleBtn;//替换武将
    public Button UnloadRoleBtn;//卸下武将
    public Text ChangeRoleBtnText;

    /// <summary>
    /// MType and mPos come from SetData and name the army slot this card occupies; ChangeRole
    /// passes both on and the army window refresh uses MType.
    /// </summary>
    [HideInInspector]
    public ArmyType MType;
    EquipPosition mPos;
    public SetRoleAttrTip SetRoleAttrTip;
    public SetGuardianSpiritTip SetGuardianSpiritTip;

    public void SetData(ArmyType type,EquipPosition pos)
    {
        MType = type;
        mPos = pos;
    }

    /// <summary>
    /// Buttons are wired once, when the component starts, based on whichever window is current at
    /// that moment.
    /// </summary>
    void Start()
    {
        InitBtnEvent();
    }

    public override void ShowSelfItemData()
    {
        base.ShowSelfItemData();
        //武将卡片赋值
        UIEventListener.Get(Card.gameObject).onClick = OnShowIllstraTips;
        Card.sprite = ResourceManager.LoadSprite(mHeroData.Card);

        //升阶阶数
        if (AndancedButton != null)
        {
            // The button starts disabled and is enabled only when pieces plus item 1902 cover the
            // next tier; at the top tier it stays disabled.
            AndancedButton.interactable = false;
        }
        Dictionary<uint, Advanced> dic_Advanced = DicDataManager.GetInstance().dic_Advanced;
        string color = "ff2f2f";//红色不足
        // Tiers are keyed from 1, so a quality equal to the row count counts as full; otherwise
        // the next tier is key quality + 1.
        if (itemInfo.m_qaulity >= dic_Advanced.Count)
        {
            //已满阶
        }
        else
        {
            ad = dic_Advanced[(uint)(itemInfo.m_qaulity + 1)];
            ItemInfo item = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(mHeroData.Piece);
            int num = 0;
            if (item != null) num = item.num;
            //解析出需要碎片的数量
            cost = int.Parse(ad.Cost.Split(AppConst.GameFenHao)[mHeroData.Rare - 2]);
            if (num >= cost)
            {
                color = "4ed77e";
                costPiece = cost;
            }
            else
                costPiece = num;
            if (PieceNum != null)
            {
                PieceNum.text = Util.SetTextColor(num.ToString(), color) + "/" + cost;
            }



            //配置表获取女蜗石的需求数量
            color = "ff2f2f";//红色不足
            // Example: a cost of 20 with 14 pieces held gives costPiece 14 and costNvwo 6, and the
            // button is enabled only if at least 6 of item 1902 are held; with 25 pieces,
            // costPiece is 20 and costNvwo 0.
            costNvwo = cost - num;
            if (costNvwo <= 0)
            {
                costNvwo = 0;
                color = "4ed77e";
                //不足女蜗石
                if (AndancedButton != null)
                {
                    AndancedButton.interactable = true;
                }
            }
            else
            {
                ItemInfo item2 = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(1902);  //女娲石固定ID 1902
                if (null!=item2 && item2.num >= costNvwo)
                {
                    color = "4ed77e";
                    //可以废女蜗石
                    if (AndancedButton != null)
                    {
                        AndancedButton.interactable = true;
                    }
                }

            }

            if (NvWoShi != null)
            {
                NvWoShi.text = Util.SetTextColor(costNvwo.ToString(), color);
            }
        }


        //等级显示
        for (int i = 0; i < itemInfo.EquipAttrList.Count; i++)
        {
            AttrUIList[i].SetData(itemInfo, itemInfo.EquipAttrList[i]);
        }

        Dictionary<uint, Streng> dic = DicDataManager.GetInstance().dic_Upgrade;
        // Upgrade rows are keyed from 1 and level + 1 is looked up, so a level of row count + 1 or
        // more is treated as the cap.
        if (itemInfo.level >= dic.Count + 1)
        {
            //满了
        }
        else
        {
            grade = dic[itemInfo.level + 1];
            if (ISingleton<GameDataMgr>.Instance().Soul >= grade.NeedNum)
            {
                //可以升级
            }
        }
    }
    /// <summary>
    /// 武将升阶需要消耗碎片
    /// </summary>
    public virtual void OnClickAndvancedCallBack()
    {
        //女蜗石不足弹框提示 尚未加点 可否先升阶再加点
        if (costNvwo > 0)
        {
            UIManager.Instance.ShowMessageBox(string.Format("是否消耗{0}女蜗石碎片", costNvwo), MessageBoxType.Cancle_OK, OnSureAndvancedk);
        }
        else
        {
            OnSureAndvancedCallBack();
        }
    }

    public virtual void OnSureAndvancedCallBack()
    {
        // Total fight is sampled before and after so ShowFight can show the change.
        int oldAcad = ArmyDataMgr.Instance().GetArmyTotalFight();
        //武将升阶扣除碎片，刷新面板
        itemInfo.AddQaulity();
        // 扣除道具
        if (costPiece > 0)
        {
            ISingleton<ItemDataMgr>.Instance().UseItem(mHeroData.Piece, costPiece);
        }
        if (costNvwo > 0)
        {
            ISingleton<ItemDataMgr>.Instance().UseItem(1902, costNvwo);
        }

        ShowItemTips(itemInfo);
        //提示升阶成功并刷新图鉴
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.IllustratedUI)
        {
            // In the illustrated window the refresh message carries the current show type when
            // bonds are being browsed, otherwise the hero's type.
            UIManager.Instance.SendMsg(WindowID.IllustratedUI, WindowMsgID.IllstatedChangeShowTypeToggle, ISingleton<IllstratedDataMgr>.Instance().CurItemType==ItemType.JiBan ? ISingleton<IllstratedDataMgr>.Instance().CurShowType : (uint)mHeroData.Type);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.RoleUI)
        {
            UIManager.Instance.SendMsg(WindowID.RoleUI, WindowMsgID.UpdateItemUI, itemInfo);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.ArmyUI)
        {
            UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.UpdateItemUI, MType);
        }
        ISingleton<CommonTip>.Instance().ShowTip("升阶成功  " + itemInfo.m_qaulity, TipType.PopTip, 1.5f);
        SetRoleAttrTip.SetData(itemInfo, SetAttrType.AscendingOrder, this);
        int newAcad = ArmyDataMgr.Instance().GetArmyTotalFight();
        ISingleton<CommonTip>.Instance().ShowFight(oldAcad, newAcad);
    }
    void OnSureAndvancedk(MessageBoxEvent evt)
    {
        if (evt == MessageBoxEvent.Event_OK)
        {
            OnSureAndvancedCallBack();
        }
    }

    /// <summary>
    /// With isAdd true it spends grade.NeedNum soul and calls AddLevel(true); with false it is a
    /// return-soul, crediting GetRenewedSoul(true), which also reports the amount to
    /// AchievementMgr, before AddLevel(false). grade is only read when isAdd is true.
    /// </summary>
    public void OnClickUpgradeCallBack(bool isAdd=true)
    {
        int oldAcad = ArmyDataMgr.Instance().GetArmyTotalFight();
        ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Soul, isAdd ? -grade.NeedNum : GetRenewedSoul(true));
        itemInfo.AddLevel(isAdd);
        ShowItemTips(itemInfo);
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.IllustratedUI)
        {
            UIManager.Instance.SendMsg(WindowID.IllustratedUI, WindowMsgID.IllstatedChangeShowTypeToggle, ISingleton<IllstratedDataMgr>.Instance().CurItemType == ItemType.JiBan ? ISingleton<IllstratedDataMgr>.Instance().CurShowType : (uint)mHeroData.Type);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.RoleUI)
        {
            UIManager.Instance.SendMsg(WindowID.RoleUI, WindowMsgID.UpdateItemUI, itemInfo);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.ArmyUI)
        {
            UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.UpdateItemUI, MType);
        }
        if (isAdd)
            ISingleton<CommonTip>.Instance().ShowTip("升级成功  " + itemInfo.level, TipType.PopTip, 1.5f);
        else
        {
            ISingleton<CommonTip>.Instance().ShowTip("还魂成功，等级变回1级", TipType.PopTip, 1.5f);
        }
        int newAcad = ArmyDataMgr.Instance().GetArmyTotalFight();
        ISingleton<CommonTip>.Instance().ShowFight(oldAcad, newAcad);
        SetRoleAttrTip.SetData(itemInfo, isAdd ? SetAttrType.Upgrade : SetAttrType.ReturnSoul, this);
    }

    /// <summary>
    /// From the army window the main button reads 替换 and opens the replace flow, unload is wired,
    /// and clicking the tip background closes it; elsewhere the main button confirms and destroys
    /// the tip, and the background click is cleared. Listeners are removed before adding so
    /// repeated wiring leaves only one.
    /// </summary>
    void InitBtnEvent()
    {
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.ArmyUI)
        {
            if (ChangeRoleBtn != null)
            {
                ChangeRoleBtnText.text = "替换";
                ChangeRoleBtn.onClick.RemoveAllListeners();
                ChangeRoleBtn.onClick.AddListener(ChangeRole);
            }
            if (UnloadRoleBtn != null)
            {
                UnloadRoleBtn.onClick.RemoveAllListeners();
                UnloadRoleBtn.onClick.AddListener(UnloadRole);
            }
            
            UIEventListener.Get(gameObject).onClick = OnCloseSelfCallBack;
        }
        else
        {
            if (ChangeRoleBtn != null)
            {
                ChangeRoleBtnText.text = "确定";
                ChangeRoleBtn.onClick.RemoveAllListeners();
                ChangeRoleBtn.onClick.AddListener(OnClickCloseButton);
            }
            UIEventListener.Get(gameObject).onClick = null;
        }

    }
    //替换
    public void ChangeRole()
    {
        UIManager.Instance.ShowWindow(WindowID.SelectRoleUI);
        SelectEquip item = new SelectEquip();
        item.pType = PackageType.PackageType_Equip;
        item.pos_x = (int)MType;
        item.pos_y = (int)mPos;
        UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.ArmyShowSelectUI, item);

        //处理完毕关闭自身
        gameObject.SetActive(false);
    }
    //卸下
    public void UnloadRole()
    {
        ISingleton<ItemDataMgr>.Instance().ArmyUnEquipItem(itemInfo);
        gameObject.SetActive(false);

    }
    public void OnClickCloseButton()
    {
        gameObject.SetActive(false);
        GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// 自身关闭
    /// </summary>
    public override void CloseItemTips()
    {
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.ArmyUI)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(false);
            GameObject.Destroy(gameObject);
        }
    }

    public void OnShowIllstraTips(GameObject obj)
    {
        TipsManager.GetInstance().LoadItemShowIlluStraTips(mHeroData.Type, mHeroData.ID,this);
    }

    /// <summary>
    /// 获取重生后产出的女蜗石
    /// </summary>
    /// <returns></returns>
    public int GetRenewedSoul(bool isChange)
    {
        Dictionary<uint, Streng> dic = DicDataManager.GetInstance().dic_Upgrade;
        int Soul = 0;
        foreach (KeyValuePair<uint, Streng> kv in dic)
        {
            if (kv.Key <= itemInfo.level )
            {
                Soul += kv.Value.NeedNum;
            }
        }
        if (isChange)
            ISingleton<AchievementMgr>.Instance().GetRenewedAllSoul(Soul);
        return Soul;
    }

    /// <summary>
    /// 显示守护灵tips
    /// </summary>
    public void OnClickShowShouHuLingWin()
    {
        SetGuardianSpiritTip.gameObject.SetActive(true);
        SetGuardianSpiritTip.SetData(itemInfo, this);
    }
    /// <summary>
    /// 升阶  界面
    /// </summary>
    public void OnClickShowAscendingOrderWin()
    {
        SetRoleAttrTip.gameObject.SetActive(true);
        SetRoleAttrTip.SetData(itemInfo, SetAttrType.AscendingOrder, this);
    }
    /// <summary>
    /// 还魂
    /// </summary>
    public void OnClickShowReturnSoulWin()
    {
        SetRoleAttrTip.gameObject.SetActive(true);
        SetRoleAttrTip.SetData(itemInfo, SetAttrType.ReturnSoul, this);
    }
    /// <summary>
    /// 升级 界面
    /// </summary>
    public void OnClickShowUpgradeWin()
    {
        SetRoleAttrTip.gameObject.SetActive(true);
        SetRoleAttrTip.SetData(itemInfo, SetAttrType.Upgrade, this);
    }
}
