/*
 * Handles online-time rewards. ActivityOnLineCheck calls ActivityMgr.UpdateDurTime every frame.
 * ActivityOnLineUI reads the current TimeLevel, shows that level's rewards from the online table,
 * and counts down until AppConst.OnLineDurTime reaches the level's Time multiplied by 60. Claiming
 * grants the items, advances the level with SetTimeLevel and runs Init again for the next level.
 * At level 6 or above the window shows only a finished message.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivityOnLineCheck : MonoBehaviour
{
    void Update()
    {
        ISingleton<ActivityMgr>.Instance().UpdateDurTime();
    }
}

public class ActivityOnLineUI : UIWndBase
{
    public ItemUI[] ItemList;
    public Button GetButton;
    public Text showtiem;

    string[] items;
    string[] nums;
    float show;
    int needtime;
    /// <summary>
    /// At level 6 or above no table row is looked up and the button is disabled. Update also stops
    /// refreshing at that point.
    /// </summary>
    uint level = 1;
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
        level = ISingleton<ActivityMgr>.Instance().TimeLevel;
        // Returns before the table lookup, so items and nums keep whatever the previous level left
        // in them.
        if (level >= 6)
        {
            GetButton.interactable = false;
            showtiem.gameObject.SetActive(true);
            showtiem.text = "今日奖励已领完";
            return;
        }
        var activity = DicDataManager.GetInstance().dic_Activity_Online[level];
        var reward = DicDataManager.GetInstance().dic_Activity_Reward[activity.Reward];
        items = reward.Items.Split(AppConst.GameFenHao);
        nums = reward.Num.Split(AppConst.GameFenHao);

        for (int i = 0; i < items.Length; i++)
        {
            ItemList[i].SetData(uint.Parse(items[i]));
            ItemList[i].SetCount(int.Parse(nums[i]), 1);
        }

        needtime = activity.Time;
        // Time is multiplied by 60 to put it on the same scale as OnLineDurTime. A Time of 5 with
        // a duration of 120 leaves 180 to show.
        show = needtime * 60 - AppConst.OnLineDurTime;
        if (show > 0)
        {
            showtiem.gameObject.SetActive(true);
            showtiem.text = CommonMethod.CommonMethod_Time.GetCountTimeForLeftTimeUint((uint)show, FormatType.min_sec) + "后领取";
        }
        else
        {
            showtiem.gameObject.SetActive(false);
        }
        GetButton.interactable = show > 0 ? false : true;
    }

    void Update()
    {
        // Refreshes only on every tenth frame. When the remaining time reaches zero or less the
        // button is enabled; this loop never disables it again.
        if (Time.frameCount % 10 == 0 && level < 6)
        {
            show = needtime * 60 - AppConst.OnLineDurTime;
            if (show > 0)
            {
                showtiem.gameObject.SetActive(true);
                showtiem.text = CommonMethod.CommonMethod_Time.GetCountTimeForLeftTimeUint((uint)show, FormatType.min_sec) + "后领取";
            }
            else
            {
                showtiem.gameObject.SetActive(false);
                GetButton.interactable = true;
            }
        }
    }

    public void OnClickGetReward()
    {
        for (int i = 0; i < items.Length; i++)
        {
            ISingleton<ItemDataMgr>.Instance().GMGetItem(uint.Parse(items[i]), int.Parse(nums[i]), true);
        }
        // The level is advanced before Init, so Init loads the next level's row, or the finished
        // state once the level reaches 6.
        ISingleton<ActivityMgr>.Instance().SetTimeLevel();
        Init();
    }
}
