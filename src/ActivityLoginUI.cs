/*
 * Shows cumulative-login rewards from the Activity4 table in a looping scroll. Each LoginItem
 * compares its tier ID with ActivityMgr.LoginDay. Tiers at or below the day count can be claimed
 * once, tracked in LoginGetList at ID minus one; later tiers show a shortfall message. Claiming
 * grants the reward items and records the tier with LoginGet. The row with ID 2 also shows the
 * OpHero object.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ActivityLoginUI : UIWndBase
{
    public LoginScroll mScroll;
    List<garravex.Activity4> mActivityList = new List<garravex.Activity4>();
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
        mActivityList.Clear();
        Dictionary<uint, garravex.Activity4> tmpDic = DicDataManager.GetInstance().dic_Activity_Login;
        foreach (var item in tmpDic)
        {
            mActivityList.Add(item.Value);
        }

        mScroll.InitData(mActivityList);
        mScroll.Refresh();
        Dec.text = DicDataManager.GetInstance().dic_Activity[4].Explain3;
    }
}

public class LoginItem : MonoBehaviour
{
    public ItemUI[] ItemList;
    public Text DayText;
    public Text GetState;
    public Button GetButton;
    public Text ButtonText;
    public GameObject OpHero;

    string[] items;
    string[] nums;
    int day;
    uint id;
    public void SetData(object obj)
    {
        garravex.Activity4 item = (garravex.Activity4)obj;
        // The tier ID also serves as the required number of login days, both in this label and in
        // the check below.
        DayText.text = string.Format("累计登陆{0}天", item.ID);
        var reward = DicDataManager.GetInstance().dic_Activity_Reward[item.Reward];
        items = reward.Items.Split(AppConst.GameFenHao);
        nums = reward.Num.Split(AppConst.GameFenHao);

        for (int i = 0; i < items.Length; i++)
        {
            ItemList[i].SetData(uint.Parse(items[i]));
            ItemList[i].SetCount(int.Parse(nums[i]), 1);
        }
        ButtonText.text = "领取";
        GetState.gameObject.SetActive(true);
        day = ISingleton<ActivityMgr>.Instance().LoginDay;
        // id is stored here, and OnClickGetReward passes it to LoginGet.
        id = item.ID;
        // Example: with LoginDay 3, tiers 1 to 3 read LoginGetList[0] to [2] and tier 4 stays
        // locked.
        if (item.ID <= day)
        {
            bool isGet = ISingleton<ActivityMgr>.Instance().LoginGetList[item.ID - 1];
            if (isGet)
            {
                // A claimed tier hides the status text. An unclaimed reachable tier keeps it
                // visible with green text.
                GetState.gameObject.SetActive(false);
                ButtonText.text = "已领取";
                GetButton.interactable = false;
            }
            else
            {
                GetState.text = Util.SetTextColor("今日可领取", Quality.Quality_Green);
                GetButton.interactable = true;
            }
        }
        else
        {
            GetButton.interactable = false;
            GetState.text = Util.SetTextColor("累计登陆天数不足", Quality.Quality_White);
        }
        // Set on every call, not only turned on, so it switches off again for every row other than
        // ID 2.
        OpHero.SetActive(id == 2);
    }

    public void OnClickGetReward()
    {
        // Uses the items, nums and id from the last SetData call. The item is marked claimed
        // before the grants.
        GetState.gameObject.SetActive(false);
        ButtonText.text = "已领取";
        GetButton.interactable = false;
        for (int i = 0; i < items.Length; i++)
        {
            ISingleton<ItemDataMgr>.Instance().GMGetItem(uint.Parse(items[i]), int.Parse(nums[i]), true);
        }
        ISingleton<ActivityMgr>.Instance().LoginGet((int)id);
    }
}

public class LoginScroll : CommonComponent.UILoopScroll
{
    protected override void SetItem(GameObject gobj, object data)
    {
        gobj.GetComponent<LoginItem>().SetData(data);
    }
}
