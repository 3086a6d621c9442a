using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Barracks: the reserve troops' HP pool (BarracksMgr.HpPercent, capped by the Barracks row of the
/// rank in use) refills the five troops through BarracksItem, and regains product every durTime
/// seconds, also for the time the window was closed.
/// </summary>
public class BarracksUI : HouQinUI
{
    public BarracksItem[] ItemList;
    public Text ReserveHp;
    public Image ReserveSlider;

    public override void InitUIData()
    {
        durTime = 1800;
        product = 0.1f;
        for (int i = 0; i < ItemList.Length; i++)
        {
            ItemList[i].SetData((ArmyType)i);
        }
        base.InitUIData();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.BarracksArmyReviceHp)
        {
            UpdateHouQinUI();
        }
    }

    public override void InitHouQinAttrValue()
    {
        time = (uint)(TimeSynchMgr.GetInstance().GetCurSecond() - ISingleton<BarracksMgr>.Instance().LastUpdateTime);
        cuttime = time % durTime;
        if (time / durTime > 0)
        {
            ISingleton<BarracksMgr>.Instance().UpdateHp(time / durTime * product, true);
        }
    }

    public override void UpdateHouQinAttrValue()
    {
        ISingleton<BarracksMgr>.Instance().UpdateHp(product, true);
    }

    public override void UpdateHouQinUI()
    {
        int quality = DicDataManager.GetInstance().dic_JunXian[ISingleton<JunXianMgr>.Instance().UseJunXian].Quality;
        int max = DicDataManager.GetInstance().dic_Barracks[quality].BarracksHp;
        int cur = (int)System.Math.Round(ISingleton<BarracksMgr>.Instance().HpPercent * 100);
        ReserveHp.text = LanguageMgr.Instance.GetText("Barracks_Hp_Perecnt", cur, max);
        ReserveSlider.fillAmount = cur * 1.0f / max;
    }
}
