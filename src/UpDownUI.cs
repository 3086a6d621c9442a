/*
 * Confirm window for uploading or downloading the save. EnterUpDownUI stores the direction in mUp
 * and, outside test mode, blocks the action for 3600 seconds after the last one. The Sure button
 * records the time, saves it and sends the request; if not logged in, it connects first and the
 * LoginSucess message sends the request. The ArchiveMgr response handlers close this window.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;
using FENVILIA.Manager;

public class UpDownUI : UIWndBase
{
    public Text Title;
    public Text Context;
    public Button CancleButton;
    public Button SureButton;

    bool mUp = true;

    /// <summary>
    /// Puts both buttons back to visible and clickable, undoing the hiding done during the wait and
    /// the disabling done after Sure.
    /// </summary>
    public override void InitUIData()
    {
        CancleButton.gameObject.SetActive(true);
        SureButton.gameObject.SetActive(true);
        CancleButton.interactable = true;
        SureButton.interactable = true;
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch (msgId)
        {
            case WindowMsgID.EnterUpDownUI:
                mUp = (bool)param;
                if (mUp)
                {
                    Title.text = "上传";
                    Context.text = "是否用本地存档覆盖服务器存档？";
                    if (!ClientDebug.GetDebugCfg(ClientDebugType.testMode))
                    {
                        int offset = TimeSynchMgr.GetInstance().GetCurSecond() - ISingleton<ArchiveMgr>.Instance().GetLastUpTime();
                        if (offset < 3600)
                        {
                            // The +60 rounds the minutes up: 3000 seconds since the last upload
                            // gives (3660 - 3000) / 60 = 11, and 3599 gives 1. With both buttons
                            // hidden, the window only shows the message.
                            Context.text = string.Format("上传存档不能太频繁，请{0}分钟后上传", (3600 + 60 - offset) / 60);
                            CancleButton.gameObject.SetActive(false);
                            SureButton.gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    Title.text = "下载";
                    Context.text = "是否用服务器存档覆盖本地存档？";
                    if (!ClientDebug.GetDebugCfg(ClientDebugType.testMode))
                    {
                        int offset = TimeSynchMgr.GetInstance().GetCurSecond() - ISingleton<ArchiveMgr>.Instance().GetLastDownTime();
                        if (offset < 3600)
                        {
                            Context.text = string.Format("下载存档不能太频繁，请{0}分钟后下载", (3600 + 60 - offset) / 60);
                            CancleButton.gameObject.SetActive(false);
                            SureButton.gameObject.SetActive(false);
                        }
                    }
                }
                break;
            // Reached when login succeeds. The request follows the direction stored by the last
            // EnterUpDownUI.
            case WindowMsgID.LoginSucess:
                if (mUp)
                {
                    ISingleton<ArchiveMgr>.Instance().RequestUpArchive();
                }
                else
                {
                    ISingleton<ArchiveMgr>.Instance().RequestDownArchive();
                }
                break;
        }
    }

    public void OnCancleButtonCallBack()
    {
        Close();
    }

    public void OnSureButtonCallBack()
    {
        if (mUp)
        {
            Debug.LogError("开始上传");
            // The wait starts on confirm, before the server answers, so a transfer that fails
            // still counts.
            ISingleton<ArchiveMgr>.Instance().UpdaeLastUpTime(TimeSynchMgr.GetInstance().GetCurSecond());
        }
        else
        {
            Debug.LogError("开始下载");
            ISingleton<ArchiveMgr>.Instance().UpdaeLastDownTime(TimeSynchMgr.GetInstance().GetCurSecond());
        }
        // Saves ArchiveMgr so the new timestamp is written with it. The buttons are then disabled
        // to stop a second request.
        ISingleton<ArchiveMgr>.Instance().SaveArchiveData();
        SureButton.interactable = false;
        CancleButton.interactable = false;
        //已经登录服务器
        if (Util.IsLoginServerSuccess())
        {
            if (mUp)
            {
                ISingleton<ArchiveMgr>.Instance().RequestUpArchive();
            }
            else
            {
                ISingleton<ArchiveMgr>.Instance().RequestDownArchive();
            }
        }
        else
        {
            // Without a login, the request is not sent here; the LoginSucess branch sends it.
            NetworkManager.Instance.ConnectServer(true);
        }
    }
}
