/*
 * A scroll row for one treasure-map level, used by JunJiChuScroll and driven by JunJiChuMgr.
 * SetData fills the title, the required rank text and the remaining daily claims. It enables the
 * claim button from the manager's rules and caches every map of that level with its Trigger value.
 * OnClickToGetTM uses those cached lists and levelIndex, so SetData must run first. It draws one
 * map, hands it to JunJiChuMgr and messages JunJiChuUI so the list redraws.
 */
using UnityEngine;
using CommonUI;
using UnityEngine.UI;
using System.Linq;
using System.Collections.Generic;
using System;
using System.Text;
using garravex;

public class JunJiChuItem: MonoBehaviour
{
    public Text Titile;
    public Text Type;
    public Button GetBtn;
    public UnityEngine.UI.Text LimitText;
    public UnityEngine.UI.Image Icon;
    private int levelIndex;
    private Dictionary<uint, TreasureMap> theLevelTreasureMap = new Dictionary<uint, TreasureMap>();
    private List<int> theLevelTM = new List<int>();
    private List<int> Trigger = new List<int>();
    public void SetData(object obj)
    {

        if (Icon.sprite == null)
        {
            Icon.sprite = ResourceManager.LoadSprite("cangbaotu");
        }
        TreasureMap data=(TreasureMap)obj;
        // Level maps to a counter slot: Level 10 gives 0 and Level 30 gives 2.
        levelIndex = data.Level / 10 - 1;
        int[] getNumToday = ISingleton<JunJiChuMgr>.Instance().GetNumToday;
        // ArrayExpansion appends a single slot, so this only covers a level exactly one past the
        // current end of the array.
        if (levelIndex>=getNumToday.Length)
        {
            ISingleton<JunJiChuMgr>.Instance().ArrayExpansion();
        }
        // The button is enabled only when the manager allows a claim (rank, daily count and record
        // cap) and the activity is not in its change time.
        GetBtn.interactable = ISingleton<JunJiChuMgr>.Instance().CanGetTm(data.Junxian, levelIndex)&& !ISingleton<ActivityMgr>.Instance().IsChangeTime;
        Titile.text = data.Level+ "级藏宝图";
        Type.text = GetCondition(data.Junxian);
        // The displayed remaining count comes from the same cap of 5 used in CanGetTm: with 2
        // claims today it reads 3 / 5.
        LimitText.text = "今天可领取次数  " + (5 - ISingleton<JunJiChuMgr>.Instance().GetNumToday[levelIndex]) + " / 5";
        Dictionary<uint, TreasureMap> theDic = DicDataManager.GetInstance().dic_TreasureMap;
        // SetData can run again on the same item. Without the clears, theLevelTreasureMap.Add
        // would throw on a key already present.
        theLevelTreasureMap.Clear();
        theLevelTM.Clear();
        Trigger.Clear();
        // theLevelTM and Trigger are filled in step, so position i in both lists describes the
        // same map.
        foreach (KeyValuePair<uint,TreasureMap> kvp in theDic)
        {
            if (kvp.Value.Level==data.Level)
            {
                theLevelTreasureMap.Add(kvp.Key, kvp.Value);
                theLevelTM.Add((int)kvp.Key);
                Trigger.Add(kvp.Value.Trigger);
            }
        }
    }
    public void OnClickToGetTM()
    {
        // Draws an id from theLevelTM, with the Trigger values at the same positions passed
        // alongside.
        uint id = (uint)Util.RandomDiffProb(theLevelTM, Trigger);
        // If the drawn id matches no cached key, nothing is granted and no message is sent.
        foreach (KeyValuePair<uint,TreasureMap> kvp in theLevelTreasureMap)
        {
            if (id==kvp.Key)
            {
                ISingleton<CommonTip>.Instance().ShowTip("获得一张 " + Util.SetTextColor(kvp.Value.Name, Util.GetQualityColor(kvp.Value.Rare)), TipType.PopTip, 1.5f);
                TreasureMapData data = new TreasureMapData();
                data.TMap = theLevelTreasureMap[id];
                data.StartKeepTime = TimeSynchMgr.GetInstance().GetCurSecond();
                data.TMapState = TreasureMapState.NotStart;
                ISingleton<JunJiChuMgr>.Instance().GetTreasureMap(data,levelIndex);
                // Checked after the claim, so the warning appears on the claim that brings the
                // record count to 30. From then on CanGetTm keeps the button disabled.
                if (ISingleton<TreasureMapMgr>.Instance().RecordState.Count >= 30)
                {
                    ISingleton<CommonTip>.Instance().ShowTip("可获得藏宝图的个数已满", TipType.PopTip, 1.5f);
                }
                // JunJiChuUI answers this message by running Init again, which rebuilds and
                // refreshes every row.
                UIManager.Instance.SendMsg(WindowID.JunJiChuUI, WindowMsgID.GetTreasureMap, null); 
                break;
            }
        }
    }
   /// <summary>
   /// Returns the condition text for the first rank entry whose Quality equals junxian, or an empty
   /// string if none does. quatity holds the quality already written, so later entries with that
   /// quality are skipped. The text is red when junxian is below the unlocked maximum, which is the
   /// case where CanGetTm refuses, and green otherwise.
   /// </summary>
   string GetCondition(int junxian)
    {
        Dictionary< uint, Junxian> JunXianDic = DicDataManager.GetInstance().dic_JunXian;
        int quatity =-1;
        StringBuilder sb = new StringBuilder();
        sb.Remove(0, sb.Length);
        foreach (KeyValuePair<uint,Junxian> kvp in JunXianDic)
        {
            if (quatity==kvp.Value.Quality)
            {

            }
            else if(kvp.Value.Quality==junxian)
            {

                if (junxian< ISingleton<JunXianMgr>.Instance().GetUnLockMaxJunxianQuality())
                sb.Append("领取条件：" + Util.SetTextColor(kvp.Value.QualityName + "军衔", Quality.Quality_Red));
                else
                    sb.Append("领取条件：" + Util.SetTextColor(kvp.Value.QualityName + "军衔", Quality.Quality_Green));
                quatity = kvp.Value.Quality;
            }
        }
        return sb.ToString();
    }
}
