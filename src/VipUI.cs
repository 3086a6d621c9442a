/*
 * VipRestoreMgr keeps a set of ids with no duplicates, and VipUI checks it for id 7. VipUI shows
 * the reward of VIP row 1 and changes the button by state. A non-VIP can open VIP through
 * ActivityMgr.SetVip, or sees a restore prompt. A VIP can claim once IsReset accepts LastGetVip;
 * claiming grants the items and records the claim with GetVipReward. The SetVipSuccess message
 * triggers a refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class VipRestoreMgr : ISingleton<VipRestoreMgr>
{
    /// <summary>
    /// AddRestoreItem skips ids already present, so each id appears at most once. IsRestore is a
    /// linear search of the list.
    /// </summary>
    List<uint> restoreList = new List<uint>();
    public void AddRestoreItem(uint id)
    {
        if (!restoreList.Contains(id))
        {
            restoreList.Add(id);
        }
    }

    public bool IsRestore(uint id)
    {
        if (restoreList.Contains(id))
        {
            return true;
        }
        return false;
    }
}

public class VipUI : FixedTimeUpdateUI
{
    public ItemUI[] ItemList;
    public Button GetButton;
    public Text GetText;
    public Text state;

    string[] items;
    string[] nums;
    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.SetVipSuccess)
        {
            UpdateUI();
        }
    }

    void Init()
    {
        uint key = DicDataManager.GetInstance().dic_Vip[1].Reward;
        var reward = DicDataManager.GetInstance().dic_Activity_Reward[key];
        items = reward.Items.Split(AppConst.GameFenHao);
        nums = reward.Num.Split(AppConst.GameFenHao);

        // Loops over the slots rather than the entries. Unused slots are hidden, and reward
        // entries beyond ItemList's length are not shown.
        for (int i = 0; i < ItemList.Length; i++)
        {
            if (i < items.Length)
            {
                ItemList[i].gameObject.SetActive(true);
                ItemList[i].SetData(uint.Parse(items[i]));
                ItemList[i].SetCount(int.Parse(nums[i]), 1);
            }
            else
            {
                ItemList[i].gameObject.SetActive(false);
            }
        }
        UpdateUI();
    }

    void UpdateUI()
    {
        // Enabled by default. Only the VIP branch that is not reset disables it, so a non-VIP can
        // always click to open or restore.
        GetButton.interactable = true;

        if (!ISingleton<ActivityMgr>.Instance().IsVip)
        {
            if (ISingleton<VipRestoreMgr>.Instance().IsRestore(7))
            {
                state.text = string.Format("请恢复VIP");
                GetText.text = "恢复";
            }
            else
            {
                state.text = string.Format("30元开通VIP,从今以后，每日登陆均可领取以下奖励");
                GetText.text = "立即开通";
            }
        }
        else
        {
            GetText.text = "领取";
            // When IsReset reports true for the last claim time, FixedUpdateUI sets the claimable
            // text and button. Otherwise the button stays off until the next day.
            if (IsReset(ISingleton<ActivityMgr>.Instance().LastGetVip))
            {
                FixedUpdateUI();
            }
            else
            {
                state.text = string.Format("您已成为终身VIP,明日可领取");
                GetButton.interactable = false;
            }
        }
    }

    public void OnClickGetReward()
    {
        // A non-VIP click only calls SetVip. The window refreshes when SetVipSuccess arrives, not
        // here.
        if (!ISingleton<ActivityMgr>.Instance().IsVip)
        {
            Util.LogBrarano("开通vip");
            ISingleton<ActivityMgr>.Instance().SetVip();
        }
        else
        {
            for (int i = 0; i < items.Length; i++)
            {
                ISingleton<ItemDataMgr>.Instance().GMGetItem(uint.Parse(items[i]), int.Parse(nums[i]), true);
            }
            ISingleton<ActivityMgr>.Instance().GetVipReward();
            // Re-evaluates the displayed state after GetVipReward has been recorded.
            UpdateUI();
        }
    }

    /// <summary>
    /// Because this is an override, it can run outside UpdateUI. It sets the claimable state
    /// without checking IsVip.
    /// </summary>
    public override void FixedUpdateUI()
    {
        GetButton.interactable = true;
        state.text = string.Format("您已成为终身VIP,今日可领取");
    }
}
