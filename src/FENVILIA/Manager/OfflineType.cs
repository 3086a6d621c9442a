/*
 * Offline causes; members after None (0) count up implicitly.
 */
using UnityEngine;

//玩家下线原因
namespace FENVILIA.Manager
{
    public enum OfflineType
    {
        None = 0,
        DisConenctByServer,
        SendMsgFail
    }
}
