/*
 * Login-side message callbacks: the player-list callback puts NetworkManager into the InGamePlay
 * state marked Doing, and the version callback only writes an error-level log.
 */
using UnityEngine;

using FENVILIA.Module;
using FENVILIA.Manager;
using ProtoCmd;
using FENVILIA.Utils;
using FENVILIA.NetWork;

public class LoginNetwork : ISingleton<LoginNetwork>
{

    public void Init()
    {
    }

    #region 请求登录角色
    public void SendLogin(string name, string pswd)
    {
    }
    #endregion

    #region 请求角色列表
    public bool OnPlayerListCallback(Message msg)
    {
        NetworkManager.Instance.SetNetState(NetworkManager.GameNetState.InGamePlay, NetworkManager.StateDoing.Doing);
        // Returns true whatever msg holds; msg is never read.
        return true;
    }
    #endregion
    public bool OnPlayerVerCallback(Message msg)//返回版本验证
    {
        Debug.LogError("返回版本验证");
        return true;
    }
}
