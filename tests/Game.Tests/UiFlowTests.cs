/*
 * Plays a new player from boot into the main city and checks the main city buttons and counters,
 * the settings and their save across a restart, the guide pages, the step tutorial, tips, message
 * boxes and click sounds. MainCity boots, waits for the start button and then replays the main
 * city entry steps in EnterMainCity; RestartToMainCity does the same for the saved player. Click
 * runs one frame after each tap, and Log swaps Console.Out to capture the audio lines the tests
 * check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DataDefine;
using Xunit;

public class UiFlowTests
{
    /// <summary>A new player at the main city: boot to the Start button, then what the first ping reply does.</summary>
    static void MainCity()
    {
        Frames.NewPlayer();
        Frames.Boot();
        Frames.Until(() => GameObject.Find("UIRoot/Top/AssetCheckUI/StarButton") != null);
        EnterMainCity();
    }

    /// <summary>NetworkManager.OnRecvPingRepsoned on the first ping reply.</summary>
    static void EnterMainCity()
    {
        UIManager.Instance.CloseWindow(WindowID.AssetCheckUI);
        UIManager.Instance.ShowWindow(WindowID.MainCityUI, false);
        // GuidanceUI opens only while IsGuid holds, so a player who has already seen the pages
        // gets no guide window.
        if (GameDataMgr.Instance().IsGuid)
        {
            UIManager.Instance.ShowWindow(WindowID.GuidanceUI, true);
        }
        GameStateData.SetGameState(GameState.InGame);
        ActivityMgr.Instance().LoginCheck();
        GameDataMgr.Instance().UpdateStartGameTime();
        // Three frames let the shown windows and the login check settle before the tests read
        // them.
        Frames.Run(3);
    }

    /// <summary>The same player started again, up to the main city.</summary>
    static void RestartToMainCity()
    {
        Frames.Restart();
        Frames.Boot();
        Frames.Until(() => GameObject.Find("UIRoot/Top/AssetCheckUI/StarButton") != null);
        EnterMainCity();
    }

    static void Click(string path)
    {
        GameObject go = GameObject.Find(path);
        Assert.True(go != null, "not on screen: " + path);
        EventSystem.Click(go);
        Frames.Run(1);
    }

    static string Text(string path)
    {
        // Throws when the path or its Text component is missing.
        return GameObject.Find(path).GetComponent<Text>().text;
    }

    /// <summary>What the log shows while the action runs.</summary>
    static string Log(Action action)
    {
        // Console.Out is restored in finally so later output does not go to this writer, even when
        // the action throws.
        TextWriter keep = Console.Out;
        StringWriter lines = new StringWriter();
        Console.SetOut(lines);
        try { action(); }
        finally { Console.SetOut(keep); }
        return lines.ToString();
    }

    [Fact]
    public void MainCityButtonsComeFromTheTableOpenTheirWindowsAndTheCountersFollowTheMoney()
    {
        MainCity();
        Click("UIRoot/Windows/GuidanceUI/CloseButton");
        // Settings is at IconPosOrder 6 in the UIManager table.
        MainUIBtn settings = GameObject.Find("UIRoot/Windows/MainCityUI/IconBtnList6").GetComponent<MainUIBtn>();
        Assert.Equal(WindowID.SettingUI, settings.mWid);
        Click("UIRoot/Windows/MainCityUI/IconBtnList6");
        Assert.Equal(WindowID.SettingUI, UIManager.Instance.CurShowWnd.wndID);
        Assert.NotNull(GameObject.Find("UIRoot/Windows/SettingUI"));

        GameDataMgr data = GameDataMgr.Instance();
        data.AddMoneyByType(MoneyType.MoneyType_Diamond, 25);
        data.AddMoneyByType(MoneyType.MoneyType_Soul, 7);
        data.AddMoneyByType(MoneyType.MoneyType_Coin, 10203);
        Assert.Equal(data.GetMoneyByType(MoneyType.MoneyType_Diamond).ToString(), Text("UIRoot/Windows/MainCityUI/Gold"));
        Assert.Equal(data.GetMoneyByType(MoneyType.MoneyType_Soul).ToString(), Text("UIRoot/Windows/MainCityUI/Soul"));
        int coin = data.GetMoneyByType(MoneyType.MoneyType_Coin);
        // Coin is split over the money slots; e.g. with 10203 coins, slot 0 shows 10203 / 10000 =
        // 1 and slot 2 shows 10203 % 100 = 3.
        Assert.Equal((coin / 10000).ToString(), Text("UIRoot/Windows/MainCityUI/MoneyUI/Moneylist0/MoneyValue"));
        Assert.Equal((coin % 100).ToString(), Text("UIRoot/Windows/MainCityUI/MoneyUI/Moneylist2/MoneyValue"));
    }

    [Fact]
    public void SettingsTogglesAreSavedAcrossARestartAndTheVersionComesFromTheSdk()
    {
        MainCity();
        Click("UIRoot/Windows/MainCityUI/IconBtnList6");
        Assert.Equal("版本号 " + NtUniSdk.SdkU3d.SdkGetVersion(), Text("UIRoot/Windows/SettingUI/Version"));
        Click("UIRoot/Windows/SettingUI/musicImage");
        Click("UIRoot/Windows/SettingUI/guidImage");
        // The two taps turn the music off and close the guide.
        Assert.False(GameDataMgr.Instance().m_bMusiceSound);
        Assert.True(GameDataMgr.Instance().IsCloseGuid);
        // Closing the guide hides the guide button of the main city (IconPosOrder 15).
        Assert.Null(GameObject.Find("UIRoot/Windows/MainCityUI/IconBtnList15"));

        // The restart runs inside Log so the background music line printed at startup shows the
        // saved volume 0.
        string log = Log(RestartToMainCity);
        Assert.False(GameDataMgr.Instance().m_bMusiceSound);
        Assert.True(GameDataMgr.Instance().m_bSoundEffect);
        Assert.True(GameDataMgr.Instance().IsCloseGuid);
        Assert.Contains("[audio] play bgm_main volume 0", log);
        Assert.Null(GameObject.Find("UIRoot/Windows/MainCityUI/IconBtnList15"));
        Click("UIRoot/Windows/MainCityUI/IconBtnList6");
        Assert.Equal("button_off", GameObject.Find("UIRoot/Windows/SettingUI/musicImage").GetComponent<Image>().sprite.name);
        Assert.Equal("button_on", GameObject.Find("UIRoot/Windows/SettingUI/effectImage").GetComponent<Image>().sprite.name);

        Click("UIRoot/Windows/SettingUI/guidImage");
        Assert.False(GameDataMgr.Instance().IsCloseGuid);
        Assert.NotNull(GameObject.Find("UIRoot/Windows/MainCityUI/IconBtnList15"));
        Click("UIRoot/Windows/SettingUI/CallMeButton");
        // The contact button's tip must start with the text of Information 110.
        Assert.StartsWith(DicDataManager.GetInstance().dic_Information[110].TEXT, UIManager.Instance.TipRoot.GetComponentInChildren<ItemShowInfoTips>().Content.text);
        Click("UIRoot/Windows/SettingUI/RechargeButton");
        Assert.Equal(WindowID.ArchiveUI, UIManager.Instance.CurShowWnd.wndID);
    }

    [Fact]
    public void GuidePagesTurnAndCloseGuideIsSaved()
    {
        MainCity();
        // The guide has seven pages, and page 1 has no back button.
        Assert.Equal("1/7", Text("UIRoot/Windows/GuidanceUI/guidNum"));
        Assert.Null(GameObject.Find("UIRoot/Windows/GuidanceUI/LastButton"));
        Click("UIRoot/Windows/GuidanceUI/NextButton");
        Assert.Equal("2/7", Text("UIRoot/Windows/GuidanceUI/guidNum"));
        Assert.Equal("xinshou2", GameObject.Find("UIRoot/Windows/GuidanceUI/guidImage").GetComponent<Image>().sprite.name);
        Click("UIRoot/Windows/GuidanceUI/LastButton");
        Assert.Equal("1/7", Text("UIRoot/Windows/GuidanceUI/guidNum"));
        // Six Next taps reach page 7, where the button text and Context change to the end-of-guide
        // entries.
        for (int i = 1; i < 7; i++) Click("UIRoot/Windows/GuidanceUI/NextButton");
        Assert.Equal("引导结束", Text("UIRoot/Windows/GuidanceUI/nextText"));
        Assert.Equal(DicDataManager.GetInstance().dic_Information[114].TEXT, Text("UIRoot/Windows/GuidanceUI/Context"));

        Click("UIRoot/Windows/GuidanceUI/CloseGuidButton");
        Assert.Null(GameObject.Find("UIRoot/Windows/GuidanceUI"));
        RestartToMainCity();
        Assert.True(GameDataMgr.Instance().IsCloseGuid);
        // The guide pages were seen: they do not open again.
        Assert.False(GameDataMgr.Instance().IsGuid);
        Assert.Null(GameObject.Find("UIRoot/Windows/GuidanceUI"));
    }

    [Fact]
    public void TheStepTutorialShowsEachStepAtItsPlaceForwardsItsMessageAndIsSaved()
    {
        MainCity();
        Click("UIRoot/Windows/GuidanceUI/CloseButton");
        // The first step opens over the main city when the guide pages close.
        Assert.Equal(WindowID.YinDaoUI, UIManager.Instance.CurShowWnd.wndID);
        garravex.YinDao step = DicDataManager.GetInstance().dic_YinDao[11];
        Assert.Equal(DicDataManager.GetInstance().dic_Information[step.DesID].TEXT, Text("UIRoot/Windows/YinDaoUI/Dec"));
        Assert.Equal(step.IconText, Text("UIRoot/Windows/YinDaoUI/IconText"));
        Vector2 place = GameObject.Find("UIRoot/Windows/YinDaoUI/YinDaoPanel").GetComponent<RectTransform>().anchoredPosition;
        // The overlay panel sits at the step's PostionX and PostionY.
        Assert.Equal(new Vector2(step.PostionX, step.PostionY), place);

        // Tapping the icon forwards the step's message (a move) to its window, the main city.
        Transform map = GameObject.Find("UIRoot/Windows/MainCityUI/ListUI").transform;
        Vector3 before = map.localPosition;
        Click("UIRoot/Windows/YinDaoUI/Hicon");
        Frames.Run(5);
        Assert.NotEqual(before, map.localPosition);
        // The tap also moves the panel 60 lower.
        Assert.Equal(place.y - 60, GameObject.Find("UIRoot/Windows/YinDaoUI/YinDaoPanel").GetComponent<RectTransform>().anchoredPosition.y);

        // Reaching the box (MapListUI's check) turns the open overlay to the next step, whose tap
        // searches and ends the overlay.
        ISingleton<YinDaoMgr>.Instance().CheckYindao12();
        // CheckYindao12 moves YinDaoStepCase to 2 and shows step 12's text in the overlay that is
        // already open.
        Assert.Equal(2, GameDataMgr.Instance().YinDaoStepCase);
        Assert.Equal(DicDataManager.GetInstance().dic_Information[DicDataManager.GetInstance().dic_YinDao[12].DesID].TEXT, Text("UIRoot/Windows/YinDaoUI/Dec"));
        Click("UIRoot/Windows/YinDaoUI/Hicon");
        Assert.Null(GameObject.Find("UIRoot/Windows/YinDaoUI"));
        Assert.Equal(WindowID.MainCityUI, UIManager.Instance.CurShowWnd.wndID);

        Frames.Restart();
        Frames.Boot();
        Frames.Until(() => GameObject.Find("UIRoot/Top/AssetCheckUI/StarButton") != null);
        // The saved step 1 and case 2 are loaded at boot, before the main city is entered.
        Assert.Equal(1, GameDataMgr.Instance().YinDaoStep);
        Assert.Equal(2, GameDataMgr.Instance().YinDaoStepCase);
    }

    [Fact]
    public void TipsQueueAndEachEndsAfterItsTime()
    {
        MainCity();
        Transform tips = UIManager.Instance.TipRoot.transform;
        CommonTip tip = ISingleton<CommonTip>.Instance();
        tip.ShowTip("first");
        tip.ShowTip("second");
        // Tips queue: only the first is shown, it gives way to the second after 46 frames, and
        // after 46 more none is left.
        Assert.Equal(new[] { "first" }, TipTexts(tips));
        Frames.Run(46);
        Assert.Equal(new[] { "second" }, TipTexts(tips));
        Frames.Run(46);
        Assert.Empty(TipTexts(tips));
        // Late on the clock the queue still hands over.
        Frames.Run(3000);
        tip.ShowTip("late");
        tip.ShowTip("later");
        Frames.Run(46);
        Assert.Equal(new[] { "later" }, TipTexts(tips));
        Frames.Run(46);

        // A table tip by Information id goes where its TYPE sends it, coloured by its COLOR.
        garravex.Information info = DicDataManager.GetInstance().dic_Information[30];
        tip.TipsForGoldNotEnough();
        // The not-enough tip shows Information 30's text coloured by SetTextColor with its COLOR.
        Assert.Equal(new[] { Util.SetTextColor(info.TEXT, info.COLOR) }, TipTexts(tips));
        tip.ShowTipsById(102, "x5");
        Frames.Run(46);
        Assert.Contains(TipTexts(tips), t => t.Contains("x5"));
        // An ID missing from the table still shows a tip that contains the ID.
        tip.ShowTipsById(999999);
        Frames.Run(46);
        Assert.Contains(TipTexts(tips), t => t.Contains("999999"));
        Frames.Run(46);

        tip.ShowTip("fixed", TipType.FixedTip);
        tip.ShowTip("marquee", TipType.Marquee);
        tip.FightTip(1234);
        // Fixed, marquee and fight tips show together. The fixed tip ends after 31 frames, the
        // fight tip after 15 more, and the marquee within 600 frames.
        Assert.Equal(new[] { "fixed", "marquee", "1234" }, TipTexts(tips));
        Frames.Run(31);
        Assert.Equal(new[] { "marquee", "1234" }, TipTexts(tips));
        Frames.Run(15);
        Assert.Equal(new[] { "marquee" }, TipTexts(tips));
        Frames.Until(() => TipTexts(tips).Length == 0, 600);

        // The achievement tip stays until it is tapped.
        TipsManager.GetInstance().LoadAchievementTips(1);
        Frames.Run(1);
        AchievementTips reached = UIManager.Instance.TipRoot.GetComponentInChildren<AchievementTips>();
        Assert.Equal(DicDataManager.GetInstance().dic_Achievement[1].Name, reached.Name.text);
        EventSystem.Click(reached.gameObject);
        Frames.Run(1);
        Assert.Null(UIManager.Instance.TipRoot.GetComponentInChildren<AchievementTips>());
    }

    static string[] TipTexts(Transform tips)
    {
        List<string> texts = new List<string>();
        foreach (Transform t in tips)
        {
            // Only active children count, so ended tips still in the hierarchy are skipped. Each
            // tip is read from its first Text.
            if (t.gameObject.activeInHierarchy) texts.Add(t.GetComponentInChildren<Text>().text);
        }
        return texts.ToArray();
    }

    [Fact]
    public void MessageBoxesAnswerTheirCallbacksAndNotEnoughDiamondsOpensRecharge()
    {
        MainCity();
        GameDataMgr data = GameDataMgr.Instance();
        data.AddMoneyByType(MoneyType.MoneyType_Diamond, 30);
        int spent = 0;
        // A spend with a callback asks first. Cancel keeps all 30 and does not call back; OK
        // spends 10, updates the counter and calls back once.
        data.AddMoneyByType(MoneyType.MoneyType_Diamond, -10, () => spent++);
        Assert.NotNull(GameObject.Find("UIRoot/Top/Msgbox/OkButton"));
        Assert.Null(GameObject.Find("UIRoot/Top/Msgbox/OtherButton"));
        Click("UIRoot/Top/Msgbox/CancleButton");
        Assert.Null(GameObject.Find("UIRoot/Top/Msgbox"));
        Assert.Equal(30, data.GetMoneyByType(MoneyType.MoneyType_Diamond));
        data.AddMoneyByType(MoneyType.MoneyType_Diamond, -10, () => spent++);
        Click("UIRoot/Top/Msgbox/OkButton");
        Assert.Equal(20, data.GetMoneyByType(MoneyType.MoneyType_Diamond));
        Assert.Equal("20", Text("UIRoot/Windows/MainCityUI/Gold"));
        Assert.Equal(1, spent);

        // An OK-only box answers Other, which its callers test.
        MessageBoxEvent answer = MessageBoxEvent.Cancle;
        UIManager.Instance.ShowMessageBox("ok only", MessageBoxType.OK, e => answer = e);
        Assert.Null(GameObject.Find("UIRoot/Top/Msgbox/OkButton"));
        Click("UIRoot/Top/Msgbox/OtherButton");
        Assert.Equal(MessageBoxEvent.Other, answer);

        Click("UIRoot/Windows/MainCityUI/IconBtnList6");
        // ShowGoldNotEnough keeps SettingUI on Cancel and replaces it with RechargeUI on OK.
        ISingleton<CommonTip>.Instance().ShowGoldNotEnough(WindowID.SettingUI);
        Assert.Equal("钻石不足\n是否充值", Text("UIRoot/Top/Msgbox/Content"));
        Click("UIRoot/Top/Msgbox/CancleButton");
        Assert.NotNull(GameObject.Find("UIRoot/Windows/SettingUI"));
        ISingleton<CommonTip>.Instance().ShowGoldNotEnough(WindowID.SettingUI);
        Click("UIRoot/Top/Msgbox/OkButton");
        Assert.Null(GameObject.Find("UIRoot/Windows/SettingUI"));
        Assert.Equal(WindowID.RechargeUI, UIManager.Instance.CurShowWnd.wndID);
    }

    [Fact]
    public void ClickSoundsFollowTheEffectsSetting()
    {
        MainCity();
        Click("UIRoot/Windows/MainCityUI/IconBtnList6");
        Frames.Run(1);
        // The switches' image (button_on) has its click sound in the SoundUI table; the close
        // button's image has none and plays the default click, 501.
        string off = Log(() => Click("UIRoot/Windows/SettingUI/effectImage"));
        // Each toggle plays se508 at the effects volume it leaves behind: 0 after turning effects
        // off, then 1 after turning them back on. The close button then plays se501 at 1.
        Assert.EndsWith("[audio] play se508 volume 0", off.Trim());
        string on = Log(() => Click("UIRoot/Windows/SettingUI/effectImage"));
        Assert.EndsWith("[audio] play se508 volume 1", on.Trim());
        string close = Log(() => Click("UIRoot/Windows/SettingUI/CloseButton"));
        Assert.EndsWith("[audio] play se501 volume 1", close.Trim());
    }
}
