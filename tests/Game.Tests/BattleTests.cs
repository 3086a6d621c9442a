/*
 * Runs battles against fixed enemy line-ups through BattleManager and the battle window. Tests tap
 * buttons and target markers, then poll frames until a turn is offered, the battle resumes or it
 * ends. Fight loads a road's line-up into EnemyDataMgr and then enters the window. Troop and
 * Enemies read the action lists BattleManager holds, and Reward recomputes the expected payout
 * from the enemy and enemy-level tables. The checks cover rewards, drops, kills, saved data, turn
 * order, mp costs and catching.
 */
using System.Linq;
using garravex;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// The root path of the battle window, shared by every lookup below.
    /// </summary>
    const string Window = "UIRoot/Windows/BattleUI";
    // Map roads (MapEnemy) of three rabbits and of three tigers.
    const uint WeakRoad = 901;
    const uint StrongRoad = 902;
    const uint Rabbit = 51005;
    const uint Chief = 51004;

    /// <summary>
    /// Each access fetches the singleton again.
    /// </summary>
    static BattleManager Battle { get { return ISingleton<BattleManager>.Instance(); } }

    // What the map does on a fixed enemy: the road's line-up, then the battle window.
    static void Fight(uint road)
    {
        // The line-up must be set before EnterBattleUI, because the tests read the enemies from
        // the battle afterwards.
        ISingleton<EnemyDataMgr>.Instance().SetEnemyListByID(road);
        Battle.EnterBattleUI(BattleType.Common);
        Frames.Run(2);
    }

    /// <summary>
    /// Runs a single frame after the tap, unlike the two frames ArmyTests uses.
    /// </summary>
    static void Click(GameObject go)
    {
        EventSystem.Click(go);
        Frames.Run(1);
    }

    static bool Shown(string path)
    {
        GameObject go = GameObject.Find(path);
        // Also false when the object exists but is hidden.
        return go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// The first action in the army list is the front troop.
    /// </summary>
    static BaseAction Troop { get { return Battle.armyActionList.GetActionList()[0]; } }

    /// <summary>
    /// ToArray takes a snapshot, so later changes to the list do not affect an earlier copy.
    /// </summary>
    static BaseAction[] Enemies { get { return Battle.enemyActionList.GetActionList().ToArray(); } }

    // The reward of a line-up as BattleVictory credits it: each enemy's base value times its level's.
    static int Reward(System.Func<Enemy, int> value, System.Func<EnemyLevel, float> level)
    {
        // Sums as a float and truncates once at the end; three enemies worth 10 at a 1.25 level
        // factor give 37.5, which becomes 37.
        float sum = 0;
        foreach (EnemyProp e in ISingleton<EnemyDataMgr>.Instance().GetEnemyList())
        {
            sum += value(DicDataManager.GetInstance().dic_Enemy[e.GetID()]) * level(DicDataManager.GetInstance().dic_EnemyLevel[e.GetLevel()]);
        }
        return (int)sum;
    }

    [Fact]
    public void AnAutoBattleAgainstAWeakEnemyIsWonAndPaysItsRewardOnce()
    {
        Frames.MainCity();
        GameDataMgr player = GameDataMgr.Instance();
        int coin = player.Coin;
        Fight(WeakRoad);
        // Computed after Fight, since the line-up is only set then.
        int reward = Reward(e => e.Rich, l => l.Rich);
        Assert.Equal(3, Enemies.Length);

        Click(GameObject.Find(Window + "/AutoButton"));
        Frames.Until(() => Battle.IsOver);
        Assert.True(Shown(Window + "/Victory"));
        Assert.Equal(coin + reward, player.Coin);

        // A late second result pays nothing more; closing leaves the battle and writes it back.
        UIManager.Instance.SendMsg(WindowID.BattleUI, WindowMsgID.BattleSuccess, null);
        Click(GameObject.Find(Window + "/Victory/CloseButton"));
        Assert.False(Shown(Window));
        Assert.Equal(coin + reward, player.Coin);
        // All three rabbits count as kills.
        Assert.Equal(3, ISingleton<EnemyDataMgr>.Instance().GetKillNumByID(Rabbit));
        // Closing writes the coin to the saved player data.
        Assert.Equal(coin + reward, ISingleton<GameDataConfig>.Instance().ReadPlayerData().Coin);
    }

    [Fact]
    public void AVictoryOverARareEnemyPaysTheDropOfItsQuality()
    {
        Frames.MainCity();
        // The chief's men, as his dialog starts them; the rare chief rolls the second quality.
        Enemy chief = DicDataManager.GetInstance().dic_Enemy[Chief];
        // The chief's Rare value maps to quality 2, which selects Drop2.
        Assert.Equal(2, ISingleton<EnemyDataMgr>.Instance().GetEnemyQuality(chief.Rare));
        string[] drop = chief.Drop2.Split(';');
        uint item = uint.Parse(drop[0]);
        int had = ItemDataMgr.Instance().GetItemNumByType(item);
        ISingleton<EnemyDataMgr>.Instance().SetEnemyListByTaiShou(Chief);
        Battle.EnterBattleUI(BattleType.Common);
        Frames.Run(2);
        // OnChangeHp by -(Hp - 1) leaves each enemy at 1 HP; 80 HP gets -79. This makes the auto
        // battle a sure win.
        foreach (BaseAction enemy in Enemies) enemy.OnChangeHp(-(enemy.Hp - 1));

        Click(GameObject.Find(Window + "/AutoButton"));
        Frames.Until(() => Battle.IsOver);
        Assert.True(Shown(Window + "/Victory"));
        // The third field of the drop is the chance, and 100 makes the count below exact.
        Assert.Equal("100", drop[2]);
        Assert.Equal(had + int.Parse(drop[1]), ItemDataMgr.Instance().GetItemNumByType(item));
    }

    [Fact]
    public void ABattleAgainstAStrongEnemyIsLostAndWrittenBack()
    {
        Frames.MainCity();
        int coin = GameDataMgr.Instance().Coin;
        Fight(StrongRoad);
        Click(GameObject.Find(Window + "/AutoButton"));
        Frames.Until(() => Battle.IsOver);
        Assert.True(Shown(Window + "/FailPanel"));
        Assert.False(Shown(Window + "/Victory"));

        Click(GameObject.Find(Window + "/FailPanel/CloseButton"));
        Assert.False(Shown(Window));
        // A loss pays no coin.
        Assert.Equal(coin, GameDataMgr.Instance().Coin);
        Assert.Equal(0, ArmyDataMgr.Instance().GetCanBattleArmyNum());
        // The saved front troop has 0 HP percent after the loss.
        Assert.Equal(0f, ISingleton<GameDataConfig>.Instance().ReadArmyData().Armylist[0].HpPercent);
        Assert.Equal(0, ISingleton<EnemyDataMgr>.Instance().GetKillNumByID(51006));
    }

    [Fact]
    public void TheMonsterCardShowsItsDropsKillsAndCatchability()
    {
        Frames.MainCity();
        // Meeting the rabbits puts them in the codex; their entry there opens the card.
        ISingleton<EnemyDataMgr>.Instance().SetEnemyListByID(WeakRoad);
        MainUIBtn codex = GameObject.Find("UIRoot/Windows/MainCityUI").GetComponentsInChildren<MainUIBtn>().First(b => b.mWid == WindowID.IllustratedUI);
        Click(codex.gameObject);
        Click(GameObject.Find("UIRoot/Windows/IllustratedUI/ItemtypeTags1"));
        // Picks the show-type toggle whose title equals the rabbit's ShowTypeName.
        Click(GameObject.Find("UIRoot/Windows/IllustratedUI/Scroll/ItemPanel").GetComponentsInChildren<IllustratedShowTypeToggle>().First(t => t.TitleText.text == DicDataManager.GetInstance().dic_Enemy[Rabbit].ShowTypeName).gameObject);
        Click(GameObject.Find("UIRoot/Windows/IllustratedUI/ItemTip/ScollView/ITypeScroll/" + Rabbit));
        ItemEnemyTips card = Object.FindObjectOfType<ItemEnemyTips>();
        Enemy rabbit = DicDataManager.GetInstance().dic_Enemy[Rabbit];
        Assert.Equal("可以被捉", card.ZhuoYaoText.text);
        Assert.Equal("0", card.KillNum.text);
        // The rate label uses the third ';' field of Drop1.
        Assert.Equal("掉率 " + rabbit.Drop1.Split(';')[2] + "%", card.DropList[0].GaiLv.text);
        // The sixth drop slot shows the item id from Drop6's first field.
        Assert.Equal(uint.Parse(rabbit.Drop6.Split(';')[0]), card.DropList[5].itmeUI.GetID());

        Click(card.transform.Find("CloseButton").gameObject);
        Assert.Null(Object.FindObjectOfType<ItemEnemyTips>());
    }

    [Fact]
    public void TheFasterSideActsFirstAndAManualTurnWaitsForItsTarget()
    {
        Frames.MainCity();
        Fight(WeakRoad);
        // The troop is faster than the rabbits: its turn comes first, and the battle waits for a target.
        Frames.Until(() => Shown(Window + "/ArmyInfo"));
        Assert.True(Battle.IsPause);
        float[] bars = Enemies.Select(e => e.SpImage.fillAmount).ToArray();
        // Bars part-filled and unchanged over 30 frames show the battle is paused on the troop's
        // turn.
        Assert.All(bars, b => Assert.InRange(b, 0.01f, 0.99f));
        Frames.Run(30);
        Assert.Equal(bars, Enemies.Select(e => e.SpImage.fillAmount).ToArray());

        // A tap on a rabbit's marker hits it; dead, it never fills its bar or acts again.
        BaseAction rabbit = Enemies[1];
        Click(rabbit.SlectAttackTarget.gameObject);
        Frames.Until(() => !Battle.IsPause);
        Assert.True(rabbit.IsDeath);
        float bar = rabbit.SpImage.fillAmount;
        Frames.Until(() => Shown(Window + "/ArmyInfo"));
        // The dead rabbit's bar stays where it was through the next turn.
        Assert.Equal(bar, rabbit.SpImage.fillAmount);
        Assert.False(rabbit.SlectAttackTarget.gameObject.activeSelf);
    }

    [Fact]
    public void ASkillCostsItsMpAndIsRefusedWithoutIt()
    {
        Frames.MainCity();
        Fight(WeakRoad);
        Frames.Until(() => Shown(Window + "/ArmyInfo"));
        BaseAction troop = Troop;
        GameObject skill = GameObject.Find(Window + "/ArmyInfo/SkillPanel1/SkillImage");

        // Without the mp the skill is refused and the turn still waits for a plain attack.
        float mp = troop.Mp;
        // Mp is set one below Cost1 so the skill is refused; it is restored before the real use.
        troop.Mp = troop.Cost1 - 1;
        Click(skill);
        Assert.False(troop.IsSkillAttack);
        troop.Mp = mp;

        Click(skill);
        Assert.True(troop.IsSkillAttack);
        float hp = Enemies[0].Hp;
        Click(Enemies[0].SlectAttackTarget.gameObject);
        Frames.Until(() => !Battle.IsPause);
        // Mp drops by exactly Cost1.
        Assert.Equal(mp - troop.Cost1, troop.Mp);
        Assert.True(Enemies[0].Hp < hp);
    }

    [Fact]
    public void CatchingFailsAtFullHealthAndTakesAWoundedMonsterIntoTheBag()
    {
        Frames.MainCity();
        ItemDataMgr.Instance().GMGetItem(1918, 1, false);
        Fight(WeakRoad);
        Frames.Until(() => Shown(Window + "/ArmyInfo"));
        BaseAction troop = Troop;
        // The catch skill sits in the third skill slot.
        Assert.Equal(9119u, troop.Skill3);
        GameObject skill = GameObject.Find(Window + "/ArmyInfo/SkillPanel3/SkillImage");
        BaseAction rabbit = Enemies[0];

        Click(skill);
        Click(rabbit.SlectAttackTarget.gameObject);
        Frames.Until(() => !Battle.IsPause);
        Assert.False(rabbit.IsDeath);
        // A catch at full health fails, and no rabbit item enters the bag.
        Assert.Equal(0, ItemDataMgr.Instance().GetItemNumByType(Rabbit));

        // Wounded to a tenth, with the mp for a second try, it is caught.
        rabbit.OnChangeHp(-(rabbit.Hp - 1));
        // Cost3 is refilled, and the seed is fixed so the catch roll is repeatable.
        troop.OnChangeMp(troop.Cost3);
        Random.InitState(1);
        Frames.Until(() => Shown(Window + "/ArmyInfo"));
        Click(skill);
        Click(rabbit.SlectAttackTarget.gameObject);
        // Stops on either condition, so the wait ends whether the catch resumes the turns or ends
        // the battle.
        Frames.Until(() => !Battle.IsPause || Battle.IsOver);
        Assert.True(rabbit.IsDeath);
        Assert.False(rabbit.gameObject.activeSelf);
        // A caught rabbit counts as dead, is hidden, and arrives in the bag under its enemy id.
        Assert.Equal(1, ItemDataMgr.Instance().GetItemNumByType(Rabbit));
    }
}
