/*
 * Lists the diamond packages from dic_Recharge and tracks their purchase state. Each RechargeItem
 * shows one package. Its button credits Zuan3 diamonds and the package item locally, marks the
 * package's first-recharge flag, redraws the item and reports the Sell price to ActivityMgr.
 * RechargeMgr keeps six first-recharge flags indexed by id - 1 and a list of pending OrderData
 * entries; CheckOrder polls at most one of these per call by sending RequestRechargeResultCmd.
 * Flag and order changes are saved through GameDataConfig, and RechargeUI fills slot i with
 * package id i + 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ProtoCmd;
using FENVILIA.Manager;

public class RechargeItem : MonoBehaviour
{
    public Text Title;
    public Image Icon;
    public Text GetMoney;
    public Text AddMoney;
    public Text TotalMoney;
    public Text RechargeType;
    public Text ItemDec;
    public ItemUI GetItem;
    public Text Price;

    private garravex.Recharge mRecharge;
    private int mPrice;

    public void SetData(uint id)
    {
        // The id must exist in dic_Recharge, and the flag lookup below also requires it to be 1 to
        // 6.
        mRecharge = DicDataManager.GetInstance().dic_Recharge[id];
        Title.text = mRecharge.Zuan1 + "钻石";
        Icon.sprite = ResourceManager.LoadSprite(mRecharge.Icon);
        GetMoney.text = mRecharge.Zuan1.ToString();
        AddMoney.text = mRecharge.Zuan2.ToString();
        TotalMoney.text = mRecharge.Zuan3.ToString();
        ItemDec.text = mRecharge.Drop;
        GetItem.SetData(mRecharge.ItemID);
        mPrice = mRecharge.Sell;
        Price.text = mPrice.ToString();
        // Once this id's first recharge is done, the label changes from 首充赠送 to 限时赠送.
        if (RechargeMgr.Instance().IsFinishFirstRecharge(id))
        {
            RechargeType.text = "限时赠送";
        }
        else
        {
            RechargeType.text = "首充赠送";
        }
    }

    public void OnClickRechargeButton()
    {
        // Credits Zuan3, the total shown in TotalMoney, rather than Zuan1 alone.
        GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Diamond, mRecharge.Zuan3);
        ItemDataMgr.Instance().GMGetItem(mRecharge.ItemID);
        RechargeMgr.Instance().FinishFirstRecharge(mRecharge.ID);
        // SetData runs after the flag is set, so the label switches to 限时赠送 at once.
        SetData(mRecharge.ID);
        ActivityMgr.Instance().AddRecharge(mRecharge.Sell);

    }
}
public class OrderData
{
    /// <summary>
    /// The key used for duplicate checks and removal.
    /// </summary>
    public string order;
    public uint itmeid;
    /// <summary>
    /// times counts polls in the current session and is reset to 0 on load; Maxtimes keeps counting
    /// across saves.
    /// </summary>
    public int times;
    public int Maxtimes;
}

public class RechargeMgr : ISingleton<RechargeMgr>
{
    /// <summary>
    /// Round-robin cursor into OrderList for CheckOrder.
    /// </summary>
    public int index = 0;
    /// <summary>
    /// One flag per package, indexed by id - 1, so only ids 1 to 6 are valid. Id 0 wraps as uint,
    /// and both 0 and ids above 6 throw IndexOutOfRangeException.
    /// </summary>
    public bool[] RechargeData = new bool[6];
    public List<OrderData> OrderList = new List<OrderData>();
    private uint curRechargeID=0;

    public void SetRechargeData(RechargeMgr data)
    {
        RechargeMgr.instance = data;
        // Resetting times gives each stored order up to 5 more polls this session, while Maxtimes
        // carries over.
        foreach (var item in RechargeMgr.instance.OrderList)
        {
            item.times = 0;
        }
    }

    public void SaveRechargeData()
    {
        GameDataConfig.Instance().WriteRechargeData(RechargeMgr.instance);
    }

    public void FinishFirstRecharge(uint id)
    {
        RechargeData[id - 1] = true;
        this.SaveRechargeData();
    }

    public bool IsFinishFirstRecharge(uint id)
    {
        return RechargeData[id - 1];
    }

    public void AddOrder(OrderData data)
    {
        // Orders are deduplicated by order string, and the data is saved only when one is actually
        // added.
        if (IsContains(data.order) == null)
        {
            OrderList.Add(data);
            this.SaveRechargeData();
        }
    }

    private OrderData IsContains(string id)
    {
        foreach (var item in OrderList)
        {
            if (item.order == id)
            {
                return item;
            }
        }
        return null;
    }

    public void Remove(OrderData data)
    {
        // The lookup is by order string, so a different OrderData object with the same order still
        // removes the stored entry.
        OrderData item = IsContains(data.order);
        if (item != null)
        {
			Debug.LogError("删除订单 "+item.order);
            OrderList.Remove(item);
            this.SaveRechargeData();
        }
    }

    public int GetOrderNum()
    {
        return OrderList.Count;
    }

    public void CheckOrder()
    {
        // Sends at most one request per call. Example: with 3 orders and index 3, index wraps to 0
        // and OrderList[0] is polled. If the current entry already has 5 polls this session, the
        // call returns without sending and without moving index.
        if (OrderList.Count > 0)
        {
            if (index >= OrderList.Count)
            {
                index = 0;
            }
            if (OrderList[index].times < 5)
            {
                Debug.LogError("订单号 " + OrderList[index].order + "   " + OrderList[index].itmeid + "   " + OrderList[index].Maxtimes);
                RequestRechargeResultCmd cmd = new RequestRechargeResultCmd();
                cmd.OrderId = OrderList[index].order;
                (FENVILIA.Manager.NetworkManager.Instance as NetworkManager).SendMessage(ProtoCmd.CmdNumber.RequestRechargeResultCmd, cmd);
                OrderList[index].times++;
                OrderList[index].Maxtimes++;
                // An order is dropped after its 11th request overall: Maxtimes 10 becomes 11,
                // which exceeds 10.
                if (OrderList[index].Maxtimes > 10)
                {
                    Remove(OrderList[index]);
                }
                index++;
                this.SaveRechargeData();
            }
        }
    }

    #region 订单
    /// <summary>
    /// 注册网络
    /// </summary>
    public void RegisterRechargeNetFunc()
    {
        // Responses for the three recharge commands are routed by command number to the handlers
        // below.
        NetworkManager.Instance.Register(OnRecvRechargeOrder, CmdNumber.RespondRechargeOrderCmd);
        NetworkManager.Instance.Register(OnRecvRechargeResult, CmdNumber.RespondRechargeResultCmd);
        NetworkManager.Instance.Register(OnRecvRechargeConfirm, CmdNumber.RespondRechargeConfirmCmd);
    }
    #region 请求订单
    public void OnReqRechargeOrder(uint id)
    {
        var cmd = new RequestRechargeOrderCmd();
        cmd.ItemId = id;
        (NetworkManager.Instance as NetworkManager).SendMessage(CmdNumber.RequestRechargeOrderCmd, cmd);
    }
    private bool OnRecvRechargeOrder(Message msg)
    {
        return true;
    }
    #endregion

    #region 响应充值
    private bool OnRecvRechargeResult(Message msg)
    {
        return true;
    }
    #endregion
    #region 响应充值确认
    private bool OnRecvRechargeConfirm(Message msg)
    {
        return true;
    }
    #endregion

    public uint GetCurRechargeID()
    {
        return curRechargeID;
    }

    /// <summary>
    /// Stores the id so RechargeUI can request an order for it again after a LoginSucess message;
    /// the default is 0.
    /// </summary>
    public void SetCurRechargeID(uint id)
    {
        curRechargeID = id;
    }
    #endregion
}
public class RechargeUI : UIWndBase
{
    public RechargeItem[] RechargeList;

    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    private void Init()
    {
        for (int i = 0; i < RechargeList.Length; i++)
        {
            // Slot i shows package i + 1, matching RechargeData's id - 1 indexing; more than 6
            // slots would index past the flags.
            RechargeList[i].SetData((uint)(i + 1));
        }
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch (msgId)
        {
            case WindowMsgID.PaySuccess:
                Init();
                break;
            #region 响应登陆，请求订单
            case WindowMsgID.LoginSucess:
				// Re-requests an order for the id last set with SetCurRechargeID.
				RechargeMgr.Instance().OnReqRechargeOrder(RechargeMgr.Instance().GetCurRechargeID());
                break;
            #endregion
        }
    }
}
