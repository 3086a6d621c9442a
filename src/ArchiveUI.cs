/*
 * Opens the UpDownUI confirm window for an upload or a download. The bool sent with EnterUpDownUI
 * is true for upload and false for download, and UpDownUI keeps it to pick which request to send.
 * InitUIData sets bHaveAccount, so the AccountUI branch runs only if a button fires before
 * InitUIData has run.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;
using FENVILIA.Manager;

public class ArchiveUI : UIWndBase
{
    private bool bHaveAccount = false;
    public Text account;

    private string mAccount = string.Empty;
    private string mPwd = string.Empty;

    //设置账号
    public override void InitUIData()
    {
        bHaveAccount = true;
        account.text = "可以每隔一小时上传下载一次存档";
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
    }

    public void OnUpButtonCallBack()
    {
        if (bHaveAccount)
        {
            UIManager.Instance.ShowWindow(WindowID.UpDownUI, true);
            UIManager.Instance.SendMsg(WindowID.UpDownUI, WindowMsgID.EnterUpDownUI, true);
        }
        else
        {
            UIManager.Instance.ShowWindow(WindowID.AccountUI, true);
        }
    }

    public void OnDownButtonCallBack()
    {
        if (bHaveAccount)
        {
            UIManager.Instance.ShowWindow(WindowID.UpDownUI, true);
            UIManager.Instance.SendMsg(WindowID.UpDownUI, WindowMsgID.EnterUpDownUI, false);
        }
        else
        {
            UIManager.Instance.ShowWindow(WindowID.AccountUI, true);
        }
    }
 }
