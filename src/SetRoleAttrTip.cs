/*
 * Fills a hero tip panel in one of three modes chosen by SetData: advancing quality, resetting the
 * level to get soul back, or levelling up. Each mode first clears DoButton's listeners and
 * disables the button. It then switches between the upgrade/return-soul panel and the
 * ascending-order panel and writes the attribute grid. The button is re-enabled and bound only
 * when the hero can afford the action. The work itself is done by callbacks on the ItemRoleDevTips
 * passed in, so it must be set before any mode runs. Costs and next-stage values come from
 * dic_Advanced and dic_Upgrade, keyed by the next quality or level.
 */
using System;
using System.Collections.Generic;
using garravex;
using UnityEngine;
using UnityEngine.UI;

public class SetRoleAttrTip : MonoBehaviour
{
    private Streng grade;
    private Advanced ad;

    private int cost;
    private int costNvwo;
    private int costPiece;

    public Text TitleText;
    public ItemUI ItemUi;
    public GameObject UpgradeOrReturnSoulPanel;
    public GameObject AscendingOrderPanel;
    public Text UpGradeText;
    public Text NeedSoulNum;
    public Text PieceNum;
    public Text HaveNvWaShiNum;
    public Text CostNvWoShiNum;
    public Text TipText;
    public Text DoButtonText;
    public Button DoButton;

    private ItemRoleDevTips itemRoleDevTips;
    private ItemInfo itemInfo;

    /// <summary>
    /// The grid is indexed by column 0 to 3: AttrTitle holds the column headers and Attr01 to
    /// Attr04 hold one row each.
    /// </summary>
    public List<Text> AttrTitle = new List<Text>();
    public List<Text> Attr01= new List<Text>();
    public List<Text> Attr02= new List<Text>();
    public List<Text> Attr03= new List<Text>();
    public List<Text> Attr04= new List<Text>();

    /// <summary>
    /// These extra objects are shown only while a next quality stage exists.
    /// </summary>
    public List<GameObject> Others = new List<GameObject>();

    public void SetData(ItemInfo info, SetAttrType type, ItemRoleDevTips itemTips)
    {
        itemRoleDevTips = itemTips;
        itemInfo = info;
        ShowItemUI();
        // Any other type leaves the panels as they were, apart from the item icon set above.
        switch (type)
        {
            case SetAttrType.AscendingOrder:
                Init_AscendingOrder();
                break;
            case SetAttrType.ReturnSoul:
                Init_ReturnSoul();
                break;
            case SetAttrType.Upgrade:
                Init_Upgrade();
                break;
        }
        UIEventListener.Get(gameObject).onClick = null;
    }

    private void Init_AscendingOrder()
    {
        // Clearing first keeps repeated SetData calls on the same object from binding the action
        // twice.
        DoButton.onClick.RemoveAllListeners();
        DoButton.interactable = false;
        UpgradeOrReturnSoulPanel.SetActive(false);
        AscendingOrderPanel.SetActive(true);
        TitleText.text = "武将升阶";
        DoButtonText.text = "升阶";
        var dic = DicDataManager.GetInstance().dic_Advanced;
        // Entries are read at quality + 1, so a quality below the entry count means a next stage
        // exists. For example, quality 2 with 5 entries reads entry 3.
        if (itemInfo.m_qaulity < dic.Count)
        {
            AttrTitle[0].text = string.Empty;
            AttrTitle[1].text = "基础";
            AttrTitle[2].text = "当前阶";
            AttrTitle[3].text = "下一阶";

            SetAttrData_Quality("统帅", Attr01, 2101u, false);
            SetAttrData_Quality("武力", Attr02, 2102u, false);
            SetAttrData_Quality("智力", Attr03, 2103u, false);
            SetAttrData_Quality("敏捷", Attr04, 2104u, false);

            string color = "ff2f2f";
            ad = dic[(uint) (itemInfo.m_qaulity + 1)];

            var diceInfo = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(itemRoleDevTips.mHeroData.Piece);
            var diceNum = 0;
            if (diceInfo != null)
            {
                diceNum = diceInfo.num;
            }
            // Cost holds one value per rarity, separated by AppConst.GameFenHao and picked at Rare
            // - 2, so a rarity 3 hero reads the second value.
            cost = int.Parse(ad.Cost.Split(AppConst.GameFenHao)[itemRoleDevTips.mHeroData.Rare - 2]);
            // costPiece ends as the smaller of owned pieces and cost.
            if (diceNum >= cost)
            {
                color = "4ed77e";
                costPiece = cost;
            }
            else
            {
                costPiece = diceNum;
            }

            PieceNum.text = Util.SetTextColor(diceNum.ToString(), color) + "/" + cost;
            var nvWaInfo = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(1902u);
            color = "ff2f2f";
            // Whatever the pieces do not cover must come from the item read into nvWaInfo. For
            // example, cost 10 with 6 pieces leaves 4, and the button enables only if at least 4
            // of that item are owned.
            costNvwo = cost - diceNum;
            if (costNvwo <= 0)
            {
                costNvwo = 0;
                color = "4ed77e";
                DoButton.interactable = true;
            }
            else if (nvWaInfo != null && nvWaInfo.num >= costNvwo)
            {
                color = "4ed77e";
                DoButton.interactable = true;
            }
            HaveNvWaShiNum.text = Util.SetTextColor((nvWaInfo != null ? nvWaInfo.num : 0).ToString(), Quality.Quality_Green);
            CostNvWoShiNum.text = Util.SetTextColor(costNvwo.ToString(), color);
            TipText.text = "碎片不足可用女娲石碎片代替";
            foreach (var item in Others)
            {
                item.SetActive(true);
            }
            DoButton.onClick.AddListener(itemRoleDevTips.OnClickAndvancedCallBack);
        }
        else
        {
            // At the highest stage the next-stage column is blank and no listener is bound, so the
            // button stays disabled.
            AttrTitle[0].text = string.Empty;
            AttrTitle[1].text = "基础";
            AttrTitle[2].text = "当前阶";
            AttrTitle[3].text = string.Empty;

            SetAttrData_Quality("统帅", Attr01, 2101u, true);
            SetAttrData_Quality("武力", Attr02, 2102u, true);
            SetAttrData_Quality("智力", Attr03, 2103u, true);
            SetAttrData_Quality("敏捷", Attr04, 2104u, true);
            PieceNum.text = string.Empty;
            HaveNvWaShiNum.text = string.Empty;
            CostNvWoShiNum.text = string.Empty;
            TipText.text = "该武将已是最高品阶";
            foreach (var item in Others)
            {
                item.SetActive(false);
            }
        }
    }

    private void Init_ReturnSoul()
    {
        DoButton.onClick.RemoveAllListeners();
        DoButton.interactable = false;
        UpgradeOrReturnSoulPanel.SetActive(true);
        AscendingOrderPanel.SetActive(false);
        TitleText.text = "还魂";
        Attr01[0].text = "将武将重置为1级";
        // Only the first column of the first two rows carries text in this mode, and the loops
        // below blank the rest of the grid.
        Attr02[0].text = "之前升级消耗过的魂将返还80%";

        for (int i = 1; i < 4; i++)
        {
            Attr01[i].text = string.Empty;
            Attr02[i].text = string.Empty;
        }

        for (int i = 0; i < 4; i++)
        {
            AttrTitle[i].text = string.Empty;
            Attr03[i].text = string.Empty;
            Attr04[i].text = string.Empty;
        }

        UpGradeText.text = "重置获得";
        NeedSoulNum.text = Util.SetTextColor(itemRoleDevTips.GetRenewedSoul(false).ToString(), Quality.Quality_Green);
        DoButtonText.text = "重置";
        // A level 1 hero has nothing to reset, so the button stays disabled.
        if (itemInfo.level > 1)
        {
            DoButton.interactable = true;
            DoButton.onClick.AddListener(() =>
            {
                // The reset is refused while stored soul exceeds 1,000,000,000. In that case a pop
                // tip shows for 1.5 seconds instead of calling the callback with false.
                if (ISingleton<GameDataMgr>.Instance().Soul <= 1000000000)
                {
                    itemRoleDevTips.OnClickUpgradeCallBack(false);
                }
                else
                {
                    ISingleton<CommonTip>.Instance().ShowTip("魂的储存量已超出10亿，还魂失败", TipType.PopTip, 1.5f);
                }
            });
        }
    }

    private void Init_Upgrade()
    {
        DoButton.onClick.RemoveAllListeners();
        DoButton.interactable = false;
        UpgradeOrReturnSoulPanel.SetActive(true);
        AscendingOrderPanel.SetActive(false);
        TitleText.text = "武将升级";
        DoButtonText.text = "升级";
        var dic = DicDataManager.GetInstance().dic_Upgrade;

        // The next cost is read at entry level + 1, so a level of Count + 1 or above has no next
        // entry. With 99 entries, level 100 is the cap.
        if (itemInfo.level >= dic.Count + 1)
        {
            UpGradeText.text = "已经是最等级";
            for (int i = 0; i < 4; i++)
            {
                AttrTitle[i].text = string.Empty;
                Attr01[i].text = string.Empty;
                Attr02[i].text = string.Empty;
                Attr03[i].text = string.Empty;
                Attr04[i].text = string.Empty;
            }
            NeedSoulNum.text = string.Empty;
        }
        else
        {
            // Column 0 holds row names, column 1 holds the gain at the next level, and columns 2
            // and 3 are blanked.
            for (int i = 0; i < 4; i++)
            {
                if (i == 0)
                {
                    AttrTitle[i].text = string.Empty;
                    Attr01[i].text = "兵力";
                    Attr02[i].text = "攻击";
                    Attr03[i].text = "法力";
                    Attr04[i].text = "速度";
                }
                else if (i == 1)
                {
                    AttrTitle[i].text = "下一级";
                    Attr01[i].text = SetAttrData_Level(2101u);
                    Attr02[i].text = SetAttrData_Level(2102u);
                    Attr03[i].text = SetAttrData_Level(2103u);
                    Attr04[i].text = SetAttrData_Level(2104u);
                }
                else
                {
                    AttrTitle[i].text = string.Empty;
                    Attr01[i].text = string.Empty;
                    Attr02[i].text = string.Empty;
                    Attr03[i].text = string.Empty;
                    Attr04[i].text = string.Empty;
                }
            }
            UpGradeText.text = "升级需要";
            string color = "ff2f2f";
            grade = dic[(uint) (itemInfo.level + 1)];
            // The button is bound only when current soul covers NeedNum, but the cost is still
            // shown, in red when short.
            if (ISingleton<GameDataMgr>.Instance().Soul >= grade.NeedNum)
            {
                color = "4ed77e";
                DoButton.interactable = true;
                DoButton.onClick.AddListener(() => { itemRoleDevTips.OnClickUpgradeCallBack(true); });
            }
            NeedSoulNum.text = Util.SetTextColor(Util.ShowMoney(grade.NeedNum), color);
        }
    }

    private string SetAttrData_Level(uint id)
    {
        // The gain from one level up is the attribute value at level + 1 minus the value at the
        // current level, so 130 and 120 show as "+10".
        string result =
            Util.SetTextColor(
                "+" +
                (itemInfo.GetAttrValueByZizhiID(id, itemInfo.level+1) -
                 itemInfo.GetAttrValueByZizhiID(id, itemInfo.level)), Quality.Quality_Green);
        return result;
    }

    private void SetAttrData_Quality(string attrName, List<Text> texts, uint attrId, bool isMaxQuality)
    {
        texts[0].text = attrName;
        // Column 1 is the base value, and columns 2 and 3 show the advanced value at the current
        // and next quality minus that base. A base of 50 with 65 at the current stage reads "+15".
        texts[1].text = itemInfo.GetAttrValueByID(attrId).ToString();
        texts[2].text = Util.SetTextColor(
            "+" + (itemInfo.GetAdvanceAttr(attrId, (uint) itemInfo.m_qaulity) - itemInfo.GetAttrValueByID(attrId)),
            Quality.Quality_Green);
        texts[3].text = isMaxQuality
            ? string.Empty
            : Util.SetTextColor(
                "+" +
                (itemInfo.GetAdvanceAttr(attrId, (uint) (itemInfo.m_qaulity + 1)) - itemInfo.GetAttrValueByID(attrId)),
                Quality.Quality_Green);
    }
    private void ShowItemUI()
    {
        ItemUi.SetData(itemInfo);
        ItemUi.SetCount(0, 1);
    }

    public void OnClickCloseWin()
    {
        gameObject.SetActive(false);
    }
}
