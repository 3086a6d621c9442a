/*
 * The window manager. On first use it builds the UI root with its layers: game windows, tips
 * (TipRoot), the windows below id 100 (the loading window and the message box, above all others)
 * and the music object. A window is its WindowID's prefab, "assetbundle/ui/<id name>", loaded
 * through ResourceManager and cloned under its layer. Open windows are kept in show order and the
 * last one is CurShowWnd. A popup opens over the current window and remembers it as preWndID; a
 * main window (popup false) first closes the other open game windows. Closing hides the window:
 * the windows PreloadManager preloads are kept for their next show, the others are destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIManager : WindowRoot
{
    private static UIManager instance;
    public static UIManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("UIRoot").AddComponent<UIManager>();
            }
            return instance;
        }
    }

    public GameObject TipRoot { get; private set; }
    private Transform mWndRoot;
    private Transform mTopRoot;
    private GameObject mMusicRoot;

    /// <summary>
    /// Every loaded window, open or kept hidden.
    /// </summary>
    private readonly Dictionary<WindowID, UIWndBase> mWindows = new Dictionary<WindowID, UIWndBase>();
    /// <summary>
    /// The open windows, the current one last.
    /// </summary>
    private readonly List<UIWndBase> mShowList = new List<UIWndBase>();

    public UIWndBase CurShowWnd
    {
        get { return mShowList.Count > 0 ? mShowList[mShowList.Count - 1] : null; }
    }

    protected override void Awake()
    {
        base.Awake();
        mWndRoot = AddLayer("Windows").transform;
        TipRoot = AddLayer("Tips");
        mTopRoot = AddLayer("Top").transform;
        mMusicRoot = AddLayer("Music");
    }

    public GameObject GetMusicRoot()
    {
        return mMusicRoot;
    }

    public void ShowWindow(WindowID id, bool isPopup = true)
    {
        // A preloaded window that is not loaded yet is left to PreloadManager, which loads it
        // with the others through RealShow.
        if (!mWindows.ContainsKey(id) && IsPreloadWindow(id))
        {
            PreloadManager.Instance().PreLoadUIResources();
            return;
        }
        RealShow(id, isPopup);
    }

    /// <summary>
    /// Loads the window if needed, makes it the current one, shows it and calls its InitUIData.
    /// </summary>
    public void RealShow(WindowID id, bool isPopup)
    {
        UIWndBase wnd;
        if (!mWindows.TryGetValue(id, out wnd) || wnd == null)
        {
            wnd = LoadWindow(id);
            if (wnd == null)
            {
                return;
            }
        }
        UIWndBase cur = CurShowWnd;
        if (!isPopup)
        {
            wnd.preWndID = WindowID.Invalid;
            if (id >= WindowID.MainCityUI)
            {
                foreach (UIWndBase other in mShowList.ToArray())
                {
                    if (other != wnd && other.wndID >= WindowID.MainCityUI)
                    {
                        HideWindow(other);
                    }
                }
            }
        }
        else if (wnd != cur)
        {
            wnd.preWndID = cur != null ? cur.wndID : WindowID.Invalid;
        }
        mShowList.Remove(wnd);
        mShowList.Add(wnd);
        wnd.transform.SetAsLastSibling();
        wnd.Show();
        wnd.InitUIData();
    }

    /// <summary>
    /// Closes the window if it is open; the window's own Close is not called.
    /// </summary>
    public void CloseWindow(WindowID id)
    {
        UIWndBase wnd;
        if (mWindows.TryGetValue(id, out wnd) && mShowList.Contains(wnd))
        {
            HideWindow(wnd);
        }
    }

    /// <summary>
    /// Hands the message to the window's OnMsg, also when it is kept hidden; a window that is not
    /// loaded does not get it.
    /// </summary>
    public void SendMsg(WindowID id, WindowMsgID msgId, object param = null)
    {
        UIWndBase wnd;
        if (mWindows.TryGetValue(id, out wnd) && wnd != null)
        {
            wnd.OnMsg(msgId, param);
        }
    }

    public void ShowMessageBox(string content, MessageBoxType type, Action<MessageBoxEvent> callBack)
    {
        ShowWindow(WindowID.Msgbox);
        UIWndBase box;
        if (mWindows.TryGetValue(WindowID.Msgbox, out box))
        {
            ((MessageBoxUI)box).SetData(content, type, callBack);
        }
    }

    private UIWndBase LoadWindow(WindowID id)
    {
        string name = id.ToString();
        GameObject prefab = ResourceManager.GetInstance().LoadAsset("assetbundle/ui/" + name, name);
        if (prefab == null)
        {
            Debug.LogError("window prefab not found: " + name);
            return null;
        }
        GameObject go = Instantiate(prefab, id < WindowID.MainCityUI ? mTopRoot : mWndRoot);
        go.name = name;
        UIWndBase wnd = go.GetComponent<UIWndBase>();
        wnd.wndID = id;
        mWindows[id] = wnd;
        return wnd;
    }

    private void HideWindow(UIWndBase wnd)
    {
        mShowList.Remove(wnd);
        wnd.DisShow();
        if (!IsPreloadWindow(wnd.wndID))
        {
            mWindows.Remove(wnd.wndID);
            Destroy(wnd.gameObject);
        }
    }

    private static bool IsPreloadWindow(WindowID id)
    {
        PreloadManager preload = PreloadManager.Instance();
        return preload.preloadloading && preload.IsPreloadUI(id);
    }
}
