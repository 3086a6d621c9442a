/*
 * Drives the army, hero, codex, rank, honour and star-up windows by tapping UI objects through
 * their hierarchy paths, then checks the data managers, the shown labels and the saved data. Every
 * test starts with Frames.MainCity. Open taps the main city button whose mWid matches a window.
 * Click and Text locate objects by path, and frames are run after each tap so the UI can react
 * before the next lookup. Expected values are read from DicDataManager tables or manager getters
 * where possible, so the tests follow the table contents. Soul, items and random seeds are set
 * just before the step that uses them.
 */
using DataDefine;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ArmyTests
{
    // Taps the main city's button of the window, as a player opens it.
    static void Open(WindowID id)
    {
        // First throws if no button in MainCityUI carries this window id, so a missing main city
        // entry fails here rather than later.
        MainUIBtn button = GameObject.Find("UIRoot/Windows/MainCityUI").GetComponentsInChildren<MainUIBtn>().First(b => b.mWid == id);
        EventSystem.Click(button.gameObject);
        // Two frames pass before returning, so the opened window exists before the caller looks up
        // its children.
        Frames.Run(2);
    }

    static string Text(string path)
    {
        // Takes a full path, unlike Click. A missing object makes this throw rather than return a
        // value, so a wrong path fails at this line.
        return GameObject.Find(path).GetComponent<Text>().text;
    }

    static void Click(string path)
    {
        // The path is relative to "UIRoot/Windows/", so callers pass only the window-level part.
        GameObject go = GameObject.Find("UIRoot/Windows/" + path);
        // Checks activeInHierarchy as well as existence, so tapping a hidden button fails with the
        // path in the message instead of silently doing nothing.
        Assert.True(go != null && go.activeInHierarchy, path + " is not shown");
        EventSystem.Click(go);
        Frames.Run(2);
    }

    [Fact]
    public void TheArmyWindowShowsTheTroopsAndTheTotalStrength()
    {
        Frames.MainCity();
        Open(WindowID.ArmyUI);
        // The label is the fixed prefix followed by GetArmyTotalFight, so the test follows
        // whatever total the manager computes.
        Assert.Equal("全军战力 " + ArmyDataMgr.Instance().GetArmyTotalFight(), Text("UIRoot/Windows/ArmyUI/TotalFight"));
        Assert.Equal("Slash", Text("UIRoot/Windows/ArmyUI/ArmyList0/AttrPanel/Skill1"));
        Click("ArmyUI/ArmyList0");
        Assert.Equal(ArmyDataMgr.Instance().GetArmyList()[0].GetArmyFight().ToString(), Text("UIRoot/Windows/ArmyUI/DetailUI/MainAttrPanel/Fight"));
        Click("ArmyUI/DetailUI/CurArmyAddButton");
        // Position bonus 1 belongs to the front slot. The label is the attribute name, "+",
        // AttrDev and "%"; for example, an attribute named Atk with AttrDev 5 reads "Atk+5%".
        garravex.Postion front = DicDataManager.GetInstance().dic_Postion[1];
        Assert.Equal(Util.GetAttrNameByID(front.AttrID) + "+" + front.AttrDev + "%", Text("UIRoot/Windows/ArmyUI/DetailUI/CurArmyAddObj/PostionBonus"));
        Click("ArmyUI/DetailUI/CurArmyAddObj");
        // The panel is checked through ArmyDetailUI's field with activeSelf, because a hidden
        // object cannot be reached by path.
        Assert.False(GameObject.Find("UIRoot/Windows/ArmyUI/DetailUI").GetComponent<ArmyDetailUI>().CurArmyAddObj.activeSelf);

        // Swapping the front troop with its neighbour moves its hero there.
        Click("ArmyUI/DetailUI/ForwardBtn");
        // Part 4 is the hero slot. After the swap the front troop's slot is empty and the second
        // troop holds hero 42101.
        Assert.Null(ArmyDataMgr.Instance().GetArmyList()[0].GetItemInfoByPart(4));
        Assert.Equal(42101u, ArmyDataMgr.Instance().GetArmyList()[1].GetItemInfoByPart(4).Id);
        // The skill label moves with the hero to ArmyList1.
        Assert.Equal("Slash", Text("UIRoot/Windows/ArmyUI/ArmyList1/AttrPanel/Skill1"));
    }

    [Fact]
    public void AHeroPutInATroopSlotRaisesItsStats()
    {
        Frames.MainCity();
        ItemDataMgr.Instance().GMGetItem(42102, 1, false);
        Open(WindowID.ArmyUI);
        // Attack is read from the label before the hero is placed, so the comparison uses the
        // shown value.
        int atk = int.Parse(Text("UIRoot/Windows/ArmyUI/ArmyList0/AttrPanel/Atk"));
        Click("ArmyUI/ArmyList0");
        // Slot 1 opens SelectRoleUI, and the OpButton of its TipsList1 puts the listed hero in.
        Click("ArmyUI/DetailUI/PostionItemList1");
        Click("SelectRoleUI/TipsList1/OpButton");
        // GetItemByPostion takes troop 0 and slot 1 here.
        Assert.Equal(42102u, ItemDataMgr.Instance().GetItemByPostion(PackageType.PackageType_Equip, 0, 1).Id);
        int withHero = int.Parse(Text("UIRoot/Windows/ArmyUI/ArmyList0/AttrPanel/Atk"));
        // Only a strict rise is checked, not its size.
        Assert.True(withHero > atk);

        // The weapon slot takes the sword from the bag.
        Click("ArmyUI/ArmyList0");
        // Slot 0 is the weapon slot. No sword is granted here, so item 34204 must already be in
        // the starting bag.
        Click("ArmyUI/DetailUI/PostionItemList0");
        Click("SelectEquipUI/TipsList1/OpButton");
        Assert.Equal(34204u, ItemDataMgr.Instance().GetItemByPostion(PackageType.PackageType_Equip, 0, 0).Id);
        // Compared with the value after the hero was placed, so each step must add attack of its
        // own.
        Assert.True(int.Parse(Text("UIRoot/Windows/ArmyUI/ArmyList0/AttrPanel/Atk")) > withHero);
    }

    [Fact]
    public void ATroopLedByADrawnHeroFightsAManualTurnWithItsOwnSkill()
    {
        Frames.MainCity();
        // The tavern's ten-draw hero leads the front troop in the first hero's place.
        const uint Marksman = 42112;
        ItemDataMgr.Instance().GMGetItem(Marksman, 1, false);
        Open(WindowID.ArmyUI);
        Click("ArmyUI/ArmyList0");
        // Slot 4 already holds a hero, so its tips offer ChangeRoleBtn to replace it rather than
        // an empty pick.
        Click("ArmyUI/DetailUI/PostionItemList4");
        Click("ArmyUI/DetailUI/ItemRoleDevTips/ChangeRoleBtn");
        Click("SelectRoleUI/TipsList1/OpButton");
        // The ItemInfo is kept so the later wait can poll skill_exp on this hero.
        ItemInfo hero = ArmyDataMgr.Instance().GetArmyList()[0].GetItemInfoByPart(4);
        Assert.Equal(Marksman, hero.Id);

        // Against the rabbits its turn offers its skill; used, the skill trains that hero.
        BattleManager battle = ISingleton<BattleManager>.Instance();
        // Line-up 901 is loaded before the battle window is entered.
        ISingleton<EnemyDataMgr>.Instance().SetEnemyListByID(901);
        battle.EnterBattleUI(BattleType.Common);
        // The wait ends when ArmyInfo appears, which is when the troop's turn is offered.
        Frames.Until(() => GameObject.Find("UIRoot/Windows/BattleUI/ArmyInfo") != null);
        // The expected name goes from the hero table's Skill field to the skill table. Contains
        // allows text around the name.
        Assert.Contains(DicDataManager.GetInstance().dic_Skill[DicDataManager.GetInstance().dic_Hero[Marksman].Skill].Name, Text("UIRoot/Windows/BattleUI/ArmyInfo/SkillPanel1/Name"));
        Click("BattleUI/ArmyInfo/SkillPanel1/SkillImage");
        // The skill is chosen first, then the first enemy's target marker is tapped.
        EventSystem.Click(battle.enemyActionList.GetActionList()[0].SlectAttackTarget.gameObject);
        // The test waits until any exp appears, then demands exactly 1, so one use must give one
        // point.
        Frames.Until(() => hero.skill_exp > 0);
        Assert.Equal(1u, hero.skill_exp);
    }

    [Fact]
    public void ATroopsWeaponIsUnequippedFromItsSlotCard()
    {
        Frames.MainCity();
        Open(WindowID.ArmyUI);
        Click("ArmyUI/ArmyList0");
        Click("ArmyUI/DetailUI/PostionItemList0");
        Click("SelectEquipUI/TipsList1/OpButton");
        // The sword is captured after it is equipped, so its package can be checked once it is
        // taken off.
        ItemInfo sword = ItemDataMgr.Instance().GetItemByPostion(PackageType.PackageType_Equip, 0, 0);

        Click("ArmyUI/ArmyList0");
        Click("ArmyUI/DetailUI/PostionItemList0");
        // Because slot 0 is filled, the tips button shows the unequip label.
        Assert.Equal("卸下", Text("UIRoot/Windows/ArmyUI/DetailUI/ItemEquipDevTips/SpliteButton/Text"));
        Click("ArmyUI/DetailUI/ItemEquipDevTips/SpliteButton");
        // Unequipping returns the item to the common package, and slot 0 of troop 0 reads id 0.
        Assert.Equal(PackageType.PackageType_Common, sword.package_type);
        Assert.Equal(0u, ArmyDataMgr.Instance().GetArmyList()[0].GetArmyEqumentIdByPart(0));
    }

    [Fact]
    public void LevellingAHeroUpPaysSoul()
    {
        Frames.MainCity();
        // Soul is fixed at 100 so the cost can be checked exactly.
        GameDataMgr.Instance().Soul = 100;
        Open(WindowID.ArmyUI);
        Click("ArmyUI/ArmyList0");
        Click("ArmyUI/DetailUI/PostionItemList4");
        Click("ArmyUI/DetailUI/ItemRoleDevTips/UpgradeButton");
        Click("ArmyUI/DetailUI/ItemRoleDevTips/SetRoleAttrTip/DoButton");
        ItemInfo hero = ArmyDataMgr.Instance().GetArmyList()[0].GetItemInfoByPart(4);
        Assert.Equal(2, (int)hero.level);
        // The cost is keyed by the level reached; if dic_Upgrade[2].NeedNum were 20, Soul goes
        // from 100 to 80.
        Assert.Equal(100 - DicDataManager.GetInstance().dic_Upgrade[2].NeedNum, GameDataMgr.Instance().Soul);
    }

    [Fact]
    public void AscendingAHeroUsesItsPiecesAndSkyStonesForTheRest()
    {
        Frames.MainCity();
        // Six of 62101 and five of 1902 are granted. After ascending, 62101 is gone and 1902 drops
        // from 5 to 1, so four are used.
        ItemDataMgr.Instance().GMGetItem(62101, 6, false);
        ItemDataMgr.Instance().GMGetItem(1902, 5, false);
        Open(WindowID.ArmyUI);
        Click("ArmyUI/ArmyList0");
        Click("ArmyUI/DetailUI/PostionItemList4");
        Click("ArmyUI/DetailUI/ItemRoleDevTips/AndancedButton");
        Click("ArmyUI/DetailUI/ItemRoleDevTips/SetRoleAttrTip/DoButton");
        // Ascending asks for confirmation in a message box under UIRoot/Top, outside the Windows
        // prefix Click uses, so it is tapped directly.
        EventSystem.Click(GameObject.Find("UIRoot/Top/Msgbox/OkButton"));
        Frames.Run(2);
        // Quality rises from 1, the value the refused-ascend test shows, to 2.
        Assert.Equal(2, ItemDataMgr.Instance().GetItemListByID(42101)[0].m_qaulity);
        // No stack left makes GetOverLayItemListByID return null.
        Assert.Null(ItemDataMgr.Instance().GetOverLayItemListByID(62101));
        Assert.Equal(1, ItemDataMgr.Instance().GetOverLayItemListByID(1902).num);
    }

    [Fact]
    public void AStarUpTryUsesItsCostAndSavesTheSlotsStar()
    {
        Frames.MainCity();
        ItemDataMgr.Instance().GMGetItem(2101, 3, false);
        Open(WindowID.RiseStarUI);
        // ItemList1/PosItem2 is troop 1's slot 2, which GetArmyPosStar(1, 2) reads below.
        Click("RiseStarUI/ItemList1/PosItem2");
        Assert.Equal("法宝栏", Text("UIRoot/Windows/RiseStarUI/StartTips/TypeName"));
        // The seed is set, one value is drawn to predict the roll, and then the same seed is set
        // again, so the rise sees the same value. This holds only if the rise's first draw is this
        // same Range(0f, 1f) call.
        UnityEngine.Random.InitState(1);
        float roll = UnityEngine.Random.Range(0f, 1f);
        UnityEngine.Random.InitState(1);
        Click("RiseStarUI/StartTips/RiseButton");
        // The try succeeds when the roll is below dic_UpStar[1].Success; with Success 0.8 and a
        // roll of 0.3, star is 1.
        int star = roll < DicDataManager.GetInstance().dic_UpStar[1].Success ? 1 : 0;
        Assert.Equal(star, ArmyDataMgr.Instance().GetArmyPosStar(1, 2));
        Assert.Equal(star.ToString(), Text("UIRoot/Windows/RiseStarUI/ItemList1/PosItem2/StarNum"));
        // The material goes from 3 to 2 whether or not the try succeeds.
        Assert.Equal(2, ItemDataMgr.Instance().GetItemNumByType(2101u));
        // The saved flat ArmyPosStar array keeps this slot at index 6.
        Assert.Equal(star, ISingleton<GameDataConfig>.Instance().ReadArmyData().ArmyPosStar[6]);
    }

    [Fact]
    public void TheCodexShowsAnObtainedHero()
    {
        Frames.MainCity();
        ItemDataMgr.Instance().GMGetItem(42102, 1, false);
        // Getting the hero adds it to the codex list at once, before the window is opened.
        Assert.Contains(42102u, IllstratedDataMgr.Instance().GetList());
        Open(WindowID.IllustratedUI);
        // Tag 2 is tapped before tag 0, so the first tab's panel is read after a tab switch.
        Click("IllustratedUI/ItemtypeTags2");
        Click("IllustratedUI/ItemtypeTags0");
        GameObject showType = GameObject.Find("UIRoot/Windows/IllustratedUI/Scroll/ItemPanel").transform.GetChild(0).gameObject;
        Assert.Equal("Archer", showType.GetComponent<IllustratedShowTypeToggle>().TitleText.text);
        EventSystem.Click(showType);
        Frames.Run(2);
        Transform entries = GameObject.Find("UIRoot/Windows/IllustratedUI/ItemTip/ScollView/ITypeScroll").transform;
        // Entries are named by item id.
        Assert.NotNull(entries.Find("42102"));
    }

    [Fact]
    public void AnUnlockedRankPutInUseAddsItsBonusAndTheCityIsSettled()
    {
        Frames.MainCity();
        // Rank 1 must already be unlocked in the starting state for Captain to be usable.
        Assert.Contains(1u, JunXianMgr.Instance().UnlockList);
        // HP is read before the rank is used, for the comparison below.
        int hp = (int)ArmyDataMgr.Instance().GetArmyList()[0].GetHP();
        Open(WindowID.OfficialUI);
        Click("OfficialUI/DetailButton");
        Click("OfficialUI/Detail/LevelList9/ItemList0");
        ItemJunXianTips tips = Object.FindObjectOfType<ItemJunXianTips>();
        Assert.Equal("Captain", tips.Name.text);
        EventSystem.Click(tips.UseJunXian.gameObject);
        Frames.Run(2);
        // Rank id 1 is the Captain entry in LevelList9/ItemList0.
        Assert.Equal(1u, JunXianMgr.Instance().UseJunXian);
        Assert.Equal("Captain", Text("UIRoot/Windows/OfficialUI/JunXian"));
        Assert.True(ArmyDataMgr.Instance().GetArmyList()[0].GetHP() > hp);
        Assert.Equal(1u, ISingleton<GameDataConfig>.Instance().ReadJunXianData().UseJunXian);

        // Settling in the town the player stands in makes it the home city.
        ISingleton<PlayerMapMgr>.Instance().MapLevel = 2;
        Click("OfficialUI/RuzhuButton");
        Assert.Equal(2, ISingleton<PlayerMapMgr>.Instance().BornLevel);
        Assert.Equal("Town", Text("UIRoot/Windows/OfficialUI/ChengChiName"));
    }

    [Fact]
    public void AnHonourRewardIsClaimedOnceTheHonourReachesIt()
    {
        Frames.MainCity();
        // HonorValue is set to 150, which makes the first reward row claimable and the second not.
        ISingleton<ExpeditionMgr>.Instance().HonorValue = 150;
        int coin = GameDataMgr.Instance().Coin;
        Open(WindowID.HonorUI);
        Transform rows = GameObject.Find("UIRoot/Windows/HonorUI/mScroll").transform;
        // The rows start at child 1, so children 1 and 2 are the first two rewards.
        Button first = rows.GetChild(1).GetComponent<HonorItem>().GetButton, second = rows.GetChild(2).GetComponent<HonorItem>().GetButton;
        Assert.False(second.interactable);
        EventSystem.Click(first.gameObject);
        Frames.Run(2);
        Assert.True(ISingleton<ExpeditionMgr>.Instance().GotAwardList[0]);
        Assert.Equal(coin + 1000, GameDataMgr.Instance().Coin);
        // The count is an absolute 2, so it depends on the starting bag.
        Assert.Equal(2, ItemDataMgr.Instance().GetItemNumByType(1101u));
        Assert.False(first.interactable);
    }

    [Fact]
    public void AGuardianSpiritGivenToAHeroJoinsIt()
    {
        Frames.MainCity();
        ItemDataMgr.Instance().GMGetItem(51003, 1, false);
        Open(WindowID.ArmyUI);
        Click("ArmyUI/ArmyList0");
        Click("ArmyUI/DetailUI/PostionItemList4");
        Click("ArmyUI/DetailUI/ItemRoleDevTips/ShouHuLingButton");
        Click("ArmyUI/DetailUI/ItemRoleDevTips/SetGuardianSpiritTip/SpiritItem");
        Click("SelectSpiritUI/TipsList1/OpButton");
        // The spirit is found through its host hero's id, and it moves to the role package.
        ItemInfo spirit = ItemDataMgr.Instance().GetSpirItemInfoByHostID(42101);
        Assert.Equal(51003u, spirit.Id);
        Assert.Equal(PackageType.PackageType_Role, spirit.package_type);
        // The unload button appears only once a spirit is attached.
        Assert.True(GameObject.Find("UIRoot/Windows/ArmyUI/DetailUI/ItemRoleDevTips/SetGuardianSpiritTip/UnloadBtn").activeInHierarchy);
    }

    [Fact]
    public void AHeroIsActivatedFromItsPiecesInTheCodex()
    {
        Frames.MainCity();
        // After activation, 62102 falls from 15 to 0 and 1902 from 6 to 1, so five of 1902 are
        // used.
        ItemDataMgr.Instance().GMGetItem(62102, 15, false);
        ItemDataMgr.Instance().GMGetItem(1902, 6, false);
        Open(WindowID.IllustratedUI);
        // The first show type is opened without picking a tab, so it relies on the default tab
        // listing 42102.
        EventSystem.Click(GameObject.Find("UIRoot/Windows/IllustratedUI/Scroll/ItemPanel").transform.GetChild(0).gameObject);
        Frames.Run(2);
        EventSystem.Click(GameObject.Find("UIRoot/Windows/IllustratedUI/ItemTip/ScollView/ITypeScroll/42102"));
        Frames.Run(2);
        EventSystem.Click(Object.FindObjectOfType<ItemRolePieceTips>().AndancedButton.gameObject);
        Frames.Run(2);
        EventSystem.Click(GameObject.Find("UIRoot/Top/Msgbox/OkButton"));
        Frames.Run(2);
        Assert.NotEmpty(ItemDataMgr.Instance().GetItemListByID(42102));
        Assert.Equal(0, ItemDataMgr.Instance().GetItemNumByType(62102u));
        Assert.Equal(1, ItemDataMgr.Instance().GetItemNumByType(1902u));
    }

    [Fact]
    public void TheHeroListSortsAndReturningSoulResetsAHeroToLevelOne()
    {
        Frames.MainCity();
        ItemDataMgr.Instance().GMGetItem(42102, 1, false);
        GameDataMgr.Instance().Soul = 100;
        Open(WindowID.RoleUI);
        Click("RoleUI/SortByLevelButton");
        // Util.SetTextColor marks the active sort in GREEN and the other in WHITE.
        Assert.Equal(Util.SetTextColor("等级\n排序", Quality.GREEN), Text("UIRoot/Windows/RoleUI/SortBtnText0"));
        Assert.Equal(Util.SetTextColor("统帅\n排序", Quality.WHITE), Text("UIRoot/Windows/RoleUI/SortBtnText1"));
        // Two level-ups take the new hero from level 1 to 3.
        for (int i = 0; i < 2; i++)
        {
            Click("RoleUI/TipsList0/UpgradeButton");
            Click("RoleUI/TipsList0/SetRoleAttrTip/DoButton");
        }
        ItemInfo hero = ItemDataMgr.Instance().GetItemListByID(42102)[0];
        Assert.Equal(3, (int)hero.level);
        int soul = GameDataMgr.Instance().Soul;
        Click("RoleUI/TipsList0/ReturnSoulButton");
        Click("RoleUI/TipsList0/SetRoleAttrTip/DoButton");
        Assert.Equal(1, (int)hero.level);
        // The refund is the sum of NeedNum for every dic_Upgrade key up to 3; for example, entries
        // 2 and 3 needing 10 and 15 give 25 back.
        int refund = DicDataManager.GetInstance().dic_Upgrade.Where(kv => kv.Key <= 3).Sum(kv => kv.Value.NeedNum);
        Assert.Equal(soul + refund, GameDataMgr.Instance().Soul);
    }

    [Fact]
    public void AfterASortTheHeroCardAndItsLevelUpFollowTheFirstListedHero()
    {
        Frames.MainCity();
        ItemDataMgr.Instance().GMGetItem(42102, 1, false);
        ItemDataMgr.Instance().GMGetItem(42105, 1, false);
        GameDataMgr.Instance().Soul = 100;
        Open(WindowID.RoleUI);
        Click("RoleUI/SortByIntelligenceButton");
        // The first BagItemUI in the sorted panel gives the hero now listed first.
        ItemInfo first = GameObject.Find("UIRoot/Windows/RoleUI/mBagBase/ItemPanel").GetComponentsInChildren<BagItemUI>()[0].GetInfo();
        Assert.Equal(42105u, first.Id);
        // Assert.Same requires the tips to hold that very ItemInfo, so the level-up below acts on
        // the listed hero.
        Assert.Same(first, GameObject.Find("UIRoot/Windows/RoleUI/TipsList0").GetComponent<ItemRoleDevTips>().itemInfo);
        Click("RoleUI/TipsList0/UpgradeButton");
        Click("RoleUI/TipsList0/SetRoleAttrTip/DoButton");
        Assert.Equal(2, (int)first.level);
    }

    [Fact]
    public void AStrategistBringsItsFormationOnlyOnceAllFiveTroopsCanFight()
    {
        Frames.MainCity();
        ItemDataMgr.Instance().GMGetItem(42102, 1, false);
        Open(WindowID.ArmyUI);
        Click("ArmyUI/leader");
        Click("SelectRoleUI/TipsList1/OpButton");
        Assert.Equal(42102u, ArmyDataMgr.Instance().GetLeaderInfo().Id);
        // The formation name comes from the hero's Zhenxing field through dic_Formation.
        Assert.Equal(DicDataManager.GetInstance().dic_Formation[DicDataManager.GetInstance().dic_Hero[42102].Zhenxing].Name, Text("UIRoot/Windows/ArmyUI/leader/ZhenFaName"));
        // The status label and a GetZhenXingID of 0 show the formation is not applied in this
        // state.
        Assert.Equal("没生效", Text("UIRoot/Windows/ArmyUI/leader/zhenFaAction"));
        Assert.Equal(0u, ArmyDataMgr.Instance().GetZhenXingID());
    }

    [Fact]
    public void ABondOfOwnedHeroesAddsItsBonusAndShowsInTheCodex()
    {
        Frames.MainCity();
        ItemInfo hero = ItemDataMgr.Instance().GetItemListByID(42101)[0];
        // The troop attribute 2101 is read before the second hero arrives.
        int troops = hero.GetDevAttrValueByID(2101u);
        ItemDataMgr.Instance().GMGetItem(42102, 1, false);
        garravex.Jiban bond = DicDataManager.GetInstance().dic_Jiban[1];
        // The bond adds the first ';' field of BaseValue1; for "50;..." the attribute rises by 50.
        Assert.Equal(troops + int.Parse(bond.BaseValue1.Split(';')[0]), hero.GetDevAttrValueByID(2101u));
        Assert.True(IllstratedDataMgr.Instance().JiBanAddData.Find(d => d.JiBanId == 1).HadAllArmy);

        Open(WindowID.IllustratedUI);
        // Tag 4 lists the bonds.
        Click("IllustratedUI/ItemtypeTags4");
        EventSystem.Click(GameObject.Find("UIRoot/Windows/IllustratedUI/Scroll/ItemPanel").transform.GetChild(0).gameObject);
        Frames.Run(2);
        // Single throws unless exactly one bond item is shown.
        JiBanItem shown = GameObject.Find("UIRoot/Windows/IllustratedUI/ItemTip/ScollView/IJiBanScroll").GetComponentsInChildren<JiBanItem>().Single();
        Assert.Contains(bond.Title, shown.JiBanName.text);
    }

    // Refusals and fallbacks: levelling, ascending, ranks, slots and star-ups.

    [Fact]
    public void WithoutEnoughSoulOrPiecesTheHeroCannotLevelOrAscend()
    {
        Frames.MainCity();
        // Soul is one short of the level 2 cost.
        GameDataMgr.Instance().Soul = DicDataManager.GetInstance().dic_Upgrade[2].NeedNum - 1;
        ItemDataMgr.Instance().GMGetItem(62101, 6, false);
        // Only three of 1902 are granted here, against the five the successful ascend test gives.
        ItemDataMgr.Instance().GMGetItem(1902, 3, false);
        Open(WindowID.ArmyUI);
        Click("ArmyUI/ArmyList0");
        Click("ArmyUI/DetailUI/PostionItemList4");
        Click("ArmyUI/DetailUI/ItemRoleDevTips/UpgradeButton");
        Click("ArmyUI/DetailUI/ItemRoleDevTips/SetRoleAttrTip/DoButton");
        Click("ArmyUI/DetailUI/ItemRoleDevTips/AndancedButton");
        Click("ArmyUI/DetailUI/ItemRoleDevTips/SetRoleAttrTip/DoButton");
        ItemInfo hero = ArmyDataMgr.Instance().GetArmyList()[0].GetItemInfoByPart(4);
        Assert.Equal(1, (int)hero.level);
        Assert.Equal(1, hero.m_qaulity);
        // Refused tries consume nothing: pieces stay at 6 and Soul is unchanged.
        Assert.Equal(6, ItemDataMgr.Instance().GetItemNumByType(62101u));
        Assert.Equal(DicDataManager.GetInstance().dic_Upgrade[2].NeedNum - 1, GameDataMgr.Instance().Soul);
    }

    [Fact]
    public void ARankUnlocksOnlyWithBothItsPopulationAndItsHeroCount()
    {
        Frames.MainCity();
        JunXianMgr ranks = JunXianMgr.Instance();
        garravex.Junxian general = DicDataManager.GetInstance().dic_JunXian[2];
        // Enough population alone does not unlock rank 2.
        ranks.AddBody(general.NeedBody);
        Assert.DoesNotContain(2u, ranks.UnlockList);
        ItemDataMgr.Instance().GMGetItem(42102, 1, false);
        // Getting the extra hero meets the hero count, and the rank unlocks without any further
        // call.
        Assert.Contains(2u, ranks.UnlockList);
        Assert.Contains(2u, ISingleton<GameDataConfig>.Instance().ReadJunXianData().UnlockList);
    }

    [Fact]
    public void AHeroSlotStaysLockedUntilARankHighEnoughIsUnlocked()
    {
        Frames.MainCity();
        // Emptying the unlock list locks every slot that depends on a rank.
        JunXianMgr.Instance().UnlockList.Clear();
        Open(WindowID.ArmyUI);
        Click("ArmyUI/ArmyList0");
        PostionItem front = GameObject.Find("UIRoot/Windows/ArmyUI/DetailUI/PostionItemList1").GetComponent<PostionItem>();
        // Suo is the lock marker; a tap on a locked slot opens no selection window.
        Assert.True(front.Suo.activeSelf);
        Click("ArmyUI/DetailUI/PostionItemList1");
        Assert.Null(GameObject.Find("UIRoot/Windows/SelectRoleUI"));

        // UnLockJunXian is called directly, and the troop detail is reopened so the slot redraws.
        JunXianMgr.Instance().UnLockJunXian();
        Click("ArmyUI/ArmyList0");
        Assert.False(front.Suo.activeSelf);
        Click("ArmyUI/DetailUI/PostionItemList1");
        Assert.NotNull(GameObject.Find("UIRoot/Windows/SelectRoleUI"));
    }

    [Fact]
    public void AFailedStarUpFallsBackToItsTenAndNoMaterialMeansNoTry()
    {
        Frames.MainCity();
        // Star 12 is set on troop 0, slot 0, with no material in the bag.
        ArmyDataMgr.Instance().SetArmyPosStar(0, 0, 12);
        Open(WindowID.RiseStarUI);
        Click("RiseStarUI/StartTips/RiseButton");
        // Without material, the try leaves the star at 12.
        Assert.Equal(12, ArmyDataMgr.Instance().GetArmyPosStar(0, 0));

        ItemDataMgr.Instance().GMGetItem(2101, 13, false);
        // The chance is keyed by the target star, 13, as key 1 was for a rise from 0.
        float chance = DicDataManager.GetInstance().dic_UpStar[13].Success;
        int seed = 0;
        // Seeds are tried from 1 upward until the first draw is at least the chance, which is a
        // failure. With a chance of 0.3, if seed 1 draws 0.1 and seed 2 draws 0.6, seed 2 is used.
        do { UnityEngine.Random.InitState(++seed); } while (UnityEngine.Random.Range(0f, 1f) < chance);
        UnityEngine.Random.InitState(seed);
        Click("RiseStarUI/StartTips/RiseButton");
        // A failed try from 12 drops to 10, and the material count goes from 13 to 0.
        Assert.Equal(10, ArmyDataMgr.Instance().GetArmyPosStar(0, 0));
        Assert.Equal(0, ItemDataMgr.Instance().GetItemNumByType(2101u));
        Assert.Equal("10星", Text("UIRoot/Windows/RiseStarUI/StartTips/CurStart"));
    }
}
