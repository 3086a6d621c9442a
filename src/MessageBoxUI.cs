/*
 * The message box window (WindowID.Msgbox). A Cancle_OK box shows OK and Cancel, which answer Ok
 * and Cancle; an OK box shows its single button, which answers Other. A press closes the box and
 * then hands the answer to the callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MessageBoxUI : UIWndBase
{
    public Text Content;
    public Button OkButton;
    public Button CancleButton;
    public Button OtherButton;

    private Action<MessageBoxEvent> mCallBack;

    public void SetData(string content, MessageBoxType type, Action<MessageBoxEvent> callBack)
    {
        Content.text = content;
        mCallBack = callBack;
        bool twoButtons = type == MessageBoxType.Cancle_OK;
        OkButton.gameObject.SetActive(twoButtons);
        CancleButton.gameObject.SetActive(twoButtons);
        OtherButton.gameObject.SetActive(!twoButtons);
    }

    public void OnClickOk()
    {
        Answer(MessageBoxEvent.Ok);
    }

    public void OnClickCancle()
    {
        Answer(MessageBoxEvent.Cancle);
    }

    public void OnClickOther()
    {
        Answer(MessageBoxEvent.Other);
    }

    private void Answer(MessageBoxEvent evt)
    {
        Action<MessageBoxEvent> callBack = mCallBack;
        mCallBack = null;
        Close();
        if (callBack != null)
        {
            callBack(evt);
        }
    }
}
