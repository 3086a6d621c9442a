/*
 * Holds one dungeon's saved progress: chest and elite-kill counters, field-boss kills, floor,
 * unlock and reset flags, and a map-update code. Each method here changes its fields and then
 * writes the whole FuBenMgr singleton through GameDataConfig.
 */
using UnityEngine;

public class FuBenData
{

    public uint ID;

    /// <summary>
    /// 宝箱数
    /// </summary>
    public int GetBoxNum;

    /// <summary>
    /// 击杀精英数（击杀Boss）
    /// </summary>
    public int KillCommonBoss;
    /// <summary>
    /// 击杀野外boss数量
    /// </summary>
    public int KillFeildBoss;
    /// <summary>
    /// 是否已经解锁
    /// </summary>
    public bool IsUnLock;
    /// <summary>
    /// 是否可以重置
    /// </summary>
    public bool IsCanRetSetFuBen;

    /// <summary>
    /// Seconds value from TimeSynchMgr.GetCurSecond, set on each full reset; FortressUI passes it
    /// to IsReset.
    /// </summary>
    public int LastUpdateMapTime;

    /// <summary>
    /// 地图更新ID
    /// </summary>
    public int Code;

    /// <summary>
    /// 是否已经更新
    /// </summary>
    public bool IsUpdate;

    public bool IsShowFeildBoss;

    /// <summary>
    /// 当前进行到第几层
    /// </summary>
    public int Floor = 1;

    public FuBenData() { }

    public FuBenData(uint id)
    {
        this.ID = id;
    }

    /// <summary>
    /// 获得宝箱 +1
    /// </summary>
    public void ADDBoxNum()
    {
        GetBoxNum++;
        ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
    }

    //杀死普通AI +1
    public void AddKillCommonBoss()
    {
        KillCommonBoss++;
        ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
    }

    public void AddKillFeildBoss()
    {
        KillFeildBoss++;
        // The counter wraps at 7: the seventh kill sets it back to 0 and tells MainCityUI to
        // refresh field enemies before the save.
        if (KillFeildBoss >= 7)
        {
            KillFeildBoss = 0;
            UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UpdateFeildEnemy, null);
            //隐藏boss标志
        }
        ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
    }

    public void AddFloor()
    {
        Floor++;
        ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
    }

    //解锁战役
    public void UnLockFuBen()
    {
        IsUnLock = true;
        ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
    }

    //重置
    public void ReSetFuBen(bool reset)
    {
        // With reset true, progress is cleared, the floor returns to 1 and LastUpdateMapTime takes
        // the current second; either way IsCanRetSetFuBen takes the argument, so false only clears
        // that flag.
        if (reset)
        {
            GetBoxNum = 0;
            KillCommonBoss = 0;
            Floor = 1;
            KillFeildBoss = 0;
            IsUnLock = true;
            LastUpdateMapTime = TimeSynchMgr.GetInstance().GetCurSecond();

        }
        IsCanRetSetFuBen = reset;
        ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
    }

    public void ReSetMap(bool reset)
    {
        // Unlike ReSetFuBen, this keeps Floor and LastUpdateMapTime.
        if (reset)
        {
            GetBoxNum = 0;
            KillCommonBoss = 0;
            KillFeildBoss = 0;
            IsUnLock = true;

        }
        IsCanRetSetFuBen = reset;
        ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
    }

    public void ShowFeileBoss(bool show)
    {
        IsShowFeildBoss = show;
        ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
    }
}
