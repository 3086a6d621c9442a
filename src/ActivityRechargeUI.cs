/*
 * Lists cumulative-recharge reward tiers from the Activity6 table in a looping scroll. Each
 * ActivityRechargeItem shows its reward items and compares ActivityMgr.GetRecharge with the tier's
 * Recharge threshold. It reads the tier's claimed flag from RechargeGetList at ID minus one. The
 * button is enabled only for a reached, unclaimed tier. Claiming grants the items and records the
 * tier with RechargeGet.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ActivityRechargeItem : MonoBehaviour
{
    public ItemUI[] ItemList;
    public Text DayText;
    public Text TotalRecharge;
    public Text TargetRecharge;
    public Button GetButton;
    public Text ButtonText;

    string[] items;
    string[] nums;
    int totalRecharge;
    uint id;
    public void SetData(object obj)
    {
        garravex.Activity6 activity = (garravex.Activity6)obj;
        id = activity.ID;
        DayText.text = string.Format("累计充值礼包{0}", activity.ID);
        var reward = DicDataManager.GetInstance().dic_Activity_Reward[activity.Reward];
        items = reward.Items.Split(AppConst.GameFenHao);
        // Items and Num are parallel lists split on AppConst.GameFenHao. ItemList needs a slot for
        // each item entry.
        nums = reward.Num.Split(AppConst.GameFenHao);

        for (int i = 0; i < items.Length; i++)
        {
            ItemList[i].SetData(uint.Parse(items[i]));
            ItemList[i].SetCount(int.Parse(nums[i]), 1);
        }
        ButtonText.text = "领取";
        totalRecharge = ISingleton<ActivityMgr>.Instance().GetRecharge();
        // ID starts at 1 but RechargeGetList starts at 0, so tier 2 reads RechargeGetList[1].
        bool isGet = ISingleton<ActivityMgr>.Instance().RechargeGetList[activity.ID - 1];
        // The red defaults are always overwritten by one of the two branches below.
        Quality q = Quality.Quality_Red;
        Quality q1 = Quality.Quality_Red;
        // Example: with 60 recharged and a threshold of 30, both amounts turn green and the button
        // follows the claimed flag. With a threshold of 100, the total is red, the target is white
        // and the button is off.
        if (activity.Recharge <= totalRecharge)
        {
            if (isGet)
            {
                ButtonText.text = "已领取";
                GetButton.interactable = false;
            }
            else
            {
                GetButton.interactable = true;
            }
            q = Quality.Quality_Green;
            q1 = Quality.Quality_Green;
        }
        else
        {
            GetButton.interactable = false;
            q = Quality.Quality_Red;
            q1 = Quality.Quality_White;
        }
        // Amounts are shown as the raw integer followed by the RMB suffix, without any money
        // formatting.
        TotalRecharge.text = Util.SetTextColor(totalRecharge + "RMB", q);
        TargetRecharge.text = Util.SetTextColor(activity.Recharge + "RMB", q1);
    }

    public void OnClickGetReward()
    {
        // Marks the UI as claimed before granting. It uses the items, nums and id from the last
        // SetData call.
        GetButton.interactable=false;
        ButtonText.text = "已领取";
        for (int i = 0; i < items.Length; i++)
        {
            ISingleton<ItemDataMgr>.Instance().GMGetItem(uint.Parse(items[i]), int.Parse(nums[i]), true);
        }
        ISingleton<ActivityMgr>.Instance().RechargeGet((int)id);
    }
}

public class ActivityRechargeUI : UIWndBase
{
    public RechargeScroll mScroll;
    List<garravex.Activity6> mActivityList = new List<garravex.Activity6>();
    public Text Dec;

    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
    }

    void Init()
    {
        // Cleared first so each InitUIData rebuilds the rows instead of adding to them.
        mActivityList.Clear();
        Dictionary<uint, garravex.Activity6> tmpDic = DicDataManager.GetInstance().dic_Activity_RechargeTotal;
        foreach (var item in tmpDic)
        {
            mActivityList.Add(item.Value);
        }

        mScroll.InitData(mActivityList);
        mScroll.Refresh();
        Dec.text = DicDataManager.GetInstance().dic_Activity[6].Explain3;
    }
}

public class RechargeScroll : CommonComponent.UILoopScroll
{
    protected override void SetItem(GameObject gobj, object data)
    {
        gobj.GetComponent<ActivityRechargeItem>().SetData(data);
    }
}
