/*
 * Holds the reserve-troop HP fraction and its last automatic refill time, and writes instance
 * through GameDataConfig after each change. The cap is the BarracksHp value in dic_Barracks for
 * the current JunXian's Quality, read as a percent.
 */
using UnityEngine;
using CommonMethod;

public class BarracksMgr : ISingleton<BarracksMgr> {

    public int LastUpdateTime;
    //预备兵血量百分比
    public float HpPercent = 10f;
	
    public void SetBarracksData(BarracksMgr data)
    {
        instance = data;
        // A zero LastUpdateTime is replaced with GameDataMgr.StartGameTime.
        if (instance.LastUpdateTime == 0)
        {
            instance.LastUpdateTime = ISingleton<GameDataMgr>.Instance().StartGameTime;
        }
    }

    //更新为预备兵最大血量
    public void UpdateToMaxHp()
    {
        uint curJunxian = ISingleton<JunXianMgr>.Instance().UseJunXian;
        int level = 0;
        int bloodNeed = 0;
        level = DicDataManager.GetInstance().dic_JunXian[curJunxian].Quality;
        bloodNeed = DicDataManager.GetInstance().dic_Barracks[level].BarracksHp;
        // BarracksHp is a percent; for example, 150 sets the reserve to 1.5.
        HpPercent = bloodNeed / 100f;
        GameDataConfig.Instance().WriteBarracksData(instance);
    }

    //加预备兵血量
    public void UpdateHp(float hp,bool auto = false)
    {
        uint curJunxian = ISingleton<JunXianMgr>.Instance().UseJunXian;
        int level = 0;
        int bloodNeed = 0;
        level = DicDataManager.GetInstance().dic_JunXian[curJunxian].Quality;
        bloodNeed = DicDataManager.GetInstance().dic_Barracks[level].BarracksHp;

        // Adds hp, which is negative when spending, then clamps to the range 0 to cap; with cap
        // 1.5, current 1.4 plus 0.3 becomes 1.5.
        HpPercent += hp;
        if (HpPercent >= (bloodNeed / 100f))
        {
            HpPercent = (bloodNeed / 100f);
        }
        else if (HpPercent <= 0f)
        {
            HpPercent = 0f;
        }

        // Only automatic gains stamp LastUpdateTime.
        if (auto)
        {
            LastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();
        }

        GameDataConfig.Instance().WriteBarracksData(instance);
    }
}
