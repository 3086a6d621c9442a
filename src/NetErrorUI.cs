/*
 * Watches ThreadManager's network error flag each frame on the main thread. It records when an
 * error starts and clears that record as soon as the flag drops. If the error lasts more than
 * timeout seconds, it shows the NET_BREAK message box once and sets bNetBreak.
 */
using UnityEngine;

/// <summary>
/// 网络故障显示，由于C#多线城访问UI可能导致当机，故放入此脚本中作为总管理器 
/// </summary>
public class NetErrorUI : MonoBehaviour
{

    private float errorTime;
    private bool bPopTips;
    private bool bRecord;
    /// <summary>
    /// This is measured in Time.time, which is scaled game time, so the wait does not advance while
    /// Time.timeScale is zero.
    /// </summary>
    private float timeout = 20;

    void Update()
    {
        if (!ThreadManager.GetInstance().bNetError)
        {
            bRecord = false;
            errorTime = 0;
            return;
        }

        if (!bRecord)
        {
            bRecord = true;
            errorTime = Time.time;
        }
        else if ((Time.time - errorTime) > timeout && !bPopTips)
        {
            NetErrorCallBack();
            // bPopTips is never reset here, so the prompt appears at most once for the life of
            // this component.
            bPopTips = true;
            errorTime = 0;
            ThreadManager.GetInstance().bNetBreak = true;
        }
    }

    public void NetErrorCallBack()
    {
        UIManager.Instance.ShowMessageBox(LanguageMgr.Instance.GetText("NET_BREAK"), MessageBoxType.OK, OnRetry);
    }

    void OnRetry(MessageBoxEvent evt)
    {
        // Only the Other result restarts the application; any other result just closes the box.
        if (evt == MessageBoxEvent.Other)
        {
            GameManager.Instance.RestartApplication();
        }
    }
}
