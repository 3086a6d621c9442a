/*
 * Shows the first-recharge reward from row 1 of the recharge activity table. It can be claimed
 * once a recharge has been recorded. Claimed state is read from RechargeGetList[11], and a claim
 * is recorded with RechargeGet(12), which is the 1-based counterpart of that index.
 */
using UnityEngine;
using UnityEngine.UI;

public class FirstRecharge : UIWndBase
{
    public ItemUI[] ItemList;
    public Button GetButton;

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
    }

    void Init()
    {
        var activity = DicDataManager.GetInstance().dic_Activity_Recharge[1];
        var reward = DicDataManager.GetInstance().dic_Activity_Reward[activity.Reward];
        items = reward.Items.Split(AppConst.GameFenHao);
        nums = reward.Num.Split(AppConst.GameFenHao);

        for (int i = 0; i < items.Length; i++)
        {
            ItemList[i].SetData(uint.Parse(items[i]));
            ItemList[i].SetCount(int.Parse(nums[i]), 1);
        }
        // The button is enabled only when GetRecharge is above zero and RechargeGetList[11] is not
        // yet set.
        GetButton.interactable = ISingleton<ActivityMgr>.Instance().GetRecharge() > 0 ? true : false;
        if (GetButton.interactable)
        {
            GetButton.interactable = !ISingleton<ActivityMgr>.Instance().RechargeGetList[11];
        }
    }

    public void OnClickGetReward()
    {
        // Disabled before granting. The grant loop uses the items and nums parsed in Init.
        GetButton.interactable = false;
        for (int i = 0; i < items.Length; i++)
        {
            ISingleton<ItemDataMgr>.Instance().GMGetItem(uint.Parse(items[i]), int.Parse(nums[i]), true);
        }
        ISingleton<ActivityMgr>.Instance().RechargeGet(12);
    }
}
