/*
 * Drives the mall, prop shop, market, treasure shop, exchange, tavern, copycat, VIP, activity and
 * recharge windows through UI clicks. Each test checks the currencies, bag counts and manager
 * state that its actions leave. Each test starts from Frames.MainCity, sets the money it needs
 * directly on GameDataMgr, opens a window from its main city button or through UIManager, then
 * clicks by hierarchy path. Click and ClickIn run two frames after each click so the UI can react
 * before the next assertion. Day and year changes are made by moving AppConst.ServerTime forward;
 * long timers are made by running frames at a lowered frame rate.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    static void Click(string path)
    {
        // A missing path fails with the path in the message rather than a null reference. The two
        // frames that follow let handlers and window changes settle.
        GameObject go = GameObject.Find(path);
        Assert.True(go != null, path + " not found");
        EventSystem.Click(go);
        Frames.Run(2);
    }

    // The main city's function button of a window, placed by the UIManager table.
    static void OpenFromCity(WindowID id)
    {
        // IconBtnList buttons are numbered by the window's IconPosOrder in dic_UIManager, so the
        // path follows the table; e.g. IconPosOrder 6 gives IconBtnList6. The window is then
        // expected under UIRoot/Windows by its enum name.
        Click("UIRoot/Windows/MainCityUI/IconBtnList" + DicDataManager.GetInstance().dic_UIManager[(int)id].IconPosOrder);
        Assert.NotNull(GameObject.Find("UIRoot/Windows/" + id));
    }

    static void ClickIn<T>(string child) where T : Component
    {
        // Finds an active T anywhere in the scene and clicks the named child under it. This is how
        // the ItemBuyTips popup is reached, by type instead of by path.
        T owner = UnityEngine.Object.FindObjectOfType<T>();
        Assert.True(owner != null, typeof(T).Name + " not shown");
        EventSystem.Click(owner.transform.Find(child).gameObject);
        Frames.Run(2);
    }

    static string MessageBoxText()
    {
        GameObject box = GameObject.Find("UIRoot/Top/Msgbox");
        // Null when no box is shown; otherwise all its Text children joined with "|", so Contains
        // can match a phrase in any of them.
        return box == null ? null : string.Join("|", box.GetComponentsInChildren<Text>().Select(t => t.text));
    }

    static int Count(uint id)
    {
        // Sums num over every bag entry of that ID, since one ID may appear in several entries.
        return ItemDataMgr.Instance().GetItemListByID(id).Sum(i => i.num);
    }

    // Everything the player holds: the bag and the three currencies.
    static int Wealth()
    {
        GameDataMgr player = GameDataMgr.Instance();
        // A rise only shows that something was gained, not what was gained.
        return ItemDataMgr.Instance().Itemlist.Sum(i => i.num) + player.Coin + player.Gold + player.Soul;
    }

    [Fact]
    public void AMallBuyIsPaidInDiamondsAfterTheConfirmBox()
    {
        Frames.MainCity();
        // A known Gold start lets the charge be checked exactly.
        GameDataMgr.Instance().Gold = 100;
        OpenFromCity(WindowID.MallUI);
        garravex.Shop first = DicDataManager.GetInstance().dic_Mall.Values.First();
        int before = Count(first.ID);

        Click("UIRoot/Windows/MallUI/TipsList0/BuyButton");
        ClickIn<ItemBuyTips>("SureButton");
        // After SureButton a message box asks about the diamond price, and Gold stays unchanged
        // until the box is answered.
        Assert.Contains("钻石", MessageBoxText());
        Assert.Equal(100, GameDataMgr.Instance().Gold);
        // Coins won while the box waits leave the price to confirm as it was.
        GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Coin, 50);

        Click("UIRoot/Top/Msgbox/OkButton");
        // Only OK charges. Gold drops by the Price of the first dic_Mall row, taken as the item in
        // TipsList0, and the bag gains exactly one of it.
        Assert.Equal(100 - first.Price, GameDataMgr.Instance().Gold);
        Assert.Equal(before + 1, Count(first.ID));
    }

    [Fact]
    public void NotEnoughDiamondsOffersTheRechargeWindow()
    {
        Frames.MainCity();
        // With no diamonds the same buy shows the not-enough box, and its OK swaps the mall for
        // the recharge window.
        GameDataMgr.Instance().Gold = 0;
        OpenFromCity(WindowID.MallUI);
        Click("UIRoot/Windows/MallUI/TipsList0/BuyButton");
        ClickIn<ItemBuyTips>("SureButton");
        Assert.Contains("钻石不足", MessageBoxText());

        Click("UIRoot/Top/Msgbox/OkButton");
        Assert.NotNull(GameObject.Find("UIRoot/Windows/RechargeUI"));
        Assert.Null(GameObject.Find("UIRoot/Windows/MallUI"));
    }

    // The prop shop is a map building: the map opens its window.
    static garravex.PropShop OpenPropShop()
    {
        garravex.PropShop row = DicDataManager.GetInstance().dic_PropShop.First().Value;
        // Unlocks FuBen (ID - 113) / 1000 before the window opens when it is not unlocked yet;
        // e.g. ID 3113 gives (3113 - 113) / 1000 = 3.
        if (!FuBenMgr.Instance().IsUnLockFuBenForShop((row.ID - 113) / 1000)) FuBenMgr.Instance().AddFuBen((row.ID - 113) / 1000);
        // Opened directly through UIManager rather than through the map.
        UIManager.Instance.ShowWindow(WindowID.PropShopUI, true);
        Frames.Run(2);
        return row;
    }

    static void BuyAllAllowed()
    {
        Click("UIRoot/Windows/PropShopUI/TipsList0/BuyButton");
        // ToatlButton is clicked before SureButton so one call buys the whole amount still
        // allowed. The assertions below expect exactly row.Num.
        ClickIn<ItemBuyTips>("ToatlButton");
        ClickIn<ItemBuyTips>("SureButton");
    }

    [Fact]
    public void ThePropShopSellsForCoinUpToTheDailyLimit()
    {
        Frames.MainCity();
        // Coin is set high so the whole limit can be paid. With Num 5 and Price 200 the check
        // expects 100000 - 1000 = 99000.
        GameDataMgr.Instance().Coin = 100000;
        garravex.PropShop row = OpenPropShop();
        int before = Count((uint)row.Sell);

        BuyAllAllowed();
        Assert.Equal(100000 - row.Num * row.Price, GameDataMgr.Instance().Coin);
        Assert.Equal(before + row.Num, Count((uint)row.Sell));
        // NoBeSoldNum is what is left of today's limit, and it must be 0 once all Num are bought.
        Assert.Equal(0, PropShopMgr.Instance().GetSellItemData((uint)row.Sell).NoBeSoldNum);

        // The limit is reached: nothing more is sold today.
        BuyAllAllowed();
        // The second attempt must leave both the coin and the bag unchanged.
        Assert.Equal(100000 - row.Num * row.Price, GameDataMgr.Instance().Coin);
        Assert.Equal(before + row.Num, Count((uint)row.Sell));
    }

    [Fact]
    public void TheDailyLimitsComeBackTheNextDay()
    {
        Frames.MainCity();
        GameDataMgr.Instance().Coin = 100000;
        garravex.PropShop row = OpenPropShop();
        BuyAllAllowed();
        UIManager.Instance.CloseWindow(WindowID.PropShopUI);

        // 86400 seconds is one day. Reopening the shop must bring NoBeSoldNum back to the full
        // Num.
        AppConst.ServerTime += 86400;
        OpenPropShop();
        Assert.Equal(row.Num, PropShopMgr.Instance().GetSellItemData((uint)row.Sell).NoBeSoldNum);

        // A year later falls on the same day of the month.
        BuyAllAllowed();
        UIManager.Instance.CloseWindow(WindowID.PropShopUI);
        DateTime now = TimeSynchMgr.GetInstance().GetCurTime();
        // The gap is 365 or 366 days in seconds, e.g. 31536000 for 365. Only the year differs from
        // the last buy, and the limit must still reset.
        AppConst.ServerTime += (int)(now.AddYears(1) - now).TotalSeconds;
        OpenPropShop();
        Assert.Equal(row.Num, PropShopMgr.Instance().GetSellItemData((uint)row.Sell).NoBeSoldNum);
    }

    [Fact]
    public void TheMarketSellsEachBundleOnceAndRerollsThemTheNextDay()
    {
        Frames.MainCity();
        GameDataMgr.Instance().Gold = 1000;
        OpenFromCity(WindowID.MallUI);
        Click("UIRoot/Windows/MallUI/MarketButton");
        // The market shows 15 bundles. A bought bundle leaves the list, leaving 14, and the list
        // is full again a day later.
        Assert.Equal(15, MallMgr.Instance().MallList.Count);
        SellItem first = MallMgr.Instance().MallList[0];
        int before = Count(first.id);

        Click("UIRoot/Windows/MallMarketUI/TipsList0/BuyButton");
        ClickIn<ItemBuyTips>("SureButton");
        Click("UIRoot/Top/Msgbox/OkButton");
        // A bundle costs num * price Gold and gives num items; e.g. num 3 at price 50 leaves 1000
        // - 150 = 850.
        Assert.Equal(1000 - first.num * first.price, GameDataMgr.Instance().Gold);
        Assert.Equal(before + first.num, Count(first.id));
        Assert.Equal(14, MallMgr.Instance().MallList.Count);
        UIManager.Instance.CloseWindow(WindowID.MallMarketUI);

        AppConst.ServerTime += 86400;
        OpenFromCity(WindowID.MallUI);
        Click("UIRoot/Windows/MallUI/MarketButton");
        Assert.Equal(15, MallMgr.Instance().MallList.Count);
    }

    [Fact]
    public void TheTreasureShopSellsAMysterySlotForCoinAndRefreshesForDiamonds()
    {
        Frames.MainCity();
        GameDataMgr.Instance().Coin = 1000;
        GameDataMgr.Instance().Gold = 100;
        UIManager.Instance.ShowWindow(WindowID.TreasureShopUI, true);   // a map building opens it
        Frames.Run(2);
        // The shop key is Util.GetNewIdByStateCountyLevel() * 100 + 55; e.g. a value of 7 gives
        // 755.
        uint shop = Util.GetNewIdByStateCountyLevel() * 100 + 55;
        var slots = TreasureShopMgr.Instance().GetItemlistByID(shop);
        Assert.Equal(20, slots.Count);
        TreasureItem first = slots[0];
        // The equip count is taken first so that Skip(equips) below looks only at gear added by
        // the buy. This relies on new gear being appended after the existing entries.
        int equips = ItemDataMgr.Instance().GetItemListByType(ItemType.ItemType_Equip).Count;

        Click("UIRoot/Windows/TreasureShopUI/TipsList0/BuyButton");
        // The slot buy charges coin at once with no message box, and the slot leaves the list.
        Assert.Equal(1000 - first.price, GameDataMgr.Instance().Coin);
        Assert.Equal(19, TreasureShopMgr.Instance().GetItemlistByID(shop).Count);
        Assert.Contains(ItemDataMgr.Instance().GetItemListByType(ItemType.ItemType_Equip).Skip(equips),
            i => DicDataManager.GetInstance().dic_Equip[i.Id].EType == first.eType);

        Click("UIRoot/Windows/TreasureShopUI/ResetButton");
        Click("UIRoot/Top/Msgbox/OkButton");
        // The confirmed reset costs 20 of the 100 Gold and refills all 20 slots.
        Assert.Equal(80, GameDataMgr.Instance().Gold);
        Assert.Equal(20, TreasureShopMgr.Instance().GetItemlistByID(shop).Count);
    }

    [Fact]
    public void TheTreasureShopChargesTheSlotTappedLast()
    {
        Frames.MainCity();
        GameDataMgr.Instance().Coin = 1000;
        UIManager.Instance.ShowWindow(WindowID.TreasureShopUI, true);
        Frames.Run(2);
        uint shop = Util.GetNewIdByStateCountyLevel() * 100 + 55;
        var slots = TreasureShopMgr.Instance().GetItemlistByID(shop).ToList();
        // Two different slots are used, so a charge for the wrong one shows in which slot leaves
        // the list.
        TreasureItem tapped = slots[9], other = slots[19];

        // A slot, another, then the first again: the tip and the buy follow the last tap.
        Click("UIRoot/Windows/TreasureShopUI/ShopList/ItemPanel/" + tapped.id);
        Click("UIRoot/Windows/TreasureShopUI/ShopList/ItemPanel/" + other.id);
        Click("UIRoot/Windows/TreasureShopUI/ShopList/ItemPanel/" + tapped.id);
        Click("UIRoot/Windows/TreasureShopUI/TipsList0/BuyButton");
        // Only the slot tapped last is charged and removed; the other slot stays.
        Assert.Equal(1000 - tapped.price, GameDataMgr.Instance().Coin);
        Assert.DoesNotContain(TreasureShopMgr.Instance().GetItemlistByID(shop), i => i.id == tapped.id);
        Assert.Contains(TreasureShopMgr.Instance().GetItemlistByID(shop), i => i.id == other.id);
    }

    [Fact]
    public void AnExchangeOfferTradesTheAskedGoodsForTheOffered()
    {
        Frames.MainCity();
        ExchangeData offer = ExchangeMgr.Instance().GetItemlistByID(Util.GetNewIdByStateCountyLevel())[0];
        var rows = DicDataManager.GetInstance().dic_RandomItem;
        // "had" is read before the asked goods are granted, so the count returning to it shows the
        // trade took exactly MarketNum of need_id.
        int had = Count(offer.need_id);
        // Grants exactly the amount the offer asks, from the need_id row's MarketNum.
        ItemDataMgr.Instance().GMGetItem(offer.need_id, rows[offer.need_id].MarketNum, false);
        int got = Count(offer.exchange_id);
        UIManager.Instance.ShowWindow(WindowID.ExchangeUI, true);   // a map building opens it
        Frames.Run(2);

        Click("UIRoot/Windows/ExchangeUI/changeTips/ExchangeButton");
        Assert.Equal(had, Count(offer.need_id));
        // The offered item grows by its own row's MarketNum, and the traded offer leaves the list.
        Assert.Equal(got + rows[offer.exchange_id].MarketNum, Count(offer.exchange_id));
        Assert.DoesNotContain(offer, ExchangeMgr.Instance().GetItemlistByID(Util.GetNewIdByStateCountyLevel()));
    }

    [Fact]
    public void ATavernFreeDrawComesBackWhenItsTimerRunsOut()
    {
        Frames.MainCity();
        OpenFromCity(WindowID.BarUI);
        // Wealth is taken before the draw, so any gain shows that the draw paid out.
        int items = Wealth();

        Click("UIRoot/Windows/BarUI/BarItemCoin/BarOneItem/LotteryButton");
        Assert.True(Wealth() > items);
        // One draw is counted and the free timer is running.
        Assert.Equal(1, BarMgr.Instance().GetTimes(BarType.Coin));
        Assert.False(BarMgr.Instance().IsFree(BarType.Coin));

        // After 20 frames the countdown text is shown.
        Frames.Run(20);
        Assert.Contains("后免费", GameObject.Find("UIRoot/Windows/BarUI/BarItemCoin/BarOneItem/DurTime").GetComponent<Text>().text);

        // Five minutes later the draw is free again.
        Application.targetFrameRate = 1;
        try { Frames.Run(321); } finally { Application.targetFrameRate = 0; }
        // The text switches to the free form, and a second draw brings GetTimes to 2.
        Assert.Contains("本次免费", GameObject.Find("UIRoot/Windows/BarUI/BarItemCoin/BarOneItem/DurTime").GetComponent<Text>().text);
        Assert.True(BarMgr.Instance().IsFree(BarType.Coin));
        Click("UIRoot/Windows/BarUI/BarItemCoin/BarOneItem/LotteryButton");
        Assert.Equal(2, BarMgr.Instance().GetTimes(BarType.Coin));
    }

    // A paid diamond draw asks for diamonds, unless a draw has given its tickets: then it takes one.
    static void PaidDiamondDraw(string button)
    {
        // dic_Bar[3].ItemPrice is used as the ticket item ID. While one is held, the click spends
        // it and no box opens; otherwise the diamond box must be confirmed.
        bool tickets = Count(DicDataManager.GetInstance().dic_Bar[3].ItemPrice) > 0;
        Click(button);
        if (!tickets) Click("UIRoot/Top/Msgbox/OkButton");
    }

    [Fact]
    public void TheTenthDiamondDrawGivesAPoolHero()
    {
        Frames.MainCity();
        GameDataMgr.Instance().Gold = 10000;
        OpenFromCity(WindowID.BarUI);
        string button = "UIRoot/Windows/BarUI/BarItemGold/BarOneItem/LotteryButton";
        // Today's free draw plus eight paid draws bring the count to nine.
        Click(button);   // today's free draw
        for (int i = 1; i < 9; i++) PaidDiamondDraw(button);
        Assert.Equal(9, BarMgr.Instance().GetTimes(BarType.Gold));
        Assert.Contains("必得", GameObject.Find("UIRoot/Windows/BarUI/BarItemGold/BarOneItem/TimesText").GetComponent<Text>().text);

        var pool = BarMgr.Instance().GetList(BarType.Gold);
        // A hero already held comes as ten of its pieces.
        Func<uint, int> heroWorth = id => Count(id) * 10 + Count(id + 20000);
        int[] before = pool.Select(heroWorth).ToArray();
        PaidDiamondDraw(button);
        // The tenth draw resets the count to 0, and at least one pool hero must have risen by
        // exactly 10.
        Assert.Equal(0, BarMgr.Instance().GetTimes(BarType.Gold));
        Assert.Contains(pool.Select((id, i) => heroWorth(id) - before[i]), d => d == 10);
    }

    [Fact]
    public void ThePoolIsShownAndRefreshedForDiamonds()
    {
        Frames.MainCity();
        GameDataMgr.Instance().Gold = 1000;
        OpenFromCity(WindowID.BarUI);
        Click("UIRoot/Windows/BarUI/BarItemCoin/Icon");
        // The pool window lists the IDs of GetList in order, with 10 distinct entries.
        var shown = GameObject.Find("UIRoot/Windows/BarPoolUI").GetComponentsInChildren<ItemUI>().Select(i => i.GetID()).ToList();
        Assert.Equal(BarMgr.Instance().GetList(BarType.Coin), shown);
        Assert.Equal(10, shown.Distinct().Count());

        Click("UIRoot/Windows/BarPoolUI/UpdateButton");
        Click("UIRoot/Top/Msgbox/OkButton");
        // A confirmed refresh costs 20 Gold, and the shown IDs follow the new list.
        Assert.Equal(1000 - 20, GameDataMgr.Instance().Gold);
        Assert.Equal(BarMgr.Instance().GetList(BarType.Coin), GameObject.Find("UIRoot/Windows/BarPoolUI").GetComponentsInChildren<ItemUI>().Select(i => i.GetID()).ToList());
    }

    [Fact]
    public void ACopycatDuelDrawsAPoolFoeAndEntersTheBattle()
    {
        Frames.MainCity();
        OpenFromCity(WindowID.CopycatUI);
        // The ten-button duel counts one draw, places a pool foe at enemy position 2, and swaps
        // CopycatUI for BattleUI.
        Click("UIRoot/Windows/CopycatUI/BarItemCoin/BarTenItem/LotteryButton");
        Assert.Equal(1, CopyCatMgr.Instance().GetTims(BarType.Coin));
        Assert.Contains(EnemyDataMgr.Instance().GetEnemyByPostion(2).GetID(), CopyCatMgr.Instance().GetList(BarType.Coin));
        Assert.Null(GameObject.Find("UIRoot/Windows/CopycatUI"));
        Assert.NotNull(GameObject.Find("UIRoot/Windows/BattleUI"));
    }

    [Fact]
    public void ACopycatCountdownThatEndsWhileOpenLeavesTheFreeDuelForTheNextVisit()
    {
        Frames.MainCity();
        // SetLastUpdate starts the coin countdown now. 43200 seconds, half a day, then pass while
        // the window stays open.
        CopyCatMgr.Instance().SetLastUpdate(BarType.Coin);
        OpenFromCity(WindowID.CopycatUI);
        AppConst.ServerTime += 43200;
        Frames.Run(20);
        Click("UIRoot/Windows/CopycatUI/CloseButton");
        // Reopening must show the free state whose countdown ended during the open visit.
        OpenFromCity(WindowID.CopycatUI);
        Assert.Equal("本次免费", GameObject.Find("UIRoot/Windows/CopycatUI/BarItemCoin/BarTenItem/DurTime").GetComponent<Text>().text);
    }

    [Fact]
    public void BuyingVipAsksThePaymentWhichAnswersUnpaid()
    {
        Frames.MainCity();
        OpenFromCity(WindowID.VipUI);
        Click("UIRoot/Windows/VipUI/GetButton");
        // Three frames leave room for the payment answer. The answer is not paid, so IsVip stays
        // false.
        Frames.Run(3);
        Assert.False(ActivityMgr.Instance().IsVip);
        Assert.Contains("立即开通", GameObject.Find("UIRoot/Windows/VipUI/GetText").GetComponent<Text>().text);

        // Only a paid answer from the store opens VIP.
        typeof(ActivityMgr).GetMethod("OnVipPayResult", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(ActivityMgr.Instance(), new object[] { true });
        Assert.True(ActivityMgr.Instance().IsVip);
        Assert.True(GameDataConfig.Instance().ReadActivityData().IsVip);
        Assert.Equal("领取", GameObject.Find("UIRoot/Windows/VipUI/GetText").GetComponent<Text>().text);
    }

    [Fact]
    public void AVipClaimsTheDailyRewardOnceADay()
    {
        Frames.MainCity();
        // IsVip is set directly. The claim must add to Wealth, disable the button and change the
        // state text.
        ActivityMgr.Instance().IsVip = true;
        OpenFromCity(WindowID.VipUI);
        int before = Wealth();

        Click("UIRoot/Windows/VipUI/GetButton");
        int after = Wealth();
        Assert.True(after > before);
        Assert.False(GameObject.Find("UIRoot/Windows/VipUI/GetButton").GetComponent<Button>().interactable);
        Assert.Contains("明日", GameObject.Find("UIRoot/Windows/VipUI/state").GetComponent<Text>().text);
    }

    [Fact]
    public void TheSignInRewardIsTakenOnceADay()
    {
        Frames.MainCity();
        OpenFromCity(WindowID.ActivityUI);
        // The sign-in entry is found by matching its label to dic_Activity[1].Name.
        ActivityItem entry = GameObject.Find("UIRoot/Windows/ActivityUI").GetComponentsInChildren<ActivityItem>().First(a => a.Name.text == DicDataManager.GetInstance().dic_Activity[1].Name);
        EventSystem.Click(entry.gameObject);
        Frames.Run(2);
        ActivityQiandaoItem day1 = GameObject.Find("UIRoot/Windows/ActivityQiandao").GetComponentsInChildren<ActivityQiandaoItem>().First(a => a.DayText.text == "1天");
        int items = Wealth();

        // The first tap on day 1 signs in and pays. The second tap leaves both the day total and
        // Wealth unchanged.
        EventSystem.Click(day1.item.gameObject);
        Assert.Equal(1, ActivityMgr.Instance().QiandaoTotalDay);
        int after = Wealth();
        Assert.True(after > items);
        EventSystem.Click(day1.item.gameObject);
        Assert.Equal(1, ActivityMgr.Instance().QiandaoTotalDay);
        Assert.Equal(after, Wealth());
    }

    [Fact]
    public void ARechargePackCreditsAsWrittenAndTheFirstRechargeGiftIsTakenOnce()
    {
        Frames.MainCity();
        OpenFromCity(WindowID.RechargeUI);
        garravex.Recharge pack = DicDataManager.GetInstance().dic_Recharge[1];
        int gold = GameDataMgr.Instance().Gold;
        Click("UIRoot/Windows/RechargeUI/RechargeList0/RechargeButton");
        // Only a lower bound on Gold is checked. The recharge total must equal the pack's Sell.
        Assert.True(GameDataMgr.Instance().Gold >= gold + pack.Zuan3);
        Assert.Equal(pack.Sell, ActivityMgr.Instance().GetRecharge());
        Assert.Equal("限时赠送", GameObject.Find("UIRoot/Windows/RechargeUI/RechargeList0/RechargeType").GetComponent<Text>().text);
        UIManager.Instance.CloseWindow(WindowID.RechargeUI);

        OpenFromCity(WindowID.ActivityUI);
        ActivityItem entry = GameObject.Find("UIRoot/Windows/ActivityUI").GetComponentsInChildren<ActivityItem>().First(a => a.Name.text == DicDataManager.GetInstance().dic_Activity[5].Name);
        EventSystem.Click(entry.gameObject);
        Frames.Run(2);
        int before = Wealth();
        Click("UIRoot/Windows/ActivityFirstRecharge/GetButton");
        Assert.True(Wealth() > before);
        // Activity 5 finishes at index 4 of ActivityFinishState, and a finished activity closes
        // its window and leaves the list.
        Assert.True(ActivityMgr.Instance().ActivityFinishState[4]);
        Assert.Null(GameObject.Find("UIRoot/Windows/ActivityFirstRecharge"));
        Assert.DoesNotContain(GameObject.Find("UIRoot/Windows/ActivityUI").GetComponentsInChildren<ActivityItem>(), a => a.Name.text == DicDataManager.GetInstance().dic_Activity[5].Name);
    }

    // A tap on an activity's entry in the activity list opens its window.
    static GameObject OpenActivity(uint id, WindowID window)
    {
        OpenFromCity(WindowID.ActivityUI);
        ActivityItem entry = GameObject.Find("UIRoot/Windows/ActivityUI").GetComponentsInChildren<ActivityItem>().First(a => a.Name.text == DicDataManager.GetInstance().dic_Activity[id].Name);
        EventSystem.Click(entry.gameObject);
        Frames.Run(2);
        // Fails when the expected window is not shown; the window is returned for child lookups.
        GameObject shown = GameObject.Find("UIRoot/Windows/" + window);
        Assert.NotNull(shown);
        return shown;
    }

    [Fact]
    public void TheOnlineRewardIsTakenAfterItsTimeAndTheNextLevelWaits()
    {
        Frames.MainCity();
        OpenActivity(2, WindowID.ActivityOnLine);
        Button get = GameObject.Find("UIRoot/Windows/ActivityOnLine/GetButton").GetComponent<Button>();
        // The Get button starts disabled until the online time is reached.
        Assert.False(get.interactable);

        // Five minutes online (the window looks every ten frames).
        Application.targetFrameRate = 1;
        // 311 frames at rate 1, reset in finally. After the claim, TimeLevel moves to 2 and the
        // button waits again.
        try { Frames.Run(311); } finally { Application.targetFrameRate = 0; }
        Assert.True(get.interactable);
        int before = Wealth();
        Click("UIRoot/Windows/ActivityOnLine/GetButton");
        Assert.True(Wealth() > before);
        Assert.Equal(2u, ActivityMgr.Instance().TimeLevel);
        Assert.False(get.interactable);
        Assert.Contains("后领取", GameObject.Find("UIRoot/Windows/ActivityOnLine/showtiem").GetComponent<Text>().text);
    }

    [Fact]
    public void OnlyTheLoginDaysReachedAreTakenEachOnce()
    {
        Frames.MainCity();
        GameObject window = OpenActivity(4, WindowID.ActivityLogin);
        LoginItem[] days = window.GetComponentsInChildren<LoginItem>();
        // Rows are matched by their DayText labels. For a new player the day 2 row is disabled.
        LoginItem day1 = days.First(d => d.DayText.text == "累计登陆1天");
        Assert.False(days.First(d => d.DayText.text == "累计登陆2天").GetButton.interactable);
        int before = Wealth();

        EventSystem.Click(day1.GetButton.gameObject);
        Frames.Run(2);
        int after = Wealth();
        Assert.True(after > before);
        // LoginGetList[0] records that day 1 has been taken, and the second tap adds nothing.
        Assert.True(ActivityMgr.Instance().LoginGetList[0]);
        EventSystem.Click(day1.GetButton.gameObject);
        Assert.Equal(after, Wealth());
    }

    [Fact]
    public void TakingEveryRankRewardFinishesTheActivity()
    {
        Frames.MainCity();
        GameObject window = OpenActivity(3, WindowID.ActivityJunXian);
        ActivityJunxianItem general = window.GetComponentsInChildren<ActivityJunxianItem>().First(r => r.DayText.text == "General");
        Assert.False(general.GetButton.interactable);
        Assert.Contains("军衔未达到", general.GetState.text);

        // Reaching the General rank opens its row.
        JunXianMgr.Instance().AddBody(DicDataManager.GetInstance().dic_JunXian[2].NeedBody);
        ItemDataMgr.Instance().GMGetItem(42102, 1, false);
        UIManager.Instance.CloseWindow(WindowID.ActivityJunXian);
        window = OpenActivity(3, WindowID.ActivityJunXian);
        int before = Wealth();
        foreach (ActivityJunxianItem rank in window.GetComponentsInChildren<ActivityJunxianItem>())
        {
            // Every rank row is tapped. The claims finish activity 3 (index 2), close its window
            // and drop its entry.
            EventSystem.Click(rank.GetButton.gameObject);
            Frames.Run(2);
        }
        Assert.True(Wealth() > before);
        Assert.True(ActivityMgr.Instance().ActivityFinishState[2]);
        Assert.Null(GameObject.Find("UIRoot/Windows/ActivityJunXian"));
        Assert.DoesNotContain(GameObject.Find("UIRoot/Windows/ActivityUI").GetComponentsInChildren<ActivityItem>(), a => a.Name.text == DicDataManager.GetInstance().dic_Activity[3].Name);
    }

    [Fact]
    public void ARechargeTierIsTakenOnceItsTotalIsPaid()
    {
        Frames.MainCity();
        OpenFromCity(WindowID.RechargeUI);
        // A pack is bought first so the paid total is above 0 before the tiers are read.
        Click("UIRoot/Windows/RechargeUI/RechargeList1/RechargeButton");
        UIManager.Instance.CloseWindow(WindowID.RechargeUI);
        int paid = ActivityMgr.Instance().GetRecharge();

        GameObject window = OpenActivity(6, WindowID.ActivityRechargeTotal);
        foreach (ActivityRechargeItem tier in window.GetComponentsInChildren<ActivityRechargeItem>())
        {
            // The tier ID is the number after the label prefix; e.g. a label ending in 3 reads row
            // 3. A tier is open exactly when its Recharge is at most the paid total.
            garravex.Activity6 row = DicDataManager.GetInstance().dic_Activity_RechargeTotal[uint.Parse(tier.DayText.text.Substring("累计充值礼包".Length))];
            Assert.Equal(row.Recharge <= paid, tier.GetButton.interactable);
        }
        ActivityRechargeItem first = window.GetComponentsInChildren<ActivityRechargeItem>().First(t => t.GetButton.interactable);
        int before = Wealth();
        EventSystem.Click(first.GetButton.gameObject);
        Frames.Run(2);
        Assert.True(Wealth() > before);
        Assert.False(first.GetButton.interactable);
    }

    [Fact]
    public void DiamondsSpentCountTowardsTheSpendTiers()
    {
        Frames.MainCity();
        garravex.Activity7 tier1 = DicDataManager.GetInstance().dic_Activity_CostTotal[1];
        // Gold is set to tier 1's Recharge and then spent in full. This makes GetCostTotal equal
        // that amount, so tier 1 opens and tier 2 does not.
        GameDataMgr.Instance().Gold = tier1.Recharge;
        GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Diamond, -tier1.Recharge);
        Assert.Equal(tier1.Recharge, ActivityMgr.Instance().GetCostTotal());

        GameObject window = OpenActivity(7, WindowID.ActivityCost);
        CostItem[] tiers = window.GetComponentsInChildren<CostItem>();
        CostItem first = tiers.First(t => t.DayText.text == "累计消费礼包1");
        Assert.False(tiers.First(t => t.DayText.text == "累计消费礼包2").GetButton.interactable);
        int before = Wealth();
        EventSystem.Click(first.GetButton.gameObject);
        Frames.Run(2);
        Assert.True(Wealth() > before);
        Assert.True(ActivityMgr.Instance().CostGetList[0]);
    }

    [Fact]
    public void ATavernTenDrawPaysOnceAndShowsAllTenItems()
    {
        Frames.MainCity();
        // Field [1] of Price, split on AppConst.GameFenHao, is taken as the coin cost, and the
        // player gets exactly that much coin.
        int price = int.Parse(DicDataManager.GetInstance().dic_Bar[2].Price.Split(AppConst.GameFenHao)[1]);
        GameDataMgr.Instance().Coin = price;
        OpenFromCity(WindowID.BarUI);
        Click("UIRoot/Windows/BarUI/BarItemCoin/BarTenItem/LotteryButton");
        Assert.True(GameDataMgr.Instance().Coin < price / 2);   // paid; a draw may give back a little coin
        GetItemTips got = UnityEngine.Object.FindObjectOfType<GetItemTips>();
        Assert.NotNull(got);
        // All ten result slots of GetItemTips must be active.
        Assert.Equal(10, got.ItemList.Count(i => i.gameObject.activeSelf));
    }
}
