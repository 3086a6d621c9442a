/*
 * Window whose back button closes the window with ID RoleUI.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class RoleInfoUI : UIWndBase
{
    public void OnClickBackCallBack()
    {
        UIManager.Instance.CloseWindow(WindowID.RoleUI);
    }
}
