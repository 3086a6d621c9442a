/*
 * Lists every achievement row in a loop scroll. Each time the window is initialized, it copies all
 * rows of dic_Achievement into a list and hands that list to AchievementScroll. The scroll fills
 * one AchievementItem per row from AchievementMgr's counters and its list of reached achievements.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using garravex;

/// <summary>
/// Achievement list: every Chengjiu row with its progress, its troop bonus and whether it is
/// reached.
/// </summary>
public class AchievementUI : UIWndBase
{
    public AchievementScroll mScroll;
    public Text FinishCount;
    List<Chengjiu> mAchievementList = new List<Chengjiu>();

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
        // Cleared first so that initializing the window again does not list the rows twice.
        mAchievementList.Clear();
        foreach (KeyValuePair<uint, Chengjiu> item in DicDataManager.GetInstance().dic_Achievement)
        {
            mAchievementList.Add(item.Value);
        }
        FinishCount.text = "已达成 " + ISingleton<AchievementMgr>.Instance().FinishList.Count + "/" + mAchievementList.Count;

        mScroll.InitData(mAchievementList);
        mScroll.Refresh();
    }
}

public class AchievementItem : MonoBehaviour
{
    public Text Name;
    public Text Progress;
    public Text Bonus;
    public Text State;

    public void SetData(object obj)
    {
        Chengjiu data = (Chengjiu)obj;
        // Type indexes the counter array directly, so it must lie in 0 to 10.
        int value = ISingleton<AchievementMgr>.Instance().AchievementValue[data.Type];
        bool finish = ISingleton<AchievementMgr>.Instance().FinishList.Contains(data.ID);

        Name.text = data.Name;
        // A reached row always reads full; an unreached one is capped at Num, e.g. value 130
        // against Num 100 shows 100/100, while value 40 shows 40/100.
        Progress.text = (finish ? data.Num : Mathf.Min(value, data.Num)) + "/" + data.Num;
        Bonus.text = Util.GetArmyNameByType((ArmyType)data.Army) + Util.GetAttrNameByID(data.AttrID) + " +" + data.AttrValue;
        State.text = finish ? Util.SetTextColor("已达成", Quality.Quality_Green) : Util.SetTextColor("未达成", Quality.Quality_White);
    }
}

public class AchievementScroll : CommonComponent.UILoopScroll
{
    protected override void SetItem(GameObject gobj, object data)
    {
        gobj.GetComponent<AchievementItem>().SetData(data);
    }
}
