/*
 * Army window. Init redraws every row, the leader slot and the total fight text, and OnMsg routes
 * row taps, swap refreshes and guide steps to the detail panel. The other handlers open info tips,
 * using dic_Information texts or values built here. SelectEquip carries a package type and an x/y
 * pair to SelectRoleUI.
 */
using UnityEngine;
using garravex;
using UnityEngine.UI;

public class ArmyUI : UIWndBase
{
    public ArmyItem[] ArmyList;
    public LeaderItem leader;
    public ArmyDetailUI DetailUI;
    public Text TotalFight;
    bool canSort;
    Junxian junxian;
    string content = string.Empty;
    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    public void Init()
    {
        // Row i is bound to ArmyType i, so ArmyList must be laid out in the enum's order.
        for (int i = 0; i < ArmyList.Length; i++)
        {
            ArmyList[i].SetData((ArmyType)i);
        }
        leader.SetData(ArmyType.Army_Leader);
        TotalFight.text = "全军战力 " + ArmyDataMgr.Instance().GetArmyTotalFight().ToString();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch (msgId)
        {
            case WindowMsgID.ArmyEnterDetail:
                DetailUI.SetArmyData((ArmyType)(int)param);
                break;
            case WindowMsgID.UpdateItemUI:
                // After a swap, every row is rebuilt and the open detail panel redraws its own
                // slot. The panel stays visible unless the target type is Army_Leader.
                ArmyType type = (ArmyType)(int)param;
                Init();
                DetailUI.UpdateArmyData();
                DetailUI.gameObject.SetActive(type != ArmyType.Army_Leader);
                break;
            case WindowMsgID.YinDaoOpenArmyDetail:
                DetailUI.SetArmyData((ArmyType)(int)param);
                ISingleton<YinDaoMgr>.Instance().CheckYindao23();
                break;
            // Acts as if position item 4 was tapped, then runs the guide check. The next case does
            // the same with item 0.
            case WindowMsgID.YinDaoOpenHeroUI:
                DetailUI.PostionItemList[4].OnClickPostionItem(null);
                ISingleton<YinDaoMgr>.Instance().CheckYindao24();
                break;
            case WindowMsgID.YinDaoOpenWuQiUI:
                DetailUI.PostionItemList[0].OnClickPostionItem(null);
                ISingleton<YinDaoMgr>.Instance().CheckYindao26();
                break;

        }
    }

    public void OnClickPostionAddition()
    {
        TipsManager.GetInstance().LoadShowInfoTips("位置加成", DicDataManager.GetInstance().dic_Information[105].TEXT);
    }

    public void OnClickStarAddition()
    {
        TipsManager.GetInstance().LoadShowInfoTips("升星加成", DicDataManager.GetInstance().dic_Information[106].TEXT);
    }

    public void OnClickJunXianAddition()
    {
        junxian = ISingleton<JunXianMgr>.Instance().GetUseJunXianData();
        if (null == junxian)
        {
            content = "无";
        }
        else
        {
            // The text is 全军, the attribute name, "+" and AttrMin, coloured with Quality_Green.
            // When no junxian is in use, it is just 无.
            content = "全军" + Util.GetAttrNameByID(junxian.AttrID) + "+" + junxian.AttrMin;
            content = Util.SetTextColor(content, Quality.Quality_Green);
        }
        TipsManager.GetInstance().LoadShowInfoTips("军衔加成", content);
    }

    public void OnClicAchievementAddition()
    {
        string content = string.Empty;
        // Covers ArmyType 0 to 4 with two lines each: attribute 1101 labelled 兵力 and attribute
        // 1103 labelled 法力, giving ten lines in all.
        for (int i = 0; i < 5; i++)
        {
            content += Util.GetArmyNameByType((ArmyType)(int)i) + "兵力 +" + ISingleton<AchievementMgr>.Instance().GetAchArmyAttrByPos((ArmyType)(int)i, 1101u) + "\n";
            content += Util.GetArmyNameByType((ArmyType)(int)i) + "法力 +" + ISingleton<AchievementMgr>.Instance().GetAchArmyAttrByPos((ArmyType)(int)i, 1103u) + "\n";
        }
        TipsManager.GetInstance().LoadShowInfoTips("成就加成总和", Util.SetTextColor(content, Quality.Quality_Green));
    }

    public void OnClickProfeAddition()
    {
        TipsManager.GetInstance().LoadShowInfoTips("兵种相克", DicDataManager.GetInstance().dic_Information[107].TEXT);
    }
}

public class SelectEquip
{
    public PackageType pType;
    public int pos_x;
    public int pos_y;
}
