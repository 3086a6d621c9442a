/*
 * Holds one level map as a flat array of cell strings plus a row count. MapDataMgr loads or saves
 * it per state, county and level under the name state_county_level. LoadMapData reuses the saved
 * copy unless the level can reset, the map is flagged for update, or the saved copy is empty; in
 * those cases it reparses the text asset. The result is kept in mData for later SaveMapData calls.
 */
using System;
using garravex;
using System.Text.RegularExpressions;
using System.IO;
using UnityEngine;
using ProtoBuf;

/// <summary>
/// 当前关卡、地图数据
/// </summary>
public class MapData
{
    /// <summary>
    /// 地图数据
    /// </summary>
    public String[]  MapArray;
    public int row = 0;//行数
}

public class MapDataMgr : ISingleton<MapDataMgr>
{
    public MapData mData = new MapData();

    /// <summary>
    /// 加载地图
    /// </summary>
    /// <param name="state"></param>
    /// <param name="county"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public MapData LoadMapData(int state, int county, int level)
    {
        string mapName = state + "_" + county + "_" + level;
        bool IsCanResetFuBen = false;
        bool IsUpdateMap = false;
        // mData stays null until the load ends, then points at the returned map.
        mData = null;
        uint id = Util.GetNewIdByStateCountyLevel();
        if (Util.IsCanResetFuBen(level))
        {
            IsCanResetFuBen = FuBenMgr.Instance().IsCanResetFuBen((uint)state, (uint)county, (uint)level);
        }
        IsUpdateMap = FuBenMgr.Instance().IsUpdateMap(id);
        MapDataMgr pr = GameDataConfig.Instance().ReadMapData(mapName);
        // A saved map with row 0 counts as missing and is rebuilt from the asset.
        if (IsCanResetFuBen || IsUpdateMap || pr.mData == null || pr.mData.row == 0)
        {
            if (IsCanResetFuBen)
            {
                // The reset and update bookkeeping runs before the asset is reparsed, and the
                // state is unlocked on every rebuild.
                FuBenMgr.Instance().ResetFuBen(id, false);
            }
            if (IsUpdateMap)
            {
                FuBenMgr.Instance().SetUpdateMap(id);
            }
            FuBenMgr.Instance().AddUnLockState((uint)state);
            TextAsset textAsset = ResourceManager.GetInstance().LoadText("assetbundle/data/" + mapName, mapName);
            MemoryStream menStream = new MemoryStream(textAsset.bytes);
            StreamReader reader = new StreamReader(menStream, System.Text.Encoding.UTF8);
            string txtContent = string.Empty;
            try
            {
                txtContent = txtContent + reader.ReadToEnd();
            }
            catch (Exception e)
            {
                Console.WriteLine("The process failed: {0}", e.ToString());
            }
            // Takes the text inside each innermost brace pair: "{1,2}{3,4}" gives the matches
            // "1,2" and "3,4", txt "1,2,3,4,", MapArray [1,2,3,4] and row 2. Empty braces don't
            // match, and the split drops empty entries.
            Regex regex = new Regex(@"(?<=\{)[^\{\}]+(?=\})");
            MatchCollection matches = regex.Matches(txtContent);
            string txt = string.Empty;
            foreach (Match item in matches)
            {
                txt = txt + item.Value + ",";
            } 
            String[] saveMapArray = txt.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            pr.mData = new MapData();
            pr.mData.MapArray = saveMapArray;
            pr.mData.row = matches.Count;
        }
        mData = pr.mData;
        return pr.mData;
    }
    /// <summary>
    /// 保存地图数据
    /// </summary>
    public void SaveMapData(MapData map, int state, int county, int level, int x, int y)
    {
        string mapName = state + "_" + county + "_" + level;
        // A mismatch only shows a warning and the write still happens. The write stores this
        // manager instance, whose mData is the last loaded map.
        if (mData != map)
        {
            CommonTip.instance.ShowTip("地图数据不一致", TipType.PopTip, 1.5f);
        }
        GameDataConfig.Instance().WriteMapData(instance, mapName);
        PlayerMapMgr.Instance().SavePlayerMap(state, county, level, x, y);

    }
}
