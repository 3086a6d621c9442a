/*
 * Drives the game frame by frame onto its first map and checks what walking, searching, skills,
 * transfers and fights do to the grid. ToMap must run first in every test, because ListUI and
 * Player look their objects up afresh on each access. Press moves the player one cell per press
 * and runs enough frames for any window or battle it triggers to appear. Cells are indexed as row
 * * 6 + column, player_x counts rows and player_y counts columns, and a map is named state * 100 +
 * county * 10 + level, so the first map is 113.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class MapTests
{
    /// <summary>
    /// Scene path of the map list; the mini map, mask, check overlay and step counter are all
    /// looked up below it.
    /// </summary>
    const string Map = "UIRoot/Windows/MainCityUI/ListUI";
    const string Battle = "UIRoot/Windows/BattleUI";
    // The first map (data/data/1_1_3) starts the player at row 3, column 3: herbs above, a shop to the
    // left, rabbits to the right, a rock below; ruins below the shop, a time gate left of the herbs,
    // a chest at row 1 column 1, an old man at row 1 column 4, the gate to the county map right of the
    // herbs, a bandit chief left of the ruins.
    static readonly Vector2 Up = new Vector2(640, 700), Down = new Vector2(640, 20), Left = new Vector2(20, 360), Right = new Vector2(1260, 360);

    /// <summary>
    /// Found again on every read, so after a map reload or restart it refers to the live component.
    /// </summary>
    static MapListUI ListUI { get { return GameObject.Find(Map).GetComponent<MapListUI>(); } }

    static PlayerMapMgr Player { get { return ISingleton<PlayerMapMgr>.Instance(); } }

    /// <summary>Boot to the Start button, then what the first ping reply does, until the map has loaded.</summary>
    static void ToMap(bool restart = false)
    {
        // A restart keeps the player's saved data, while NewPlayer starts from nothing; the
        // restart test relies on this to read back what the herb pickup saved.
        if (restart) Frames.Restart(); else Frames.NewPlayer();
        Frames.Boot();
        Frames.Until(() => GameObject.Find("UIRoot/Top/AssetCheckUI/StarButton") != null);
        // Closing the asset check, showing the main city and entering InGame stand in for the ping
        // reply, so no server is needed for map tests.
        UIManager.Instance.CloseWindow(WindowID.AssetCheckUI);
        UIManager.Instance.ShowWindow(WindowID.MainCityUI, false);
        GameStateData.SetGameState(GameState.InGame);
        // The map is ready only once the mini map exists and the CheckMapUI overlay is gone;
        // asserting earlier would read an unloaded grid.
        Frames.Until(() => GameObject.Find(Map + "/MiniMap") != null && GameObject.Find(Map + "/CheckMapUI") == null);
    }

    /// <summary>A press on the map's mask at a screen position, as the host's press command gives it.</summary>
    static void Press(Vector2 at)
    {
        // Presses are sent to the mask; the edge points give the direction, e.g. Up's y of 700
        // moves from row 3 to row 2.
        EventSystem.Press(GameObject.Find(Map + "/Mask"), at);
        // Five frames give the move and whatever it opens (shop, battle, dialog) time to show
        // before the caller asserts.
        Frames.Run(5);
    }

    static bool Shown(string path)
    {
        GameObject go = GameObject.Find(path);
        // A found object can still be hidden by an inactive parent, so activeInHierarchy is what
        // decides visibility.
        return go != null && go.activeInHierarchy;
    }

    [Fact]
    public void WalkingOntoHerbsPutsThemInTheBagAndTheClearedMapAndSpotAreSaved()
    {
        ToMap();
        Assert.Equal(3, ListUI.player_x);
        Assert.Equal(3, ListUI.player_y);
        int herbs = ISingleton<ItemDataMgr>.Instance().GetItemNumByType(1101u);

        Press(Up);
        Assert.Equal(2, ListUI.player_x);
        Assert.Equal(3, ListUI.player_y);
        // The herb cell gives two of item 1101 and becomes 0 once picked up.
        Assert.Equal(herbs + 2, ISingleton<ItemDataMgr>.Instance().GetItemNumByType(1101u));
        Assert.Equal(0u, ListUI.GetMapID(ListUI.GetCurPos()));

        // The pickup saved the map and the spot it was taken from (a plain step saves nothing).
        ToMap(restart: true);
        Assert.Equal(3, ListUI.player_x);
        Assert.Equal(3, ListUI.player_y);
        // Cell 2 * 6 + 3 = 15 is the herb cell one row above the start, still 0 after the restart.
        Assert.Equal(0u, ListUI.GetMapID(2 * 6 + 3));
        Assert.Equal(herbs + 2, ISingleton<ItemDataMgr>.Instance().GetItemNumByType(1101u));
    }

    [Fact]
    public void BeatingAVisibleEnemyClearsItsCell()
    {
        ToMap();
        Press(Right);
        // Stepping onto an enemy starts a battle without moving the player, so the column stays 3.
        Assert.True(Shown(Battle));
        Assert.Equal(3, ListUI.player_y);

        WinTheFight();
        // Cell 3 * 6 + 4 = 22 held the rabbits; once the fight is won it is 0 and the next press
        // right walks in.
        Assert.Equal(0u, ListUI.GetMapID(3 * 6 + 4));
        Press(Right);
        Assert.Equal(4, ListUI.player_y);
    }

    [Fact]
    public void ABuildingOpensItsWindowAndARockBlocks()
    {
        ToMap();
        Press(Down);
        // The rock below does not let the player move, so the row stays 3.
        Assert.Equal(3, ListUI.player_x);

        Press(Left);
        // Unlike the rock, the shop is entered: the column drops from 3 to 2 and its window opens.
        Assert.Equal(2, ListUI.player_y);
        Assert.Equal(WindowID.PropShopUI, UIManager.Instance.CurShowWnd.wndID);
    }

    [Fact]
    public void AMapSkillPaysItsStrategyAndTheRefillCostsDiamondsAfterAConfirm()
    {
        ToMap();
        GameDataMgr player = GameDataMgr.Instance();
        player.AddMoneyByType(MoneyType.MoneyType_Diamond, 100);
        int gold = player.Gold;
        EventSystem.Click(GameObject.Find("UIRoot/Windows/MainCityUI/IconBtnList0"));
        Frames.Run(2);
        EventSystem.Click(GameObject.Find("UIRoot/Windows/MapSkillUI/SkillList0/UseSkillButton"));
        Frames.Run(2);
        // Strategy starts at 100 here, so the first skill costs 10.
        Assert.Equal(90, player.Strategy);
        Assert.False(Shown("UIRoot/Windows/MapSkillUI"));
        // The used skill shows 50 steps on the counter; the ruins tests send the same 50 through
        // UseMoveNoTriggerEnemy.
        Assert.Equal("50", GameObject.Find(Map + "/NoTriggerStepsNum").GetComponent<UnityEngine.UI.Text>().text);

        EventSystem.Click(GameObject.Find("UIRoot/Windows/MainCityUI/IconBtnList0"));
        Frames.Run(2);
        EventSystem.Click(GameObject.Find("UIRoot/Windows/MapSkillUI/SkillLeader/AddButton"));
        Frames.Run(2);
        // Pressing add only asks: nothing changes until the message box is confirmed.
        Assert.Equal(90, player.Strategy);
        EventSystem.Click(GameObject.Find("UIRoot/Top/Msgbox/OkButton"));
        Frames.Run(2);
        Assert.Equal(100, player.Strategy);
        // The confirmed refill brings strategy back to 100 and takes 20 from Gold.
        Assert.Equal(gold - 20, player.Gold);
    }

    [Fact]
    public void ASkillDearerThanTheStrategyLeftCannotBeUsed()
    {
        ToMap();
        GameDataMgr player = GameDataMgr.Instance();
        // 100 - 95 leaves 5, less than the 10 the skill costs.
        player.AddStrategy(-95);
        EventSystem.Click(GameObject.Find("UIRoot/Windows/MainCityUI/IconBtnList0"));
        Frames.Run(2);
        EventSystem.Click(GameObject.Find("UIRoot/Windows/MapSkillUI/SkillList0/UseSkillButton"));
        Frames.Run(2);
        Assert.Equal(5, player.Strategy);
        // The refused skill keeps its window open and strategy at 5.
        Assert.True(Shown("UIRoot/Windows/MapSkillUI"));
    }

    /// <summary>Minimap, then the first state, then the first county's transfer button.</summary>
    static void OpenTransfer()
    {
        // The world map opens from the mini map; ItemList0 is the first state and StateList0 the
        // first county in it.
        EventSystem.Click(GameObject.Find(Map + "/MiniMap"));
        Frames.Run(2);
        EventSystem.Click(GameObject.Find("UIRoot/Windows/WordMapUI/ItemList0"));
        Frames.Run(1);
        EventSystem.Click(GameObject.Find("UIRoot/Windows/WordMapUI/StateMap/StateList0/TransferBtn"));
        Frames.Run(2);
    }

    [Fact]
    public void TheWorldMapTeleportsToAnOwnedCityForStrategy()
    {
        ToMap();
        // Unlocking 112 makes the first county owned, which is what shows its transfer button.
        ISingleton<FuBenMgr>.Instance().UnLockFuben(112);
        OpenTransfer();
        Assert.Equal("Town", GameObject.Find("UIRoot/Windows/TransferUI/CityName").GetComponent<UnityEngine.UI.Text>().text);
        EventSystem.Click(GameObject.Find("UIRoot/Windows/TransferUI/TransferButton"));
        // The wait ends when the overlay is gone and the level has become 2, i.e. map 112.
        Frames.Until(() => GameObject.Find(Map + "/CheckMapUI") == null && Player.MapLevel == 2, 50);
        Frames.Run(10);
        // The transfer takes 50 of the starting 100 strategy.
        Assert.Equal(50, GameDataMgr.Instance().Strategy);
        Assert.False(Shown("UIRoot/Windows/WordMapUI"));
        Assert.False(Shown("UIRoot/Windows/TransferUI"));
        // The player stands on the city's gate.
        Assert.Equal(46u, ListUI.GetMapID(ListUI.GetCurPos()));
        // State 1, county 1, level 2 gives 1 * 100 + 1 * 10 + 2 = 112.
        Assert.Equal(112, Player.MapState * 100 + Player.MapCounty * 10 + Player.MapLevel);
    }

    [Fact]
    public void ACountyNotOwnedHasNoTransferAndTeleportingNeedsFiftyStrategy()
    {
        ToMap();
        EventSystem.Click(GameObject.Find(Map + "/MiniMap"));
        Frames.Run(2);
        EventSystem.Click(GameObject.Find("UIRoot/Windows/WordMapUI/ItemList0"));
        Frames.Run(1);
        // Without the unlock the county has no transfer button.
        Assert.False(Shown("UIRoot/Windows/WordMapUI/StateMap/StateList0/TransferBtn"));
        UIManager.Instance.CloseWindow(WindowID.WordMapUI);

        ISingleton<FuBenMgr>.Instance().UnLockFuben(112);
        // 100 - 60 leaves 40, under the 50 a transfer costs.
        GameDataMgr.Instance().AddStrategy(-60);
        OpenTransfer();
        EventSystem.Click(GameObject.Find("UIRoot/Windows/TransferUI/TransferButton"));
        Frames.Run(5);
        Assert.Equal(40, GameDataMgr.Instance().Strategy);
        Assert.True(Shown("UIRoot/Windows/TransferUI"));
        // The refused transfer keeps strategy at 40, leaves TransferUI open and stays on map 113.
        Assert.Equal(113, Player.MapState * 100 + Player.MapCounty * 10 + Player.MapLevel);
    }

    /// <summary>
    /// Searches the player's current cell through the main city button, then gives its result two
    /// frames.
    /// </summary>
    static void Search()
    {
        EventSystem.Click(GameObject.Find("UIRoot/Windows/MainCityUI/SearchButton"));
        Frames.Run(2);
    }

    [Fact]
    public void TheOldManTalksLineByLineAndGivesHisReward()
    {
        ToMap();
        int bandages = ISingleton<ItemDataMgr>.Instance().GetItemNumByType(1101u);
        Press(Up);
        Press(Up);
        Press(Right);
        // The old man at row 1, column 4 blocks the step, so the column stays 3.
        Assert.Equal(3, ListUI.player_y);
        DialogTips dialog = Object.FindObjectOfType<DialogTips>();
        Assert.NotNull(dialog);
        Assert.True(dialog.SkipButton.activeSelf);
        Assert.False(dialog.FinishButton.activeSelf);
        // A click on the dialog body moves to the next line and, on the last one, shows the finish
        // button.
        EventSystem.Click(dialog.gameObject);
        Assert.True(dialog.FinishButton.activeSelf);
        EventSystem.Click(dialog.FinishButton);
        Frames.Run(2);
        Assert.Null(Object.FindObjectOfType<DialogTips>());
        // Two herbs on the way and the old man's bandage.
        Assert.Equal(bandages + 3, ISingleton<ItemDataMgr>.Instance().GetItemNumByType(1101u));
        // Cell 1 * 6 + 4 = 10 becomes 70 once the old man has given his reward.
        Assert.Equal(70u, ListUI.GetMapID(1 * 6 + 4));
    }

    [Fact]
    public void TheBanditChiefTalksThenLeavesAndOffersAFightWithHisMen()
    {
        ToMap();
        Press(Left);
        // The first press left walks into the shop, whose window has to close before the next
        // move.
        UIManager.Instance.CloseWindow(WindowID.PropShopUI);
        Frames.Run(2);
        Press(Left);
        // Left from the shop side reaches row 3, column 1; down from there is the bandit chief at
        // row 4, column 1.
        Press(Down);
        DialogTips dialog = Object.FindObjectOfType<DialogTips>();
        EventSystem.Click(dialog.gameObject);
        EventSystem.Click(dialog.FinishButton);
        Frames.Run(2);
        // Cell 4 * 6 + 1 = 25 is cleared as he leaves, and one item 2201 is given.
        Assert.Equal(0u, ListUI.GetMapID(4 * 6 + 1));
        Assert.Equal(1, ISingleton<ItemDataMgr>.Instance().GetItemNumByType(2201u));
        // Confirming his offer starts the fight, with enemy 51004 in position 2.
        EventSystem.Click(GameObject.Find("UIRoot/Top/Msgbox/OkButton"));
        Frames.Run(2);
        Assert.True(Shown(Battle));
        Assert.Equal(51004u, ISingleton<EnemyDataMgr>.Instance().GetEnemyByPostion(2).GetID());
    }

    [Fact]
    public void SearchingOnAChestLootsItOnceAndOnPlainRoadFindsNothing()
    {
        ToMap();
        int bandages = ISingleton<ItemDataMgr>.Instance().GetItemNumByType(1101u);
        // On the starting road a search finds nothing, so only the herbs and the chest change the
        // count below.
        Search();
        Press(Up);
        Press(Up);
        Press(Left);
        Press(Left);
        Assert.Equal(1, ListUI.player_y);
        // Up, up, left, left ends at row 1, column 1, the chest cell 170.
        Assert.Equal(170u, ListUI.GetMapID(ListUI.GetCurPos()));
        Search();
        // Two herbs plus one from the chest: +3.
        Assert.Equal(bandages + 3, ISingleton<ItemDataMgr>.Instance().GetItemNumByType(1101u));
        Assert.Equal(0u, ListUI.GetMapID(ListUI.GetCurPos()));
        // The looted chest is counted on map 113's data.
        Assert.Equal(1, ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(113).GetBoxNum);
        Search();
        // The emptied cell gives nothing on a second search.
        Assert.Equal(bandages + 3, ISingleton<ItemDataMgr>.Instance().GetItemNumByType(1101u));
    }

    [Fact]
    public void SearchingTheRuinsStartsAnEventWhoseAnswerIsApplied()
    {
        ToMap();
        Press(Left);
        UIManager.Instance.CloseWindow(WindowID.PropShopUI);
        Frames.Run(2);
        // Extra strategy and 50 no-trigger steps let the walk to the ruins happen without a fight
        // starting on the way.
        ISingleton<GameDataMgr>.Instance().AddStrategy(100);
        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UseMoveNoTriggerEnemy, 50);
        Press(Down);
        Assert.Equal(4, ListUI.player_x);
        // Standing on the ruins opens nothing; only a search does.
        Assert.False(Shown("UIRoot/Windows/ThingsUI"));
        int bandages = ISingleton<ItemDataMgr>.Instance().GetItemNumByType(1101u);

        Search();
        Assert.True(Shown("UIRoot/Windows/ThingsUI"));
        string name = GameObject.Find("UIRoot/Windows/ThingsUI/ThingName").GetComponent<UnityEngine.UI.Text>().text;
        EventSystem.Click(GameObject.Find("UIRoot/Windows/ThingsUI/SureButton"));
        Frames.Run(2);
        Assert.False(Shown("UIRoot/Windows/ThingsUI"));
        Assert.NotNull(Object.FindObjectOfType<GetThingsTips>());
        // The ruins roll at random, so both outcomes are checked: a crate adds one bandage, a toll
        // takes strategy and shows the loss panel.
        if (name == "Crate")
        {
            Assert.Equal(bandages + 1, ISingleton<ItemDataMgr>.Instance().GetItemNumByType(1101u));
        }
        else
        {
            // A toll is a loss: the loss panel takes the strategy.
            Assert.Equal("Toll", name);
            Assert.Equal(95, ISingleton<GameDataMgr>.Instance().Strategy);
            Assert.True(Object.FindObjectOfType<GetThingsTips>().LostPanel.gameObject.activeSelf);
        }
    }

    [Fact]
    public void RefusingTheRuinsTollStartsAFightWithTheEscortOfItsEnemy()
    {
        ToMap();
        Press(Left);
        UIManager.Instance.CloseWindow(WindowID.PropShopUI);
        Frames.Run(2);
        ISingleton<GameDataMgr>.Instance().AddStrategy(100);
        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UseMoveNoTriggerEnemy, 50);
        Press(Down);
        // Seeding Unity's random before the search fixes the roll on the toll.
        Random.InitState(3);   // the ruins roll the toll
        Search();
        Assert.Equal("Toll", GameObject.Find("UIRoot/Windows/ThingsUI/ThingName").GetComponent<UnityEngine.UI.Text>().text);
        EventSystem.Click(GameObject.Find("UIRoot/Windows/ThingsUI/CancelButton"));
        Frames.Run(2);
        Assert.True(Shown(Battle));
        // The toll's enemy is the one whose ID is the NoNum of thing 2; its Entourage lists IDs
        // separated by ';'.
        garravex.Enemy toll = DicDataManager.GetInstance().dic_Enemy[uint.Parse(DicDataManager.GetInstance().dic_Things[2].NoNum)];
        // Sequence equality also checks order, so the battle's enemies must be that escort in the
        // listed order.
        Assert.Equal(toll.Entourage.Split(';').Select(uint.Parse), ISingleton<EnemyDataMgr>.Instance().GetEnemyList().Select(e => e.GetID()));
    }

    [Fact]
    public void TheTimeGateTakesItsItemAndPutsThePlayerInTheMiddleOfTheNextMap()
    {
        ToMap();
        Press(Up);
        Press(Left);
        // Up then left reaches the time gate at row 2, column 2, which opens the jump window.
        Assert.Equal(WindowID.WordMapJump, UIManager.Instance.CurShowWnd.wndID);
        EventSystem.Click(GameObject.Find("UIRoot/Windows/WordMapJump/JumpButton"));
        Frames.Run(2);
        // Without item 1904 the jump does nothing and the map stays 113.
        Assert.Equal(113, Player.MapState * 100 + Player.MapCounty * 10 + Player.MapLevel);

        ISingleton<ItemDataMgr>.Instance().GMGetItem(1904u, 1, false);
        EventSystem.Click(GameObject.Find("UIRoot/Windows/WordMapJump/JumpButton"));
        Frames.Until(() => GameObject.Find(Map + "/CheckMapUI") == null && Player.MapLevel == 2, 50);
        Frames.Run(10);
        // The jump uses up the one item 1904 it was given.
        Assert.Equal(0, ISingleton<ItemDataMgr>.Instance().GetItemNumByType(1904u));
        // Map 1_1_2 has five rows and six columns.
        Assert.Equal(2, ListUI.player_x);
        // The middle of five rows and six columns: row 5 / 2 = 2, column 6 / 2 = 3.
        Assert.Equal(3, ListUI.player_y);
    }

    /// <summary>
    /// For example state 1, county 1, level 1 gives 111, the county map.
    /// </summary>
    static int MapId { get { return Player.MapState * 100 + Player.MapCounty * 10 + Player.MapLevel; } }

    static void Loaded(int map)
    {
        // Waits for the overlay to close and the named map to be current, then ten more frames for
        // the grid to settle.
        Frames.Until(() => GameObject.Find(Map + "/CheckMapUI") == null && MapId == map, 50);
        Frames.Run(10);
    }

    [Fact]
    public void TheGateLeadsToTheCountyMapAndItsVillageLeadsBack()
    {
        ToMap();
        Press(Up);
        // Up then right steps onto the gate at row 2, column 4.
        Press(Right);
        Loaded(111);
        // The county map (1_1_1) puts the player on the village the walk came from.
        Assert.Equal(184u, ListUI.GetMapID(ListUI.GetCurPos()));
        Press(Down);
        // Leaving the village shows it is a normal walkable cell: the player stands on 0.
        Assert.Equal(0u, ListUI.GetMapID(ListUI.GetCurPos()));
        Press(Up);
        Loaded(113);
        Assert.Equal(2, ListUI.player_x);
        Assert.Equal(4, ListUI.player_y);
        // Back on map 113 the player stands at row 2, column 4 on cell 46, the gate it left from.
        Assert.Equal(46u, ListUI.GetMapID(ListUI.GetCurPos()));
    }

    // The foes are wounded first: a fair fight may go either way.
    static void WinTheFight()
    {
        // Each foe is set to 1 HP by changing it by -(Hp - 1); a foe at 30 HP is changed by -29.
        foreach (BaseAction enemy in ISingleton<BattleManager>.Instance().enemyActionList.GetActionList()) enemy.OnChangeHp(-(enemy.Hp - 1));
        EventSystem.Click(GameObject.Find(Battle + "/AutoButton"));
        // The auto battle runs until the manager reports it over, then the victory panel is
        // closed.
        Frames.Until(() => ISingleton<BattleManager>.Instance().IsOver);
        EventSystem.Click(GameObject.Find(Battle + "/Victory/CloseButton"));
        Frames.Run(2);
    }

    /// <summary>
    /// From the hall: right, right, down walks into the tigers; the army is not helped, and the
    /// fail panel is closed afterwards.
    /// </summary>
    static void LoseToTheTigers()
    {
        Press(Right);
        Press(Right);
        Press(Down);
        Assert.True(Shown(Battle));
        EventSystem.Click(GameObject.Find(Battle + "/AutoButton"));
        Frames.Until(() => ISingleton<BattleManager>.Instance().IsOver);
        EventSystem.Click(GameObject.Find(Battle + "/FailPanel/CloseButton"));
        Frames.Run(2);
    }

    [Fact]
    public void AfterSettlingInACityAWipedOutArmyIsSentBackThere()
    {
        ToMap();
        ISingleton<FuBenMgr>.Instance().UnLockFuben(112);
        OpenTransfer();
        EventSystem.Click(GameObject.Find("UIRoot/Windows/TransferUI/TransferButton"));
        Loaded(112);
        // The hall above the city gate: settling sets the respawn point below the hall. The tigers wait
        // two cells right of the hall and one down.
        Press(Up);
        Assert.Equal(WindowID.OfficialUI, UIManager.Instance.CurShowWnd.wndID);
        // Settling is done through RuzhuButton; the respawn point follows at row 3, column 1.
        EventSystem.Click(GameObject.Find("UIRoot/Windows/OfficialUI/RuzhuButton"));
        UIManager.Instance.CloseWindow(WindowID.OfficialUI);
        Assert.True(Player.IsHaveBorn());
        Assert.Equal(3, Player.BornX);
        Assert.Equal(1, Player.BornY);

        LoseToTheTigers();
        // The loss leaves no army able to fight, which sends the player back to the settled city.
        Assert.Equal(0, ArmyDataMgr.Instance().GetCanBattleArmyNum());
        Loaded(112);
        // The return puts the player on the respawn point, row 3, column 1.
        Assert.Equal(3, ListUI.player_x);
        Assert.Equal(1, ListUI.player_y);
    }

    [Fact]
    public void ConqueringTheTownOwnsItBringsOutTheFieldBossesAndOpensItsGate()
    {
        ToMap();
        Press(Up);
        Press(Right);
        Loaded(111);
        // The town's four tiles are two rows below the village and one column right.
        Press(Down);
        Press(Right);
        Press(Down);
        Assert.True(Shown(Battle));
        WinTheFight();
        Assert.True(ISingleton<FuBenMgr>.Instance().IsUnLockFuBen(112));
        // Winning the town owns 112 and also marks 111 unlocked.
        Assert.True(ISingleton<FuBenMgr>.Instance().IsUnLockFuBen(111));
        int leaders = 0, bosses = 0;
        // The county map has seven rows of six cells.
        for (int i = 0; i < 7 * 6; i++)
        {
            if (ListUI.GetMapID(i) == 900) leaders++;
            if (ListUI.GetMapID(i) == 159) bosses++;
        }
        Assert.Equal(1, leaders);
        Assert.Equal(6, bosses);

        // Down enters the town and loads 112, landing on its gate, cell 46.
        Press(Down);
        Loaded(112);
        Assert.Equal(46u, ListUI.GetMapID(ListUI.GetCurPos()));

        // The town's gate leads back to the county map, one row below the town.
        Press(Right);
        Press(Left);
        Loaded(111);
        // Back on the county map the player is placed at row 6, column 3.
        Assert.Equal(6, ListUI.player_x);
        Assert.Equal(3, ListUI.player_y);
    }

    [Fact]
    public void AMineIsTakenByItsFightAndThenOpensWithItsMine()
    {
        ToMap();
        // Above the herbs the station, right of it the gold mine (row 0, column 4).
        Press(Up);
        Press(Up);
        Press(Up);
        Press(Right);
        Assert.True(Shown(Battle));
        // The mine's guard fight is started from the cell next to it, so the column stays 3.
        Assert.Equal(3, ListUI.player_y);
        WinTheFight();
        // Winning the fight adds one mine of type 124.
        Assert.Equal(1, MinesMgr.Instance().MinesList.Count(m => m.TypeID == 124));

        Press(Right);
        Assert.Equal(4, ListUI.player_y);
        Assert.Equal("Gold mine", GameObject.Find("UIRoot/Windows/MinesUI/Title").GetComponent<UnityEngine.UI.Text>().text);
        EventSystem.Click(GameObject.Find("UIRoot/Windows/MinesUI/GetButton"));
        // Collecting empties the mine's stored production to 0.
        Assert.Equal(0u, MinesMgr.Instance().GetTotalProdution(124));
    }

    [Fact]
    public void AFieldBossIsFoughtWithItsMenAndSendsALosingLastArmyBack()
    {
        ToMap();
        Press(Up);
        Press(Right);
        Loaded(111);
        Press(Down);
        Press(Right);
        Press(Down);
        EventSystem.Click(GameObject.Find(Battle + "/AutoButton"));
        Frames.Until(() => ISingleton<BattleManager>.Instance().IsOver);
        // The bosses are spread at random; seeded, one lands up and right of the player.
        Random.InitState(7);
        EventSystem.Click(GameObject.Find(Battle + "/Victory/CloseButton"));
        Frames.Run(2);
        // With seed 7 a boss lands on cell 2 * 6 + 4 = 16.
        Assert.Equal(159u, ListUI.GetMapID(2 * 6 + 4));

        Press(Right);
        Press(Up);
        Assert.True(Shown(Battle));
        // A field boss of the county's foes in the middle, four more around it.
        Assert.InRange(ISingleton<EnemyDataMgr>.Instance().GetEnemyByPostion(2).GetID(), 51001u, 51012u);
        Assert.NotNull(ISingleton<EnemyDataMgr>.Instance().GetEnemyByPostion(4));
        EventSystem.Click(GameObject.Find(Battle + "/AutoButton"));
        Frames.Until(() => ISingleton<BattleManager>.Instance().IsOver);
        EventSystem.Click(GameObject.Find(Battle + "/FailPanel/CloseButton"));
        // The one army is wiped out: back to the first map (no city settled), and no kill is counted.
        Loaded(113);
        // A lost boss fight adds nothing to county 111's kill count.
        Assert.Equal(0, ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(111).KillFeildBoss);
    }

    [Fact]
    public void TasksTakenInTheCityPutTheirHerbsAndLostManOnTheMap()
    {
        ToMap();
        ISingleton<FuBenMgr>.Instance().UnLockFuben(112);
        OpenTransfer();
        EventSystem.Click(GameObject.Find("UIRoot/Windows/TransferUI/TransferButton"));
        Loaded(112);
        // Slots 0 and 1 of city 112's task list are set to tasks 301 and 205 before the reward
        // window shows them.
        TaskMgr.Instance().GetFbTaskData(112).taskList[0] = 301;
        TaskMgr.Instance().GetFbTaskData(112).taskList[1] = 205;
        UIManager.Instance.ShowWindow(WindowID.TaskRewardUI, true);
        Frames.Run(2);
        // Seeded: a herb right of the player (row 3, column 1), the lost man up and right of that herb.
        Random.InitState(7);
        EventSystem.Click(GameObject.Find("UIRoot/Windows/TaskRewardUI/TaskList0/CommonButton"));
        EventSystem.Click(GameObject.Find("UIRoot/Windows/TaskRewardUI/TaskList1/CommonButton"));
        UIManager.Instance.CloseWindow(WindowID.TaskRewardUI);
        Frames.Run(2);
        // Two herb cells, 168, in the 5 * 6 = 30 cells, and the lost man, 167, on cell 2 * 6 + 3 =
        // 15.
        Assert.Equal(2, Enumerable.Range(0, 5 * 6).Count(i => ListUI.GetMapID(i) == 168));
        Assert.Equal(167u, ListUI.GetMapID(2 * 6 + 3));
        TaskData herbs = TaskMgr.Instance().GetTaskList.Single(t => t.id == 301);
        TaskData lost = TaskMgr.Instance().GetTaskList.Single(t => t.id == 205);

        Press(Right);
        Assert.Equal(2, ListUI.player_y);
        // The herb is picked up and its cell cleared, raising task 301's count to 1.
        Assert.Equal(0u, ListUI.GetMapID(ListUI.GetCurPos()));
        Assert.Equal(1, herbs.finishNum);
        Press(Up);
        Press(Right);
        // The lost man blocks the step, so the column stays 2 while task 205 is counted.
        Assert.Equal(2, ListUI.player_y);
        Assert.Equal(1, lost.finishNum);
    }
}
