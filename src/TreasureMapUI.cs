/*
 * Lists the player's treasure maps. Init first settles expired maps and finished explorations
 * through TreasureMapMgr, then copies the remaining records into the loop scroll, whose SetItem
 * fills each TreasureMapItem row. The list is rebuilt on every show and on the UpdateTreasureMapUI
 * message.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The treasure maps the player holds. Expired maps and finished explorations are settled when
/// the list is built; a tap on a map opens TreasureInfoUI with it.
/// </summary>
public class TreasureMapUI : UIWndBase
{
    public TreasureMapScroll mScroll;
    public Text MapCount;
    List<TreasureMapData> mMapList = new List<TreasureMapData>();

    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.UpdateTreasureMapUI)
        {
            Init();
        }
    }

    void Init()
    {
        // Loops over a copy because either check can remove the map from RecordState, which would
        // break enumerating the live list.
        foreach (TreasureMapData data in new List<TreasureMapData>(ISingleton<TreasureMapMgr>.Instance().RecordState))
        {
            ISingleton<TreasureMapMgr>.Instance().CheckInvalidData_One(data);
            ISingleton<TreasureMapMgr>.Instance().CheckSuccessData_One(data);
        }
        mMapList.Clear();
        mMapList.AddRange(ISingleton<TreasureMapMgr>.Instance().RecordState);
        // The count is shown against a limit of 30 maps.
        MapCount.text = "藏宝图数量 " + mMapList.Count + "/30";

        mScroll.InitData(mMapList);
        mScroll.Refresh();
    }
}

public class TreasureMapItem : MonoBehaviour
{
    public Text Name;
    public Text Level;
    public Text State;
    public Image IconQuality;

    TreasureMapData mData;
    public void SetData(object obj)
    {
        mData = (TreasureMapData)obj;
        Name.text = Util.SetTextColor(mData.TMap.Name, Util.GetQualityColor(mData.TMap.Rare));
        Level.text = mData.TMap.Level + "级藏宝图";
        IconQuality.sprite = ResourceManager.LoadSprite(Util.GetQualityFrame(Util.GetQualityByStr(mData.TMap.Rare)));
        // Any state other than Exploring shows as not explored.
        State.text = mData.TMapState == TreasureMapState.Exploring ? Util.SetTextColor("探险中", Quality.Quality_Green) : "未探险";
    }

    public void OnClickShowInfo()
    {
        UIManager.Instance.ShowWindow(WindowID.TreasureInfoUI, true);
        // The window is shown before the message is sent, since SendMsg reaches only a window that
        // is already loaded.
        UIManager.Instance.SendMsg(WindowID.TreasureInfoUI, WindowMsgID.GetTreasureInfo, mData);
    }
}

public class TreasureMapScroll : CommonComponent.UILoopScroll
{
    protected override void SetItem(GameObject gobj, object data)
    {
        gobj.GetComponent<TreasureMapItem>().SetData(data);
    }
}
