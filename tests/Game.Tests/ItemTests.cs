/*
 * Drives the item features end to end through the user interface. Each test starts a fresh player
 * in the main city with Frames.MainCity, adds items with the bag manager's GMGetItem, then clicks
 * the buttons a player would and checks bag counts, the player's money and which windows are open.
 * Every click goes through EventSystem.Click followed by two engine frames, so the handlers'
 * window changes have run before an assertion reads state. The helpers find objects by scene path
 * under UIRoot and match bag cells by the item id at the end of the object's name, so a renamed or
 * moved object breaks the lookups.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DataDefine;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, but the game state lives in static singletons. Each
/// test therefore begins with Frames.MainCity, which clears those singletons and uses a new run
/// folder. The assembly runs tests one at a time, so two tests never share the scene.
/// </summary>
public class ItemTests
{
    /// <summary>
    /// Item ids from the generated data that several tests share; an id used by only one test is
    /// declared inside that test.
    /// </summary>
    const uint CoinBag = 1105, Iron = 2101, Steel = 2102, Armor = 34205;

    /// <summary>
    /// Read through the property on each use rather than kept in a field, because Frames.Restart
    /// nulls the singleton instances, and a kept reference would still point at the previous test's
    /// bag.
    /// </summary>
    static ItemDataMgr Bag { get { return ISingleton<ItemDataMgr>.Instance(); } }
    static GameDataMgr Player { get { return ISingleton<GameDataMgr>.Instance(); } }

    /// <summary>
    /// GameObject.Find only returns active objects, so this gives null once the bag window is
    /// closed; the tests use that to see that a button closed the bag. A child that may be hidden
    /// is reached through its parent's transform.Find instead.
    /// </summary>
    static GameObject Bagui(string path)
    {
        return GameObject.Find("UIRoot/Windows/BagUI/" + path);
    }

    /// <summary>
    /// Two frames after each click let the changes the click starts take effect before the test
    /// reads them; every helper uses this same count.
    /// </summary>
    static void Click(GameObject go)
    {
        EventSystem.Click(go);
        Frames.Run(2);
    }

    /// <summary>Opens the bag with the main city's bag button, on the given tab, and selects the item.</summary>
    static void OpenBag(int tab, uint id)
    {
        // The main city's buttons carry the window they open in mWid; the first one for the bag is
        // clicked, then the tab toggle, then the item's cell, in the order a player would.
        Click(GameObject.Find("UIRoot/Windows/MainCityUI").GetComponentsInChildren<MainUIBtn>().First(b => b.mWid == WindowID.BagUI).gameObject);
        Click(Bagui("mBagBase/BagToggleList" + tab));
        Click(Cell(id).gameObject);
    }

    static BagItemUI Cell(uint id)
    {
        // First throws when no cell matches, so an item that is missing from the tab's current
        // page fails the test here. The underscore in the suffix matters: a cell named ..._12101
        // does not end with _2101.
        return Bagui("mBagBase/ItemPanel").GetComponentsInChildren<BagItemUI>().First(c => c.name.EndsWith("_" + id));
    }

    static T Tip<T>() where T : Component
    {
        // Last takes the final tip of that type in hierarchy order, which is the one just opened
        // when new tips are added as the root's last child.
        return UIManager.Instance.TipRoot.GetComponentsInChildren<T>().Last();
    }

    static int Count(uint id)
    {
        // GetOverLayItemListByID gives the stacked entry for an id or null when the player has
        // none, so a used-up item counts as 0 instead of throwing.
        ItemInfo info = Bag.GetOverLayItemListByID(id);
        return info == null ? 0 : info.num;
    }

    [Fact]
    public void TheBagListsEachTabAndShowsTheTipOfTheSelectedItem()
    {
        Frames.MainCity();
        // The false argument is passed wherever no pop-up is checked; the hero and spirit tests
        // call GMGetItem with just the id and then look for the received tip.
        Bag.GMGetItem(CoinBag, 3, false);
        Bag.GMGetItem(Iron, 5, false);
        Bag.GMGetItem(Armor, 1, false);

        OpenBag(0, CoinBag);
        Assert.True(Bagui("TipsList0").activeSelf);
        Assert.Contains("Coin bag", Bagui("TipsList0").GetComponent<ItemPropDevTips>().ItemName.text);
        // The coin bag's tab has no cell for Iron, so each tab lists only its own kind of item.
        Assert.DoesNotContain(Bagui("mBagBase/ItemPanel").GetComponentsInChildren<BagItemUI>(), c => c.name.EndsWith("_" + Iron));

        // Only Iron is on the materials tab and no cell is clicked, so switching tabs alone fills
        // the material tip.
        Click(Bagui("mBagBase/BagToggleList1"));
        Assert.True(Bagui("TipsList1").activeSelf);
        Assert.Contains("Iron", Bagui("TipsList1").GetComponent<ItemMaterDevTips>().ItemName.text);

        // A received item lands in the bag, not on a troop: the equipment tab lists it.
        Click(Bagui("mBagBase/BagToggleList2"));
        Click(Cell(Armor).gameObject);
        Assert.Equal(Armor, Bagui("TipsList2").GetComponent<ItemEquipDevTips>().ItemID);
        // Index 0 is the only copy; equipment gets one list entry per copy, as the strengthening
        // test's counts of 1 and 3 show.
        Assert.Equal(PackageType.PackageType_Common, Bag.GetItemListByID(Armor)[0].package_type);
    }

    [Fact]
    public void UsingACoinBagAddsItsCoinsAndTakesOne()
    {
        Frames.MainCity();
        Bag.GMGetItem(CoinBag, 2, false);
        int coins = Player.Coin;

        OpenBag(0, CoinBag);
        Click(Bagui("TipsList0/UseButton"));

        // Using one bag adds 1000 coins and leaves 1 of the 2.
        Assert.Equal(coins + 1000, Player.Coin);
        Assert.Equal(1, Count(CoinBag));
    }

    [Fact]
    public void SellingPaysTheSalePriceAndBuyingChargesThePrice()
    {
        Frames.MainCity();
        Bag.GMGetItem(CoinBag, 5, false);
        // A known balance makes the totals exact: 1000 + 20 after selling two at 10 each, then
        // 1020 - 200 after buying two at 100 each.
        Player.Coin = 1000;
        int coins = Player.Coin;

        OpenBag(0, CoinBag);
        Click(Bagui("TipsList0/SellButton"));
        ItemSellTips sell = Tip<ItemSellTips>();
        Click(sell.transform.Find("AOneButton").gameObject);
        // The sell count starts at 1, so a single plus-one click makes it 2.
        Assert.Equal("2", sell.SellNum.text);
        Click(sell.transform.Find("SureButton").gameObject);
        Assert.Equal(coins + 20, Player.Coin);
        Assert.Equal(3, Count(CoinBag));

        // A shop shows the goods' tip with its price; buy two.
        ItemOpTips goods = (ItemOpTips)TipsManager.GetInstance().LoadItemTips(CoinBag);
        // The price and currency come from the caller rather than from the item: 100 coins each
        // here.
        goods.ShowBuyPanel(ShowType.Right, 100, MoneyType.MoneyType_Coin);
        Click(goods.transform.Find("BuyPanel/BuyButton").gameObject);
        ItemBuyTips buy = Tip<ItemBuyTips>();
        Click(buy.transform.Find("AOneButton").gameObject);
        Click(buy.transform.Find("SureButton").gameObject);
        // Buying two leaves 3 + 2 = 5 coin bags.
        Assert.Equal(coins + 20 - 200, Player.Coin);
        Assert.Equal(5, Count(CoinBag));
    }

    [Fact]
    public void BuyingWithoutEnoughMoneyGivesNothing()
    {
        Frames.MainCity();
        Player.Coin = 50;
        Player.Gold = 0;
        ItemOpTips goods = (ItemOpTips)TipsManager.GetInstance().LoadItemTips(CoinBag);
        // The same goods tip is reused for both currencies; each pass keeps the default count and
        // presses Sure.
        foreach (MoneyType money in new[] { MoneyType.MoneyType_Coin, MoneyType.MoneyType_Diamond })
        {
            goods.ShowBuyPanel(ShowType.Right, 100, money);
            Click(goods.transform.Find("BuyPanel/BuyButton").gameObject);
            Click(Tip<ItemBuyTips>().transform.Find("SureButton").gameObject);
        }
        // Neither purchase went through: the coins are unchanged and no coin bag arrived.
        Assert.Equal(50, Player.Coin);
        Assert.Equal(0, Count(CoinBag));
    }

    [Fact]
    public void SellingCountStaysWithinTheStack()
    {
        Frames.MainCity();
        Bag.GMGetItem(CoinBag, 3, false);
        OpenBag(0, CoinBag);
        Click(Bagui("TipsList0/SellButton"));
        ItemSellTips sell = Tip<ItemSellTips>();
        // Plus ten from 1 would reach 11, but the count stops at the stack size of 3.
        Click(sell.transform.Find("ATenButton").gameObject);
        Assert.Equal("3", sell.SellNum.text);
        // Minus ten from 3 stops at 1, so the count stays within 1..3.
        Click(sell.transform.Find("RTenButton").gameObject);
        Assert.Equal("1", sell.SellNum.text);
    }

    [Fact]
    public void CombiningAndSplittingMaterials()
    {
        Frames.MainCity();
        Bag.GMGetItem(Iron, 4, false);

        OpenBag(1, Iron);
        Click(Bagui("TipsList1/SynthesPanel/SysthButton"));
        // Combining takes three Iron for one Steel: 4 becomes 1 Iron and 1 Steel.
        Assert.Equal(1, Count(Iron));
        Assert.Equal(1, Count(Steel));

        Click(Cell(Steel).gameObject);
        Click(Bagui("TipsList1/SplitPanel/SplitButton"));
        Assert.Equal(0, Count(Steel));
        // Splitting the Steel gives back two Iron, not three: 1 + 2 = 3.
        Assert.Equal(3, Count(Iron));
    }

    [Fact]
    public void CombineAndSplitShowOnlyForTheSelectedItemThatCan()
    {
        Frames.MainCity();
        Bag.GMGetItem(CoinBag, 1, false);
        Bag.GMGetItem(Iron, 1, false);
        Bag.GMGetItem(Steel, 1, false);

        OpenBag(0, CoinBag);
        // activeInHierarchy is checked rather than activeSelf, so a button counts as hidden when
        // its panel is hidden too.
        Assert.False(Bagui("TipsList0").GetComponent<ItemPropDevTips>().SysthButton.gameObject.activeInHierarchy);

        Click(Bagui("mBagBase/BagToggleList1"));
        ItemMaterDevTips tip = Bagui("TipsList1").GetComponent<ItemMaterDevTips>();
        Click(Cell(Steel).gameObject);
        // Steel can be split but not combined, and Iron the other way round; each click on a cell
        // updates the buttons of the same tip.
        Assert.False(tip.SysthButton.gameObject.activeInHierarchy);
        Assert.True(tip.SplitButton.gameObject.activeInHierarchy);
        Click(Cell(Iron).gameObject);
        Assert.True(tip.SysthButton.gameObject.activeInHierarchy);
        Assert.False(tip.SplitButton.gameObject.activeInHierarchy);
    }

    /// <summary>Opens the equipment picker for a troop slot, as the army window's slot does.</summary>
    static void SelectEquip(int army, int slot)
    {
        // The window is shown before the message is sent, so the message has an open picker to
        // reach.
        UIManager.Instance.ShowWindow(WindowID.SelectEquipUI, true);
        SelectEquip se = new SelectEquip();
        se.pType = PackageType.PackageType_Equip;
        // pos_x is the troop index and pos_y the equipment part, the same pair that
        // GetItemByPostion and GetArmyEqumentIdByPart take below.
        se.pos_x = army;
        se.pos_y = slot;
        UIManager.Instance.SendMsg(WindowID.SelectEquipUI, WindowMsgID.ArmyShowSelectUI, se);
        Frames.Run(2);
    }

    [Fact]
    public void EquippingAndUnequippingATroopWeapon()
    {
        Frames.MainCity();
        // No sword is added: the new player already owns one, and the picker lists it.
        const uint Sword = 34204;
        SelectEquip(0, 0);
        GameObject picker = GameObject.Find("UIRoot/Windows/SelectEquipUI");
        Click(picker.transform.Find("mBagBase/ItemPanel").GetComponentsInChildren<BagItemUI>().First(c => c.name.EndsWith("_" + Sword)).gameObject);
        // TipsList1 holds the picked item's tip with its equip button; after the second pick,
        // TipsList0 holds the equipped item's tip with unequip.
        Click(picker.transform.Find("TipsList1/OpButton").gameObject);

        ItemInfo sword = Bag.GetItemListByID(Sword)[0];
        Assert.Equal(PackageType.PackageType_Equip, sword.package_type);
        Assert.Equal(sword, Bag.GetItemByPostion(PackageType.PackageType_Equip, 0, 0));
        Assert.Equal(Sword, ArmyDataMgr.Instance().GetArmyList()[0].GetArmyEqumentIdByPart(0));

        SelectEquip(0, 0);
        picker = GameObject.Find("UIRoot/Windows/SelectEquipUI");
        Click(picker.transform.Find("TipsList0/UnEquipButton").gameObject);
        // The same ItemInfo object is checked after unequipping, so equipping and unequipping
        // change that entry in place.
        Assert.Equal(PackageType.PackageType_Common, sword.package_type);
        Assert.Equal(0u, ArmyDataMgr.Instance().GetArmyList()[0].GetArmyEqumentIdByPart(0));
    }

    [Fact]
    public void StrengtheningEatsACopyAndStrippingGivesItBack()
    {
        Frames.MainCity();
        // Two copies: the selected one is strengthened and the other is consumed by it; 1000 coins
        // make each step's cost readable.
        Bag.GMGetItem(Armor, 2, false);
        Player.Coin = 1000;
        OpenBag(2, Armor);
        ItemInfo armor = Bagui("TipsList2").GetComponent<ItemEquipDevTips>().itemInfo;

        Click(Bagui("TipsList2/SynthesButton"));
        Click(GameObject.Find("UIRoot/Windows/ItemEquipSplAndSynUI/SynOrSplBtn"));
        // One step raises the level from 0 to 1, consumes the spare copy and costs 100 coins.
        Assert.Equal(1, armor.SynthesisLevel);
        Assert.Single(Bag.GetItemListByID(Armor));
        Assert.Equal(900, Player.Coin);

        // At the quality's highest level a second copy is not eaten.
        Bag.GMGetItem(Armor, 1, false);
        Click(GameObject.Find("UIRoot/Windows/ItemEquipSplAndSynUI/SynOrSplBtn"));
        Assert.Equal(1, armor.SynthesisLevel);
        Assert.Equal(900, Player.Coin);

        // The window is closed so that the strip button opens it anew for stripping.
        UIManager.Instance.CloseWindow(WindowID.ItemEquipSplAndSynUI);
        Click(Bagui("TipsList2/SpliteButton"));
        Click(GameObject.Find("UIRoot/Windows/ItemEquipSplAndSynUI/SynOrSplBtn"));
        Assert.Equal(0, armor.SynthesisLevel);
        // Three copies: the strengthened one, the copy added for the second try, and the one that
        // stripping gives back; stripping also costs 100, leaving 800.
        Assert.Equal(3, Bag.GetItemListByID(Armor).Count);
        Assert.Equal(800, Player.Coin);
    }

    [Fact]
    public void SocketingAGemAddsItsAttackAndClearingGivesItBack()
    {
        Frames.MainCity();
        const uint Sword = 34204, Jade = 2302;
        Bag.GMGetItem(Jade, 2, false);
        // The sword comes from the starting equipment, so the tip's item is checked before the
        // sockets are.
        OpenBag(2, Sword);
        ItemEquipDevTips tip = Bagui("TipsList2").GetComponent<ItemEquipDevTips>();
        ItemInfo sword = tip.itemInfo;
        Assert.Equal(Sword, sword.Id);
        Assert.True(Bagui("TipsList2/Inlay/Inlaylist0").activeSelf);
        // transform.Find is used because Find would not return the hidden second socket, which
        // this sword does not open.
        Assert.False(Bagui("TipsList2/Inlay").transform.Find("Inlaylist1").gameObject.activeSelf);

        Click(Bagui("TipsList2/Inlay/Inlaylist0"));
        // The socket lists the stones under StoneRoot; the only stone owned is Jade, so the first
        // case is picked.
        Click(Bagui("TipsList2/Inlay/Inlaylist0/StoneRoot").GetComponentsInChildren<InlayItemcase>().First().gameObject);
        Assert.Equal(Jade, sword.InlayStones[0]);
        Assert.Equal(1, Count(Jade));
        // One Jade is used from the two, and its attack bonus appears as +10.
        Assert.Equal("+10", tip.InlayAttr1.text);

        Click(Bagui("TipsList2/Inlay/ClearButton"));
        Assert.Equal(0u, sword.InlayStones[0]);
        // Clearing empties the socket and returns the stone: 1 + 1 = 2.
        Assert.Equal(2, Count(Jade));
    }

    [Fact]
    public void MeltingTheSelectedQualityGivesItsMaterials()
    {
        Frames.MainCity();
        const uint Sword = 34204, Charm = 34206;
        Bag.GMGetItem(Armor, 1, false);
        Bag.GMGetItem(Charm, 1, false);
        UIManager.Instance.ShowWindow(WindowID.EquipUI, true);
        Frames.Run(2);
        Click(GameObject.Find("UIRoot/Windows/EquipUI/ToggleList1"));
        GameObject melt = GameObject.Find("UIRoot/Windows/EquipUI/EquipCaseList1");
        // The melt button stays disabled until something is selected.
        Assert.False(melt.transform.Find("ListUI/FusionButton").GetComponent<Button>().interactable);

        // SelectAll1 selects the sword and the armor but not the charm; two Iron in total come
        // from melting those two.
        Click(melt.transform.Find("SelectAll1").gameObject);
        Click(melt.transform.Find("ListUI/FusionButton").gameObject);

        Assert.Empty(Bag.GetItemListByID(Sword));
        Assert.Empty(Bag.GetItemListByID(Armor));
        Assert.NotEmpty(Bag.GetItemListByID(Charm));
        Assert.Equal(2, Count(Iron));
        // The charm is still listed for melting after the others are gone.
        Assert.Contains(melt.transform.Find("ListUI/ItemPanel").GetComponentsInChildren<EquipFusionItemUI>(), c => c.name.EndsWith("_" + Charm));
    }

    [Fact]
    public void AnHpPropIsUsedOnTheTroopPickedInUsePropUI()
    {
        Frames.MainCity();
        const uint Bandage = 1101;
        Bag.GMGetItem(Bandage, 2, false);
        ArmyProp troop = ArmyDataMgr.Instance().GetArmyList()[0];
        // Only troop 0 is hurt, and troop 1's button is disabled, so the picker offers only the
        // hurt troop.
        troop.HpPercent = 0.25f;

        OpenBag(0, Bandage);
        Click(Bagui("TipsList0/UseButton"));
        // A prop that needs a target closes the bag and opens the troop picker.
        Assert.Null(GameObject.Find("UIRoot/Windows/BagUI"));
        GameObject use = GameObject.Find("UIRoot/Windows/UsePropUI");
        Assert.True(use.transform.Find("ArmyButton0").GetComponent<Button>().interactable);
        Assert.False(use.transform.Find("ArmyButton1").GetComponent<Button>().interactable);

        Click(use.transform.Find("ArmyButton0").gameObject);
        // The bandage raises the chosen troop's health and uses one of the two.
        Assert.True(troop.HpPercent > 0.25f);
        Assert.Equal(1, Count(Bandage));
    }

    [Fact]
    public void ANewHeroPopsUpItsCardAndADuplicateBecomesTenPieces()
    {
        Frames.MainCity();
        const uint Archer = 42102;
        Bag.GMGetItem(Archer);
        // GMGetItem is not a click, so the frames are run here for the pop-up to appear.
        Frames.Run(2);
        Assert.Single(UIManager.Instance.TipRoot.GetComponentsInChildren<GetRoleTips>());
        Assert.Single(Bag.GetItemListByID(Archer));

        Bag.GMGetItem(Archer);
        Assert.Single(Bag.GetItemListByID(Archer));
        // A second copy adds no new hero entry; it becomes ten pieces, whose id is the hero's id
        // plus 20000 (42102 gives 62102).
        Assert.Equal(10, Count(Archer + 20000));
    }

    [Fact]
    public void ForgingTakesTheFiveInputsAndGivesThePiece()
    {
        Frames.MainCity();
        const uint Leather = 2103, Ruby = 2301, Jade = 2302;
        Bag.GMGetItem(Iron, 2, false);
        Bag.GMGetItem(Leather, 1, false);
        Bag.GMGetItem(Steel, 1, false);
        Bag.GMGetItem(Ruby, 1, false);
        UIManager.Instance.ShowWindow(WindowID.EquipUI, true);
        Frames.Run(2);
        GameObject forge = GameObject.Find("UIRoot/Windows/EquipUI/EquipCaseList0");
        // The forge's first tip shows the armor recipe, so its make button leads to the armor.
        Assert.Equal(Armor, forge.transform.Find("Tips").GetComponent<EquipMakeTips>().ItemID);
        Click(forge.transform.Find("Tips/MakeButton").gameObject);
        Button make = GameObject.Find("UIRoot/Windows/EquipMakeUI/MakeButton").GetComponent<Button>();
        // Four of the five inputs are owned, so making is disabled.
        Assert.False(make.interactable);

        Bag.GMGetItem(Jade, 1, false);
        // The forge's button is clicked again after Jade arrives, so the make window is shown
        // again with the new counts.
        Click(forge.transform.Find("Tips/MakeButton").gameObject);
        Assert.True(make.interactable);
        Click(make.gameObject);

        Assert.Single(Bag.GetItemListByID(Armor));
        Assert.Equal(0, Count(Iron));
        Assert.Equal(0, Count(Jade));
        // Making uses up every input, so the button is disabled again afterwards.
        Assert.False(make.interactable);
    }

    [Fact]
    public void AWeaponOfAnotherProfessionThanTheTroopsHeroIsRefused()
    {
        Frames.MainCity();
        const uint Bow = 34208;
        Bag.GMGetItem(Bow, 1, false);
        SelectEquip(0, 0);
        GameObject picker = GameObject.Find("UIRoot/Windows/SelectEquipUI");
        Click(picker.transform.Find("mBagBase/ItemPanel").GetComponentsInChildren<BagItemUI>().First(c => c.name.EndsWith("_" + Bow)).gameObject);
        Click(picker.transform.Find("TipsList1/OpButton").gameObject);

        // The bow stays in the bag, troop 0's weapon part stays empty, and the picker stays open.
        Assert.Equal(PackageType.PackageType_Common, Bag.GetItemListByID(Bow)[0].package_type);
        Assert.Equal(0u, ArmyDataMgr.Instance().GetArmyList()[0].GetArmyEqumentIdByPart(0));
        Assert.NotNull(GameObject.Find("UIRoot/Windows/SelectEquipUI"));
    }

    static void Use(uint id)
    {
        // Cell throws if the item is already used up, so each use needs a copy that is still in
        // the bag.
        OpenBag(0, id);
        Click(Bagui("TipsList0/UseButton"));
    }

    [Fact]
    public void EachPropKindLandsInItsManager()
    {
        Frames.MainCity();
        const uint Plan = 1104, SkyStone = 1902, Chest = 1107, Key = 2201;
        foreach (uint id in new[] { Plan, SkyStone, Chest })
            Bag.GMGetItem(id, 1, false);
        // A known Strategy gives 10 + 50 after the plan; Soul is read as it is, and the sky stone
        // adds 100 to it.
        Player.Strategy = 10;
        int strategy = Player.Strategy, soul = Player.Soul;

        Use(Plan);
        Assert.Equal(strategy + 50, Player.Strategy);
        Use(SkyStone);
        Assert.Equal(soul + 100, Player.Soul);
        Assert.Equal(0, Count(Plan) + Count(SkyStone));

        // A locked chest needs its key; with it, the chest and key go and three drops pop up.
        Use(Chest);
        // Without the key, nothing is opened and no item tip pops up.
        Assert.Equal(1, Count(Chest));
        Assert.Empty(UIManager.Instance.TipRoot.GetComponentsInChildren<GetItemTips>());
        Bag.GMGetItem(Key, 1, false);
        Use(Chest);
        Assert.Equal(0, Count(Chest) + Count(Key));
        Assert.Single(UIManager.Instance.TipRoot.GetComponentsInChildren<GetItemTips>());
    }
    [Fact]
    public void RestoreReviveMirrorRecipeRelicAndHeroBoxProps()
    {
        Frames.MainCity();
        const uint Elixir = 1103, Herb = 1109, Mirror = 1108, Recipe = 1110, Relic = 1912, HeroBox = 1106, SkyStone = 1902;
        foreach (uint id in new[] { Elixir, Herb, Mirror, Recipe, Relic, HeroBox })
            Bag.GMGetItem(id, 1, false);
        // The first five troops are checked; troop 0 is empty and troop 1 is at half health.
        ArmyProp[] troops = ArmyDataMgr.Instance().GetArmyList().Take(5).ToArray();
        troops[0].HpPercent = 0f;
        troops[1].HpPercent = 0.5f;

        Use(Herb);
        // The herb adds 0.2 to each: 0 becomes 0.2 and 0.5 becomes 0.7, compared to three decimal
        // places.
        Assert.Equal(0.2f, troops[0].HpPercent, 3);
        Assert.Equal(0.7f, troops[1].HpPercent, 3);
        Use(Elixir);
        // The elixir then fills all five troops.
        Assert.All(troops, t => Assert.Equal(1f, t.HpPercent, 3));

        Use(Mirror);
        // The mirror's effect shows as 10 in the main city's step counter.
        Assert.Equal("10", GameObject.Find("UIRoot/Windows/MainCityUI").GetComponent<MainCityUI>().ListUI.NoTriggerStepsNum.text);

        Use(Recipe);
        Assert.Contains(1u, ISingleton<RefiningDemonMgr>.Instance().YaoFormulas);

        // The relic stays and gives its stone once a calendar day.
        Use(Relic);
        Use(Relic);
        // The second use in the same day gives nothing: one relic is kept and only one sky stone
        // has been added.
        Assert.Equal(1, Count(Relic));
        Assert.Equal(1, Count(SkyStone));

        // The hero box gives five pieces of one rare-3 hero.
        Use(HeroBox);
        // ItemInfo's GetType here returns a number, not a System.Type; Single fails unless exactly
        // one bag entry has kind 6.
        ItemInfo pieces = Bag.Itemlist.Single(i => i.GetType() == 6);
        // Removing the 20000 that the pieces add gives the hero's key in dic_Hero.
        Assert.Equal(3, DicDataManager.GetInstance().dic_Hero[pieces.Id - 20000].Rare);
        Assert.Equal(5, pieces.num);
        Assert.Equal(0, Count(Elixir) + Count(Herb) + Count(Mirror) + Count(Recipe) + Count(HeroBox));
    }
    [Fact]
    public void TheEquipmentTabShowsFiftyAPageBestQualityFirst()
    {
        Frames.MainCity();
        const uint Sword = 34204, Charm = 34206;
        // With the starting sword, there are 52 items to list: 50 armors, one charm and one sword.
        Bag.GMGetItem(Armor, 50, false);
        Bag.GMGetItem(Charm, 1, false);
        OpenBag(2, Charm);
        // A function rather than an array, so the cells are read again after each page change.
        System.Func<BagItemUI[]> cells = () => Bagui("mBagBase/ItemPanel").GetComponentsInChildren<BagItemUI>();

        Assert.Equal(50, cells().Length);
        Assert.EndsWith("_" + Charm, cells()[0].name);
        Assert.EndsWith("_" + Sword, cells()[1].name);
        // 52 items at 50 a page make two pages; the first one hides the previous button.
        Assert.Equal("1/2", Bagui("mBagBase/PageText").GetComponent<Text>().text);
        Assert.False(Bagui("mBagBase").transform.Find("LastBtn").gameObject.activeSelf);

        Click(Bagui("mBagBase/NextBtn"));
        // The second page holds the last two armors, and the next button is hidden.
        Assert.Equal(2, cells().Length);
        Assert.All(cells(), c => Assert.EndsWith("_" + Armor, c.name));
        Assert.Equal("2/2", Bagui("mBagBase/PageText").GetComponent<Text>().text);
        Assert.False(Bagui("mBagBase").transform.Find("NextBtn").gameObject.activeSelf);

        Click(Bagui("mBagBase/LastBtn"));
        Assert.Equal(50, cells().Length);
        Assert.Equal("1/2", Bagui("mBagBase/PageText").GetComponent<Text>().text);
    }
    /// <summary>Opens the spirit picker for a hero, as the hero tip's guardian slot does.</summary>
    static GameObject SelectSpirit(ItemInfo hero, ItemInfo spirit)
    {
        UIManager.Instance.ShowWindow(WindowID.SelectSpiritUI, true);
        // SpiritInfo is null when the hero has no spirit yet; passing the attached spirit makes
        // the picker show it with unequip.
        UIManager.Instance.SendMsg(WindowID.SelectSpiritUI, WindowMsgID.ArmyShowSelectUI, new HostAndSpirit { HostInfo = hero, SpiritInfo = spirit });
        Frames.Run(2);
        return GameObject.Find("UIRoot/Windows/SelectSpiritUI");
    }

    [Fact]
    public void EachReceivedSpiritPopsUpAndOneIsAttachedToAHero()
    {
        Frames.MainCity();
        const uint Wolf = 51001, Hero = 42101;
        Bag.GMGetItem(Wolf);
        Bag.GMGetItem(Wolf);
        Frames.Run(2);
        // Spirits are not stacked: two copies are two entries, and each one pops up its own tip.
        Assert.Equal(2, Bag.GetItemListByID(Wolf).Count);
        Assert.Equal(2, UIManager.Instance.TipRoot.GetComponentsInChildren<GetSpiritTips>().Length);

        // The hero comes from the player's starting items; none is added here.
        ItemInfo hero = Bag.GetItemListByID(Hero)[0];
        GameObject picker = SelectSpirit(hero, null);
        BagItemUI cell = picker.transform.Find("mBagBase/ItemPanel").GetComponentsInChildren<BagItemUI>().First(c => c.name.EndsWith("_" + Wolf));
        Click(cell.gameObject);
        Click(picker.transform.Find("TipsList1/OpButton").gameObject);
        ItemInfo wolf = Bag.GetSpirItemInfoByHostID(Hero);
        Assert.NotNull(wolf);
        // Once attached, the spirit is found through the hero's id and moves from the bag to the
        // role package.
        Assert.Equal(PackageType.PackageType_Role, wolf.package_type);

        picker = SelectSpirit(hero, wolf);
        Click(picker.transform.Find("TipsList0/UnEquipButton").gameObject);
        Assert.Null(Bag.GetSpirItemInfoByHostID(Hero));
        Assert.Equal(PackageType.PackageType_Common, wolf.package_type);
    }
    [Fact]
    public void AHeroGoesIntoALogisticsSlotAndBack()
    {
        Frames.MainCity();
        const uint Archer = 42102;
        Bag.GMGetItem(Archer, 1, false);
        // Opens the role picker for the logistics package at slot (1, 0); it is called twice,
        // first to place the hero and then to remove it.
        System.Func<GameObject> pick = () =>
        {
            UIManager.Instance.ShowWindow(WindowID.SelectRoleUI, true);
            SelectEquip se = new SelectEquip();
            se.pType = PackageType.PackageType_HouQin;
            se.pos_x = 1;
            se.pos_y = 0;
            UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.ArmyShowSelectUI, se);
            Frames.Run(2);
            return GameObject.Find("UIRoot/Windows/SelectRoleUI");
        };

        GameObject picker = pick();
        Click(picker.transform.Find("mBagBase/ItemPanel").GetComponentsInChildren<BagItemUI>().First(c => c.name.EndsWith("_" + Archer)).gameObject);
        Click(picker.transform.Find("TipsList1/OpButton").gameObject);
        ItemInfo archer = Bag.GetItemListByID(Archer)[0];
        Assert.Equal(PackageType.PackageType_HouQin, archer.package_type);
        // The slot is read both from the bag's position and from the logistics manager's second
        // entry, and both must give the same object.
        Assert.Equal(archer, Bag.GetItemByPostion(PackageType.PackageType_HouQin, 1, 0));
        Assert.Equal(archer, HouQinDataMgr.Instance().GetHouQinList()[1].GetItemInfoByPart(0));

        picker = pick();
        Click(picker.transform.Find("TipsList0/UnEquipButton").gameObject);
        Assert.Equal(PackageType.PackageType_Common, archer.package_type);
        // Removing the hero returns it to the bag and empties the logistics slot.
        Assert.Null(HouQinDataMgr.Instance().GetHouQinList()[1].GetItemInfoByPart(0));
    }
    [Fact]
    public void TheRefiningPotPicksItsItemFromTheBag()
    {
        Frames.MainCity();
        Bag.GMGetItem(Iron, 2, false);
        UIManager.Instance.ShowWindow(WindowID.RefiningDemonCabinUI, true);
        Frames.Run(2);
        // Clicking the pot's slot opens the bag for picking instead of for use.
        Click(GameObject.Find("UIRoot/Windows/RefiningDemonCabinUI/ItemList1"));
        Click(Bagui("mBagBase/BagToggleList1"));
        Click(Cell(Iron).gameObject);
        Assert.True(Bagui("TipsList4").activeSelf);
        // In picking mode, the selected material shows the put-into tip, TipsList4, in place of
        // its own tip, TipsList1.
        Assert.False(Bagui("mBagBase").transform.parent.Find("TipsList1").gameObject.activeSelf);

        Click(Bagui("TipsList4/PutIntoButton"));
        Assert.Null(GameObject.Find("UIRoot/Windows/BagUI"));
        // Putting the item in closes the bag and shows Iron in the pot's slot icon.
        Assert.Equal(Iron, GameObject.Find("UIRoot/Windows/RefiningDemonCabinUI/ItemList1/Icon").GetComponent<ItemUI>().GetInfo().Id);
    }

    [Fact]
    public void TheInfoCardCodexFormulaAndRewardTipsShowTheirText()
    {
        Frames.MainCity();
        UIManager.Instance.ShowWindow(WindowID.ArmyUI, true);
        Frames.Run(2);
        Click(GameObject.Find("UIRoot/Windows/ArmyUI/PostionAdditionButton"));
        Assert.Equal("Each position adds a bonus.", Tip<ItemShowInfoTips>().Content.text);
        // Clicking the info tip closes it.
        Click(Tip<ItemShowInfoTips>().gameObject);
        Assert.Empty(UIManager.Instance.TipRoot.GetComponentsInChildren<ItemShowInfoTips>());

        Click(GameObject.Find("UIRoot/Windows/ArmyUI/ArmyList0"));
        // Part 4 of troop 0 is its hero, and the card shows that item's description from dic_Item.
        Click(GameObject.Find("UIRoot/Windows/ArmyUI/DetailUI/PostionItemList4"));
        Click(GameObject.Find("UIRoot/Windows/ArmyUI/DetailUI/ItemRoleDevTips/Card"));
        uint hero = ArmyDataMgr.Instance().GetArmyList()[0].GetItemInfoByPart(4).Id;
        Assert.Equal(DicDataManager.GetInstance().dic_Item[hero].Des, Tip<ItemShowIllustraTips>().Dec.text);

        // The codex's formula tab: a show type opens the entry tip, a learnt entry opens the formula tip.
        ISingleton<RefiningDemonMgr>.Instance().YaoFormulas.Add(1);
        UIManager.Instance.ShowWindow(WindowID.IllustratedUI, true);
        Frames.Run(2);
        Click(GameObject.Find("UIRoot/Windows/IllustratedUI/ItemtypeTags3"));
        Click(GameObject.Find("UIRoot/Windows/IllustratedUI/Scroll/ItemPanel").GetComponentInChildren<IllustratedShowTypeToggle>().gameObject);
        ItemTuJianDevTip codex = GameObject.Find("UIRoot/Windows/IllustratedUI/ItemTip").GetComponent<ItemTuJianDevTip>();
        // Only the start of the count text is checked, since the number after the prefix depends
        // on the data.
        Assert.StartsWith("总计 ", codex.NumText.text);
        // Codex entries are named by item id; the entry opens the formula tip because formula 1
        // was learnt above.
        Click(codex.GetComponentsInChildren<ItemUI>().First(i => i.name == "51003").gameObject);
        Assert.Equal(51003u, Tip<ItemFormulaDevTips>().Formulas[0].GetInfo().Id);

        UIManager.Instance.ShowWindow(WindowID.ExpeditionUI, true);
        Frames.Run(2);
        Click(GameObject.Find("UIRoot/Windows/ExpeditionUI/LevelAwardButton"));
        // The award button opens the goods window with its title text.
        Assert.Equal("关卡奖励", GameObject.Find("UIRoot/Windows/ShowGoodsUI").GetComponent<ShowGoodsUI>().Title.text);
    }
}
