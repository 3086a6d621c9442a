/*
 * Runs the battle window: each frame it lets BattleManager advance the battle. It reacts to window
 * messages for the start, the result, the acting troop's skill bar, skill names and broken
 * formations. On StartBattle it clears the fighters of the last battle, clones one fighter per
 * troop that can fight and per enemy, and registers them in BattleManager's two side lists. It
 * then fills the hp totals that the blood bars page through. Closing the defeat panel hands
 * control back to BattleManager.LevelBattle.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战斗界面: spawns a fighter for each troop that can fight and each enemy of the line-up, runs
/// the battle every frame and shows its result.
/// </summary>
public class BattleUI : UIWndBase
{
    /// <summary>
    /// Hidden templates of a fighter (with its BuffReceiveChecking), cloned under ArmyRoot and
    /// EnemyRoot.
    /// </summary>
    public ArmyAction ArmyItem;
    public EnemyAction EnemyItem;
    public Transform ArmyRoot;
    public Transform EnemyRoot;

    public BattleBloodUI ArmyBlood;
    public BattleBloodUI EnemyBlood;
    public BattleZhenXingUI ArmyZhenXing;
    public BattleZhenXingUI EnemyZhenXing;

    /// <summary>
    /// 当前出手的武将技能栏
    /// </summary>
    public BattleingArmyUI ArmyInfo;
    public Text SkillName;
    public BattleVictory Victory;
    /// <summary>
    /// 战败界面, closed through OnClickCloseFail
    /// </summary>
    public GameObject FailPanel;

    void Update()
    {
        // BattleManager itself returns at once while the battle is over or paused.
        ISingleton<BattleManager>.Instance().UpdateBattle();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch (msgId)
        {
            case WindowMsgID.StartBattle:
                InitBattle();
                break;
            case WindowMsgID.BattleSuccess:
                // SetBattleResult returns false once the battle has ended, so a second result
                // message, win or fail, changes nothing on screen.
                if (ISingleton<BattleManager>.Instance().SetBattleResult(true))
                {
                    ArmyInfo.gameObject.SetActive(false);
                    Victory.gameObject.SetActive(true);
                    Victory.SetBattleVictory();
                }
                break;
            case WindowMsgID.BattleFail:
                if (ISingleton<BattleManager>.Instance().SetBattleResult(false))
                {
                    ArmyInfo.gameObject.SetActive(false);
                    FailPanel.SetActive(true);
                }
                break;
            case WindowMsgID.ShowBattleingArmyInfo:
                ArmyInfo.gameObject.SetActive(true);
                ArmyInfo.SeData((ArmyAction)param);
                break;
            case WindowMsgID.DisShowBattleingArmyInfo:
                ArmyInfo.gameObject.SetActive(false);
                break;
            case WindowMsgID.ShowSkillName:
                SkillName.text = DicDataManager.GetInstance().GetSkillDataByID((uint)param).Name;
                SkillName.gameObject.SetActive(true);
                break;
            case WindowMsgID.HideSkillName:
                SkillName.gameObject.SetActive(false);
                break;
            case WindowMsgID.BreakZhenXing:
                if ((ActionType)param == ActionType.Army)
                {
                    ArmyZhenXing.SetData(0);
                }
                else
                {
                    EnemyZhenXing.SetData(0);
                }
                break;
            case WindowMsgID.YinDaoUseSkill:
                // Presses the first skill of the acting troop's bar on behalf of the player.
                ArmyInfo.OnClickSkill1Button();
                break;
        }
    }

    private void InitBattle()
    {
        BattleManager manager = ISingleton<BattleManager>.Instance();
        foreach (Transform item in ArmyRoot)
        {
            // Destroy takes effect at the end of the frame, so the old fighters are gone before
            // the next battle frame runs.
            Destroy(item.gameObject);
        }
        foreach (Transform item in EnemyRoot)
        {
            Destroy(item.gameObject);
        }
        ArmyInfo.gameObject.SetActive(false);
        SkillName.gameObject.SetActive(false);
        Victory.gameObject.SetActive(false);
        FailPanel.SetActive(false);

        // 我方: troops 0 to 4 that can fight; slot 5 is the leader
        ArmyProp[] armys = ArmyDataMgr.Instance().GetArmyList();
        uint zhenxing = ArmyDataMgr.Instance().GetZhenXingID();
        int zxqua = ArmyDataMgr.Instance().GetZhenXingQuality();
        // Stops before the last slot, so a six-slot list spawns at most five fighters, each only
        // if IsCanBattle.
        for (int i = 0; i < armys.Length - 1; i++)
        {
            if (armys[i].IsCanBattle())
            {
                AddAction(ArmyItem, ArmyRoot, ArmyBlood, armys[i], zhenxing, zxqua, manager.armyActionList);
            }
        }
        ArmyZhenXing.SetData(zhenxing);

        // 敌方: the line-up EnemyDataMgr holds; its formation is that of the enemy at position 2
        List<EnemyProp> enemys = ISingleton<EnemyDataMgr>.Instance().GetEnemyList();
        zhenxing = ISingleton<EnemyDataMgr>.Instance().GetZhenXingID();
        zxqua = ISingleton<EnemyDataMgr>.Instance().GetZhenXingQuality();
        foreach (EnemyProp enemy in enemys)
        {
            AddAction(EnemyItem, EnemyRoot, EnemyBlood, enemy, zhenxing, zxqua, manager.enemyActionList);
        }
        EnemyZhenXing.SetData(zhenxing);

        // Reset before summing, as the manager keeps the totals of the last battle.
        manager.ArmyMaxHp = 0;
        manager.ArmyTotalHp = 0;
        manager.EnemyTotalHp = 0;
        foreach (BaseAction action in manager.armyActionList.GetActionList())
        {
            // Max hp sums each fighter's full hp while the total sums its current hp, so wounded
            // troops start below a full bar.
            manager.ArmyMaxHp += action.actionProp.GetHP();
            manager.ArmyTotalHp += action.Hp;
        }
        foreach (BaseAction action in manager.enemyActionList.GetActionList())
        {
            manager.EnemyTotalHp += action.Hp;
        }
        // Cast to int, so any fraction of the page size is dropped.
        int maxhp = (int)manager.ArmyMaxHp;
        ArmyBlood.SetData(1, manager.ArmyTotalHp, maxhp);
        // Enemy pages are the total over one army page, rounded up: with a max of 1000 and 2500
        // enemy hp that is 3 pages, and the bar shows (2500 - 2 * 1000) / 1000 = 0.5 of the top
        // page.
        EnemyBlood.SetData(Mathf.CeilToInt(manager.EnemyTotalHp / maxhp), manager.EnemyTotalHp, maxhp);
    }

    /// <summary>
    /// Clones a fighter, inits it and its buffs, then enables it so that it listens to the battle
    /// events.
    /// </summary>
    private void AddAction(BaseAction item, Transform root, BattleBloodUI blood, BaseProp prop, uint zhenxing, int zxqua, BattleActionMgr list)
    {
        GameObject go = Util.AddCloneToTarget(item.gameObject, root.gameObject);
        BaseAction action = go.GetComponent<BaseAction>();
        action.Init(blood, prop, zhenxing, zxqua);
        go.GetComponent<BuffReceiveChecking>().Init();
        go.SetActive(true);
        // Registered last, once the fighter is set up and active.
        Util.AddBattleAction(list, action);
    }

    /// <summary>
    /// 自动战斗开关
    /// </summary>
    public void OnClickAutoButton()
    {
        BattleManager manager = ISingleton<BattleManager>.Instance();
        // SetAuto also drops the fighter whose manual turn was running.
        manager.SetAuto(!manager.IsAuto);
    }

    public void OnClickCloseFail()
    {
        FailPanel.SetActive(false);
        // LevelBattle saves the troops' hp and mp bars, clears both sides and closes this window;
        // outside an expedition it tells MainCityUI of the loss.
        ISingleton<BattleManager>.Instance().LevelBattle();
    }
}
