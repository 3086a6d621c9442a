/*
 * Holds the player's coin, diamond (stored in gold) and soul counts, strategy points, guide
 * progress and sound flags in one singleton. Most methods that change state then write the
 * registered singleton through GameDataConfig. AddMoneyByType stores the pending diamond amount
 * and an optional callback in shared fields. GetGlod, CostGlod and the economy request builders
 * read those fields later, so they must be set before those steps run. Init registers three
 * network handlers. A server reply with code 1 applies the pending gain or cost, and an economy
 * list reply overwrites the local diamond count.
 */
using System;
using UnityEngine;
using XNetwork;
using ProtoCmd;
using FENVILIA.Manager;

public class GameDataMgr : ISingleton<GameDataMgr>
{
    int coin = 0;

    public int Coin
    {
        get { return coin; }
        set { coin = value; }
    }

    int gold = 0;
    public int Gold
    {
        get { return gold; }
        set { gold = value; }
    }

    int soul = 0;
    public int Soul
    {
        get { return soul; }
        set { soul = value; }
    }

    /// <summary>
    /// Starts at the base cap of 100 that AddStrategy uses before any equipment bonus.
    /// </summary>
    int strategy = 100;
    public int Strategy
    {
        get { return strategy; }
        set { strategy = value; }
    }

    bool isGuid = true;
    public bool IsGuid
    {
        get { return isGuid; }
        set { isGuid = value; }
    }

    bool isCloseGuid = false;
    public bool IsCloseGuid
    {
        get { return isCloseGuid; }
        set { isCloseGuid = value; }
    }

    /// <summary>
    /// The bool flags change only through SetMusiceSound and SetSoundEffect. Nothing in this class
    /// changes the int volumes.
    /// </summary>
    public bool m_bMusiceSound = true; 
    public int m_nMusiceSound = 100;
    public bool m_bSoundEffect = true;
    public int m_nSoundEffect = 100;

    public void SetMusiceSound(bool play)
    {
        m_bMusiceSound = play;
        SaveGameData();
        MusicManager.Instance.SetBGM(play);
    }

    public void SetSoundEffect(bool play)
    {
        m_bSoundEffect = play;
        SaveGameData();
        MusicManager.Instance.SetMusicEffect(play);
    }

    public int StartGameTime = 0;
    public int YinDaoStep = 0;
    //0==正常位置，1==检查夏青，2==点击检查
    public int YinDaoStepCase = 1;
    public bool IsNeedYinDao = false;

    /// <summary>
    /// Only step 5 with case 2 clears IsNeedYinDao. Any other pair just records the position. Every
    /// call saves.
    /// </summary>
    public void SetYinDaoStep(int step,int casestep)
    {
        YinDaoStep = step;
        YinDaoStepCase = casestep;
        if (YinDaoStep == 5 && YinDaoStepCase == 2)
        {
            IsNeedYinDao = false;
        }
        SaveGameData();
    }

    public void YinDaoFinish()
    {
        IsNeedYinDao = false;
        SaveGameData();    
    }

    public void AddStrategy(int num)
    {
        // The cap is 100 plus attribute 2103u of the leader's part-4 item when a main role exists.
        // For example, with a bonus of 20, strategy 110 and num 15, the sum 125 clamps to 120.
        // Negative results clamp to 0.
        int strategyMax = 100;
        ArmyProp leader = ArmyDataMgr.Instance().GetArmyProp(ArmyType.Army_Leader);
        if (leader.IsHaveMainRole())
        {
            ItemInfo item = leader.GetItemInfoByPart(4);
            strategyMax += item.GetAttrValueByID(2103u);   
        }
        strategy += num;
        if (strategy >= strategyMax)
        {
            strategy = strategyMax;
        }
        if (strategy < 0)
        {
            strategy = 0;
        }
        ISingleton<GameDataConfig>.Instance().WritePlayerData(ISingleton<GameDataMgr>.instance);
    }


    public void SetGameData(GameDataMgr data)
    {
        // Swaps the singleton, so later saves write the new object and not necessarily this one.
        ISingleton<GameDataMgr>.instance = data;
    }

    public void UpdateStartGameTime()
    {
        // Acts only while StartGameTime is 0. The first call records the synced current second and
        // turns the guide on, and later calls do nothing.
        if (StartGameTime == 0)
        {
            StartGameTime = TimeSynchMgr.GetInstance().GetCurSecond();
            IsNeedYinDao = true;
            SaveGameData();
        }
    }

    public void SaveGameData()
    {
        // Writes the registered singleton instead of this, which matters after SetGameData has
        // replaced it.
        ISingleton<GameDataConfig>.Instance().WritePlayerData(ISingleton<GameDataMgr>.instance);
    }

    public void FinishGuid()
    {
        isGuid = false;
        SaveGameData();
    }

    public void CloseGuid(bool show)
    {
        isCloseGuid = show;
        SaveGameData();
        // The main city UI receives the inverse of the stored flag.
        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.CloseGuid,!isCloseGuid);
    }

    /// <summary>
    /// Mnum and CostMoneyCallBack carry a pending diamond change from AddMoneyByType to the confirm
    /// box, GetGlod, CostGlod and the request builders. Each new call overwrites them.
    /// </summary>
    int Mnum = 0;

    System.Action CostMoneyCallBack = null;

    MoneyType Mtype = MoneyType.MoneyType_Coin;

    //增加或减少大于0表示增加小于0表示减少
    public void AddMoneyByType(MoneyType type, int num, System.Action costCallBack = null,bool recharge=false)
    {
        string str = "金钱";
        Mnum = num;
        Mtype = type;
        // Coin and soul are added directly, clamped at 0, and then fall through to the shared tip,
        // UI refresh and save.
        switch (type)
        {
            case MoneyType.MoneyType_Coin:
                {
                    str = "金钱";
                    // For example, coin 30 with num -50 ends at 0, yet the achievement still
                    // receives the full 50.
                    coin += num;
                    if (coin < 0)
                    {
                        coin = 0;
                    }
                    if (num < 0) 
                    {
                        ISingleton<AchievementMgr>.Instance().UpdateAchievementData(AchievementType.CostMoney, -num, true);
                    }
                }
                break;
            case MoneyType.MoneyType_Soul:
                {
                    str = "魂";
                    soul += num;

                    if (soul < 0)
                    {
                        soul = 0;
                    }
                    // While RenewedGetAllSoul is above 0, gains are reported too, which passes a
                    // negative amount.
                    if (num < 0 || ISingleton<AchievementMgr>.Instance().RenewedGetAllSoul > 0) 
                    {
                        ISingleton<AchievementMgr>.Instance().UpdateAchievementData(AchievementType.CostSoul, -num, true);
                    }
                }
                break;
            case MoneyType.MoneyType_Diamond:
                str = "钻石";
                // Without a callback the cost applies at once. With one, a confirm box asks first
                // and the callback runs only after OK, inside CostGlod. The early return skips the
                // shared tail because CostGlod refreshes and saves itself.
                if (num < 0)
                {
                    this.CostMoneyCallBack = costCallBack;
                    if (costCallBack == null)
                    {
                        OnSureCostGlod();
                    }
                    else
                    {
                        // The lambda restores the amount and callback captured at call time, since
                        // other calls may have overwritten the shared fields while the box was
                        // open.
                        UIManager.Instance.ShowMessageBox(string.Format("是否花费{0}钻石", System.Math.Abs(num)), MessageBoxType.Cancle_OK, evt => { Mnum = num; this.CostMoneyCallBack = costCallBack; CostGlodMessage(evt); });
                    }
                    return;
                }
                else
                {
                    // A recharge adds straight to gold without GetGlod's 190000 cap and then uses
                    // the shared tail. Otherwise GetGlod shows its own tip, saves and the method
                    // returns.
                    if (recharge)
                    {
                        gold += num;
                    }
                    else
                    {
                        OnSureGetGlod();
                        return;
                    }
                }
                break;
        }
        // Only positive amounts show a gain tip.
        if (num > 0)
        {
            ISingleton<CommonTip>.Instance().ShowTipsById(102, Util.SetTextColor("【" + str + "】", "ff0000") + "x" + num.ToString());
        }
        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UpdateMainCityMoney, null);
        SaveGameData();
    }

    private void CostGlodMessage(MessageBoxEvent evt)
    {
        switch (evt)
        {
            case MessageBoxEvent.Ok:
                {
                    OnSureCostGlod();
                }
                break;
            // Cancel leaves gold, the stored callback and the cost total untouched.
            case MessageBoxEvent.Cancle:
                {

                }
                break;
        }
    }

    void OnSureCostGlod()
    {
        CostGlod();
    }

    void OnSureGetGlod()
    {
        GetGlod();
    }

    void GetGlod()
    {
        // Adds the pending amount with a cap: gold 189000 plus 2000 becomes 190000, and the limit
        // tip replaces the gain tip. A successful add-economy reply also calls this.
        gold += Mnum;
        if (gold > 190000)
        {
            gold = 190000;
            ISingleton<CommonTip>.Instance().ShowTip("钻石超过上限，请消费后再充值，如有问题请联系客服", TipType.PopTip, 1.5f);
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowTipsById(102, Util.SetTextColor("【钻石】", "ff0000") + "x" + Mnum.ToString());
        }                
        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UpdateMainCityMoney, null);
        SaveGameData();
    }
    void CostGlod()
    {
        // Applies the pending negative amount and clamps at 0. It reports the absolute amount to
        // achievements and the activity cost total, and runs the stored callback only after
        // saving.
        gold += Mnum;
        if (gold < 0)
        {
            gold = 0;
        }
        ISingleton<AchievementMgr>.Instance().UpdateAchievementData(AchievementType.CostDiamond, System.Math.Abs(Mnum), true);
        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UpdateMainCityMoney, null);
        SaveGameData();
        if (CostMoneyCallBack != null)
        {
            CostMoneyCallBack();
        }
        //花费累计
        ISingleton<ActivityMgr>.Instance().AddCostTotal(System.Math.Abs(Mnum));
    }

    //获取某种货币的数量，在主场界面显示
    public int GetMoneyByType(MoneyType type)
    {
        // Types other than the three handled return 0.
        int num = 0;
        switch (type)
        {
            case MoneyType.MoneyType_Coin:
                num = coin;
                break;
            case MoneyType.MoneyType_Diamond:
                num = gold;
                break;
            case MoneyType.MoneyType_Soul:
                num = soul;
                break;
        }
        return num;
    }


    public void Init()
    {
        // Without these registrations the server's economy replies never reach this class.
        NetworkManager.Instance.Register(OnGetServerMoney, ProtoCmd.CmdNumber.RespondEconomyListCmd);
        NetworkManager.Instance.Register(RespondAddEconomyCallBack, ProtoCmd.CmdNumber.RespondAddEconomyCmd);
        NetworkManager.Instance.Register(RespondUseEconomyCmdCallBack, ProtoCmd.CmdNumber.RespondUseEconomyCmd);
    }

    bool OnGetServerMoney(Message msg)
    {
        ProtoCmd.RespondEconomyListCmd cmd = (ProtoCmd.RespondEconomyListCmd)NetworkManager.Instance.AnalysisMessage(msg, typeof(ProtoCmd.RespondEconomyListCmd));
        // Only the first entry with key 1, which this class treats as diamonds, is taken and
        // saved. The UI refreshes even when nothing matches.
        foreach (ProtoCmd.TypeEconomy item in cmd.ServerEconomyList)
        {
            if (item.Key == 1u)
            {
                Gold = (int)item.Value;
                SaveGameData();
                break;
            }
        }
        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UpdateMainCityMoney, null);
        return true;
    }

    public void OnReqServerMoney()
    {
        ProtoCmd.RequestEconomyListCmd cmd = new ProtoCmd.RequestEconomyListCmd();
        ProtoCmd.TypeEconomy item = new ProtoCmd.TypeEconomy();
        item.Key = 1u;
        // Reports the local diamond count under key 1 as the client's view.
        item.Value = (uint)GetMoneyByType(MoneyType.MoneyType_Diamond);
        cmd.ClientEconomyList.Add(item);
        NetworkManager.Instance.SendMessage(ProtoCmd.CmdNumber.RequestEconomyListCmd, cmd);
    }


    public bool RespondAddEconomyCallBack(Message msg) 
    {
        ProtoCmd.RespondAddEconomyCmd respond = (ProtoCmd.RespondAddEconomyCmd)NetworkManager.Instance.AnalysisMessage(msg, typeof(ProtoCmd.RespondAddEconomyCmd));
        if (respond.Code == 1u)
        {
            GetGlod();
        }
        return true;
    }

    public void RequestAddEconomy()
    {
        ProtoCmd.RequestAddEconomyCmd cmd = new ProtoCmd.RequestAddEconomyCmd();
        cmd.Key = 1u;
        // Relies on a Mnum already stored by AddMoneyByType. Value is the expected total after the
        // add.
        cmd.AddValue = (uint)Mnum;
        cmd.Value = (uint)(Mnum + gold);
        cmd.AddWay = 0u;
        NetworkManager.Instance.SendMessage(ProtoCmd.CmdNumber.RequestAddEconomyCmd, cmd);
    }

    public bool RespondUseEconomyCmdCallBack(Message msg)
    {
        ProtoCmd.RespondUseEconomyCmd respond = (ProtoCmd.RespondUseEconomyCmd)NetworkManager.Instance.AnalysisMessage(msg, typeof(ProtoCmd.RespondUseEconomyCmd));
        // Code 1 applies the pending cost and code 0 shows the not-enough-diamonds tip. Other
        // codes are ignored, and the handler returns true in every case.
        if (respond.Code == 1u)
        {
            CostGlod();
        }
        else if (respond.Code == 0u)
        {
            ISingleton<CommonTip>.Instance().ShowTip("钻石不足", TipType.PopTip, 1.5f);
        }
        return true;
    }

    public void RequestUseEconomy()
    {
        ProtoCmd.RequestUseEconomyCmd cmd = new ProtoCmd.RequestUseEconomyCmd();
        cmd.Key = 1u;
        // Sends the spend size and the expected balance floored at 0. For example, gold 30 with
        // Mnum -50 sends UseValue 50 and Value 0.
        cmd.UseValue = (uint)Mathf.Abs(Mnum);
        int num = Mnum + gold;
        if (num < 0)
        {
            num = 0;
        }
        cmd.Value = (uint)num;
        cmd.UseWay = 0u;
        NetworkManager.Instance.SendMessage(ProtoCmd.CmdNumber.RequestUseEconomyCmd, cmd);
    }
}
