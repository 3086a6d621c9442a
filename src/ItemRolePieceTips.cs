/*
 * Shows a hero piece item as the hero it belongs to and lets enough pieces activate that hero. The
 * hero row is found at the piece ID minus 20000, and the player's held stack of the piece replaces
 * itemInfo; held counts of 2, 4, 6 and 8 reveal in turn the base attributes, the skill, the
 * formation and the card art. Activation is priced from the first ascend tier, with any shortfall
 * paid in item 1902 as in ItemRoleDevTips, and confirming grants the hero and closes the tip.
 */
using UnityEngine;
using garravex;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 开发中的武将碎片
/// </summary>
public class ItemRolePieceTips : ItemRoleDevTips
{
    public Text CardDec;


    /// <summary>
    /// The base ShowSelfItemData is not called; this override fills the hero, rarity, attributes
    /// and cost fields itself.
    /// </summary>
    public override void ShowSelfItemData()
    {
        //裹片的表现形式与武将相似
        //都是已有的属性
        //背景武将
        mHeroData = DicDataManager.GetInstance().dic_Hero[ItemID - 20000u];
        Profe1.gameObject.SetActive(mHeroData.profes1 != 0);
        Profe2.gameObject.SetActive(mHeroData.profes2 != 0);
        if (mHeroData.profes1 != 0)
            Profe1.sprite = ResourceManager.LoadSprite(
        Util.GetProfeIconNameByType((ProfeType)mHeroData.profes1));

        if (mHeroData.profes2 != 0)
            Profe2.sprite = ResourceManager.LoadSprite(
        Util.GetProfeIconNameByType((ProfeType)mHeroData.profes2));

        Rare.text = Util.SetTextColor(DicDataManager.GetInstance().dic_TriggerRare[mHeroData.Rare].Name, (Quality)mHeroData.Rare);
        //武将升阶按钮无效化
        AndancedButton.interactable = false;

        
        // The hero row's four base attribute pairs are shown only once at least two pieces are
        // held.
        List<ItemAttr> attrs = new List<ItemAttr>();
        ItemAttr itemAttr1 = new ItemAttr();
        itemAttr1.id =  mHeroData.BaseID1;
        itemAttr1.attrValue = mHeroData.BaseValue1;
        attrs.Add(itemAttr1);

        ItemAttr itemAttr2 = new ItemAttr();
        itemAttr2.id =  mHeroData.BaseID2;
        itemAttr2.attrValue = mHeroData.BaseValue2;
        attrs.Add(itemAttr2);

        ItemAttr itemAttr3 = new ItemAttr();
        itemAttr3.id =  mHeroData.BaseID3;
        itemAttr3.attrValue =  mHeroData.BaseValue3;
        attrs.Add(itemAttr3);

        ItemAttr itemAttr4 = new ItemAttr();
        itemAttr4.id =  mHeroData.BaseID4;
        itemAttr4.attrValue =  mHeroData.BaseValue4;
        attrs.Add(itemAttr4);


        // The card click and the description start off and come back only at eight pieces.
        UIEventListener.Get(Card.gameObject).onClick = null;
        CardDec.gameObject.SetActive(false);
        //拥有碎片之后只是改变状态 将颜色变为彩色的
        //先执行激活碎片的item数据
        itemInfo = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(ItemID);
        if (itemInfo != null)
        {
            //两碎片：显示属性
            if (itemInfo.num >= 2)
            {
                ItemInfo item1 = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(ItemID - 20000u);
                for (int i = 0; i < attrs.Count; i++)
                {
                    AttrUIList[i].SetData(item1, attrs[i]);
                }
            }
            
            //四碎片：激活技能
            if (itemInfo.num >= 4)
            {
                skill.SetData(mHeroData.Skill, itemInfo.skill_level, itemInfo.skill_exp);
            }
            //六碎片：激活阵型
            if (itemInfo.num >= 6)
            {
                Zhenxing.SetData(mHeroData.Zhenxing, ItemData.Quality);
            }
            //八碎片：激活武将
            if (itemInfo.num >= 8)
            {
                CardDec.gameObject.SetActive(true);
                Card.sprite = ResourceManager.LoadSprite(mHeroData.Card);
                UIEventListener.Get(Card.gameObject).onClick = OnShowIllstraTips;
            }
        }
        Dictionary<uint, Advanced> dic_Advanced = DicDataManager.GetInstance().dic_Advanced;
        string color = "ff2f2f";//红色不足
        // Activation always prices against tier key 1; example: a cost of 30 with 8 pieces held
        // gives costPiece 8 and costNvwo 22.
        ad = dic_Advanced[1];

        int num = 0;
        //解析出需要碎片的数量
        cost = int.Parse(ad.Cost.Split(AppConst.GameFenHao)[mHeroData.Rare - 2]);
        if (itemInfo != null)
            num = itemInfo.num;
        if (num >= cost)
        {
            color = "4ed77e";
            costPiece = cost;
        }
        else
            costPiece = num;
        PieceNum.text = Util.SetTextColor(num.ToString(), color) + "/" + cost;

        //配置表获取女蜗石的需求数量
        color = "ff2f2f";//红色不足
        costNvwo = cost - num;
        if (costNvwo <= 0)
        {
            costNvwo = 0;
            color = "4ed77e";
            //不足女蜗石
            AndancedButton.interactable = true;
        }
        else
        {
            ItemInfo item = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(1902);  //女娲石固定ID 1902
            if (item != null && item.num >= costNvwo)
            {
                color = "4ed77e";
                //可以废女蜗石
                AndancedButton.interactable = true;
            }
        }
        NvWoShi.text = Util.SetTextColor(costNvwo.ToString(), color);
    }

    public void OnClickShowInfoCallBack()
    {
        TipsManager.GetInstance().LoadShowInfoTips("信息收集", DicDataManager.GetInstance().dic_Information[104].TEXT);
    }

    /// <summary>
    /// Unlike the base version, quality is not raised: the pieces and item 1902 are deducted, the
    /// hero itself is granted with GMGetItem, and the tip is closed and destroyed after the
    /// illustrated window refresh.
    /// </summary>
    public override void OnSureAndvancedCallBack()
    {
        //武将碎片激活武将 扣除碎片，刷新面板
        if (costPiece > 0)
        {
            ISingleton<ItemDataMgr>.Instance().UseItem(mHeroData.Piece, costPiece);
        }
        if (costNvwo > 0)
        {
            ISingleton<ItemDataMgr>.Instance().UseItem(1902, costNvwo);
        }
        ISingleton<ItemDataMgr>.Instance().GMGetItem(mHeroData.ID, 1, true);
        //提示升阶成功并刷新图鉴
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.IllustratedUI)
        {
            UIManager.Instance.SendMsg(WindowID.IllustratedUI, WindowMsgID.IllstatedChangeShowTypeToggle, ISingleton<IllstratedDataMgr>.Instance().CurItemType == ItemType.JiBan ? ISingleton<IllstratedDataMgr>.Instance().CurShowType : (uint)mHeroData.Type);
        }
        OnClickCloseButton();
    }
}
