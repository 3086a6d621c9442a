/*
 * Combines four slots into either a recipe product or experience for a Yao. Slots 0 and 2 open
 * SelectSpiritUI, and slots 1 and 3 open BagUI. The chosen ItemInfo comes back as an UpdateItemUI
 * message for the slot in useBtnIndex, and that slot's previous occupant is returned first. A Yao
 * or Equip is moved to the refine-pot package, with its old package kept in putIntoItemData; other
 * items are passed to UseItem and registered with RefiningDemonMgr by slot. Refining either puts a
 * dic_Lianyaohu SuccessID product in slot 0 or turns slots 1–3 into experience for slot 0's Yao.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RefiningDemonCabinUI : UIWndBase
{
    /// <summary>
    /// The slot clicked last. The next UpdateItemUI message is placed here, so a slot click must
    /// come before that message.
    /// </summary>
    private int useBtnIndex = 0;
    /// <summary>
    /// Set when a recipe matches, and reset to 0 by IsFormula once the product exists.
    /// </summary>
    private uint successID;
    //---按钮
    public List<GameObject> ItemList = new List<GameObject>();
    //---物品名称
    public List<Text> ItemTexts = new List<Text>();
    //---面板
    public GameObject ExpPanel;
    public GameObject AttrPanel;
    //---文本
    public Text ExpText;
    public Text LevelText;
    public List<Text> CurAttrTexts = new List<Text>();
    public List<Text> NextAttrTexts = new List<Text>();
    public Text NextLevelText;

    public Button DoBtn;
    //---信息
    private List<ItemUI> itemIcon = new List<ItemUI>();
    private List<Image> itemBg = new List<Image>();
    /// <summary>
    /// For each slot, the package type a Yao or Equip had before it was moved into the pot. It is
    /// stored as int and restored by ReturnItem and OnDisable.
    /// </summary>
    private int[] putIntoItemData = new int[4];

    public override void InitUIData()
    {
        ExpPanel.SetActive(false);
        AttrPanel.SetActive(false);

        DoBtn.interactable = false;
        // The lists are cleared first so that re-initialising does not append a second set. Each
        // ItemList button needs an ItemUI on child 0, and ItemTexts needs at least as many entries
        // as ItemList.
        itemIcon.Clear();
        itemBg.Clear();
        for (var i = 0; i < ItemList.Count; i++)
        {
            itemIcon.Add(ItemList[i].transform.GetChild(0).GetComponent<ItemUI>());
            itemBg.Add(ItemList[i].GetComponent<Image>());

            itemIcon[i].SetDefaultValue2();
            itemIcon[i].gameObject.SetActive(false);

            // Slots 0 and 2 take a Yao through SelectSpiritUI; slots 1 and 3 take items through
            // BagUI.
            if (i == 0 || i == 2)
            {
                ItemTexts[i].text = Util.SetTextColor("妖槽", Quality.Quality_Green);
                UIEventListener.Get(ItemList[i]).onClick = OnClickShowSelectSpiritUI;
            }
            else
            {
                ItemTexts[i].text = Util.SetTextColor("物槽", Quality.Quality_Green);
                UIEventListener.Get(ItemList[i]).onClick = OnClickShowSelectItemUI;
            }
        }
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch (msgId)
        {
            case WindowMsgID.UpdateItemUI:
                ItemInfo mItem1 = (ItemInfo)param;
                // Order matters. ReturnItem reads the slot's current info, so it must run before
                // ShowItemIcon overwrites it. DealBag then moves or consumes the new item, and the
                // refresh reads the result.
                ReturnItem();
                ShowItemIcon(useBtnIndex, mItem1);
                DealBag(mItem1);
                InitUiAfterChange();
                break;

        }
    }
    /// <summary>
    /// 显示图标
    /// </summary>
    /// <param name="index"></param>
    /// <param name="info"></param>
    private void ShowItemIcon(int index, ItemInfo info)
    {
        itemIcon[index].gameObject.SetActive(true);
        itemIcon[index].SetData(info);
        if (info.num > 1)
        {
            itemIcon[index].SetCount(1, 1);
        }
    }
    /// <summary>
    /// 改变后的UI
    /// </summary>
    private void InitUiAfterChange()
    {
        //---图标和文本

        if ((itemIcon[0].GetInfo() != null) && (useBtnIndex == 0))
        {
            if (itemIcon[0].GetInfo().GetType() == (uint)ItemType.Yao)
            {
                //---面板显示
                ExpPanel.SetActive(true);
                AttrPanel.SetActive(true);
                // iLength is the table count plus one. Example: with 9 level entries iLength is
                // 10, so a level-9 Yao shows its exp and next-level need, while a level-10 Yao
                // shows 已是最高等级 and hides the next values.
                var iLength = DicDataManager.GetInstance().dic_YaoLevel.Count + 1;
                var nowExp = ISingleton<RefiningDemonMgr>.Instance().GetYaoExp(itemIcon[0].GetInfo());
                if (itemIcon[0].GetInfo().level < iLength)
                {
                    ExpText.text = Util.SetTextColor(nowExp.ToString(), Quality.Quality_Green) + "/" + MainYaoNextLevelNeedExp();
                }
                else
                {
                    ExpText.text = Util.SetTextColor("已是最高等级", Quality.Quality_Green);
                }
                LevelText.text = "Lv" + Util.SetTextColor(itemIcon[0].GetInfo().level.ToString(), Quality.Quality_Green);
                var yao = DicDataManager.GetInstance().dic_Yao[itemIcon[0].GetInfo().Id];
                ItemTexts[0].text = Util.SetTextColor(yao.Name, (Quality)yao.Rare);
                for (var i = 0; i < CurAttrTexts.Count; i++)
                {
                    // EquipAttrList must have at least CurAttrTexts.Count entries.
                    CurAttrTexts[i].text = itemIcon[0].GetInfo().EquipAttrList[i].attrValue.ToString();
                    if (itemIcon[0].GetInfo().level >= iLength)
                    {
                        NextAttrTexts[i].gameObject.SetActive(false);
                        NextLevelText.gameObject.SetActive(false);
                    }
                    else
                    {
                        NextAttrTexts[i].gameObject.SetActive(true);
                        NextLevelText.gameObject.SetActive(true);
                        // The next-level gain is the current value divided by the level: attrValue
                        // 120 at level 4 shows +30.
                        NextAttrTexts[i].text = Util.SetTextColor("+" + itemIcon[0].GetInfo().EquipAttrList[i].attrValue / itemIcon[0].GetInfo().level, Quality.Quality_Green);
                    }
                }
            }
            else
            {
                // A non-Yao in slot 0 hides both panels and shows its item name in its item
                // quality colour; the check below keeps refining disabled in this case.
                ExpPanel.SetActive(false);
                AttrPanel.SetActive(false);
                var item = DicDataManager.GetInstance().dic_Item[itemIcon[0].GetInfo().Id];
                ItemTexts[0].text = Util.SetTextColor(item.Name, (Quality)item.Quality);
            }
        }
        //---升级材料效果
        if ((itemIcon[useBtnIndex].GetInfo() != null) && (useBtnIndex != 0))
        {
            var type = itemIcon[useBtnIndex].GetInfo().GetType();
            // Yao materials are valued by their Rare from dic_Yao and other items by their
            // m_qaulity, both through AddExpByQuality.
            if (itemIcon[useBtnIndex].GetInfo().GetType() == (uint)ItemType.Yao)
            {
                var rare = DicDataManager.GetInstance().dic_Yao[itemIcon[useBtnIndex].GetID()].Rare;
                ItemTexts[useBtnIndex].text = Util.SetTextColor("+" + AddExpByQuality(type, rare), Quality.Quality_Green);
            }
            else
            {
                var quality = itemIcon[useBtnIndex].GetInfo().m_qaulity;
                ItemTexts[useBtnIndex].text = Util.SetTextColor("+" + AddExpByQuality(type, quality), Quality.Quality_Green);
            }
        }
        // Empty material slots get their default labels back: 妖槽 for slot 2 and 物槽 for slots 1 and
        // 3.
        for (var i = 1; i < ItemTexts.Count; i++)
        {
            if (itemIcon[i].GetInfo() == null)
            {
                ItemTexts[i].text = Util.SetTextColor((i == 2) ? "妖槽" : "物槽", Quality.Quality_Green);
            }
        }
        //---是否可以升级
        var isFirstWrong = true;
        // The button is enabled only when all four slots are filled and slot 0 holds a Yao. For
        // example, a full set with an Equip in slot 0 stays disabled.
        foreach (var item in itemIcon)
        {
            if (item.GetInfo() == null)
            {
                isFirstWrong = false;
            }
        }
        if (itemIcon[0].GetInfo() != null && itemIcon[0].GetInfo().GetType() != (uint)ItemType.Yao)
        {
            isFirstWrong = false;
        }
        DoBtn.interactable = isFirstWrong;
    }

    /// <summary>
    /// 选妖UI
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickShowSelectSpiritUI(GameObject obj)
    {
        UIManager.Instance.ShowWindow(WindowID.SelectSpiritUI);
        UIManager.Instance.SendMsg(WindowID.SelectSpiritUI, WindowMsgID.ArmyShowSelectUI, new HostAndSpirit());
        // The index is recorded so the UpdateItemUI reply lands in this slot.
        useBtnIndex = GetButtonIndex(obj);
    }
    /// <summary>
    /// BagUI
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickShowSelectItemUI(GameObject obj)
    {
        UIManager.Instance.ShowWindow(WindowID.BagUI);
        UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.PutIntoItem, UseBagType.OutsideUse);
        useBtnIndex = GetButtonIndex(obj);
    }

    private int GetButtonIndex(GameObject obj)
    {
        // Returns 0 when obj is not one of the slot buttons.
        var temp = 0;
        for (var i = 0; i < ItemList.Count; i++)
        {
            if (obj == ItemList[i])
            {
                temp = i;
                break;
            }
        }
        return temp;
    }

    /// <summary>
    /// 主妖下一等级所需炼妖点
    /// </summary>
    /// <returns></returns>
    private int MainYaoNextLevelNeedExp()
    {
        // The level is clamped to count - 1, so the key level + 1 never exceeds count. With count
        // 10, a level-12 Yao reads key 10.
        var level = (int)itemIcon[0].GetInfo().level;
        var count = DicDataManager.GetInstance().dic_YaoLevel.Count + 1;
        if (level >= count)
        {
            level = count - 1;
        }
        var nums = DicDataManager.GetInstance().dic_YaoLevel[(uint)(level + 1)].NeedExp;
        return nums;
    }

    /// <summary>
    /// 不同品级物品炼入材料Exp加成
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    private int AddExpByQuality(uint type, int quality)
    {
        var addExp = 0;
        // dic_Exp is keyed by quality. The type picks YaoExp, EquipExp or, for Special and Book,
        // ItemExp; any other type adds 0.
        var mExp = DicDataManager.GetInstance().dic_Exp[(uint)quality];
        switch (type)
        {
            case (uint)ItemType.Yao:
                addExp = mExp.YaoExp;
                break;
            case (uint)ItemType.Equip:
                addExp = mExp.EquipExp;
                break;
            case (uint)ItemType.Special:
            case (uint)ItemType.Book:
                addExp = mExp.ItemExp;
                break;
        }
        return addExp;
    }
    /// <summary>
    /// 处理背包
    /// </summary>
    /// <param name="info"></param>
    private void DealBag(ItemInfo info)
    {
        //---如果前面，两个装备或者是妖
        if (info.GetType() == (uint)ItemType.Yao || info.GetType() == (uint)ItemType.Equip)
        {
            // The original package is recorded before the item is moved, so ReturnItem and
            // OnDisable can put it back.
            putIntoItemData[useBtnIndex] = (int)info.package_type;

            ISingleton<ItemDataMgr>.Instance().SetItemPackageType(info, PackageType.PackageType_RefineYaoPot);
        }
        else
        {
            // The item is registered with RefiningDemonMgr under this slot and passed to UseItem;
            // ReturnItem and Close get it back through GetRefineYaoItem.
            ISingleton<RefiningDemonMgr>.Instance().AddRefineYaoItemIds(info.Id, useBtnIndex);
            ISingleton<ItemDataMgr>.Instance().UseItem(info.Id);
        }
    }
    /// <summary>
    /// 返回
    /// </summary>
    private void ReturnItem()
    {
        // Reverses DealBag for the slot's current occupant; an empty slot needs nothing.
        if (itemIcon[useBtnIndex].GetInfo() != null)
        {
            if ((itemIcon[useBtnIndex].GetInfo().GetType() == (uint)ItemType.Yao) || (itemIcon[useBtnIndex].GetInfo().GetType() == (uint)ItemType.Equip))
            {
                ISingleton<ItemDataMgr>.Instance().SetItemPackageType(itemIcon[useBtnIndex].GetInfo(), (PackageType)putIntoItemData[useBtnIndex]);
            }
            else
            {
                ISingleton<RefiningDemonMgr>.Instance().GetRefineYaoItem(useBtnIndex);
            }
        }
    }


    #region 炼妖

    public void OnClickRefineYao()
    {
        var localData = DicDataManager.GetInstance().dic_Lianyaohu;
        var isSatisfy = false;
        // The first dic_Lianyaohu entry that matches the four slots wins, and its SuccessID is
        // kept.
        foreach (var item in localData)
        {
            if (IsOrNotFormula(item.Value))
            {
                isSatisfy = true;
                successID = item.Value.SuccessID;
                break;
            }
        }
        //是否符合配方
        if (isSatisfy)
        {
            IsFormula();
        }
        else
        {
            NotsFormula();
        }
        // After either outcome the slot index returns to 0 and RefiningDemonMgr's array is
        // cleared, so the refresh updates the slot 0 panels.
        useBtnIndex = 0;
        ISingleton<RefiningDemonMgr>.Instance().ClearArray();
        InitUiAfterChange();
    }
    /// <summary>
    /// 配方
    /// </summary>
    private void IsFormula()
    {
        //---保存
        var nowExp = itemIcon[0].GetInfo().YaoCurExp;
        var level = itemIcon[0].GetInfo().level;
        //---清除材料
        foreach (var item in itemIcon)
        {
            if (item.GetInfo() != null)
            {
                if ((item.GetInfo().GetType() == (uint)ItemType.Yao) || (item.GetInfo().GetType() == (uint)ItemType.Equip))
                {
                    // Only Yao and Equip are removed here; other materials were already used when
                    // they were placed.
                    ISingleton<ItemDataMgr>.Instance().RemoveItem(item.GetInfo());
                }
            }
        }

        for (var i = 0; i < ItemList.Count; i++)
        {
            itemIcon[i].SetDefaultValue2();
            itemIcon[i].gameObject.SetActive(false);
        }

        //---给妖或者道具
        ItemInfo info = null;
        if (successID > 0)
        {
            //---将炼妖配方给炼妖池
            var newFormulaId = ISingleton<RefiningDemonMgr>.Instance().GetFormulaIDBySuccessID(successID);
            var ldata = DicDataManager.GetInstance().dic_Lianyaohu[newFormulaId];
            if (ldata != null)
            {
                uint[] formulas = { ldata.SuccessID, ldata.NeedYao1ID, ldata.NeedItem1ID, ldata.NeedYao2ID, ldata.NeedItem2ID };
                ISingleton<RefiningDemonMgr>.Instance().AddYaoFormulas(newFormulaId, formulas);
            }
            //---添加到背包
            var mItem = DicDataManager.GetInstance().GetItemDataByID(successID);
            if (mItem.Type == (uint)ItemType.Yao)
            {
                // A Yao product takes the main Yao's exp and level, raised to at least 1, so a
                // level-0 main Yao gives a level-1 product.
                if (level <= 0)
                {
                    level = 1;
                }
                info = new ItemInfo(mItem, 1);
                info.package_type = PackageType.PackageType_RefineYaoPot;
                info.level = level;
                info.YaoCurExp = nowExp;
                ISingleton<ItemDataMgr>.Instance().AddItem(info, true, true);
            }
            else if (mItem.Type == (uint)ItemType.Equip)
            {
                info = new ItemInfo(mItem, 1);
                info.package_type = PackageType.PackageType_RefineYaoPot;
                ISingleton<ItemDataMgr>.Instance().AddItem(info, true, true);
            }
            else
            {
                info = new ItemInfo(mItem, 1);
                // A product that is neither Yao nor Equip is not added to ItemDataMgr here; it is
                // registered with RefiningDemonMgr under slot 0.
                ISingleton<RefiningDemonMgr>.Instance().AddRefineYaoItemIds(successID, 0);
            }
            //---
            successID = 0;
            // The recorded package for slot 0 becomes 0, which OnDisable later applies to the
            // product.
            putIntoItemData[0] = 0;
        }
        //---图标
        if (info != null)
        {
            ShowItemIcon(0, info);
        }
    }
    /// <summary>
    /// 不是配方
    /// </summary>
    private void NotsFormula()
    {
        var mExp = 0;
        // Slots 1–3 must all be filled, which the button's enabled state ensures, because each
        // slot's type is read without a null check.
        for (var i = 1; i < itemIcon.Count; i++)
        {
            var item = itemIcon[i];
            if (item.GetInfo() != null)
            {
                if ((item.GetInfo().GetType() == (uint)ItemType.Yao) || (item.GetInfo().GetType() == (uint)ItemType.Equip))
                {
                    ISingleton<ItemDataMgr>.Instance().RemoveItem(item.GetInfo());
                }
            }
            var type = itemIcon[i].GetInfo().GetType();
            if (type == (uint)ItemType.Yao)
            {
                var rare = DicDataManager.GetInstance().dic_Yao[itemIcon[i].GetID()].Rare;
                // Example: an Equip of quality 2 with EquipExp 50, a Yao of Rare 3 with YaoExp 100
                // and a Book of quality 1 with ItemExp 20 give mExp 170.
                mExp += AddExpByQuality(type, rare);
            }
            else
            {
                var quality = itemIcon[i].GetInfo().m_qaulity;
                mExp += AddExpByQuality(type, quality);
            }
        }
        //---增加妖点数
        ISingleton<RefiningDemonMgr>.Instance().SetYaoExp(itemIcon[0].GetInfo(), mExp);
        ShowItemIcon(0, itemIcon[0].GetInfo());
        for (var i = 1; i < ItemList.Count; i++)
        {
            itemIcon[i].SetDefaultValue2();
            itemIcon[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 判断是否符合配方
    /// </summary>
    /// <returns></returns>
    private bool IsOrNotFormula(garravex.Lianyaohu data)
    {
        // The four rows let the two Yao swap between slots 0 and 2 and the two items swap between
        // slots 1 and 3 independently. A recipe (A, x, B, y) therefore also matches slots filled
        // as B, y, A, x.
        uint[,] formula = new uint[,] {
            { 
                data.NeedYao1ID,
                data.NeedItem1ID,
                data.NeedYao2ID,
                data.NeedItem2ID
            },
            { 
                data.NeedYao1ID,
                data.NeedItem2ID,
                data.NeedYao2ID,
                data.NeedItem1ID
            },
            { 
                data.NeedYao2ID,
                data.NeedItem1ID,
                data.NeedYao1ID,
                data.NeedItem2ID
            },
            { 
                data.NeedYao2ID,
                data.NeedItem2ID,
                data.NeedYao1ID,
                data.NeedItem1ID
            }
        };
        // Reads the id from every slot, so all four slots must be filled.
        uint[] mItem = { itemIcon[0].GetInfo().Id, itemIcon[1].GetInfo().Id, itemIcon[2].GetInfo().Id, itemIcon[3].GetInfo().Id};
        for (var i = 0; i < 4; i++)
        {
            if ((mItem[0] == formula[i, 0]) && (mItem[1] == formula[i, 1]) && (mItem[2] == formula[i, 2]) && (mItem[3] == formula[i, 3]))
            {
                return true;
            }
        }
        return false;
    }

    #endregion

    #region 面板操作

    public override void Close()
    {
        // Only items other than Yao and Equip are taken back from RefiningDemonMgr here; Yao and
        // Equip get their package restored in OnDisable.
        for (var i = 0; i < itemIcon.Count; i++)
        {
            if (itemIcon[i].GetInfo() != null)
            {
                if ((itemIcon[i].GetInfo().GetType() != (uint)ItemType.Yao) && (itemIcon[i].GetInfo().GetType() != (uint)ItemType.Equip))
                {
                    ISingleton<RefiningDemonMgr>.Instance().GetRefineYaoItem(i);
                }
            }
        }
        UIManager.Instance.CloseWindow(WindowID.RefiningDemonCabinUI);
    }


    private void OnDisable()
    {
        // When the component is disabled, every Yao or Equip still in a slot is put back into the
        // package recorded for that slot.
        for (var i = 0; i < itemIcon.Count; i++)
        {
            if (itemIcon[i].GetInfo() != null)
            {
                if ((itemIcon[i].GetInfo().GetType() == (uint)ItemType.Yao) || (itemIcon[i].GetInfo().GetType() == (uint)ItemType.Equip))
                {
                    ISingleton<ItemDataMgr>.Instance().SetItemPackageType(itemIcon[i].GetInfo(), (PackageType)putIntoItemData[i]);
                }
            }
        }
    }
    #endregion
}
