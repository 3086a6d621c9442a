/*
 * Keeps the saved dungeon records as a list searched linearly by ID, plus a list of unlocked
 * states. Most mutators look up the record, create it with AddFuBen if absent and then call the
 * matching FuBenData method, which saves the whole manager. IsUpdateMap compares a record's Code
 * with the dic_UpdateMap config to detect a map update, and SetUpdateMap records the config code
 * so IsUpdateMap stops reporting that same update.
 */
using UnityEngine;
using System.Collections.Generic;
using garravex;

public class FuBenMgr : ISingleton<FuBenMgr>
{
    public List<FuBenData> Dic_FuBenData = new List<FuBenData>();

    public List<uint> UnloackState = new List<uint>();

    /// <summary>
    /// Assigns data to the inherited instance field.
    /// </summary>
    public void SetFuBenData(FuBenMgr data)
    {
        instance = data;
    }

    /// <summary>
    /// Linear scan; IDs stay unique in the list because AddFuBen and IsUpdateMap add a record only
    /// after this check fails.
    /// </summary>
    bool IsContains(uint id)
    {
        foreach (var item in Dic_FuBenData)
        {
            if (item.ID == id)
            {
                return true;
            }
        }
        return false;
    }
    #region 添加副本
    public void AddFuBen(uint id)
    {
        if (!IsContains(id))
        {
            FuBenData fubenData = new FuBenData(id);
            Dic_FuBenData.Add(fubenData);
        }
    }
    #endregion
    #region 宝箱
    /// <summary>
    /// A missing record is created on first use; the counter change and the save happen in
    /// FuBenData.
    /// </summary>
    public void ADDBoxNum(uint id)
    {
        FuBenData fubenData = GetFuBenDataByID(id);
        if (fubenData == null)
        {
            AddFuBen(id);
            fubenData = GetFuBenDataByID(id);
        }
        fubenData.ADDBoxNum();
    }

    #endregion
    #region 普通精英
    public void AddKillCommonBoss(uint id)
    {
        FuBenData fubenData = GetFuBenDataByID(id);
        if (fubenData == null)
        {
            AddFuBen(id);
            fubenData = GetFuBenDataByID(id);
        }
        fubenData.AddKillCommonBoss();
    }
    #endregion
    #region 野外boss
    public void AddKillFeildBoss(uint id)
    {
        FuBenData fubenData = GetFuBenDataByID(id);
        if (fubenData == null)
        {
            AddFuBen(id);
            fubenData = GetFuBenDataByID(id);
        }
        fubenData.AddKillFeildBoss();
    }
    #endregion
    public void AddFloor(uint id)
    {
        FuBenData fubenData = GetFuBenDataByID(id);
        if (fubenData == null)
        {
            AddFuBen(id);
            fubenData = GetFuBenDataByID(id);
        }
        fubenData.AddFloor();
    }

    //解锁战役
    public void UnLockFuben(uint id)
    {
        FuBenData fubenData = GetFuBenDataByID(id);
        if (fubenData == null)
        {
            AddFuBen(id);
            fubenData = GetFuBenDataByID(id);
        }
        fubenData.UnLockFuBen();
    }

    /// <summary>
    /// A missing record counts as locked.
    /// </summary>
    public bool IsUnLockFuBen(uint id)
    {
        FuBenData fubenData = GetFuBenDataByID(id);
        if (fubenData != null)
        {
            return fubenData.IsUnLock;
        }
        return false;
    }
    //商店特殊需求
    public bool IsUnLockFuBenForShop(uint id)
    {
        foreach (var item in Dic_FuBenData)
        {
            if (item.ID == id)
            {
                return true;
            }
        }
        return false;
    }

    public void ResetFuBen(uint id, bool reset)
    {
        FuBenData fubenData = GetFuBenDataByID(id);
        if (fubenData == null)
        {
            AddFuBen(id);
            fubenData = GetFuBenDataByID(id);
        }
        fubenData.ReSetFuBen(reset);
    }

    public void ResetMap(uint id, bool reset)
    {
        FuBenData fubenData = GetFuBenDataByID(id);
        if (fubenData == null)
        {
            AddFuBen(id);
            fubenData = GetFuBenDataByID(id);
        }
        fubenData.ReSetMap(reset);
    }


    public FuBenData GetFuBenDataByID(uint id)
    {
        foreach (var item in Dic_FuBenData)
        {
            if (item.ID == id)
            {
                return item;
            }
        }
        return null;
    }

    public bool IsCanResetFuBen(uint state, uint county, uint level)
    {
        FuBenData fubenData = null;
        // The ID is built as state*100 + county*10 + level, so state 1, county 1, level 2 gives
        // 112.
        fubenData = GetFuBenDataByID(state*100+10*county+level);
        if (fubenData != null && fubenData.IsCanRetSetFuBen)
        {
            return true;
        }
        return false;
    }
    public bool IsCanResetFuBen(uint id) {
        FuBenData fubenData = null;
        fubenData = GetFuBenDataByID(id);
        if (fubenData != null && fubenData.IsCanRetSetFuBen)
        {
            return true;
        }
        return false;
    }

    public void ClearData()
    {
        Dic_FuBenData.Clear();
    }

    /// <summary>
    /// With no record, a config entry creates one already marked at the config Code and returns
    /// false without saving. With a record, a stored Code below the config returns true, an equal
    /// Code returns true only if IsUpdate is false, and a higher Code or no config entry returns
    /// false; stored 2 against config 3 returns true. A true result also zeroes KillFeildBoss in
    /// memory.
    /// </summary>
    public bool IsUpdateMap(uint id)
    {
        bool result = false;
        UpdateMap updateMap = null;
        FuBenData fubenData = GetFuBenDataByID(id);
        if (fubenData == null)
        {
            result = false;
            if (DicDataManager.GetInstance().dic_UpdateMap.TryGetValue(id, out updateMap))
            {
                if (!IsContains(id))
                {
                    FuBenData newdata = new FuBenData(id);
                    newdata.Code = updateMap.Code;
                    newdata.IsUpdate = true;
                    newdata.IsShowFeildBoss = false;
                    Dic_FuBenData.Add(newdata);
                }
            }
        }
        else
        {
            if (DicDataManager.GetInstance().dic_UpdateMap.TryGetValue(id, out updateMap))
            {
                if (fubenData.Code < updateMap.Code)
                {
                    result = true;
                }
                else if (fubenData.Code == updateMap.Code)
                {
                    result = !fubenData.IsUpdate;
                }
                if (result)
                {
                    fubenData.KillFeildBoss = 0;
                }
            }
        }

        return result;
    }

    public void SetUpdateMap(uint id)
    {
        // Only an existing record with a config entry changes: the current code is marked as
        // applied, the field boss is hidden and the manager is saved.
        FuBenData fubenData = GetFuBenDataByID(id);
        if (fubenData != null)
        {
            UpdateMap updateMap = null;
            if (DicDataManager.GetInstance().dic_UpdateMap.TryGetValue(id, out updateMap))
            {
                fubenData.Code = updateMap.Code;
                fubenData.IsUpdate = true;
                fubenData.IsShowFeildBoss = false;
                ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());

            }
        }
    }

    public bool IsUnLockState(uint state)
    {
        foreach (var item in UnloackState)
        {
            if (item == state)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Duplicates are ignored, and saving happens only when the state is new.
    /// </summary>
    public void AddUnLockState(uint state)
    {
        if (!IsUnLockState(state))
        {
            UnloackState.Add(state);
            ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
        }
    }
}
