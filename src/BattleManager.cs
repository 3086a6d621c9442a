using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗管理: holds both sides of the running battle, the queue of fighters whose speed bar is
/// full, the pause/auto/over state and the hp totals shown on the blood bars. BattleUI spawns the
/// fighters and drives UpdateBattle every frame.
/// </summary>
public class BattleManager : ISingleton<BattleManager>
{
    public BattleActionMgr armyActionList = new BattleActionMgr();
    public BattleActionMgr enemyActionList = new BattleActionMgr();

    /// <summary>
    /// Freezes speed bars, buff timers and BattleTime while a manual turn runs.
    /// </summary>
    public bool IsPause = false;
    public bool IsOver = false;
    public bool IsAuto = false;

    /// <summary>
    /// Counts down while the battle runs; a buff ends once it has fallen ContinueTime below its
    /// StartTime.
    /// </summary>
    public float BattleTime = 0;

    /// <summary>
    /// Full hp of the troops; one page of both blood bars.
    /// </summary>
    public float ArmyMaxHp = 0;
    public float ArmyTotalHp = 0;
    public float EnemyTotalHp = 0;

    private BattleType mBattleType = BattleType.Common;
    private bool isWin = false;

    //速度条已满、等待出手的单元
    private List<BaseAction> waiters = new List<BaseAction>();
    //手动战斗中正在出手的单元
    private BaseAction curAction = null;

    public void EnterBattleUI(BattleType type)
    {
        mBattleType = type;
        IsOver = false;
        IsPause = false;
        IsAuto = false;
        isWin = false;
        BattleTime = 0;
        waiters.Clear();
        curAction = null;
        armyActionList.Clear();
        enemyActionList.Clear();

        UIManager.Instance.ShowWindow(WindowID.BattleUI, true);
        UIManager.Instance.SendMsg(WindowID.BattleUI, WindowMsgID.StartBattle, null);
    }

    /// <summary>
    /// One frame of the battle: fills the speed bars and, in manual mode, starts the turn of the
    /// first living fighter whose bar is full once the previous turn has finished.
    /// </summary>
    public void UpdateBattle()
    {
        if (IsOver || IsPause)
        {
            return;
        }

        BattleTime -= Time.deltaTime;
        foreach (BaseAction action in GetAllAction())
        {
            action.UpdateSpSlider();
        }

        if (!IsAuto && curAction == null)
        {
            waiters.RemoveAll(action => action.IsDeath);
            if (waiters.Count > 0)
            {
                curAction = waiters[0];
                curAction.StartAttackQianYao();
            }
        }
    }

    public void SetAuto(bool auto)
    {
        IsAuto = auto;
        curAction = null;
        ISingleton<EventsMgr>.Instance().TriigerEvent(EventsType.AutoBattleChange, auto);
    }

    /// <summary>
    /// Ends the battle once; returns false when it had already ended.
    /// </summary>
    public bool SetBattleResult(bool win)
    {
        if (IsOver)
        {
            return false;
        }
        IsOver = true;
        IsPause = true;
        isWin = win;
        return true;
    }

    /// <summary>
    /// 离开战斗: keeps the troops' hp and mp, counts the kills and reports the result.
    /// </summary>
    public void LevelBattle()
    {
        foreach (BaseAction action in armyActionList.GetActionList())
        {
            ArmyDataMgr.Instance().SaveArmyData(action.Postion, action.HpImage.fillAmount, action.MpImage.fillAmount);
        }
        ArmyDataMgr.Instance().SaveArmyData();

        if (isWin)
        {
            foreach (BaseAction action in enemyActionList.GetActionList())
            {
                if (action.IsDeath)
                {
                    EnemyProp enemy = (EnemyProp)action.actionProp;
                    ISingleton<EnemyDataMgr>.Instance().AddKillEnemy(enemy.GetID());

                    TaskKillEnemyData data = new TaskKillEnemyData();
                    data.type = enemy.GetTaskKillType();
                    data.fb = (int)Util.GetCurFubenID(MapBulidType.ChengChi);
                    data.mapId = enemy.GetMapID();
                    data.target = enemy.GetID();
                    data.x = enemy.GetX();
                    data.y = enemy.GetY();
                    ISingleton<TaskMgr>.Instance().EnemyTaskCheck(data);
                }
            }
        }

        waiters.Clear();
        curAction = null;
        armyActionList.Clear();
        enemyActionList.Clear();

        UIManager.Instance.CloseWindow(WindowID.BattleUI);
        if (mBattleType == BattleType.Expedition)
        {
            if (isWin)
            {
                ISingleton<ExpeditionMgr>.Instance().SetCurHonorValue();
            }
        }
        else
        {
            UIManager.Instance.SendMsg(WindowID.MainCityUI, isWin ? WindowMsgID.BattleSuccess : WindowMsgID.BattleFail, null);
        }
    }

    public void ChangeTotalHp(ActionType type, float hp)
    {
        if (type == ActionType.Army)
        {
            ArmyTotalHp += hp;
        }
        else
        {
            EnemyTotalHp += hp;
        }
    }

    /// <summary>
    /// The side loses its formation bonus.
    /// </summary>
    public void OnBattleZhenXingDisable(ActionType type)
    {
        BattleActionMgr list = type == ActionType.Army ? armyActionList : enemyActionList;
        foreach (BaseAction action in list.GetActionList())
        {
            action.OnZhenXingDisable();
        }
        UIManager.Instance.SendMsg(WindowID.BattleUI, WindowMsgID.BreakZhenXing, type);
    }

    public void AddWaiter(BaseAction action)
    {
        if (!waiters.Contains(action))
        {
            waiters.Add(action);
        }
    }

    /// <summary>
    /// A manual turn has finished.
    /// </summary>
    public void RemoveWaiter(BaseAction action)
    {
        waiters.Remove(action);
        if (curAction == action)
        {
            curAction = null;
        }
    }

    /// <summary>
    /// An auto attack has used up a full speed bar.
    /// </summary>
    public void AutoRemoveWaiter(BaseAction action)
    {
        waiters.Remove(action);
    }

    /// <summary>
    /// The living fighters of both sides.
    /// </summary>
    public List<BaseAction> GetAllAction()
    {
        List<BaseAction> list = armyActionList.GetNoDeadList();
        list.AddRange(enemyActionList.GetNoDeadList());
        return list;
    }

    public List<BaseAction> GetAllActionNoSelf(BaseAction self)
    {
        List<BaseAction> list = GetAllAction();
        list.Remove(self);
        return list;
    }
}
