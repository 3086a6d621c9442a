/*
 * Exchanges a typed redemption code for rewards. If the player is logged in, a click sends the
 * code straight away. Otherwise it connects first, and the code is sent when the LoginSucess
 * message arrives. The GetCodeReward message carries the reward list, which is turned into
 * DropItem entries and shown as an item tip.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ProtoCmd;

public class ActivityCodeUI : UIWndBase
{
    public InputField field;

    /// <summary>
    /// Holds the reward list from the most recent GetCodeReward message.
    /// </summary>
    List<TypeRewardInfo> list;

    public override void InitUIData()
    {
        base.InitUIData();
        field.text = string.Empty;
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.GetCodeReward)
        {
            // The param must be a List of TypeRewardInfo. Any other type throws
            // InvalidCastException on this cast.
            list = (List<ProtoCmd.TypeRewardInfo>)param;
            List<DropItem> drop = new List<DropItem>();
            foreach (var item in list)
            {
                DropItem d = new DropItem();
                d.id = item.ItemId;
                d.num = item.Num;
                drop.Add(d);
            }
            TipsManager.GetInstance().LoadGetItemTips(drop);
        }
        else if (msgId == WindowMsgID.LoginSucess)
        {
            // Second half of the connect-first path in OnClickGetReward: after login it sends
            // whatever code is still in the field.
            ISingleton<ActivityMgr>.Instance().RequestExchangeActiveCode(field.text);
        }
    }

    public void OnClickGetReward()
    {
        if (!field.text.Equals(string.Empty))
        {
            if (Util.IsLoginServerSuccess())
            {
                ISingleton<ActivityMgr>.Instance().RequestExchangeActiveCode(field.text);
            }
            else
            {
                FENVILIA.Manager.NetworkManager.Instance.ConnectServer(true);
            }
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowTip("请输入兑换码", TipType.PopTip, 1.5f);
        }
    }
}
