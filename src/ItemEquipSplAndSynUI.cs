/*
 * Window that previews and performs splitting or synthesis of one equipment item. OnMsg picks the
 * mode: SplitEquipment and SynthesisEquipment store the item and rebuild the view, while
 * UpdateItemUI stores the army type and rebuilds the synthesis view for the item already held.
 * Both modes read the synthesis table row for the item's quality to get the coin cost and the
 * maximum level, then point the single action button at the matching handler. Synthesis uses up
 * one unsynthesized duplicate from the bag per level; splitting resets the level to zero and adds
 * one fresh copy per level. After each action the window sends itself the mode message again to
 * redraw, and notifies the bag or army window.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
/// <summary>
/// 装备分解或合成UI，继承自UIWndBase
/// </summary>
public class ItemEquipSplAndSynUI : UIWndBase
{
    public Text EquipClass, EquipName;
    public ItemUI CurItemUI;
    public Text AttrName1, AttrName2, AttrName3, BaseOrCurAdd, 
        Attr1Value, Attr2Value, Attr3Value, SynCurAddValue, 
        Attr1AddValue, Attr2AddValue, Attr3AddValue, NextSynLevel, 
        TotalAttr1Value, TotalAttr2Value, TotalAttr3Value;
    public ItemUI ItemUI_Over;
    public Text TipsText, SynNum, SplNum, BtnText;
    public Button SynOrSplBtn;
    public ShowMoneyUI PriceUI;

    /// <summary>
    /// Item table row for the current item, looked up again on every rebuild.
    /// </summary>
    private garravex.Item itemData;
    /// <summary>
    /// Item being split or synthesized; UpdateItemUI relies on it already being set by an earlier
    /// message.
    /// </summary>
    private ItemInfo itemInfo;
    /// <summary>
    /// Coin cost taken from the synthesis row's SynthesisPrice, used in both modes.
    /// </summary>
    private int coinNum;
    /// <summary>
    /// Number of matching duplicates found by the last GetCanSynNum call.
    /// </summary>
    private int canSynNum;
    /// <summary>
    /// Synthesis table row for the item's quality; its Level is the maximum synthesis level.
    /// </summary>
    private garravex.EquipSynthesis equipSyn;
    /// <summary>
    /// Army type forwarded to ArmyUI after synthesizing an equipped item.
    /// </summary>
    private ArmyType mType;
    /// <summary>
    /// Duplicates that can be consumed by synthesis, rebuilt on each synthesis view and consumed
    /// from the front.
    /// </summary>
    private List<ItemInfo> otherEquips = new List<ItemInfo>();
    public override void InitUIData()
    {
        base.InitUIData();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.SplitEquipment)
        {
            itemInfo = (ItemInfo)param;
            Init_Split();
        }
        else if (msgId == WindowMsgID.SynthesisEquipment)
        {
            itemInfo = (ItemInfo)param;
            Init_Synthesis();
        }
        else if(msgId == WindowMsgID.UpdateItemUI)
        {
            // Rebuilds with the stored itemInfo, so a SynthesisEquipment message must come first.
            mType = (ArmyType)param;
            Init_Synthesis();
        }
    }

    #region  初始化
    /// <summary>
    /// Split view: the middle column shows the value at the current level, the right column shows
    /// only the base value because splitting returns the item to level 0, and the count shown
    /// equals the copies returned, e.g. level 3 shows x 3.
    /// </summary>
    private void Init_Split()
    {
        itemData = DicDataManager.GetInstance().dic_Item[itemInfo.Id];
        EquipClass.text = Util.GetEuqipTypeNameBySubType((EquipType)itemData.SubType);
        EquipName.text = Util.SetTextColor(itemData.Name, (Quality)itemInfo.m_qaulity);
        CurItemUI.SetData(itemInfo);
        AttrName1.text = Util.GetAttrNameByID(itemInfo.EquipAttrList[0].id);
        AttrName2.text = Util.GetAttrNameByID(itemInfo.EquipAttrList[1].id);
        AttrName3.text = Util.GetAttrNameByID(itemInfo.EquipAttrList[2].id);
        BaseOrCurAdd.text = Util.SetTextColor("当前 +" + itemInfo.SynthesisLevel, "FFFF00");
        // Value at the current level is the synthesis bonus for the base value plus the base
        // value.
        Attr1Value.text = Util.SetTextColor((itemInfo.GetSynthesisLevelAttr(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[0].id), itemInfo.EquipAttrList[0].id)
            + itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[0].id)).ToString(), "FFFF00");
        Attr2Value.text = Util.SetTextColor((itemInfo.GetSynthesisLevelAttr(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[1].id), itemInfo.EquipAttrList[1].id) 
            + itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[1].id)).ToString(), "FFFF00");
        Attr3Value.text = Util.SetTextColor((itemInfo.GetSynthesisLevelAttr(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[2].id), itemInfo.EquipAttrList[2].id) 
            + itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[2].id)).ToString(), "FFFF00");
        // Columns used only by the synthesis view are cleared.
        SynCurAddValue.text = string.Empty;
        Attr1AddValue.text = string.Empty;
        Attr2AddValue.text = string.Empty;
        Attr3AddValue.text = string.Empty;
        NextSynLevel.text = Util.SetTextColor("分解后 +0",Quality.Quality_Orange);
        TotalAttr1Value.text = Util.SetTextColor(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[0].id).ToString(),Quality.Quality_Orange);
        TotalAttr2Value.text = Util.SetTextColor(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[1].id).ToString(), Quality.Quality_Orange);
        TotalAttr3Value.text = Util.SetTextColor(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[2].id).ToString(), Quality.Quality_Orange);
        ItemUI_Over.SetData(itemInfo.Id);
        TipsText.text = "分解后获得以下装备";
        SynNum.text = string.Empty;
        SplNum.text = Util.SetTextColor("x " +itemInfo.SynthesisLevel,Quality.Quality_Green);
        SynOrSplBtn.image.sprite = ResourceManager.LoadSprite("button_104");
        BtnText.text = "一键分解";
        // Splitting costs the same SynthesisPrice from the quality's synthesis row.
        equipSyn = DicDataManager.GetInstance().dic_EquipSynthesis[(uint)itemInfo.m_qaulity];
        coinNum = (int)equipSyn.SynthesisPrice;
        PriceUI.SetData(ShowType.Left, coinNum, MoneyType.MoneyType_Coin);
        SynOrSplBtn.onClick.RemoveAllListeners();
        SynOrSplBtn.onClick.AddListener(OnClickSplit);
    }

    private void Init_Synthesis()
    {
        // The content is placed differently for equipped items than for bag items.
        transform.GetChild(0).localPosition = itemInfo.package_type == PackageType.PackageType_Equip? new Vector3(0, 302.5f,0): new Vector3(26, 220, 0);
        itemData = DicDataManager.GetInstance().dic_Item[itemInfo.Id];
        EquipClass.text = Util.GetEuqipTypeNameBySubType((EquipType)itemData.SubType);
        EquipName.text = Util.SetTextColor(itemData.Name, (Quality)itemInfo.m_qaulity);
        CurItemUI.SetData(itemInfo);
        AttrName1.text = Util.GetAttrNameByID(itemInfo.EquipAttrList[0].id);
        AttrName2.text = Util.GetAttrNameByID(itemInfo.EquipAttrList[1].id);
        AttrName3.text = Util.GetAttrNameByID(itemInfo.EquipAttrList[2].id);
        // Synthesis view: base values on the left, current-level values in the middle, next and
        // maximum level on the right.
        BaseOrCurAdd.text = Util.SetTextColor("基础", Quality.Quality_Orange);
        Attr1Value.text = Util.SetTextColor(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[0].id).ToString(), Quality.Quality_Orange);
        Attr2Value.text = Util.SetTextColor(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[1].id).ToString(), Quality.Quality_Orange);
        Attr3Value.text = Util.SetTextColor(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[2].id).ToString(), Quality.Quality_Orange);
        SynCurAddValue.text = Util.SetTextColor("当前 +" + itemInfo.SynthesisLevel, "FFFF00");
        Attr1AddValue.text = Util.SetTextColor((itemInfo.GetSynthesisLevelAttr(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[0].id), itemInfo.EquipAttrList[0].id)
            + itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[0].id)).ToString(), "FFFF00");
        Attr2AddValue.text = Util.SetTextColor((itemInfo.GetSynthesisLevelAttr(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[1].id), itemInfo.EquipAttrList[1].id)
            + itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[1].id)).ToString(), "FFFF00");
        Attr3AddValue.text = Util.SetTextColor((itemInfo.GetSynthesisLevelAttr(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[2].id), itemInfo.EquipAttrList[2].id)
            + itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[2].id)).ToString(), "FFFF00");
        equipSyn = DicDataManager.GetInstance().dic_EquipSynthesis[(uint)itemInfo.m_qaulity];
        string addLevel;
        // At or above the maximum level the right column shows only the value at maximum;
        // otherwise it shows next over maximum, e.g. base 100, bonus 20 at the next level and 50
        // at maximum gives 120/150.
        if (itemInfo.SynthesisLevel >= equipSyn.Level)
        {
            addLevel = "已是最高等级";
            TotalAttr1Value.text = Util.SetTextColor((Util.GetAddValuebySynthesisLevel(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[0].id), itemInfo.EquipAttrList[0].id, (int)equipSyn.Level)
                + itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[0].id)).ToString(), Quality.Quality_Green);
            TotalAttr2Value.text = Util.SetTextColor((Util.GetAddValuebySynthesisLevel(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[1].id), itemInfo.EquipAttrList[1].id, (int)equipSyn.Level)
                + itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[1].id)).ToString(), Quality.Quality_Green);
            TotalAttr3Value.text = Util.SetTextColor((Util.GetAddValuebySynthesisLevel(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[2].id), itemInfo.EquipAttrList[2].id, (int)equipSyn.Level)
                + itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[2].id)).ToString(), Quality.Quality_Green);
        }
        else
        {
            addLevel = "下一级  +" + (itemInfo.SynthesisLevel + 1);
            TotalAttr1Value.text = Util.SetTextColor((Util.GetAddValuebySynthesisLevel(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[0].id), itemInfo.EquipAttrList[0].id,
                itemInfo.SynthesisLevel + 1) + itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[0].id)).ToString(), Quality.Quality_Green) + "/"
                + (Util.GetAddValuebySynthesisLevel(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[0].id), itemInfo.EquipAttrList[0].id, (int)equipSyn.Level) 
                + itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[0].id));
            TotalAttr2Value.text = Util.SetTextColor((Util.GetAddValuebySynthesisLevel(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[1].id), itemInfo.EquipAttrList[1].id, 
                itemInfo.SynthesisLevel + 1) + itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[1].id)).ToString(), Quality.Quality_Green) + "/"
                + (Util.GetAddValuebySynthesisLevel(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[1].id), itemInfo.EquipAttrList[1].id, (int)equipSyn.Level)
                + itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[1].id));
            TotalAttr3Value.text = Util.SetTextColor((Util.GetAddValuebySynthesisLevel(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[2].id), itemInfo.EquipAttrList[2].id,
                itemInfo.SynthesisLevel + 1) + itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[2].id)).ToString(), Quality.Quality_Green) + "/"
                + (Util.GetAddValuebySynthesisLevel(itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[2].id), itemInfo.EquipAttrList[2].id, (int)equipSyn.Level)
                + itemInfo.GetAttrValueByID(itemInfo.EquipAttrList[2].id));
        }
        // The level label is followed by the maximum, e.g. next level 2 of maximum 5 ends in /5.
        NextSynLevel.text = Util.SetTextColor(addLevel, Quality.Quality_Green) + "/" + equipSyn.Level;
        ItemUI_Over.SetData(itemInfo.Id);
        TipsText.text = "消耗背包内其他相同装备来合成";
        canSynNum = GetCanSynNum();
        // Shows found duplicates against the one needed per synthesis step.
        SynNum.text = Util.SetTextColor(canSynNum.ToString(),Quality.Quality_Green) + "/1";
        SplNum.text = string.Empty;
        SynOrSplBtn.image.sprite = ResourceManager.LoadSprite("button_103");
        BtnText.text = "合成";
        coinNum = (int)equipSyn.SynthesisPrice;
        PriceUI.SetData(ShowType.Left, coinNum, MoneyType.MoneyType_Coin);
        SynOrSplBtn.onClick.RemoveAllListeners();
        SynOrSplBtn.onClick.AddListener(OnClickSynthesis);
    }

    private int GetCanSynNum()
    {
        int num = 0;
        List<ItemInfo> equips = ISingleton<ItemDataMgr>.Instance().GetItemListByType(ItemType.Equip);
        otherEquips.Clear();
        foreach (ItemInfo equip in equips)
        {
            if(equip.SynthesisLevel == 0 && itemInfo.Id == equip.Id && itemInfo!=equip 
                && equip.package_type == PackageType.PackageType_Bag)
            {
                otherEquips.Add(equip);
                num++;
            }
        }
        return num;
    }
    #endregion

    #region  点击事件
    private void OnClickSynthesis()
    {
        // The maximum level is checked again here because the view can be open when the item is
        // already at maximum.
        if (itemInfo.SynthesisLevel >= equipSyn.Level)
        {
            ISingleton< CommonTip>.Instance().ShowTip("已是最高等级，无法再合成", TipType.PopTip);
            return;
        }
        // Needs enough coins and at least one duplicate; the coins are deducted before the
        // callback raises the level.
        if (ISingleton<GameDataMgr>.Instance().Coin >= coinNum && canSynNum > 0)
        {
            ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Coin, -coinNum);
            SynthesisCallBack();
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowTip("条件不足，无法合成", TipType.PopTip);
        }
    }
    private void OnClickSplit()
    {
        // An item at level 0 cannot be split.
        if (itemInfo.SynthesisLevel <= 0)
        {
            ISingleton<CommonTip>.Instance().ShowTip("已是最低等级，无法再分解", TipType.PopTip);
            return;
        }
        // Splitting checks coins only, since it needs no duplicates.
        if (ISingleton<GameDataMgr>.Instance().Coin >= coinNum)
        {
            ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Coin, -coinNum);
            SplitCallBack();
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowTip("条件不足，无法分解", TipType.PopTip);
        }
    }
    #endregion

    #region  回调

    private void SynthesisCallBack()
    {
        // The level rises only while a duplicate remains; the first one is removed from the item
        // data and from otherEquips.
        if (otherEquips.Count > 0)
        {
            itemInfo.SynthesisLevel++;
            ISingleton<ItemDataMgr>.Instance().RemoveItem(otherEquips[0]);
            otherEquips.RemoveAt(0);
        }
        // Re-sending SynthesisEquipment runs Init_Synthesis again, which recounts duplicates and
        // refreshes every column.
        UIManager.Instance.SendMsg(WindowID.ItemEquipSplAndSynUI, WindowMsgID.SynthesisEquipment, itemInfo);
        // A bag item refreshes BagUI; an equipped item refreshes ArmyUI with the stored army type.
        if (itemInfo.package_type == PackageType.PackageType_Bag)
        {
            UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.UpdateItemUI, itemInfo);
            UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.ChageBagItemToggle, itemInfo);
        }
        else if (itemInfo.package_type == PackageType.PackageType_Equip)
        {
            UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.UpdateItemUI, mType);
        }
    }
    private void SplitCallBack()
    {
        // E.g. level 3: the level is set to 0 first, then three new single-count copies of the
        // same item table row are added.
        if (itemInfo.SynthesisLevel > 0)
        {
            int num = itemInfo.SynthesisLevel;
            itemInfo.SynthesisLevel = 0;
            garravex.Item dic_item = DicDataManager.GetInstance().dic_Item[itemInfo.Id];
            for (int i = 0; i < num; i++)
            {
                ItemInfo newItem = new ItemInfo(dic_item, 1);
                ISingleton<ItemDataMgr>.Instance().AddItem(newItem, true, true);
            }
        }
        // Redraws the split view at level 0 and tells the bag to refresh.
        UIManager.Instance.SendMsg(WindowID.ItemEquipSplAndSynUI, WindowMsgID.SplitEquipment, itemInfo);
        UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.UpdateItemUI, itemInfo);
        UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.ChageBagItemToggle, itemInfo);
    }
    #endregion
}
