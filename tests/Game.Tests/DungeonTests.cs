/*
 * Walks the dungeons and the timed buildings: moving over the maps by screen presses, entering and
 * resetting the cave, fortress and tower, and the expedition, treasure maps and training ground.
 * The map tests press on the map's mask and wait through Loaded until the map id, computed as
 * state × 100 + county × 10 + level, matches. The timed tests move AppConst.ServerTime forward
 * through Later, and Dispose puts it back after each test. Window helpers take paths under
 * UIRoot/Windows and run frames after each action. Tests check manager state, window text and the
 * saved game config together.
 */
using DataDefine;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class DungeonTests : System.IDisposable
{
    // The clock the tests move on is put back for the tests that follow.
    readonly int serverTime = AppConst.ServerTime;

    public void Dispose()
    {
        AppConst.ServerTime = serverTime;
    }

    // The first county's dungeons: state 1, county 1, level 4 / 5 / 6.
    const uint Cave = 114;
    const uint Fortress = 115;
    const uint Tower = 116;

    // A map building's cell opens its window (MapListUI, EnterWnd); the main city's button opens the others.
    static void Show(WindowID id)
    {
        // Shows the window directly, as a map cell would, without walking onto the cell.
        UIManager.Instance.ShowWindow(id, true);
        Frames.Run(2);
    }

    static void Open(WindowID id)
    {
        // First throws if the main city has no button for that window id.
        MainUIBtn button = GameObject.Find("UIRoot/Windows/MainCityUI").GetComponentsInChildren<MainUIBtn>().First(b => b.mWid == id);
        EventSystem.Click(button.gameObject);
        Frames.Run(2);
    }

    static void Click(string path)
    {
        GameObject go = GameObject.Find("UIRoot/Windows/" + path);
        // A missing or hidden target fails with its path, not with a null reference.
        Assert.True(go != null && go.activeInHierarchy, path + " is not shown");
        EventSystem.Click(go);
        Frames.Run(2);
    }

    // The first row a scroll made from its template.
    static string Row(string scroll)
    {
        // The returned path is relative to Windows, so Click can take it and the callers can
        // append a child name.
        return scroll + "/" + GameObject.Find("UIRoot/Windows/" + scroll).transform.GetChild(1).name;
    }

    static bool Shown(string path)
    {
        GameObject go = GameObject.Find("UIRoot/Windows/" + path);
        // Unlike Click and Text, this returns false instead of failing when the path is absent.
        return go != null && go.activeInHierarchy;
    }

    static string Text(string path)
    {
        return GameObject.Find("UIRoot/Windows/" + path).GetComponent<Text>().text;
    }

    // The clock moves on: the server time the game counts from.
    static void Later(int seconds)
    {
        // Only the base the game counts time from is moved; Dispose undoes it.
        AppConst.ServerTime += seconds;
    }

    static FuBenData Dungeon(uint id)
    {
        return ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(id);
    }

    static int Num(uint item)
    {
        ItemInfo info = ItemDataMgr.Instance().GetOverLayItemListByID(item);
        // Returns 0 when the item has no stack.
        return info == null ? 0 : info.num;
    }

    // Wins the expedition's current fight: the current enemy is clicked, the battle fought automatically.
    static void WinExpeditionFight(int enemy)
    {
        // The enemy index must be the current one for its list entry to be shown and clickable.
        Click("ExpeditionUI/EnemyList" + enemy);
        Click("BattleUI/AutoButton");
        // The wait is for the battle manager to report the fight over, and it must then end in
        // victory.
        Frames.Until(() => ISingleton<BattleManager>.Instance().IsOver);
        Assert.True(Shown("BattleUI/Victory"));
        Click("BattleUI/Victory/CloseButton");
    }

    const string Map = "UIRoot/Windows/MainCityUI/ListUI";

    /// <summary>
    /// The MapListUI component is looked up again on each use.
    /// </summary>
    static MapListUI ListUI { get { return GameObject.Find(Map).GetComponent<MapListUI>(); } }

    // A press on the map's mask at a screen position, as the host's press command gives it.
    static void Press(float x, float y)
    {
        // In these routes (640, 700) steps up, (640, 20) steps down and (1260, 360) steps right,
        // as the route comments show.
        EventSystem.Press(GameObject.Find(Map + "/Mask"), new Vector2(x, y));
        Frames.Run(5);
    }

    static void Loaded(int map)
    {
        PlayerMapMgr player = ISingleton<PlayerMapMgr>.Instance();
        // The map id is built from the player's position: state 1, county 1, level 4 gives 114.
        // The loading window must also be gone, with 50 passed to Until as its limit.
        Frames.Until(() => GameObject.Find(Map + "/CheckMapUI") == null && player.MapState * 100 + player.MapCounty * 10 + player.MapLevel == map, 50);
        Frames.Run(10);
    }

    [Fact]
    public void TheCaveOfTheCountyMapIsEnteredAndItsWayBackLeadsToTheCountyMap()
    {
        Frames.MainCity();
        Loaded(113);
        // From the first map's gate to the county map (1_1_1), then right and up onto the cave.
        Press(640, 700);
        Press(1260, 360);
        Loaded(111);
        Press(1260, 360);
        Press(640, 700);
        // Stepping up onto the cave's cell opens CaveUI.
        Assert.True(Shown("CaveUI"));
        Click("CaveUI/EnterButton");
        Loaded(114);
        // Come from the village, the player stands on the cave's way back (1_1_4, row 1, column 3).
        Assert.Equal(51u, ListUI.GetMapID(ListUI.GetCurPos()));
        Press(640, 20);
        // One step down leaves the way back for a cell of id 0.
        Assert.Equal(0u, ListUI.GetMapID(ListUI.GetCurPos()));
        Press(640, 700);
        Loaded(111);
        // Back on the county map, the player is on cell 62, the cave's cell the next test resumes
        // from.
        Assert.Equal(62u, ListUI.GetMapID(ListUI.GetCurPos()));
    }

    [Fact]
    public void TheFortressEnteredAfterTheCaveLandsOnItsEntrance()
    {
        Frames.MainCity();
        Loaded(113);
        Press(640, 700);
        Press(1260, 360);
        Loaded(111);
        Press(1260, 360);
        Press(640, 700);
        Click("CaveUI/EnterButton");
        Loaded(114);
        Press(640, 20);
        Press(640, 700);
        Loaded(111);
        // Back on the cave, the fortress is right of it; the dungeon window keeps how the county map was entered.
        Press(1260, 360);
        Click("FortressUI/EnterButton");
        Loaded(115);
        // The fortress is entered on cell 62 at x 1, y 2.
        Assert.Equal(62u, ListUI.GetMapID(ListUI.GetCurPos()));
        Assert.Equal(1, ListUI.player_x);
        Assert.Equal(2, ListUI.player_y);
    }

    [Fact]
    public void TheTowersStairsClimbAFloorAndLoadTheTowerAfresh()
    {
        Frames.MainCity();
        Loaded(113);
        Press(640, 700);
        Press(1260, 360);
        Loaded(111);
        // Past the cave and the fortress, onto the tower (1_1_1, row 1, column 5).
        Press(1260, 360);
        Press(640, 700);
        // Each dungeon window that opens on the way is closed to keep walking.
        Click("CaveUI/CloseButton");
        Press(1260, 360);
        Click("FortressUI/CloseButton");
        Press(1260, 360);
        Click("HeroTowerUI/EnterButton");
        Loaded(116);
        // From the way back (1_1_6, row 1, column 3) around the guard to the stairs (row 3, column 5).
        Assert.Equal(51u, ListUI.GetMapID(ListUI.GetCurPos()));
        Press(640, 20);
        Press(1260, 360);
        Press(1260, 360);
        // Down, right, right and up goes around the guard to the stairs.
        Press(640, 20);
        // Taking the stairs raises the floor to 2, and the tower loads again.
        Frames.Until(() => Dungeon(Tower).Floor == 2, 50);
        Loaded(116);
        // The new floor starts on cell 46 at x 1, y 1.
        Assert.Equal(46u, ListUI.GetMapID(ListUI.GetCurPos()));
        Assert.Equal(1, ListUI.player_x);
        Assert.Equal(1, ListUI.player_y);
    }

    [Fact]
    public void TheFortressIsResetForDiamondsAndEnteredAndTheTowerIsResetWithAKey()
    {
        Frames.MainCity();
        GameDataMgr player = GameDataMgr.Instance();
        // Diamonds are added as MoneyType_Diamond and read back as Gold.
        player.AddMoneyByType(MoneyType.MoneyType_Diamond, 100, null, false);
        Show(WindowID.FortressUI);
        ISingleton<FuBenMgr>.Instance().ADDBoxNum(Fortress);
        ISingleton<FuBenMgr>.Instance().AddKillCommonBoss(Fortress);
        int gold = player.Gold;

        Click("FortressUI/ResetButton");
        // The first click only asks, so nothing is reset yet.
        Assert.Equal(1, Dungeon(Fortress).GetBoxNum);
        EventSystem.Click(GameObject.Find("UIRoot/Top/Msgbox/OkButton"));
        Frames.Run(2);
        // The confirm costs 50 diamonds and clears the boxes taken and the common boss killed.
        Assert.Equal(gold - 50, player.Gold);
        Assert.Equal(0, Dungeon(Fortress).GetBoxNum);
        Assert.Equal(0, Dungeon(Fortress).KillCommonBoss);
        Assert.True(ISingleton<FuBenMgr>.Instance().IsCanResetFuBen(Fortress));
        // The fortress window's title object is named Titile.
        Assert.Equal("Fortress", Text("FortressUI/Titile"));

        Click("FortressUI/EnterButton");
        Assert.False(Shown("FortressUI"));
        // Entering puts the player on level 5 of the county, the fortress.
        Assert.Equal(5, ISingleton<PlayerMapMgr>.Instance().MapLevel);

        // The tower: two floors climbed, then a key brings it back to the first.
        ItemDataMgr.Instance().GMGetItem(1904, 1, false);
        // AddFloor takes the tower from floor 1 to 2.
        ISingleton<FuBenMgr>.Instance().AddFloor(Tower);
        Show(WindowID.HeroTowerUI);
        Assert.Equal(2, Dungeon(Tower).Floor);
        Click("HeroTowerUI/ResetButton");
        Assert.Equal(1, Dungeon(Tower).Floor);
        // The reset uses the key and returns the tower to floor 1; with no key left, the button is
        // disabled.
        Assert.Equal(0, Num(1904));
        Assert.False(GameObject.Find("UIRoot/Windows/HeroTowerUI/ResetButton").GetComponent<Button>().interactable);
        // The reset floor is also in the saved dungeon data.
        Assert.Equal(1, ISingleton<GameDataConfig>.Instance().ReadFuBenData().Dic_FuBenData.First(d => d.ID == Tower).Floor);
    }

    [Fact]
    public void TheCaveShowsWhatIsLeftAndTheFortressResetsOnceADayOrForEnoughDiamonds()
    {
        Frames.MainCity();
        ISingleton<FuBenMgr>.Instance().ADDBoxNum(Cave);
        Show(WindowID.CaveUI);
        // The box count text comes from the Remain_Box language entry: with FubenBox 3 and one box
        // taken, it shows 2 of 3.
        Assert.Equal(LanguageMgr.Instance.GetText("Remain_Box", AppConst.FubenBox - 1, AppConst.FubenBox), Text("CaveUI/BoxNum"));
        Click("CaveUI/EnterButton");
        Assert.Equal(4, ISingleton<PlayerMapMgr>.Instance().MapLevel);

        // Reopened the same day, the fortress keeps what was taken; the next day it starts clean.
        Show(WindowID.FortressUI);
        Click("FortressUI/CloseButton");
        ISingleton<FuBenMgr>.Instance().ADDBoxNum(Fortress);
        // The flag is cleared before reopening, so only a new day can restore the boxes.
        Dungeon(Fortress).IsCanRetSetFuBen = false;
        Show(WindowID.FortressUI);
        Assert.Equal(1, Dungeon(Fortress).GetBoxNum);
        Click("FortressUI/CloseButton");
        Later(86400);
        Dungeon(Fortress).IsCanRetSetFuBen = false;
        Show(WindowID.FortressUI);
        // A day later the reopened window starts the fortress clean.
        Assert.Equal(0, Dungeon(Fortress).GetBoxNum);

        // Without the diamonds a paid reset changes nothing.
        ISingleton<FuBenMgr>.Instance().ADDBoxNum(Fortress);
        GameDataMgr player = GameDataMgr.Instance();
        // Diamonds are set to 49 by adding the difference: from 120, it adds −71.
        player.AddMoneyByType(MoneyType.MoneyType_Diamond, 49 - player.Gold, null, false);
        Click("FortressUI/ResetButton");
        Assert.Equal(49, player.Gold);
        // One short of the 50 cost, the reset changes neither diamonds nor boxes.
        Assert.Equal(1, Dungeon(Fortress).GetBoxNum);

        // Without a key the tower cannot be reset.
        Show(WindowID.HeroTowerUI);
        Assert.False(GameObject.Find("UIRoot/Windows/HeroTowerUI/ResetButton").GetComponent<Button>().interactable);
    }

    [Fact]
    public void AnExpeditionLevelWonAdvancesHonourAndPaysItsAwardOnce()
    {
        Frames.MainCity();
        ExpeditionMgr expedition = ISingleton<ExpeditionMgr>.Instance();
        Open(WindowID.ExpeditionUI);
        WinExpeditionFight(0);
        Assert.Equal(1, expedition.CurEnemy);
        // Winning the first fight moves to enemy 1 and gives 10 honour, which the window shows.
        Assert.Equal(10, expedition.HonorValue);
        Assert.Equal("10", Text("ExpeditionUI/HonorNum"));

        // Before the fifth enemy falls the level award cannot be taken.
        Click("ExpeditionUI/LevelAwardButton");
        // Before the fifth enemy falls, the award window's take button is disabled.
        Assert.False(GameObject.Find("UIRoot/Windows/ShowGoodsUI/GetAwardBtn").GetComponent<Button>().interactable);
        Click("ShowGoodsUI/CloseButton");

        expedition.SetCurEnemyValue(4);
        // After jumping to enemy index 4, the window is told to refresh, so EnemyList4 becomes the
        // current enemy.
        UIManager.Instance.SendMsg(WindowID.ExpeditionUI, WindowMsgID.UpdateExpeditionUI, null);
        WinExpeditionFight(4);
        Assert.Equal(50, expedition.HonorValue);
        int coin = GameDataMgr.Instance().Coin;
        Click("ExpeditionUI/LevelAwardButton");
        Click("ShowGoodsUI/GetAwardBtn");
        // The level award pays 200 coins and moves on to level 2 at enemy 0, and the saved data
        // holds the new level.
        Assert.Equal(coin + 200, GameDataMgr.Instance().Coin);
        Assert.Equal(2, expedition.CurLevel);
        Assert.Equal(0, expedition.CurEnemy);
        Assert.Equal(2, ISingleton<GameDataConfig>.Instance().ReadExpeditionData().CurLevel);

        // The honour rewards open from here.
        Click("ExpeditionUI/HonorButton");
        Assert.True(Shown("HonorUI"));
    }

    [Fact]
    public void TheDailyExpeditionAwardIsPaidOnceADay()
    {
        Frames.MainCity();
        Open(WindowID.ExpeditionUI);
        int coin = GameDataMgr.Instance().Coin;
        Click("ExpeditionUI/GetDailyAwardBtn");
        // The daily award pays 1000 coins, then disables its button and changes the label.
        Assert.Equal(coin + 1000, GameDataMgr.Instance().Coin);
        Button daily = GameObject.Find("UIRoot/Windows/ExpeditionUI/GetDailyAwardBtn").GetComponent<Button>();
        Assert.False(daily.interactable);
        Assert.Equal("已领取", Text("ExpeditionUI/GetDailyAwardBtn/Text"));

        Later(86400);
        Click("ExpeditionUI/CloseButton");
        Open(WindowID.ExpeditionUI);
        // A day later, reopening the window enables the button again.
        Assert.True(GameObject.Find("UIRoot/Windows/ExpeditionUI/GetDailyAwardBtn").GetComponent<Button>().interactable);
    }

    [Fact]
    public void ATreasureMapFromTheMilitaryOfficeIsExploredToItsReward()
    {
        Frames.MainCity();
        ItemDataMgr.Instance().GMGetItem(42102, 1, false);
        Open(WindowID.JunJiChuUI);
        Click(Row("JunJiChuUI/mScroll") + "/GetBtn");
        // Taking a map from the office's first row leaves exactly one record, of map 1.
        TreasureMapData map = ISingleton<TreasureMapMgr>.Instance().RecordState.Single();
        Assert.Equal(1u, map.TMap.ID);
        Click("JunJiChuUI/CloseButton");

        Open(WindowID.TreasureMapUI);
        Click(Row("TreasureMapUI/mScroll"));
        Assert.True(Shown("TreasureInfoUI"));
        Click("TreasureInfoUI/Items0");
        Click("SelectRoleUI/TipsList1/OpButton");
        // The team count shows the one member in green out of 5.
        Assert.Equal("探险队成员                     " + Util.SetTextColor("1", Quality.Quality_Green) + "/5", Text("TreasureInfoUI/TeamNum"));
        Click("TreasureInfoUI/RightButton");
        Assert.Equal(TreasureMapState.Exploring, map.TMapState);
        // Starting the exploration sets it to Exploring with a success rate of 100.
        Assert.Equal(100, map.SuccessRate);

        int coin = GameDataMgr.Instance().Coin;
        // ExploreTime is in hours: 2 hours move the clock 7200 seconds.
        Later(map.TMap.ExploreTime * 3600);
        // When the time is up the window closes by itself; the test waits with a limit of 100.
        Frames.Until(() => !Shown("TreasureInfoUI"), 100);
        Assert.Equal(coin + 2000, GameDataMgr.Instance().Coin);
        // The reward of 2000 coins is paid, and the record is gone from both the manager and the
        // saved data.
        Assert.Empty(ISingleton<TreasureMapMgr>.Instance().RecordState);
        Assert.Empty(ISingleton<GameDataConfig>.Instance().ReadTreasureMapData().RecordState);
    }

    [Fact]
    public void ATreasureMapExplorationCanBeStoppedAndTheMapDeleted()
    {
        Frames.MainCity();
        Open(WindowID.JunJiChuUI);
        Click(Row("JunJiChuUI/mScroll") + "/GetBtn");
        TreasureMapData map = ISingleton<TreasureMapMgr>.Instance().RecordState.Single();
        // Taking a map counts 1 for today in slot 0.
        Assert.Equal(1, ISingleton<JunJiChuMgr>.Instance().GetNumToday[0]);
        Click("JunJiChuUI/CloseButton");
        Open(WindowID.TreasureMapUI);
        Click(Row("TreasureMapUI/mScroll"));
        Click("TreasureInfoUI/RightButton");
        Assert.Equal(TreasureMapState.Exploring, map.TMapState);
        // The left button first stops the exploration, back to NotStart; a second press deletes
        // the map and closes the window.
        Click("TreasureInfoUI/LeftButton");
        Assert.Equal(TreasureMapState.NotStart, map.TMapState);
        Click("TreasureInfoUI/LeftButton");
        Assert.False(Shown("TreasureInfoUI"));
        Assert.Empty(ISingleton<TreasureMapMgr>.Instance().RecordState);
    }

    [Fact]
    public void AHeroInTheTrainingGroundGathersSoulOverTimeUpToItsCapAndItIsPickedUp()
    {
        Frames.MainCity();
        ItemDataMgr.Instance().GMGetItem(42102, 1, false);
        ISingleton<TrainMgr>.Instance().CheckHaveTrain(113);
        Show(WindowID.TrainUI);
        // The second slot is still locked, and its label reads as such.
        Assert.Equal("未解锁", Text("TrainUI/TrainList1/Dec1"));
        Click("TrainUI/TrainList0/Bg");
        Click("SelectRoleUI/TipsList1/OpButton");
        // The production shown is the seated hero's developed attribute 2102.
        int wuli = ItemDataMgr.Instance().GetItemByPostion(PackageType.PackageType_HouQin, 1, 0).GetDevAttrValueByID(2102);
        Assert.Equal(wuli.ToString(), Text("TrainUI/Production"));
        Click("TrainUI/CloseButton");

        Later(600);
        Show(WindowID.TrainUI);
        // 600 seconds is expected to gather two lots of that value: 2102 at 15 gives 30.
        Assert.Equal(2 * wuli, ISingleton<TrainMgr>.Instance().TrainGetSoul);
        int soul = GameDataMgr.Instance().Soul;
        Click("TrainUI/PickUpButton");
        Assert.Equal(soul + 2 * wuli, GameDataMgr.Instance().Soul);
        // Picking up adds the gathered soul to the player and empties the pool.
        Assert.Equal(0, ISingleton<TrainMgr>.Instance().TrainGetSoul);
        Click("TrainUI/CloseButton");

        // Away for long, the gain stops at its cap.
        Later(300 * 1000);
        Show(WindowID.TrainUI);
        // 300,000 seconds would hold far more lots, but the gain stops at 100 times the value.
        Assert.Equal(100 * wuli, ISingleton<TrainMgr>.Instance().TrainGetSoul);
    }
}
