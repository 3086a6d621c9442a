/*
 * Lists rank-based reward tiers from the Activity3 table in a looping scroll. Each item works out
 * an unlocked count as 10 minus the highest unlocked rank quality from JunXianMgr. Tiers whose ID
 * is at or below that count can be claimed once, tracked by the JunxianGetList flag at ID minus
 * one. Claiming grants the reward items and records the tier with JunxianGet.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ActivityJunxianItem : MonoBehaviour
{
    public ItemUI[] ItemList;
    public Text DayText;
    public Text GetState;
    public Button GetButton;
    public Text ButtonText;

    string[] items;
    string[] nums;
    int junxian;
    uint id;
    public void SetData(object obj)
    {
        garravex.Activity3 item = (garravex.Activity3)obj;
        id = item.ID;
        DayText.text = item.Name;
        var reward = DicDataManager.GetInstance().dic_Activity_Reward[item.Reward];
        items = reward.Items.Split(AppConst.GameFenHao);
        nums = reward.Num.Split(AppConst.GameFenHao);

        for (int i = 0; i < items.Length; i++)
        {
            ItemList[i].SetData(uint.Parse(items[i]));
            ItemList[i].SetCount(int.Parse(nums[i]), 1);
        }

        ButtonText.text = "领取";
        // GetState starts out visible. It is hidden for reached tiers and shows the not-reached
        // text for the rest.
        GetState.gameObject.SetActive(true);
        // The quality value is inverted: a highest unlocked quality of 7 gives 3, so tiers 1 to 3
        // are reachable. A lower quality number therefore unlocks more tiers.
        junxian = 10 - ISingleton<JunXianMgr>.Instance().GetUnLockMaxJunxianQuality();
        if (item.ID <= junxian)
        {
            // Tier ID 1 maps to JunxianGetList[0].
            bool isGet = ISingleton<ActivityMgr>.Instance().JunxianGetList[item.ID - 1];
            // Reached tiers hide the status text whether or not they have been claimed. Only the
            // button text and state tell the two apart.
            GetState.gameObject.SetActive(false);
            if (isGet)
            {
                ButtonText.text = "已领取";
                GetButton.interactable = false;
            }
            else
            {
                GetButton.interactable = true;
            }
        }
        else
        {
            GetButton.interactable = false;
            GetState.text = Util.SetTextColor("军衔未达到", Quality.Quality_White);
        }
    }

    public void OnClickGetReward()
    {
        // Uses the items, nums and id stored by the last SetData call. The UI switches to claimed
        // before the grants run.
        GetState.gameObject.SetActive(false);
        ButtonText.text = "已领取";
        GetButton.interactable = false;
        for (int i = 0; i < items.Length; i++)
        {
            ISingleton<ItemDataMgr>.Instance().GMGetItem(uint.Parse(items[i]), int.Parse(nums[i]), true);
        }
        ISingleton<ActivityMgr>.Instance().JunxianGet((int)id);
    }
}

public class ActivityJunxianUI : UIWndBase
{
    public JunxianScroll mScroll;
    public Text Dec;
    List<garravex.Activity3> mActivityList = new List<garravex.Activity3>();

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
        Dictionary<uint, garravex.Activity3> tmpDic = DicDataManager.GetInstance().dic_Activity_JunXian;
        foreach (var item in tmpDic)
        {
            mActivityList.Add(item.Value);
        }

        mScroll.InitData(mActivityList);
        mScroll.Refresh();
        Dec.text = DicDataManager.GetInstance().dic_Activity[3].Explain3;
    }
}

public class JunxianScroll : CommonComponent.UILoopScroll
{
    protected override void SetItem(GameObject gobj, object data)
    {
        gobj.GetComponent<ActivityJunxianItem>().SetData(data);
    }
}
