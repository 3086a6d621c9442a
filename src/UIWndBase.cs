/*
 * Base of every window that UIManager opens. UIManager sets wndID when it loads the window and
 * preWndID each time it shows it, calls Show and then InitUIData on every show, DisShow when the
 * window is closed, and OnMsg with what UIManager.SendMsg sends to the window.
 */
using UnityEngine;

public class UIWndBase : MonoBehaviour
{
    /// <summary>
    /// The window's id, set by UIManager.
    /// </summary>
    [HideInInspector]
    public WindowID wndID;
    /// <summary>
    /// The window that was current when this one opened as a popup; Invalid for a main window.
    /// </summary>
    [HideInInspector]
    public WindowID preWndID;

    public virtual void InitUIData()
    {
    }

    public virtual void OnMsg(WindowMsgID msgId, object param)
    {
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void DisShow()
    {
        gameObject.SetActive(false);
    }

    public virtual void Close()
    {
        UIManager.Instance.CloseWindow(wndID);
    }
}
