 /*
  * Singleton holding a LoginState and a LoginData reference; the reference stays null until
  * assigned.
  */
 using UnityEngine;
using FENVILIA.Manager;
using FENVILIA.NetWork;
using FENVILIA.Module;

public class LoginCtrl : ISingleton<LoginCtrl>
{
    public LoginData data;
    public LoginState loginState;
    public void Init()
    {
    }
}
public class LoginData
{
    /// <summary>
    /// A new LoginData starts with sex 0 and no role.
    /// </summary>
    public int selectRoleSex = 0;
    public bool hasRole = false;
}
