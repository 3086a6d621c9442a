/*
 * Singleton holding expedition progress: level, enemy index within the level, honor, last daily
 * award time and twenty award flags. Each setter saves the whole instance through GameDataConfig.
 * SetExpeditionData swaps in a loaded instance.
 */
using System;
using UnityEngine;

public class ExpeditionMgr :ISingleton<ExpeditionMgr>
{
    public int CurLevel = 1;

    public int CurEnemy = 0;

    public int HonorValue = 0;

    public DateTime LastGetDailyAwardTime;

    public bool[] GotAwardList = new bool[20];

    public void SetExpeditionData(ExpeditionMgr data)
    {
        // Replaces instance, which is the object that SaveExpeditionData writes.
        instance = data;
    }
    //保存远征当前进度
    public void SaveExpeditionData()
    {
        ISingleton<GameDataConfig>.Instance().WriteExpeditionData(instance);
    }

    public void SetCurLevel(int Level)
    {
        CurLevel = Level;
        SaveExpeditionData();
    }

    public void SetCurEnemyValue(int value)
    {
        CurEnemy = value;

        SaveExpeditionData();
    }

    public void SetCurHonorValue()
    {
        CurEnemy++;
        // Honor counts five enemies per level at 10 each; for example, level 3 with CurEnemy now 2
        // gives ((3-1)*5+2)*10 = 120.
        HonorValue = ((CurLevel - 1) * 5 + CurEnemy) * 10;

        SaveExpeditionData();

        UIManager.Instance.SendMsg(WindowID.ExpeditionUI, WindowMsgID.UpdateExpeditionUI, null);
    }

    public void SetGetDailyAwardTime(DateTime time)
    {
        LastGetDailyAwardTime = time;

        SaveExpeditionData();
    }

    public void GotAward(int recharge)
    {
        // recharge indexes the twenty flags, so it must be 0 to 19.
        GotAwardList[recharge] = true;

        SaveExpeditionData();
    }

}
