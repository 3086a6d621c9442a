/*
 * Collects an account and password from two input fields and shows a pop tip if either one is
 * empty. Otherwise it stores both values in AppConst and asks the network manager to connect.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class AccountUI : UIWndBase
{
    public InputField accountField;
    public InputField pwdField;
    public Button SureLogin;

    string acc = string.Empty;
    string pwd = string.Empty;
    public override void InitUIData()
    {
        base.InitUIData();
        // Turns the login button back on each time the window is set up, because a submitted login
        // leaves it disabled.
        SureLogin.interactable = true;
    }

    public void OnClickLogionCallBack()
    {
        acc = accountField.text;
        pwd = pwdField.text;
        if (acc.Equals(string.Empty))
        {
            ISingleton<CommonTip>.Instance().ShowTip("请输入账号", TipType.PopTip, 1.5f);
        }
        else if (pwd.Equals(string.Empty))
        {
            ISingleton<CommonTip>.Instance().ShowTip("请输入密码", TipType.PopTip, 1.5f);
        }
        else
        {
            // The button is disabled before connecting, so the same credentials cannot be
            // submitted again while the connection is pending.
            SureLogin.interactable = false;
            AppConst.account = acc;
            AppConst.pwd = pwd;
            FENVILIA.Manager.NetworkManager.Instance.ConnectServer(true);
        }
    }
}
