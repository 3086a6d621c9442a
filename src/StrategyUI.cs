/*
 * Strategy logistics window built on HouQinUI. Init sets the regeneration period (1800 s) and the
 * base amount, fills the labels and the bar from StrategyMgr, works out the refill per period, and
 * fills the item slots and the leader. InitHouQinAttrValue credits the whole periods elapsed since
 * LastUpdateTime, UpdateHouQinAttrValue credits one period, and the diamond button fills the pool
 * to its cap. Item and unequip messages rerun Init, so the cap and the speed follow equipment
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class StrategyUI : HouQinUI
{
    public StrategyItem[] ItemList;
    public StrategyLeader Leader;

    public Text Dec;
    public Text Level;
    public Text StrategyValue;
    public Image StrateSlider;
    public Text Num;
    public Text PriceText;
    public Text Speed;

    private int price = 50;
    private int reviceSpeed = 5;


    public override void InitUIData()
    {
        // Init runs before the base initialization, so durTime, product and reviceSpeed already
        // hold their values when the base logic starts.
        Init();
        base.InitUIData();
        PriceText.text = price.ToString();
    }

    public void Start()
    {
        Dec.text = DicDataManager.GetInstance().dic_Information[108].TEXT;
    }

    private void Init()
    {
        durTime = 1800;
        product = 10;

        Junxian garravex = DicDataManager.GetInstance().dic_JunXian[ISingleton<JunXianMgr>.Instance().UseJunXian];
        Level.text = garravex.Name;

        // 策略值
        StrategyValue.text = LanguageMgr.Instance.GetText("Barracks_Hp_Perecnt",
                                                ISingleton<StrategyMgr>.Instance().Strategy,
                                                ISingleton<StrategyMgr>.Instance().GetMaxStategy());

        StrateSlider.fillAmount = ISingleton<StrategyMgr>.Instance().Strategy * 1.0f / ISingleton<StrategyMgr>.Instance().GetMaxStategy();

        // 战略人数
        Num.text = ISingleton<StrategyMgr>.Instance().GetRoleNum().ToString();

        // 恢复速度
        reviceSpeed = (int)(product + HouQinDataMgr.Instance().GetHouQinProp(HouQinType.Strategy).GetNumEquipment() * 2);

        // reviceSpeed is product plus two per equipped item; with three items the refill is 10 + 6
        // = 16 per period.
        Speed.text = reviceSpeed.ToString();

        // Slots are numbered from 1.
        for (uint i = 0; i < ItemList.Length; i++)
        {
            ItemList[i].SetData(i + 1);
        }

        Leader.SetData(ArmyType.Army_Leader);
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch (msgId)
        {
            case WindowMsgID.UpdateItemUI:
            case WindowMsgID.ArmyUnEquipCallBack:
                Init();
                break;
        }
    }

    public override void InitHouQinAttrValue()
    {
        time = (uint)(TimeSynchMgr.GetInstance().GetCurSecond() -
            ISingleton<StrategyMgr>.Instance().LastUpdateTime);

        // Example: 4000 s elapsed with durTime 1800 leaves cuttime at 400 and gives two whole
        // periods. At speed 16 that credits 32, and passing true stamps LastUpdateTime to the
        // current time.
        cuttime = time % durTime;
        if (time / durTime > 0)
        {
            ISingleton<StrategyMgr>.Instance().UpdateSrategy((int)((time / durTime) * reviceSpeed), true);
        }
    }

    public override void UpdateHouQinAttrValue()
    {
        ISingleton<StrategyMgr>.Instance().UpdateSrategy(reviceSpeed, true);
    }


    public override void UpdateHouQinUI()
    {
        // 策略值
        StrategyValue.text = LanguageMgr.Instance.GetText("Barracks_Hp_Perecnt",
                                                ISingleton<StrategyMgr>.Instance().Strategy,
                                                ISingleton<StrategyMgr>.Instance().GetMaxStategy());

        StrateSlider.fillAmount = ISingleton<StrategyMgr>.Instance().Strategy * 1.0f / ISingleton<StrategyMgr>.Instance().GetMaxStategy();
    }

    void CostGoldCallBack()
    {
        // Adding max minus current lands exactly on the cap. This runs as the payment callback,
        // after the price has been charged.
        ISingleton<StrategyMgr>.Instance().UpdateSrategy(ISingleton<StrategyMgr>.Instance().GetMaxStategy()
            - ISingleton<StrategyMgr>.Instance().Strategy);
        UpdateHouQinUI();
    }

    public void OnClickAddMaxStategy()
    {
        if (ISingleton<GameDataMgr>.Instance().Gold >= price)
        {
            // Payment is requested only when the pool is below its cap, so a full pool costs
            // nothing.
            if (ISingleton<StrategyMgr>.Instance().Strategy < ISingleton<StrategyMgr>.Instance().GetMaxStategy())
            {
				ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Diamond, -price, CostGoldCallBack, false);
            }
            else
            {
                ISingleton<CommonTip>.Instance().ShowTip("策略池已满");
            }
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowGoldNotEnough(WindowID.StrategyUI);
        }
    }
}
