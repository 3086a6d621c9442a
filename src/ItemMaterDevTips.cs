/*
 * Extends the material tips with a quantity line, sale info and two table-driven conversions.
 * Splitting turns one unit into a dic_itemSplit target; synthesizing turns a dic_itemSynth
 * quantity into one target. ShowSelfItemData prepares both the ItemInfo to grant and the cost, so
 * it must run before either click handler. Each handler removes the source through
 * ItemDataMgr.UseItem, adds the prepared item with AddItem, and asks the bag window to refresh
 * when that window is the one currently shown.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class ItemMaterDevTips : ItemMaterTips
{
    public GameObject SynthesPanel;
    public GameObject SplitPanel;
    public Button SysthButton;
    public Button SplitButton;
    public Text SplitFromName;
    public Text SplitFromNum;
    public Text SplitToName;
    public Text SplitToNum;
    public ItemInfo SplitToInfo;

    public Text SynthFromName;
    public Text SynthFromNum;
    public Text SynthToName;
    public Text SynthToNum;
    public ItemInfo SynthToInfo;

    public Text Num;
    public GameObject SellButton;
    public Text SellText;
    private int mSynthFromNum;
    public override void ShowSelfItemData()
    {
        base.ShowSelfItemData();
        Num.text = "数量 " + itemInfo.num;
        if (ShowMoney != null)
        {
            ShowMoney.SetData(ShowType.Left, (int)ItemData.SalePrice, MoneyType.MoneyType_Coin);
            ShowMoney.gameObject.SetActive(ItemData.CanSale);
        }
        if(SellButton != null)
        {
            SellButton.SetActive(ItemData.CanSale);
        }
        // SellText is written unconditionally, so it must be assigned even though ShowMoney and
        // SellButton are null-checked.
        if (ItemData.CanSale)
        {
            SellText.text = "售价";
        }
        else
        {
            SellText.text = "不可出售";
        }
        SynthesPanel.SetActive(ItemData.CanSynthetic);
        SplitPanel.SetActive(ItemData.CanSplit);
        if (ItemData.CanSplit)
        {
            // A split always costs one unit and grants info.Num of the target. The target ItemInfo
            // is built with the seeding constructor, so it carries the target's table attributes.
            ItemSplit info = DicDataManager.GetInstance().dic_itemSplit[ItemID];
            Item splitItemData = DicDataManager.GetInstance().GetItemDataByID(info.ItemSplitTo);
            SplitFromName.text = ItemName.text;
            SplitFromNum.text = "-1";
            SplitFromNum.text = Util.SetTextColor(SplitFromNum.text, Util.GetQualityColor(3));
            if (splitItemData != null)
            {
                SplitToName.text = Util.SetTextColor(splitItemData.Name, Util.GetQualityColor(splitItemData.Quality));
                SplitToNum.text = Util.SetTextColor("+" + info.Num, Util.GetQualityColor(2));
                SplitToInfo = new ItemInfo(splitItemData, (int)info.Num);
            }
        }
        if(ItemData.CanSynthetic)
        {
            ItemSynthesis info = DicDataManager.GetInstance().dic_itemSynth[ItemID];
            Item synthItemData = DicDataManager.GetInstance().GetItemDataByID(info.SynthesisTo);
            SynthFromName.text = ItemName.text;
            // The cost is cached so that the synth click consumes exactly the amount shown. E.g.
            // Num 3 with 2 owned shows "-3" in red and disables the button.
            mSynthFromNum = (int)info.Num;
            SynthFromNum.text = "-" + info.Num;
            if (this.itemInfo != null)
            {
                if (itemInfo.num < info.Num)
                {
                    SynthFromNum.text = Util.SetTextColor(SynthFromNum.text, Quality.Quality_Red);
                }
                else
                {
                    SynthFromNum.text = Util.SetTextColor(SynthFromNum.text, Quality.Quality_Blue);
                }
                SysthButton.interactable = (itemInfo.num >= info.Num) ? true : false;
            }
            if (synthItemData != null)
            {
                SynthToName.text = Util.SetTextColor(synthItemData.Name, Util.GetQualityColor(synthItemData.Quality));
                SynthToNum.text = "+1";
                SynthToNum.text = Util.SetTextColor(SynthToNum.text, Util.GetQualityColor(2));
                SynthToInfo = new ItemInfo(synthItemData, 1);
            }
        }
    }

    public void OnClickSplitCallBack()
    {
        // The bag message carries the source item so that the bag can refresh it after its count
        // changes.
        ItemDataMgr.Instance().UseItem(ItemID, 1);
        ItemDataMgr.Instance().AddItem(SplitToInfo, true, true);
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.BagUI)
        {
            UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.UpdateItemUI, this.itemInfo);
        }
    }

    public void OnClickSynthCallBack()
    {
        // Mirrors the interactable state set in ShowSelfItemData, so a click with too few units
        // does nothing.
        if (!SysthButton.interactable)
        {
            return;
        }
        ItemDataMgr.Instance().UseItem(ItemID, mSynthFromNum);
        ItemDataMgr.Instance().AddItem(SynthToInfo, true, true);
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.BagUI)
        {
            UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.UpdateItemUI, this.itemInfo);
        }
    }
}
