/*
 * Plays the city buildings as a player would: the barracks reserve, bounty and main tasks,
 * achievements, mines and logistics, the travel station, the strategy pool and the demon furnace.
 * Each test starts from Frames.MainCity, acts through clicks on hierarchy paths or direct manager
 * calls, and then asserts both manager state and shown text. The helpers run two frames after each
 * click, so a window that opens or refreshes has done so before the asserts read it. Several tests
 * set timestamps in the past to stand in for time away. Two tests restart and boot again to check
 * what was saved.
 */
using DataDefine;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class BuildingTests
{
    static void Click(string path)
    {
        // The path must name an object that is active in the hierarchy, so a hidden or missing
        // button fails with its path instead of clicking nothing.
        GameObject go = GameObject.Find(path);
        Assert.True(go != null && go.activeInHierarchy, path + " is not shown");
        EventSystem.Click(go);
        Frames.Run(2);
    }

    // The main city's function button of a window, as a player opens it.
    static void OpenFromCity(WindowID id)
    {
        // The button is found by position, not by name: a window whose UIManager row has
        // IconPosOrder 3 is opened through IconBtnList3. The window then has to appear under
        // Windows with the enum's name.
        Click("UIRoot/Windows/MainCityUI/IconBtnList" + DicDataManager.GetInstance().dic_UIManager[(int)id].IconPosOrder);
        Assert.NotNull(GameObject.Find("UIRoot/Windows/" + id));
    }

    static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<Text>().text;
    }

    static string Tip()
    {
        // Every Text under UIRoot is joined with "|", so a tip matches Assert.Contains whichever
        // window or layer shows it.
        return string.Join("|", GameObject.Find("UIRoot").GetComponentsInChildren<Text>().Select(t => t.text));
    }

    // --- Barracks ---

    // The reserve's cap for the rank in use, in troops.
    static float Cap()
    {
        // The rank in use picks a JunXian row, and that row's Quality is the key into the barracks
        // table.
        int quality = DicDataManager.GetInstance().dic_JunXian[ISingleton<JunXianMgr>.Instance().UseJunXian].Quality;
        // BarracksHp is in hundredths of a troop's HpPercent, so a BarracksHp of 150 gives a cap
        // of 1.5.
        return DicDataManager.GetInstance().dic_Barracks[quality].BarracksHp / 100f;
    }

    [Fact]
    public void AHealSpendsTheReserve()
    {
        Frames.MainCity();
        ArmyProp troop = ArmyDataMgr.Instance().GetArmyList()[0];
        // At 0.4 the troop lacks 0.6 of a full 1.0.
        troop.HpPercent = 0.4f;
        OpenFromCity(WindowID.BarracksUI);

        Click("UIRoot/Windows/BarracksUI/ItemList0/ADDButton");
        // The reserve, held at the rank's cap, gave the 0.6 the troop lacked.
        Assert.Equal(1f, troop.HpPercent, 3);
        Assert.Equal(Cap() - 0.6f, ISingleton<BarracksMgr>.Instance().HpPercent, 3);
        // The label shows the reserve as a rounded percentage: a cap of 1.5 leaves 0.9, shown as
        // 90.
        Assert.Contains(((int)Math.Round((Cap() - 0.6f) * 100)).ToString(), Text("UIRoot/Windows/BarracksUI/ReserveHp"));
    }

    [Fact]
    public void AnEmptyReserveHealsNothingAndTheReserveRefillsWithTimeUpToItsCap()
    {
        Frames.MainCity();
        ArmyProp troop = ArmyDataMgr.Instance().GetArmyList()[0];
        troop.HpPercent = 0.4f;
        BarracksMgr reserve = ISingleton<BarracksMgr>.Instance();
        // A reserve of 0.5 is below the 0.6 the troop lacks, and the heal is expected to be
        // refused outright rather than done in part.
        reserve.HpPercent = 0.5f;
        // 100 seconds is too short for a refill, so opening the window must leave the reserve at
        // 0.5.
        reserve.LastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond() - 100;
        OpenFromCity(WindowID.BarracksUI);

        Click("UIRoot/Windows/BarracksUI/ItemList0/ADDButton");
        Assert.Contains("预备兵血量不足", Tip());
        // After the refusal, neither the troop nor the reserve may have changed.
        Assert.Equal(0.4f, troop.HpPercent, 3);
        Assert.Equal(0.5f, reserve.HpPercent, 3);

        // Two half hours away give two refills of a tenth each.
        UIManager.Instance.CloseWindow(WindowID.BarracksUI);
        // 3700 seconds is two whole half hours plus 100 seconds, and the leftover 100 does not
        // reach a third refill: 0.5 + 2 × 0.1 = 0.7.
        reserve.LastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond() - 3700;
        OpenFromCity(WindowID.BarracksUI);
        Assert.Equal(0.7f, reserve.HpPercent, 3);

        // Long away: no more than the rank's cap.
        UIManager.Instance.CloseWindow(WindowID.BarracksUI);
        // The timestamp is pushed back by another 1,800,000 seconds, which is 1000 half hours, so
        // uncapped refills would far overshoot.
        reserve.LastUpdateTime -= 1800 * 1000;
        OpenFromCity(WindowID.BarracksUI);
        Assert.Equal(Cap(), reserve.HpPercent, 3);
    }

    // --- Tasks ---

    // The bounty board of the city 112 (state 1, county 1, the city), with the given task offered first.
    static void OpenBountyBoard(uint first)
    {
        PlayerMapMgr.Instance().SetMap(112);
        // The map's board offers its tasks in taskList order, so writing the wanted id into slot 0
        // puts it on row TaskList0.
        TaskMgr.Instance().GetFbTaskData(112).taskList[0] = first;
        // The window is shown directly, as entering the city's board would do, not through a main
        // city button.
        UIManager.Instance.ShowWindow(WindowID.TaskRewardUI, true);
        Frames.Run(2);
    }

    static TaskBagItem BagItem(uint id)
    {
        // First throws if no row's name contains the task's table name, which makes a missing task
        // fail the test here.
        return GameObject.Find("UIRoot/Windows/TaskBagUI").GetComponentsInChildren<TaskBagItem>()
            .First(i => i.Name.text.Contains(DicDataManager.GetInstance().dic_Task[id].Name));
    }

    [Fact]
    public void ATaskIsAcceptedDoneAndRewarded()
    {
        Frames.MainCity();
        OpenBountyBoard(206);
        Click("UIRoot/Windows/TaskRewardUI/TaskList0/CommonButton");
        // An accepted offer hides its row on the board.
        Assert.False(GameObject.Find("UIRoot/Windows/TaskRewardUI").GetComponent<TaskRewardUI>().TaskList[0].gameObject.activeSelf);
        // Single also proves the task was added exactly once.
        TaskData taken = TaskMgr.Instance().GetTaskList.Single(t => t.id == 206);
        UIManager.Instance.CloseWindow(WindowID.TaskRewardUI);

        // Using two bandages does the task.
        ItemDataMgr.Instance().GMGetItem(1101, 2, false);
        // The task's progress is counted from item use, so finishNum follows the two uses.
        ItemDataMgr.Instance().UseItem(1101, 2);
        Assert.Equal(2, taken.finishNum);

        int coin = GameDataMgr.Instance().Coin;
        OpenFromCity(WindowID.TaskBagUI);
        Assert.Contains("已完成", BagItem(206).CommonText.text);
        Assert.Equal("领取奖励", BagItem(206).CommonButton.GetComponentInChildren<Text>().text);
        // Once the task is done, the bag row's button turns into the reward button.
        EventSystem.Click(BagItem(206).CommonButton);
        Frames.Run(2);
        garravex.Task row = DicDataManager.GetInstance().dic_Task[206];
        // The reward is the task's DropNum times the Num of its map's Mapping row: DropNum 50 with
        // Num 3 pays 150 coins.
        Assert.Equal(coin + row.DropNum * DicDataManager.GetInstance().dic_Mapping[112].Num, GameDataMgr.Instance().Coin);
        // A rewarded task leaves the list, counts once as finished and also feeds the FinishTask
        // achievement counter.
        Assert.DoesNotContain(taken, TaskMgr.Instance().GetTaskList);
        Assert.Equal(1, TaskMgr.Instance().FinishTaskCount);
        Assert.Equal(1, AchievementMgr.Instance().AchievementValue[(int)AchievementType.FinishTask]);
    }

    [Fact]
    public void AnUnfinishedTaskIsGivenUpAfterTheConfirmAndTheBagHoldsFifteen()
    {
        Frames.MainCity();
        OpenBountyBoard(206);
        Click("UIRoot/Windows/TaskRewardUI/TaskList0/CommonButton");
        UIManager.Instance.CloseWindow(WindowID.TaskRewardUI);

        OpenFromCity(WindowID.TaskBagUI);
        // Progress reads as done over needed, so nothing done out of two shows 0/2.
        Assert.Contains("0/2", BagItem(206).CommonText.text);
        // On an unfinished task the same button gives the task up, and only the message box's OK
        // confirms it.
        EventSystem.Click(BagItem(206).CommonButton);
        Frames.Run(2);
        Click("UIRoot/Top/Msgbox/OkButton");
        Assert.DoesNotContain(TaskMgr.Instance().GetTaskList, t => t.id == 206);
        // Giving a task up does not count as finishing it.
        Assert.Equal(0, TaskMgr.Instance().FinishTaskCount);
        UIManager.Instance.CloseWindow(WindowID.TaskBagUI);

        // A full bag takes no more.
        while (TaskMgr.Instance().GetTaskList.Count < 15) TaskMgr.Instance().GetTaskList.Add(new TaskData { id = 201, from_Fb = 112 });
        OpenBountyBoard(206);
        Click("UIRoot/Windows/TaskRewardUI/TaskList0/CommonButton");
        // Accepting with a full bag shows the expected tip, keeps the offer's row shown and leaves
        // the count at 15.
        Assert.Contains("任务已满", Tip());
        Assert.True(GameObject.Find("UIRoot/Windows/TaskRewardUI/TaskList0").activeSelf);
        Assert.Equal(15, TaskMgr.Instance().GetTaskList.Count);
    }

    // What a won fight reports for each enemy beaten.
    static void Beaten(uint enemy, int fb)
    {
        // fb is the map id where the fight took place and target is the beaten enemy's id. Every
        // call is reported as a common enemy.
        TaskMgr.Instance().EnemyTaskCheck(new TaskKillEnemyData { type = TaskKillType.CommonEnemy, fb = fb, target = enemy });
    }

    [Fact]
    public void AKillBountyCountsOnlyItsEnemyInItsCountyUpToItsNumber()
    {
        Frames.MainCity();
        OpenBountyBoard(201);
        Click("UIRoot/Windows/TaskRewardUI/TaskList0/CommonButton");
        TaskData taken = TaskMgr.Instance().GetTaskList.Single(t => t.id == 201);
        garravex.Task row = DicDataManager.GetInstance().dic_Task[201];

        // The wrong enemy in the task's own county does not count.
        Beaten((uint)row.Ction + 1, 112);
        // The right enemy in another county (122) does not count either.
        Beaten((uint)row.Ction, 122);
        Assert.Equal(0, taken.finishNum);
        // Beating the target two times more than needed still caps the count: with CtionNum 5,
        // seven kills leave finishNum at 5.
        for (int i = 0; i < row.CtionNum + 2; i++) Beaten((uint)row.Ction, 112);
        Assert.Equal(row.CtionNum, taken.finishNum);

        // Kept over a new start.
        Frames.Restart();
        Frames.Boot();
        Frames.Until(() => GameObject.Find("UIRoot/Top/AssetCheckUI/StarButton") != null);
        Assert.Equal(row.CtionNum, TaskMgr.Instance().GetTaskList.Single(t => t.id == 201).finishNum);
    }

    static string MessageBoxText()
    {
        GameObject box = GameObject.Find("UIRoot/Top/Msgbox");
        // When no message box is shown this returns null; otherwise it returns the box's texts
        // joined with "|".
        return box == null ? null : string.Join("|", box.GetComponentsInChildren<Text>().Select(t => t.text));
    }

    [Fact]
    public void TheErrandBoardShowsItsHermitAndRenewsForFiftyDiamonds()
    {
        Frames.MainCity();
        PlayerMapMgr.Instance().SetMap(111);
        // 60 diamonds cover exactly one renewal at 50, leaving 10, too few for a second.
        GameDataMgr.Instance().Gold = 60;
        UIManager.Instance.ShowWindow(WindowID.TaskCommonUI, true);
        Frames.Run(2);
        // The board in map 111 shows the hero name from Yinju row 11159.
        Assert.Equal(DicDataManager.GetInstance().dic_Yinju[11159].HeroName, Text("UIRoot/Windows/TaskCommonUI/Name"));
        FuBenTaskData board = TaskMgr.Instance().GetFbTaskData(111);
        // The stamp is moved 100 seconds back so that a renewal must set a strictly later time.
        board.lastUpdateTime -= 100;
        int stamp = board.lastUpdateTime;

        Click("UIRoot/Windows/TaskCommonUI/UpdateButton");
        Click("UIRoot/Top/Msgbox/OkButton");
        Assert.Equal(10, GameDataMgr.Instance().Gold);
        Assert.True(board.lastUpdateTime > stamp);
        // A renewal deals five new tasks, and every one of them is of the common task type.
        Assert.Equal(5, board.taskList.Count);
        Assert.All(board.taskList, id => Assert.Equal((int)TaskType.CommonTask, DicDataManager.GetInstance().dic_Task[id].Type));

        Click("UIRoot/Windows/TaskCommonUI/UpdateButton");
        // The second renewal shows the shortage text in a message box instead of a confirm, and
        // takes no diamonds.
        Assert.Contains("钻石不足", MessageBoxText());
        Assert.Equal(10, GameDataMgr.Instance().Gold);
    }

    [Fact]
    public void TheMainQuestPaysOnceItsCountyIsTakenAndMovesOn()
    {
        Frames.MainCity();
        // The main quest, id 100, is held from the start and names its county in from_Fb.
        TaskData main = TaskMgr.Instance().GetTaskList.Single(t => t.id == 100);
        int fb = main.from_Fb;
        OpenFromCity(WindowID.TaskBagUI);
        // The bag row's button is shown exactly when that county's dungeon is unlocked, whichever
        // way the new game starts.
        Assert.Equal(FuBenMgr.Instance().IsUnLockFuBen((uint)fb), BagItem(100).CommonButton.activeSelf);
        UIManager.Instance.CloseWindow(WindowID.TaskBagUI);

        FuBenMgr.Instance().UnLockFuben((uint)fb);
        OpenFromCity(WindowID.TaskBagUI);
        int coin = GameDataMgr.Instance().Coin;
        EventSystem.Click(BagItem(100).CommonButton);
        Frames.Run(2);
        // The main quest pays like a bounty: DropNum times the Mapping Num of the county it was
        // on.
        Assert.Equal(coin + DicDataManager.GetInstance().dic_Task[100].DropNum * DicDataManager.GetInstance().dic_Mapping[(uint)fb].Num, GameDataMgr.Instance().Coin);
        // The quest moves on by raising the county digit of the map id, so 111 becomes 121.
        Assert.Equal(fb + 10, main.from_Fb);
        Assert.Equal(1, TaskMgr.Instance().FinishTaskCount);
        Assert.False(BagItem(100).CommonButton.activeSelf);
    }

    // --- Achievements ---

    [Fact]
    public void AnAchievementCompletesShowsItsTipAndGivesItsTroopBonus()
    {
        Frames.MainCity();
        // The test uses the first achievement row that counts coins spent.
        garravex.Chengjiu row = DicDataManager.GetInstance().dic_Achievement.Values.First(c => c.Type == (int)AchievementType.CostMoney);
        int bonus = AchievementMgr.Instance().GetAchArmyAttrByPos((ArmyType)row.Army, row.AttrID);
        GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Coin, row.Num);
        // Gaining Num and then losing Num − 1 spends one coin less than needed: with Num 1000, 999
        // are spent.
        GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Coin, -(row.Num - 1));
        Frames.Run(2);
        Assert.DoesNotContain(row.ID, AchievementMgr.Instance().FinishList);

        // The last coin brings the spending to Num, which completes the achievement.
        GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Coin, -1);
        Frames.Run(2);
        Assert.Contains(row.ID, AchievementMgr.Instance().FinishList);
        Assert.Equal(row.Name, UnityEngine.Object.FindObjectOfType<AchievementTips>().Name.text);
        // Completion adds the row's AttrValue to the troop attribute bonus that the row names.
        Assert.Equal(bonus + row.AttrValue, AchievementMgr.Instance().GetAchArmyAttrByPos((ArmyType)row.Army, row.AttrID));

        OpenFromCity(WindowID.TaskBagUI);
        Click("UIRoot/Windows/TaskBagUI/AchievementButton");
        // The achievement window's finish count must start with the first finished achievement out
        // of the total.
        Assert.StartsWith("已达成 1/", Text("UIRoot/Windows/AchievementUI/FinishCount"));

        // Kept over a new start.
        Frames.Restart();
        Frames.Boot();
        Frames.Until(() => GameObject.Find("UIRoot/Top/AssetCheckUI/StarButton") != null);
        Assert.Contains(row.ID, AchievementMgr.Instance().FinishList);
        // After the restart, both the finished id and the spent counter, at exactly Num, were
        // reloaded.
        Assert.Equal(row.Num, AchievementMgr.Instance().AchievementValue[row.Type]);
    }

    [Fact]
    public void ARefundedSoulIsNotCountedAsSpentAndStrengthIsSetNotAdded()
    {
        Frames.MainCity();
        AchievementMgr ach = AchievementMgr.Instance();
        GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Soul, 100);
        // Only the 60 spent is counted; the 100 gained is not.
        GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Soul, -60);
        Assert.Equal(60, ach.AchievementValue[(int)AchievementType.CostSoul]);

        // A revived hero gives 40 of its soul back: that part no longer counts as spent.
        ach.GetRenewedAllSoul(40);
        // The 40 gained after GetRenewedAllSoul(40) is taken off the spent counter, 60 − 40 = 20,
        // and uses up the pending 40, which drops to 0.
        GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Soul, 40);
        Assert.Equal(20, ach.AchievementValue[(int)AchievementType.CostSoul]);
        Assert.Equal(0, ach.RenewedGetAllSoul);
        // With nothing pending, a later gain is an ordinary gain and leaves the spent counter
        // alone.
        GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Soul, 10);
        Assert.Equal(20, ach.AchievementValue[(int)AchievementType.CostSoul]);

        ArmyDataMgr.Instance().UpDateArmyData();
        ArmyDataMgr.Instance().UpDateArmyData();
        // After two updates the Fight counter equals the total fight once, which shows it is set
        // each time and not summed.
        Assert.Equal(ArmyDataMgr.Instance().GetArmyTotalFight(), ach.AchievementValue[(int)AchievementType.Fight]);
    }

    // --- Mines and logistics ---

    // A mine gained on the map, its last collection the given seconds ago; then its place on the map is entered.
    static garravex.Mines OpenMine(uint id, int secondsAgo)
    {
        MinesMgr.Instance().AddMines(id);
        // The Single requires one list entry for the type, and its timestamp is back-dated to
        // stand in for the time away.
        MinesMgr.Instance().MinesList.Single(m => m.TypeID == id).LastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond() - secondsAgo;
        UIManager.Instance.ShowWindow(WindowID.MinesUI, true);
        // The message opens the window on that mine, as stepping onto it on the map would.
        UIManager.Instance.SendMsg(WindowID.MinesUI, WindowMsgID.EnterMines, id);
        Frames.Run(2);
        return DicDataManager.GetInstance().dic_Mines[id];
    }

    static int Held(uint id)
    {
        // An id of 1 is read as the coin balance; any other id sums the num of every stack of that
        // item.
        return id == 1 ? GameDataMgr.Instance().Coin : ItemDataMgr.Instance().GetItemListByID(id).Sum(i => i.num);
    }

    [Fact]
    public void AMinePaysAfterItsTime()
    {
        Frames.MainCity();
        garravex.Mines mine = DicDataManager.GetInstance().dic_Mines[125];
        int before = Held(mine.ItemID);
        // Mine Time is in minutes: with a Time of 30 this is 3605 seconds, two whole periods plus
        // 5 seconds.
        OpenMine(125, (int)mine.Time * 60 * 2 + 5);
        // Two whole periods pay two times Num.
        Assert.Equal(2 * mine.Num, MinesMgr.Instance().GetTotalProdution(125));
        // The 5 seconds past the last full period count towards the next.
        Assert.InRange(TimeSynchMgr.GetInstance().GetCurSecond() - MinesMgr.Instance().GetLastUpdateTime(125), 5, 6);

        Click("UIRoot/Windows/MinesUI/GetButton");
        Assert.Equal(before + 2 * (int)mine.Num, Held(mine.ItemID));
        // Collecting pays the two periods into the holdings and leaves nothing pending.
        Assert.Equal(0u, MinesMgr.Instance().GetTotalProdution(125));
    }

    [Fact]
    public void MinesPayNothingBeforeTheirTimeAndNoMoreThanTheirCapAndLogisticsCollectsEveryMineOfTheTab()
    {
        Frames.MainCity();
        // With the last collection 60 seconds back, the test expects nothing yet.
        garravex.Mines mine = OpenMine(125, 60);
        Assert.Equal(0u, MinesMgr.Instance().GetTotalProdution(125));
        UIManager.Instance.CloseWindow(WindowID.MinesUI);

        // Two mines of a kind pay twice, up to the cap, however long they waited.
        MinesMgr.Instance().AddMines(125);
        // 100 hours away would far exceed the cap, so production stops at NumMax.
        OpenMine(124, 3600 * 100);
        garravex.Mines gold = DicDataManager.GetInstance().dic_Mines[124];
        Assert.Equal(gold.NumMax, MinesMgr.Instance().GetTotalProdution(124));
        UIManager.Instance.CloseWindow(WindowID.MinesUI);
        // One period plus 5 seconds, paid twice for the two mines of type 125.
        MinesMgr.Instance().MinesList.Single(m => m.TypeID == 125).LastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond() - (int)mine.Time * 60 - 5;

        int coin = Held(1), iron = Held(mine.ItemID);
        OpenFromCity(WindowID.LogisticsUI);
        Assert.Equal(2 * mine.Num, MinesMgr.Instance().GetTotalProdution(125));
        // One press of the logistics button collects every mine of the tab. The test expects mine
        // 124 to pay into coins and mine 125 into its item.
        Click("UIRoot/Windows/LogisticsUI/GetButton");
        Assert.Equal(coin + (int)gold.NumMax, Held(1));
        Assert.Equal(iron + 2 * (int)mine.Num, Held(mine.ItemID));
    }

    // --- Travel station ---

    // Stations 112 and 113 found on the map; the player stands at 113 and enters its station.
    static void OpenStation()
    {
        // Both stations have to be found before they show up as neighbours.
        DakMgr.Instance().CheckHaveDak(112);
        DakMgr.Instance().CheckHaveDak(113);
        PlayerMapMgr.Instance().SetMap(113);
        UIManager.Instance.ShowWindow(WindowID.DakUI, true);
        Frames.Run(2);
    }

    [Fact]
    public void TheStationSellsItsMountAndTravelIsPaid()
    {
        Frames.MainCity();
        garravex.Dak here = DicDataManager.GetInstance().dic_Dak[113117], last = DicDataManager.GetInstance().dic_Dak[112117];
        GameDataMgr.Instance().Coin = 1000;
        OpenStation();
        // Standing at 113, the previous station shown is 112's, and with no next station found,
        // the next panel stays hidden.
        Assert.Contains(last.Name, Text("UIRoot/Windows/DakUI/LastDak/DakPanel/Name"));
        Assert.False(GameObject.Find("UIRoot/Windows/DakUI/NextDak").GetComponent<DakItem>().DakPanel.activeSelf);

        int mounts = ItemDataMgr.Instance().GetItemListByID(here.Sell).Sum(i => i.num);
        Click("UIRoot/Windows/DakUI/EquipTips/BuyButton");
        // Buying is confirmed in the separate ItemBuyTips popup, not in the station window.
        EventSystem.Click(UnityEngine.Object.FindObjectOfType<ItemBuyTips>().transform.Find("SureButton").gameObject);
        Frames.Run(2);
        Assert.Equal(mounts + 1, ItemDataMgr.Instance().GetItemListByID(here.Sell).Sum(i => i.num));
        // The mount costs the station's SellNum from the 1000 coins.
        Assert.Equal(1000 - here.SellNum, GameDataMgr.Instance().Coin);

        Click("UIRoot/Windows/DakUI/LastDak/DakPanel/GoButton");
        // Travel then takes the target station's Use fee on top: with SellNum 300 and Use 100, 600
        // coins remain.
        Assert.Equal(1000 - here.SellNum - last.Use, GameDataMgr.Instance().Coin);
        // After travel the player's map id is 112 and the station window has closed.
        Assert.Equal(112u, Util.GetNewIdByStateCountyLevel());
        Assert.Null(GameObject.Find("UIRoot/Windows/DakUI"));
    }

    [Fact]
    public void TravelWithoutTheFeeStaysPut()
    {
        Frames.MainCity();
        // One coin short of the fee to 112.
        GameDataMgr.Instance().Coin = DicDataManager.GetInstance().dic_Dak[112117].Use - 1;
        OpenStation();
        Click("UIRoot/Windows/DakUI/LastDak/DakPanel/GoButton");
        // The refused trip leaves the map id, the coins and the open window as they were.
        Assert.Equal(113u, Util.GetNewIdByStateCountyLevel());
        Assert.Equal(DicDataManager.GetInstance().dic_Dak[112117].Use - 1, GameDataMgr.Instance().Coin);
        Assert.NotNull(GameObject.Find("UIRoot/Windows/DakUI"));
    }

    // --- Strategy building ---

    [Fact]
    public void ThePoolTopsUpTheStrategistAndRefillsForDiamonds()
    {
        Frames.MainCity();
        StrategyMgr pool = ISingleton<StrategyMgr>.Instance();
        GameDataMgr player = GameDataMgr.Instance();
        player.Strategy = 30;
        ArmyProp leader = ArmyDataMgr.Instance().GetArmyList()[(int)ArmyType.Army_Leader];
        // The strategist's cap is 100, plus the JunShi attribute of the main role's equipment when
        // the leader has one.
        int cap = 100 + (leader.IsHaveMainRole() ? leader.GetItemInfoByPart((int)EquipmentType.MainRole).GetAttrValueByID((int)AttributeType.Att_JunShi) : 0);
        OpenFromCity(WindowID.StrategyUI);

        Click("UIRoot/Windows/StrategyUI/Leader/AddButton");
        Assert.Equal(cap, player.Strategy);
        // The pool is expected at 200 and gives only what tops the strategist up: with a cap of
        // 120 it gives 90 and keeps 110.
        Assert.Equal(200 - (cap - 30), pool.Strategy);

        player.Gold = 100;
        Click("UIRoot/Windows/StrategyUI/AddMaxButton");
        // A refill to the pool's maximum costs 50 diamonds once the message box is confirmed.
        Click("UIRoot/Top/Msgbox/OkButton");
        Assert.Equal(50, player.Gold);
        Assert.Equal(pool.GetMaxStategy(), pool.Strategy);
    }

    [Fact]
    public void AHeroAtADeskRaisesThePoolCapAndItsRefill()
    {
        Frames.MainCity();
        ItemDataMgr.Instance().GMGetItem(42102, 1, false);
        StrategyMgr pool = ISingleton<StrategyMgr>.Instance();
        OpenFromCity(WindowID.StrategyUI);
        // Without a hero at a desk, the refill speed reads 10.
        Assert.Equal("10", Text("UIRoot/Windows/StrategyUI/Speed"));

        Click("UIRoot/Windows/StrategyUI/ItemList0/Bg");
        Click("UIRoot/Windows/SelectRoleUI/TipsList1/OpButton");
        // The picked hero sits in the logistics package at the strategy position, slot 1.
        ItemInfo hero = ItemDataMgr.Instance().GetItemByPostion(PackageType.PackageType_HouQin, (int)HouQinType.Strategy, 1);
        Assert.Equal(42102u, hero.Id);
        Assert.Equal(1, pool.GetRoleNum());
        // A seated hero raises the maximum by half its JunShi in integer division: JunShi 45 gives
        // 222.
        Assert.Equal(200 + hero.GetAttrValueByID((int)AttributeType.Att_JunShi) / 2, pool.GetMaxStategy());
        Assert.Equal("12", Text("UIRoot/Windows/StrategyUI/Speed"));
    }

    [Fact]
    public void ThePoolRefillsWithTimeAndAFullPoolOrAShortPoolRefuses()
    {
        Frames.MainCity();
        StrategyMgr pool = ISingleton<StrategyMgr>.Instance();
        pool.Strategy = 0;
        // 3700 seconds is expected to hold two refill periods of 10 each.
        pool.LastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond() - 3700;
        GameDataMgr.Instance().Strategy = 0;
        OpenFromCity(WindowID.StrategyUI);
        Assert.Equal(2 * 10, pool.Strategy);

        // Too little in the pool to top the strategist up.
        Click("UIRoot/Windows/StrategyUI/Leader/AddButton");
        Assert.Contains("策略池不足", Tip());
        Assert.Equal(0, GameDataMgr.Instance().Strategy);

        pool.Strategy = pool.GetMaxStategy();
        GameDataMgr.Instance().Gold = 100;
        Click("UIRoot/Windows/StrategyUI/AddMaxButton");
        // With the pool full, the refill is refused before any message box opens and no diamonds
        // are taken.
        Assert.Null(GameObject.Find("UIRoot/Top/Msgbox"));
        Assert.Equal(100, GameDataMgr.Instance().Gold);
    }

    // --- Demon furnace ---

    // Taps a slot of the furnace, then the picker's put-in button for the given thing of the bag.
    static void PutIn(int slot, uint id)
    {
        // Clicking a slot opens the picker window on top.
        Click("UIRoot/Windows/RefiningDemonCabinUI/ItemList" + slot);
        // Only stacks in the bag count, and the first one with that id is used.
        ItemInfo info = ItemDataMgr.Instance().Itemlist.First(i => i.Id == id && i.package_type == PackageType.PackageType_Bag);
        // The picker's choice is delivered as the message the furnace window receives; the picker
        // is then closed as the top window.
        UIManager.Instance.SendMsg(WindowID.RefiningDemonCabinUI, WindowMsgID.UpdateItemUI, info);
        UIManager.Instance.CloseWindow(UIManager.Instance.CurShowWnd.wndID);
        Frames.Run(2);
    }

    static int InBag(uint id)
    {
        return ItemDataMgr.Instance().Itemlist.Where(i => i.Id == id && i.package_type == PackageType.PackageType_Bag).Sum(i => i.num);
    }

    [Fact]
    public void TheYaoPickerShowsItsPutButtonOnlyForAPickedYao()
    {
        Frames.MainCity();
        // The first formula's first yao is the one the picker is tested with.
        uint yao = DicDataManager.GetInstance().dic_Lianyaohu.Values.First().NeedYao1ID;
        UIManager.Instance.ShowWindow(WindowID.RefiningDemonCabinUI, true);
        Frames.Run(2);
        Click("UIRoot/Windows/RefiningDemonCabinUI/ItemList0");
        // With no yao in the bag, the picker shows no put-in button, neither on a row nor on its
        // own.
        Assert.Null(GameObject.Find("UIRoot/Windows/SelectSpiritUI/TipsList1/putIntoBtn"));
        Assert.Null(GameObject.Find("UIRoot/Windows/SelectSpiritUI/putIntoBtn"));
        Click("UIRoot/Windows/SelectSpiritUI/CloseButton");

        ItemDataMgr.Instance().GMGetItem(yao, 1, false);
        Click("UIRoot/Windows/RefiningDemonCabinUI/ItemList0");
        Click("UIRoot/Windows/SelectSpiritUI/TipsList1/putIntoBtn");
        // Putting a yao in closes the picker, and slot 0's icon then holds that yao.
        Assert.Null(GameObject.Find("UIRoot/Windows/SelectSpiritUI"));
        Assert.Equal(yao, GameObject.Find("UIRoot/Windows/RefiningDemonCabinUI/ItemList0/Icon").GetComponent<ItemUI>().GetInfo().Id);
    }

    [Fact]
    public void ARefineMakesItsYaoAndRecordsTheFormula()
    {
        Frames.MainCity();
        garravex.Lianyaohu formula = DicDataManager.GetInstance().dic_Lianyaohu.Values.First();
        // One of each of the four ingredients goes into the bag.
        foreach (uint id in new[] { formula.NeedYao1ID, formula.NeedYao2ID, formula.NeedItem1ID, formula.NeedItem2ID })
            ItemDataMgr.Instance().GMGetItem(id, 1, false);
        UIManager.Instance.ShowWindow(WindowID.RefiningDemonCabinUI, true);
        Frames.Run(2);
        Button refine = GameObject.Find("UIRoot/Windows/RefiningDemonCabinUI/DoBtn").GetComponent<Button>();

        // The second yao first and the items swapped: one of the four orders of the formula.
        PutIn(0, formula.NeedYao2ID);
        PutIn(1, formula.NeedItem2ID);
        PutIn(2, formula.NeedYao1ID);
        // The refine button stays disabled until all four slots hold something.
        Assert.False(refine.interactable);
        PutIn(3, formula.NeedItem1ID);
        Assert.True(refine.interactable);

        Click("UIRoot/Windows/RefiningDemonCabinUI/DoBtn");
        Assert.Contains(ItemDataMgr.Instance().Itemlist, i => i.Id == formula.SuccessID);
        foreach (uint id in new[] { formula.NeedYao1ID, formula.NeedYao2ID, formula.NeedItem1ID, formula.NeedItem2ID })
            Assert.DoesNotContain(ItemDataMgr.Instance().Itemlist, i => i.Id == id);
        // The formula's id is recorded, and a tip names the product from the item table.
        Assert.Contains(formula.ID, RefiningDemonMgr.Instance().YaoFormulas);
        Assert.Equal(DicDataManager.GetInstance().dic_Item[formula.SuccessID].Name, UnityEngine.Object.FindObjectOfType<ItemFormulaDevTips>().MainYao.text);
    }

    [Fact]
    public void MaterialsOutsideEveryFormulaFeedTheFirstYaoAndTheButtonWaitsForFourSlots()
    {
        Frames.MainCity();
        garravex.Lianyaohu formula = DicDataManager.GetInstance().dic_Lianyaohu.Values.First();
        ItemDataMgr.Instance().GMGetItem(formula.NeedYao1ID, 1, false);
        ItemDataMgr.Instance().GMGetItem(formula.NeedYao2ID, 1, false);
        // Two of the second item go in where the formula needs the first item and the second item,
        // so the four slots match no formula.
        ItemDataMgr.Instance().GMGetItem(formula.NeedItem2ID, 2, false);
        UIManager.Instance.ShowWindow(WindowID.RefiningDemonCabinUI, true);
        Frames.Run(2);

        PutIn(0, formula.NeedYao1ID);
        PutIn(1, formula.NeedItem2ID);
        PutIn(2, formula.NeedYao2ID);
        PutIn(3, formula.NeedItem2ID);
        Click("UIRoot/Windows/RefiningDemonCabinUI/DoBtn");

        ItemInfo fed = ItemDataMgr.Instance().Itemlist.Single(i => i.Id == formula.NeedYao1ID);
        garravex.Exp exp = DicDataManager.GetInstance().dic_Exp[1];
        // The first yao absorbs the others as experience from level 1's Exp row, one YaoExp plus
        // two ItemExp: with 50 and 10 it gains 70, still short of level 2.
        Assert.Equal(exp.YaoExp + 2 * exp.ItemExp, fed.YaoCurExp);
        Assert.Equal(1, (int)fed.level);
        Assert.DoesNotContain(ItemDataMgr.Instance().Itemlist, i => i.Id == formula.NeedYao2ID || i.Id == formula.NeedItem2ID);
        Assert.DoesNotContain(ItemDataMgr.Instance().Itemlist, i => i.Id == formula.SuccessID);
        Assert.Empty(RefiningDemonMgr.Instance().YaoFormulas);
        // The used slots are emptied, which leaves the button disabled again.
        Assert.False(GameObject.Find("UIRoot/Windows/RefiningDemonCabinUI/DoBtn").GetComponent<Button>().interactable);

        // Fed far past the last row: no crash, the level stops at the table's top level.
        RefiningDemonMgr.Instance().SetYaoExp(fed, 100000);
        // The level is capped at the largest key of the level table.
        Assert.Equal(DicDataManager.GetInstance().dic_YaoLevel.Keys.Max(), fed.level);
    }
}
