/*
 * Moves save data between this client and the server, and keeps the local values the save screens
 * read. An upload packs the player, activity and bag JSON strings from GameDataConfig into one
 * request. A download comes back through a registered handler that writes the three strings back,
 * reloads the data managers and closes the UpDownUI window. RegisterArchiveNetFunc must run before
 * either response can be handled. SaveArchiveData hands this singleton, with both timestamps, to
 * GameDataConfig.
 */
using System.Collections.Generic;
using garravex;
using ProtoCmd;
using LitJson;
using FENVILIA.Manager;
using UnityEngine;

public class ArchiveMgr : ISingleton<ArchiveMgr>
{
    /// <summary>
    /// Holds the seconds from TimeSynchMgr.GetCurSecond at the last confirmed upload. UpDownUI
    /// compares it with the current second to enforce a 3600-second wait. It is zero until set.
    /// </summary>
    public int LastUpTime = 0;
    public int LastDownTime = 0;

    public ArchiveMgr()
    {
    }

    public void RegisterArchiveNetFunc()
    {
        NetworkManager.Instance.Register(OnRespondFinishUpArchive, CmdNumber.RespondFinishUpArchiveCmd);
        NetworkManager.Instance.Register(OnRespondFinishDownArchive, CmdNumber.RespondFinishDownArchiveCmd);
    }

    /// <summary>
    /// The order player, activity, bag is fixed, because the download handler reads index 0, 1 and
    /// 2 back in the same order.
    /// </summary>
    List<string> GetJsonList()
    {
        List<string> ls = new List<string>();
        ls.Add(GameDataConfig.Instance().GetPlayerJson());
        ls.Add(GameDataConfig.Instance().GetActivityJson());
        ls.Add(GameDataConfig.Instance().GetBagJson());
        return ls;
    }

    /// <summary>
    /// 向服务器发起请求上传存档数据
    /// </summary>
    public void RequestUpArchive()
    {
        List<string> ls = GetJsonList();
        RequestUpArchiveCmd cmd = new RequestUpArchiveCmd();
        foreach (var lkj in ls)
        {
            Debug.LogError("上传数据 " + lkj);
            cmd.JsonList.Add(lkj);
        }
        NetworkManager.Instance.SendMessage(CmdNumber.RequestUpArchiveCmd, cmd);
    }

    /// <summary>
    /// 向服务器发起请求下载存档数据
    /// </summary>
    public void RequestDownArchive()
    {
        RequestDownArchiveCmd cmd = new RequestDownArchiveCmd();
        NetworkManager.Instance.SendMessage(CmdNumber.RequestDownArchiveCmd, cmd);
    }

    /// <summary>
    /// 服务器通知上传结果
    /// </summary>
    /// <returns></returns>
    bool OnRespondFinishUpArchive(Message msg)
    {
        // Only code 1 counts as success, and any other value shows the failure tip. The UpDownUI
        // window closes in both cases.
        RespondFinishUpArchiveCmd cmd = NetworkManager.Instance.AnalysisMessage(msg, typeof(RespondFinishUpArchiveCmd)) as RespondFinishUpArchiveCmd;
        if (cmd.Code == 1)
        {
            ISingleton<CommonTip>.Instance().ShowTip("上传成功", TipType.PopTip, 1.5f);
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowTip("上传失败", TipType.PopTip, 1.5f);
        }
        UIManager.Instance.CloseWindow(WindowID.UpDownUI);
        return true;
    }

    /// <summary>
    /// 服务器通知下载结果
    /// </summary>
    /// <returns></returns>
    bool OnRespondFinishDownArchive(Message msg)
    {
        RespondFinishDownArchiveCmd cmd = NetworkManager.Instance.AnalysisMessage(msg, typeof(RespondFinishDownArchiveCmd)) as RespondFinishDownArchiveCmd;
        if (cmd.Code == 1)
        {
            // If code 1 comes with an empty list, the server has no save and local data is left as
            // it is. Otherwise each string is stored in GameDataConfig first, and each manager is
            // then filled from GameDataConfig's matching Read call.
            if (cmd.JsonList.Count > 0)
            {
                foreach (var lkj in cmd.JsonList)
                {
                    Debug.LogError("下载数据 " + lkj);
                }
                #region 初始化玩家存档数据
                GameDataConfig.Instance().SetPlayerJson(cmd.JsonList[0]);
                GameDataConfig.Instance().SetActivityJson(cmd.JsonList[1]);
                GameDataConfig.Instance().SetBagJson(cmd.JsonList[2]);
                GameDataMgr.Instance().SetGameData(GameDataConfig.Instance().ReadPlayerData());
                ActivityMgr.Instance().SetActivityData(GameDataConfig.Instance().ReadActivityData());
                ItemDataMgr.Instance().SetBagItemData(GameDataConfig.Instance().ReadBagData());
                #endregion
                UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UpdateMainCityMoney, null);
                ISingleton<CommonTip>.Instance().ShowTip("下载成功", TipType.PopTip, 1.5f);
                
            }
            else
            {
                ISingleton<CommonTip>.Instance().ShowTip("服务器存档为空", TipType.PopTip, 1.5f);
            }
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowTip("下载失败", TipType.PopTip, 1.5f);
        }
        UIManager.Instance.CloseWindow(WindowID.UpDownUI);
        return true;
    }

    /// <summary>
    /// 存储账号
    /// </summary>
    /// <param name="account"></param>
    public void SetAccount(string account)
    {
        // PlayerPrefs.Save writes the values to storage right away instead of waiting for the
        // application to quit.
        PlayerPrefs.SetString("Account", account);
        PlayerPrefs.Save();
    }

    public string GetAccount()
    {
        // Returns an empty string when no account has been stored.
        return PlayerPrefs.GetString("Account", string.Empty);
    }

    public void SetPwd(string pwd)
    {
        PlayerPrefs.SetString("Pwd", pwd);
        PlayerPrefs.Save();
    }

    public string GetPwd()
    {
        return PlayerPrefs.GetString("Pwd", string.Empty);
    }

    public void SetArchiveData(ArchiveMgr data)
    {
        // Replaces the singleton instance itself, so later Instance() callers get the object
        // passed in.
        instance = data;
    }

    public void SaveArchiveData()
    {
        GameDataConfig.Instance().WriteArchiveData(ArchiveMgr.instance);
    }

    public int GetLastUpTime()
    {
        return LastUpTime;
    }

    public void UpdaeLastUpTime(int time)
    {
        LastUpTime = time;
    }

    public int GetLastDownTime()
    {
        return LastDownTime;
    }

    public void UpdaeLastDownTime(int time)
    {
        LastDownTime = time;
    }
}
