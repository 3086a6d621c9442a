/*
 * Registers a handler for the server's common error command and turns redeem-code error codes into
 * pop-up tips through CommonTip. RegisterNetFunc has to run before such errors arrive, because it
 * is where the handler is hooked to NetworkManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using FENVILIA.Manager;
using mars;
using ProtoCmd;
using Ballance;

/// <summary>
/// pre login network.
/// </summary>
public class PreLoginNetwork :ISingleton<PreLoginNetwork>
{
	public void RegisterNetFunc()
	{
        NetworkManager.Instance.Register(new ParseCommand(OnRecvCommonError), CmdNumber.RspErrorCmd);
	}

    bool OnRecvLoginCallBack1(Message msg)
    {
        ProtoCmd.RespondLoginCmd result = (ProtoCmd.RespondLoginCmd)NetworkManager.Instance.AnalysisMessage(msg, typeof(ProtoCmd.RespondLoginCmd));
        Debug.LogError("code " + result.Code + "  AccountId " + result.AccountId);
        return true;
    }

    bool OnRecvCommonError(Message msg)
    {
        RspErrorCmd error = (RspErrorCmd)NetworkManager.Instance.AnalysisMessage(msg, typeof(RspErrorCmd));
        // Codes 2 to 5 each map to one tip: code not found, already claimed, already redeemed, or
        // expired. Any other code shows nothing, and the handler still returns true.
        if (error.code == 2)
        {
            ISingleton<CommonTip>.Instance().ShowTip("激活码不存在", DataDefine.TipType.PopTip);
        }
        else if (error.code == 3)
        {
            ISingleton<CommonTip>.Instance().ShowTip("激活码已经被领取", DataDefine.TipType.PopTip);
        }
        else if ((error.code == 5))
        {
            ISingleton<CommonTip>.Instance().ShowTip("激活码已过有效期", DataDefine.TipType.PopTip);
        }
        else if (error.code == 4)
        {
            ISingleton<CommonTip>.Instance().ShowTip("已经兑换过的激活码", DataDefine.TipType.PopTip);
        }
        return true;
    }
}
