/*
 * Shows the leader slot of the strategy panel and refills the player's strategy from the shared
 * pool. SetData reads the army of the given type and shows its main-role item and name, or an
 * empty background if there is none. It also stores the leader's JunShi attribute in jumshi, and
 * the cap is jumshi + 100. OnAddStrategyCallBack reuses that stored value, so SetData must run
 * before it.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;


public class StrategyLeader : MonoBehaviour {

    public Text Strategy;
    public Image StrategySlider;
    public Image Bg;
    public ItemUI item;
    public Text LeaderName;
    public Text BaseStrategy;
    public Text JunshiStrategy;
    public Text CostStrate;

    private ArmyType mArmyType;
    private int jumshi = 0;

	public void SetData(ArmyType type)
    {
        mArmyType = type;
        var armys = ArmyDataMgr.Instance().GetArmyList();

        var thisArmy = armys[(int)type];

        if (thisArmy.IsHaveMainRole())
        {
            var leader = thisArmy.GetItemInfoByPart((int)EquipmentType.MainRole);
            item.gameObject.SetActive(true);
            Bg.gameObject.SetActive(false);
            item.SetData(leader);

            LeaderName.text = DicDataManager.GetInstance().dic_Item[leader.Id].Name;

            jumshi = leader.GetAttrValueByID((int)AttributeType.Att_JunShi);

        }
        else
        {
            item.gameObject.SetActive(false);
            Bg.gameObject.SetActive(true);
            LeaderName.text = "无";

            jumshi = 0;
        }

		Strategy.text =  ISingleton<GameDataMgr>.Instance().Strategy + "/" + (jumshi + 100);

        // The + 0.0f makes the division floating-point; integer division would leave the bar at 0
        // until it is full. Example: Strategy 70 and jumshi 30 give the text "70/130" and a fill
        // of about 0.54.
        StrategySlider.fillAmount = ISingleton<GameDataMgr>.Instance().Strategy/(jumshi + 100 + 0.0f);

        // 基础策略值
        BaseStrategy.text = LanguageMgr.Instance.GetText("Map_Skill_Base_Strategy", new object[] { 100 });


        // 君师策略值
        JunshiStrategy.text = LanguageMgr.Instance.GetText("Map_Skill_Junshi_Strategy", new object[] { jumshi });

        // 恢复策略点消耗
        CostStrate.text = LanguageMgr.Instance.GetText("Strategy_Cost_Value", new object[] { jumshi + 100 - ISingleton<GameDataMgr>.Instance().Strategy });
    }

    public void OnAddStrategyCallBack()
    {
        // The missing amount is the cap minus the current value, which is 60 with the numbers
        // above, so the pool needs at least 60. The pool is debited by the negative delta 70 - 30
        // - 100 = -60, the same 60 is added to GameDataMgr, and then the window is told to redraw.
        if (ISingleton<StrategyMgr>.Instance().Strategy >= jumshi + 100 - ISingleton<GameDataMgr>.Instance().Strategy)
        {
            ISingleton<StrategyMgr>.Instance().UpdateSrategy(
                ISingleton<GameDataMgr>.Instance().Strategy - jumshi - 100, false);

            ISingleton<GameDataMgr>.Instance().AddStrategy(jumshi + 100 - ISingleton<GameDataMgr>.Instance().Strategy);

            UIManager.Instance.SendMsg(WindowID.StrategyUI, WindowMsgID.UpdateItemUI, 0);

        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowTip("策略池不足", TipType.PopTip);
        }
    }
}
