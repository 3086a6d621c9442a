using UnityEngine;

/// <summary>
/// Type of LoginCtrl.loginState, which nothing sets or reads.
/// </summary>
public enum LoginState
{
}
