/*
 * Shows the army leader's strategy pool and lets the player refill it for a fixed price. The cap
 * is 100 plus a value taken from the leader's equipped item. SetData stores that value in jumshi,
 * so SetData must run before a refill. After a refill, this asks MapSkillUI to redraw every skill
 * slot.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using garravex;
using SimpleFramework;

public class MapSkillLeader : MonoBehaviour {

	public Text Strategy;
	public Image StrategySlider;
	public Image Bg;
	public ItemUI item;
    public Text LeaderName;
    public Text BaseStrategy;
    public Text JunshiStrategy;

    private ArmyType mArmyType;
    private float jumshi;
	/// <summary>
	/// Price of one refill, checked against Gold and then charged as diamonds.
	/// </summary>
	private int price = 20;

	public void SetData(ArmyType type)
	{
        mArmyType = type;

        ArmyProp mProp = ArmyDataMgr.Instance().GetArmyList()[(int)type];
        if (mProp.IsHaveMainRole())
        {
            item.gameObject.SetActive(true);
            Bg.gameObject.SetActive(false);
            ItemInfo mItemInfo = mProp.GetItemInfoByPart(4);
            item.SetData(mItemInfo);
            LeaderName.text = DicDataManager.GetInstance().dic_Item[mItemInfo.Id].Name;
            // Attribute 2103 of the part 4 item is added to the base cap of 100.
            jumshi = mItemInfo.GetAttrValueByID(2103);
        }
        else
        {
            item.gameObject.SetActive(false);
            Bg.gameObject.SetActive(true);
            LeaderName.text = "无";
            jumshi = 0f;
        }
			
		Strategy.text = ISingleton<GameDataMgr>.Instance().Strategy + "/" + (jumshi + 100f); 
		// The divisor is a float, so the fill is a fraction; for example, 60 points against a cap
		// of 120 gives 0.5.
		StrategySlider.fillAmount = ISingleton<GameDataMgr>.Instance().Strategy / (jumshi + 100f);

        BaseStrategy.text = LanguageMgr.Instance.GetText("Map_Skill_Base_Strategy", 100);
        JunshiStrategy.text = LanguageMgr.Instance.GetText("Map_Skill_Junshi_Strategy", jumshi);
	}

    private void CostGoldCallBack()
	{
		// Adds exactly the gap to the cap; for example, a cap of 120 with 45 points adds 75. The
		// cast drops any fraction of jumshi, so 20.7 counts as 20.
		ISingleton<GameDataMgr>.Instance().AddStrategy((int)jumshi + 100 - ISingleton<GameDataMgr>.Instance().Strategy);
        // The redraw is requested only while the skill window is the shown window.
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.MapSkillUI)
        {
            UIManager.Instance.SendMsg(WindowID.MapSkillUI, WindowMsgID.UpdateMapSkillItem, null);
        }
    }

	public void OnAddStrategyCallBack()
	{
		if (ISingleton<GameDataMgr>.Instance().Gold >= price)
		{
            // The refill itself happens in CostGoldCallBack, passed here as the callback.
            ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Diamond, -price, CostGoldCallBack, false);
		}
		else
		{
            ISingleton<CommonTip>.Instance().ShowGoldNotEnough(WindowID.MapSkillUI);
		}
	}
}
