/*
 * Shows a consumable item's tip with its count, sale price, use button and synthesis panel, and
 * carries out using or synthesizing the item. ShowSelfItemData must run before the synthesis
 * button is pressed, because it stores the recipe amount in mSynthFromNum and the product in
 * SynthToInfo, and OnClickSynthCallBack spends both. Using an item goes through UseProp, which
 * reads the item's ItemUse row, dispatches on its PropType, and in most cases consumes one item
 * through ItemDataMgr. After a use or a synthesis the bag window is refreshed, but only when it is
 * the window currently shown.
 */
using UnityEngine;
using garravex;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// 开发中的道具
/// </summary>
public class ItemPropDevTips :ItemPropTips
{
    public GameObject UseButton;
    public Text Num;
    public GameObject SellButton;
    public Text SellText;
    public Button GuardianSpiritBtn;
    public GameObject SynthesPanel;//道具合成
    public Text SynthFromName;
    public Text SynthFromNum;
    public Text SynthToName;
    public Text SynthToNum;
    public Button SysthButton;
    /// <summary>
    /// Product of the synthesis, one unit of the result item, built in ShowSelfItemData; it keeps
    /// its earlier value when the result item can't be found.
    /// </summary>
    public ItemInfo SynthToInfo;
    /// <summary>
    /// Number of this item one synthesis consumes, read from the recipe in ShowSelfItemData.
    /// </summary>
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

        if (SellButton != null)
        {
            SellButton.SetActive(ItemData.CanSale);
        }

        if (ItemData.CanSale)
        {
            SellText.text = "售价";
        }
        else
        {
            SellText.text = "不可出售";
        }

        UseButton.gameObject.SetActive(ItemData.CanUse);

        GuardianSpiritBtn.gameObject.SetActive(ItemData.ID == 1918);


        SynthesPanel.SetActive(ItemData.CanSynthetic);
        if (ItemData.CanSynthetic)
        {
            //碎片合成
            Dictionary<uint, ItemSynthesis> dic = DicDataManager.GetInstance().dic_itemSynth;
            // Items flagged CanSynthetic need a row keyed by ItemID in dic_itemSynth; the
            // dictionary indexer throws otherwise.
            ItemSynthesis synthData = dic[ItemID];
            garravex.Item resultItem = DicDataManager.GetInstance().GetItemDataByID(synthData.SynthesisTo);

            SynthFromName.text = ItemName.text;
            mSynthFromNum = (int)synthData.Num;
            SynthFromNum.text = "-" + synthData.Num;

            if (itemInfo != null)
            {
                // Example: with a recipe Num of 10 and 7 held, the cost shows as a red "-10" and
                // the synthesis button is disabled; with 10 or more held it turns blue and the
                // button is enabled.
                if (itemInfo.num < synthData.Num)
                {
                    SynthFromNum.text = Util.SetTextColor(SynthFromNum.text, Quality.Quality_Red);
                }
                else
                {
                    SynthFromNum.text = Util.SetTextColor(SynthFromNum.text, Quality.Quality_Blue);
                }

                // This flag is also the gate OnClickSynthCallBack checks, so when itemInfo is null
                // the button keeps whatever state it had before.
                SysthButton.interactable = itemInfo.num >= synthData.Num;
            }

            if (resultItem != null)
            {
                SynthToName.text = Util.SetTextColor(resultItem.Name, Util.GetQualityColor(resultItem.Quality));
                SynthToNum.text = "+1";
                SynthToNum.text = Util.SetTextColor(SynthToNum.text, Util.GetQualityColor((int)Quality.Quality_Green));
                SynthToInfo = new ItemInfo(resultItem, 1);
            }
        }
    }
    /// <summary>
    /// 使用道具
    /// </summary>
    public void OnClickUseCallBack()
    {
        Util.LogError("使用了物品");
        UseProp();
    }

    /// <summary>
    /// Looks up the item's ItemUse row (the indexer throws if ItemID has none) and applies the
    /// effect chosen by its Type, with Param holding the amount or target ID for that effect. Cases
    /// that return skip the bag refresh at the end; a PropType with no case does nothing but that
    /// refresh.
    /// </summary>
    void UseProp()
    {
        ItemUse item = DicDataManager.GetInstance().dic_ItemUse[ItemID];
        //获得道具有多种效果所以
        PropType type = (PropType)item.Type;
        switch (type)
        {
            case PropType.AHpProp:
            case PropType.AMpProp:
                // Recovery items are not consumed here: the bag closes, UsePropUI is opened and
                // told which item to apply, and the method returns without refreshing the bag.
                UIManager.Instance.CloseWindow(WindowID.BagUI);
                //基础回复类型的道具
                UIManager.Instance.ShowWindow(WindowID.UsePropUI);
                UIManager.Instance.SendMsg(WindowID.UsePropUI,WindowMsgID.UsePropShowUI,ItemID);
                return;
            case PropType.AHpMpProp:
                //回满道具
                ArmyDataMgr.Instance().AddAllHpMp(item.Param);
                ISingleton<CommonTip>.Instance().ShowTip(item.Des, TipType.PopTip, 1.5f);
                ISingleton<ItemDataMgr>.Instance().UseItem(ItemID, 1);
                break;
            case PropType.ASrategy:
                //策略道具
                ISingleton<GameDataMgr>.Instance().AddStrategy((int)item.Param);
                ISingleton<CommonTip>.Instance().ShowTip(item.Des, TipType.PopTip, 1.5f);
                ISingleton<ItemDataMgr>.Instance().UseItem(ItemID, 1);
                break;
            case PropType.ACoin:
                ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Coin, (int)item.Param);
                ISingleton<ItemDataMgr>.Instance().UseItem(ItemID, 1);
                break;
            case PropType.ARandompiece:
                //随机武将碎片
                TipsManager.GetInstance().LoadGetItemTips(RandomPiece((int)item.Param));
                ISingleton<ItemDataMgr>.Instance().UseItem(ItemID, 1);
                break;
            case PropType.ARandomProp:
                //随机道具礼包
                if (!ISCanRandomProp((uint)item.Param))
                    return;
                ISingleton<ItemDataMgr>.Instance().UseItem(ItemID, 1);
                break;
            case PropType.KunLunJing:
                ISingleton<CommonTip>.Instance().ShowTip("成功使用昆仑镜碎片", TipType.PopTip, 1.5f);
                UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UseMoveNoTriggerEnemy, (int)item.Param);
                ISingleton<ItemDataMgr>.Instance().UseItem(ItemID, 1);
                break;
            case PropType.AddSoul:
                //使用女蜗石
                ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Soul, (int)item.Param);
                ISingleton<ItemDataMgr>.Instance().UseItem(ItemID, 1);
                break;
            case PropType.ARevival:
                ArmyDataMgr.Instance().UseReviveHp();
                ISingleton<ItemDataMgr>.Instance().UseItem(ItemID, 1);
                break;
            case PropType.UseLianYaoShu:
                // ShowFormula consumes the item itself, and only when a new formula was learned.
                ShowFormula();
                break;
            case PropType.UseShenQi:
                // Only calendar dates are compared, so a use late one day and another early the
                // next both pass; a second use on the same date just shows a tip. UseItem is not
                // called in this case.
                System.DateTime now = TimeSynchMgr.GetInstance().GetCurTime();
                System.DateTime lastTime = ISingleton<ItemDataMgr>.Instance().GetUseShenQiLasTime(ItemID);
                if(lastTime.Date!=now.Date)
                {
                    ISingleton<ItemDataMgr>.Instance().UseShenQiItem(ItemID);
                }
                else
                {
                    ISingleton<CommonTip>.Instance().ShowTip("每天只可以使用一次哦~", TipType.PopTip, 1.5f);
                }
                
                break;
        }

        // The refresh goes out only when the bag is the window on top, passing this tip's
        // itemInfo.
        if(UIManager.Instance.CurShowWnd.wndID == WindowID.BagUI)
            UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.UpdateItemUI, itemInfo);
    }

    /// <summary>
    /// Teaches one not yet known refining formula whose rarity equals this item's quality; if every
    /// such formula is already known, nothing is consumed and a tip names the quality colour.
    /// </summary>
    private void ShowFormula()
    {
        Dictionary<uint, garravex.Lianyaohu> lianyaohus = DicDataManager.GetInstance().dic_Lianyaohu;
        List<uint> lianyaohuIds = new List<uint>();
        foreach(KeyValuePair<uint,garravex.Lianyaohu> lianyaohu in lianyaohus)
        {
            if(lianyaohu.Value.Rare == ItemData.Quality && !ISingleton<RefiningDemonMgr>.Instance().YaoFormulas.Contains(lianyaohu.Key))
            {
                lianyaohuIds.Add(lianyaohu.Key);
            }
        }

        if(lianyaohuIds.Count>0)
        {
            // Util.RandomDiffList is asked for one ID from the candidates, and only the first
            // entry of its result is used.
            List<uint> targetIds = Util.RandomDiffList(lianyaohuIds, 1, false);
            garravex.Lianyaohu lianyaohu = DicDataManager.GetInstance().dic_Lianyaohu[targetIds[0]];
            // The formula is stored as five IDs in this order: the result, then the first medicine
            // and item requirements, then the second pair.
            uint[] attrs = new uint[]
            {
                lianyaohu.SuccessID,
                lianyaohu.NeedYao1ID,lianyaohu.NeedItem1ID,
                lianyaohu.NeedYao2ID,lianyaohu.NeedItem2ID
            };
            ISingleton<RefiningDemonMgr>.Instance().AddYaoFormulas(lianyaohu.ID, attrs);

            ISingleton<ItemDataMgr>.Instance().UseItem(ItemID, 1);
        }
        else
        {
            string color=string.Empty;
            // Qualities 2 through 6 map to a coloured label; any other quality leaves color empty.
            switch(ItemData.Quality)
            {
                case 2: color = Util.SetTextColor("绿色",Quality.Quality_Green);break;
                case 3://蓝
                    color = Util.SetTextColor("蓝色", Quality.Quality_Blue); break;
                case 4://紫
                    color = Util.SetTextColor("紫色", Quality.Quality_Purple); break;
                case 5://橙
                    color = Util.SetTextColor("橙色", Quality.Quality_Orange); break;
                case 6://红
                    color = Util.SetTextColor("红色", Quality.Quality_Red); break;

            }

            ISingleton<CommonTip>.Instance().ShowTip("您已学会所有【" + color + "炼药配方】", TipType.PopTip, 1.5f);
        }
        
    }

    /// <summary>
    /// Grants num pieces of one hero drawn at random from those with Rare 3 and returns the grant
    /// as a one-entry list for the reward tip. The piece item ID is the hero ID plus 20000, the
    /// same offset ItemRolePieceTips subtracts to find the hero. Random.Range with int bounds
    /// excludes the upper bound, so every candidate index is reachable; with no Rare 3 heroes the
    /// list is empty and the indexing throws.
    /// </summary>
    private List<DropItem> RandomPiece(int num)
    {
        List<DropItem> dropList = new List<DropItem>();
        List<uint> heroIds = new List<uint>();
        Dictionary<uint, garravex.Hero> dic_hero = DicDataManager.GetInstance().dic_Hero;
        foreach (KeyValuePair<uint, garravex.Hero> kv in dic_hero)
        {
            //找到对应的稀有度
            if (kv.Value.Rare == 3)
            {
                heroIds.Add(kv.Key);
            }
        }
        DropItem item = new DropItem();
        item.id = heroIds[Random.Range(0, heroIds.Count)] + 20000u;
        item.num = num;
        dropList.Add(item);
        ISingleton<ItemDataMgr>.Instance().GMGetItem(item.id, item.num, false);
        return dropList;
    }

 

    /// <summary>
    /// Needs a held stack of the key item whose ID is cost; then it spends one key, grants the gift
    /// drops and returns true, otherwise it shows a shortage tip and returns false without changing
    /// anything.
    /// </summary>
    bool ISCanRandomProp(uint cost)
    {
        //消耗道具：一定值消耗
       ItemInfo item = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(cost);
        if (item == null)
        {
            ISingleton<CommonTip>.Instance().ShowTip("钥匙不足", TipType.PopTip, 1.5f);
            return false;
        }
        ISingleton<ItemDataMgr>.Instance().UseItem(item.Id, 1);
        TipsManager.GetInstance().LoadGetItemTips(GetPropList(cost));
        return true;
    }

    /// <summary>
    /// Draws three entries from the box list for cost, with replacement, so the same entry can come
    /// up more than once; each one is granted as it is drawn. The box list must not be empty or the
    /// indexing throws.
    /// </summary>
    List<DropItem> GetPropList(uint cost)
    {
        List<DropItem> boxList = ItemUseMgr.Instance().GetBoxList(cost);
        List<DropItem> propList = new List<DropItem>();
        DropItem item = null;
        for (int i = 0; i < 3; i++)
        {
            item = boxList[Random.Range(0, boxList.Count)];
            propList.Add(item);
            ISingleton<ItemDataMgr>.Instance().GMGetItem(item.id, item.num, false);
        }

        return propList;

    }

    /// <summary>
    /// 道具合成
    /// </summary>
    public void OnClickSynthCallBack()
    {
        // Same flag ShowSelfItemData set from the held count, so a press does nothing when too few
        // items are held.
        if (!SysthButton.interactable)
            return;
        //兵符判断是否已经拥有 拥有钥匙不合成 弹提示
        if (ItemID == 1901 || ItemID == 1902 || ItemID == 1903 || ItemID == 1904 || ItemID == 1905 || ItemID == 1906
            || ItemID == 1907 || ItemID == 1908)
        {
            if (ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(ItemID + 10) == null)
            {
                // The product is added before the inputs are spent, using the amount stored by
                // ShowSelfItemData.
                ISingleton<ItemDataMgr>.Instance().AddItem(SynthToInfo, true, true);
                ISingleton<ItemDataMgr>.Instance().UseItem(ItemID, mSynthFromNum);
            }
            else
            {
                ISingleton<CommonTip>.Instance().ShowTip("该道具已拥有", TipType.PopTip, 1.5f);
                return;
            }
        }
        else
        {
            ISingleton<ItemDataMgr>.Instance().AddItem(SynthToInfo, true, true);
            ISingleton<ItemDataMgr>.Instance().UseItem(ItemID, mSynthFromNum);
        }

        if (UIManager.Instance.CurShowWnd.wndID == WindowID.BagUI)
            UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.UpdateItemUI, itemInfo);
    }

    /// <summary>
    /// 丹炉使用炼药功能
    /// </summary>
    public void OnClickUseRefiningPot()
    {
        UIManager.Instance.ShowWindow(WindowID.SelectSpiritUI);
        UIManager.Instance.SendMsg(WindowID.SelectSpiritUI, WindowMsgID.OpenSelectSpiritTypeMsgID, new HostAndSpirit { CanUseBtn = false});
    }
}
