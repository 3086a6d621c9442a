/*
 * Keeps the player's activity progress and writes the whole object through GameDataConfig after
 * each change. Claim methods mark a tier in a bool array at index id - 1 and save. They then use
 * IsAllGet to check whether every row of that activity's table is claimed, and if so
 * FinishActivity flags the activity and tells ActivityUI which window to close. Login and
 * online-time state reset on the first LoginCheck of a new day, the VIP purchase goes through the
 * SDK's pay callback, and redeem codes go to the server and come back as items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoCmd;
using FENVILIA.Manager;

/// <summary>
/// State of the activities (sign-in, online time, rank, 7-day login, first and cumulative
/// recharge, cumulative spend, VIP), saved whole to the activity file. An activity whose rewards
/// are all taken is marked finished and ActivityUI is told to close its window.
/// </summary>
public class ActivityMgr : ISingleton<ActivityMgr>
{
    /// <summary>
    /// Indexed by activity ID - 1, so IDs run 1 to 8.
    /// </summary>
    public bool[] ActivityFinishState = new bool[8];

    //签到
    public int QiandaoTotalDay = 0;
    public DateTime LastQiandaoTime;

    //在线奖励档位(1-5,6为今日已领完)
    public uint TimeLevel = 1;

    //七日登录
    public int LoginDay = 0;
    public DateTime LastLoginTime;
    public bool[] LoginGetList = new bool[20];

    //军衔奖励
    public bool[] JunxianGetList = new bool[20];

    //累计充值(RMB)，下标11为首充礼包
    public int RechargeTotal = 0;
    public bool[] RechargeGetList = new bool[20];

    //累计消费
    public int CostTotal = 0;
    public bool[] CostGetList = new bool[20];

    //VIP
    public bool IsVip = false;
    public int LastGetVip = 0;

    //本次登录发现修改了系统时间，不存档
    private bool isChangeTime = false;
    public bool IsChangeTime { get { return isChangeTime; } }

    public void SetActivityData(ActivityMgr data)
    {
        instance = data;
    }

    public void SaveActivityData()
    {
        ISingleton<GameDataConfig>.Instance().WriteActivityData(instance);
    }

    /// <summary>
    /// On the first login of a new day: one more login day, and the online reward starts again.
    /// </summary>
    public void LoginCheck()
    {
        DateTime now = TimeSynchMgr.GetInstance().GetCurTime();
        // Only the calendar date counts: a login on day 3 and the next on day 5 adds one to
        // LoginDay, not two, so it counts days with a login.
        if (LastLoginTime.Date != now.Date)
        {
            LastLoginTime = now;
            LoginDay++;
            TimeLevel = 1;
            // Reset with the tier so that the new day's first tier counts from zero.
            AppConst.OnLineDurTime = 0;
            SaveActivityData();
        }
    }

    public void UpdateDurTime()
    {
        AppConst.OnLineDurTime += Time.deltaTime;
    }

    public void SetTimeLevel()
    {
        // Moves to the next online tier and restarts the online timer, so each tier's time is
        // measured from the last claim.
        TimeLevel++;
        AppConst.OnLineDurTime = 0;
        SaveActivityData();
    }

    public void QiandaoSucceed()
    {
        QiandaoTotalDay++;
        LastQiandaoTime = TimeSynchMgr.GetInstance().GetCurTime();
        SaveActivityData();
        // Ends the sign-in once the total reaches the row count of dic_Activity_Qiandao, e.g. 7
        // rows finish it on the seventh sign-in.
        if (QiandaoTotalDay >= DicDataManager.GetInstance().dic_Activity_Qiandao.Count)
        {
            FinishActivity(1);
        }
    }

    public void LoginGet(int id)
    {
        LoginGetList[id - 1] = true;
        SaveActivityData();
        if (IsAllGet(DicDataManager.GetInstance().dic_Activity_Login.Keys, LoginGetList))
        {
            FinishActivity(4);
        }
    }

    public void JunxianGet(int id)
    {
        JunxianGetList[id - 1] = true;
        SaveActivityData();
        if (IsAllGet(DicDataManager.GetInstance().dic_Activity_JunXian.Keys, JunxianGetList))
        {
            FinishActivity(3);
        }
    }

    public int GetRecharge()
    {
        return RechargeTotal;
    }

    public void AddRecharge(int rmb)
    {
        RechargeTotal += rmb;
        SaveActivityData();
    }

    /// <summary>
    /// id 12 is the first-recharge gift; the others are the cumulative-recharge tiers.
    /// </summary>
    public void RechargeGet(int id)
    {
        RechargeGetList[id - 1] = true;
        SaveActivityData();
        // Id 12 lands at index 11; claiming the first-recharge gift does not test the cumulative
        // tiers.
        if (id == 12)
        {
            FinishActivity(5);
        }
        else if (IsAllGet(DicDataManager.GetInstance().dic_Activity_RechargeTotal.Keys, RechargeGetList))
        {
            FinishActivity(6);
        }
    }

    public int GetCostTotal()
    {
        return CostTotal;
    }

    public void AddCostTotal(int num)
    {
        CostTotal += num;
        SaveActivityData();
    }

    public void SetCostGet(int id)
    {
        CostGetList[id - 1] = true;
        SaveActivityData();
        if (IsAllGet(DicDataManager.GetInstance().dic_Activity_CostTotal.Keys, CostGetList))
        {
            FinishActivity(7);
        }
    }

    /// <summary>
    /// VIP is bought for real money (30元): the SDK's payment is asked, and VIP is opened only
    /// on its paid answer.
    /// </summary>
    public void SetVip()
    {
        NtUniSdk.SdkU3d.SdkPay("vip", 30, OnVipPayResult);
    }

    void OnVipPayResult(bool paid)
    {
        // An unpaid answer shows a tip and leaves IsVip and the saved data untouched.
        if (!paid)
        {
            ISingleton<CommonTip>.Instance().ShowTip("支付未完成，未开通VIP", TipType.PopTip, 1.5f);
            return;
        }
        IsVip = true;
        SaveActivityData();
        UIManager.Instance.SendMsg(WindowID.VipUI, WindowMsgID.SetVipSuccess, null);
        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.ShowVip, null);
    }

    public void GetVipReward()
    {
        LastGetVip = TimeSynchMgr.GetInstance().GetCurSecond();
        SaveActivityData();
    }

    public void SetChangeTime(bool change)
    {
        isChangeTime = change;
    }

    #region 兑换码
    public void RegisterActivityNetFunc()
    {
        NetworkManager.Instance.Register(OnRecvExchangeActiveCode, CmdNumber.RespondExchangeActiveCodeCmd);
    }

    public void RequestExchangeActiveCode(string code)
    {
        RequestExchangeActiveCodeCmd cmd = new RequestExchangeActiveCodeCmd();
        cmd.code = code;
        NetworkManager.Instance.SendMessage(CmdNumber.RequestExchangeActiveCodeCmd, cmd);
    }

    bool OnRecvExchangeActiveCode(Message msg)
    {
        RespondExchangeActiveCodeCmd cmd = NetworkManager.Instance.AnalysisMessage(msg, typeof(RespondExchangeActiveCodeCmd)) as RespondExchangeActiveCodeCmd;
        // Each reward is granted to the bag before the window gets the same list to show.
        foreach (TypeRewardInfo item in cmd.RewardList)
        {
            ISingleton<ItemDataMgr>.Instance().GMGetItem(item.ItemId, item.Num, false);
        }
        UIManager.Instance.SendMsg(WindowID.ActivityCode, WindowMsgID.GetCodeReward, cmd.RewardList);
        return true;
    }
    #endregion

    bool IsAllGet(ICollection<uint> ids, bool[] getList)
    {
        // Checks every id in the activity's table, not just those claimed, so table ids must be 1
        // to 20 to fit the arrays. An empty table counts as all claimed.
        foreach (uint id in ids)
        {
            if (!getList[id - 1])
            {
                return false;
            }
        }
        return true;
    }

    //活动ID对应的窗口紧跟在ActivityUI之后
    void FinishActivity(int id)
    {
        ActivityFinishState[id - 1] = true;
        SaveActivityData();
        // The third argument is the window of the finished activity, e.g. id 4 sends ActivityUI +
        // 4.
        UIManager.Instance.SendMsg(WindowID.ActivityUI, WindowMsgID.UpdadteAcivityFinish, (int)WindowID.ActivityUI + id);
    }
}
