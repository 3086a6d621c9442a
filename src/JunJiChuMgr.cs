/*
 * Keeps per-level daily claim counters and the time of the last claim. It writes itself through
 * GameDataConfig after every change. SetJunJiChuData swaps in loaded data as the shared instance.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class JunJiChuMgr : ISingleton<JunJiChuMgr>
{

    /// <summary>
    /// One counter per level slot (Level / 10 - 1); it starts with six slots and grows through
    /// ArrayExpansion.
    /// </summary>
    public int[] GetNumToday = new int[6];
    public DateTime LastGetTreasureMapTime;
    public void SetJunJiChuData(JunJiChuMgr data)
    {
        // Replaces the shared instance field with the loaded object, so state held by the current
        // object is dropped.
        instance = data;
    }
    public void SaveJunJiChuData()
    {
        ISingleton<GameDataConfig>.Instance().WriteJunJiChuData(instance);
    }
    public bool CanGetTm(int junXian,int LevelmapIndex)
    {
        int num = ISingleton<TreasureMapMgr>.Instance().RecordState.Count;
        // Example: an unlocked max quality of 2, junXian 3, 4 claims today and 12 records gives
        // true. A fifth claim or a 30th record gives false.
        bool b = ISingleton<JunXianMgr>.Instance().GetUnLockMaxJunxianQuality()<=junXian && GetNumToday[LevelmapIndex]<5&&num<30;
        return b;
    }
    public void GetTreasureMap(TreasureMapData tmd, int LevelmapIndex)
    {       
        ISingleton<TreasureMapMgr>.Instance().AddRecordState(tmd);
        // JunJiChuUI.Init compares this time's date with today's to decide whether to reset the
        // counters.
        LastGetTreasureMapTime = TimeSynchMgr.GetInstance().GetCurTime();
        GetNumToday[LevelmapIndex] += 1;
        SaveJunJiChuData();
    }

    public void ResetCanGetNumToday()
    {       
        for (int i = 0; i < GetNumToday.Length; i++)
        {
            GetNumToday[i] = 0;
        }
        SaveJunJiChuData();
    }
    public void ArrayExpansion()
    {
        // Arrays cannot grow, so the counters are copied into a list and rebuilt one slot longer
        // with the new count 0.
        List<int> temp = GetNumToday.ToList();
        temp.Add(0);
        GetNumToday = temp.ToArray();
        SaveJunJiChuData();
    }
}
