/*
 * Lists cumulative-spend reward tiers. The window copies every Activity7 row into a looping
 * scroll, and the scroll passes each row to a CostItem. Each CostItem shows its reward items and
 * compares the player's total spend with the tier's Recharge threshold. It also checks the tier's
 * claimed flag in CostGetList. The claim button is enabled only when the threshold is met and the
 * tier is unclaimed. Claiming grants the items and records the tier through SetCostGet.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ActivityCostUI : UIWndBase
{
    public CostScroll mScroll;
    List<garravex.Activity7> mActivityList = new List<garravex.Activity7>();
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
        // The list is cleared first, so repeated InitUIData calls rebuild it instead of appending
        // duplicates.
        mActivityList.Clear();
        // Rows are added in the dictionary's enumeration order, and the scroll shows them in that
        // order.
        Dictionary<uint, garravex.Activity7> tmpDic = DicDataManager.GetInstance().dic_Activity_CostTotal;
        foreach (var item in tmpDic)
        {
            mActivityList.Add(item.Value);
        }

        mScroll.InitData(mActivityList);
        mScroll.Refresh();
        Dec.text = DicDataManager.GetInstance().dic_Activity[7].Explain3;
    }
}

public class CostItem : MonoBehaviour
{
    public ItemUI[] ItemList;
    public Text DayText;
    public Text TotalCost;
    public Text TargetCost;
    public Button GetButton;
    public Text ButtonText;

    string[] items;
    string[] nums;
    int totalCost;
    uint id;
    /// <summary>
    /// Every label and the button state are set on each call, so the component reflects only the
    /// last row passed in.
    /// </summary>
    public void SetData(object obj)
    {
        garravex.Activity7 item = (garravex.Activity7)obj;
        id = item.ID;
        DayText.text = string.Format("累计消费礼包{0}", item.ID);
        var reward = DicDataManager.GetInstance().dic_Activity_Reward[item.Reward];
        // Items and Num are parallel lists split on AppConst.GameFenHao. Entry i of nums is the
        // count for entry i of items. ItemList needs at least as many slots as there are items.
        items = reward.Items.Split(AppConst.GameFenHao);
        nums = reward.Num.Split(AppConst.GameFenHao);

        for (int i = 0; i < items.Length; i++)
        {
            ItemList[i].SetData(uint.Parse(items[i]));
            ItemList[i].SetCount(int.Parse(nums[i]), 1);
        }
        ButtonText.text = "领取";
        totalCost = ISingleton<ActivityMgr>.Instance().GetCostTotal();
        // ID starts at 1 but CostGetList starts at 0, so tier 3 reads CostGetList[2].
        bool isGet = ISingleton<ActivityMgr>.Instance().CostGetList[item.ID - 1];
        Quality q = Quality.Quality_Green; ;
        Quality q1 = Quality.Quality_Green;
        // Example: with a total spend of 500 and a threshold of 300, the tier is reached and both
        // amounts turn green. With a threshold of 800, the button is disabled, the total is red
        // and the target is white.
        if (item.Recharge <= totalCost)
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
        TotalCost.text = Util.SetTextColor(Util.ShowMoney(totalCost), q);
        TargetCost.text = Util.SetTextColor(Util.ShowMoney(item.Recharge), q1);
    }

    public void OnClickGetReward()
    {
        // Marks the UI as claimed before granting the items. It uses the items, nums and id stored
        // by the last SetData call.
        ButtonText.text = "已领取";
        GetButton.interactable = false;
        for (int i = 0; i < items.Length; i++)
        {
            ISingleton<ItemDataMgr>.Instance().GMGetItem(uint.Parse(items[i]), int.Parse(nums[i]), true);
        }
        ISingleton<ActivityMgr>.Instance().SetCostGet((int)id);
    }
}

public class CostScroll : CommonComponent.UILoopScroll
{
    protected override void SetItem(GameObject gobj, object data)
    {
        gobj.GetComponent<CostItem>().SetData(data);
    }
}
