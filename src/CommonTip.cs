/*
 * Singleton front end for player messages. Pop-up and fixed tips go to two TipMgr queues and
 * marquee text goes to a MarqueeMgr. Table messages are looked up by id in dic_Information, then
 * formatted, coloured and routed by their configured type. It builds the help panel once and
 * reuses it, but builds a new fight tip on every call. Its recharge confirmation box closes the
 * window held in mWID when the player presses OK.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class CommonTip : ISingleton<CommonTip>
{

    private readonly TipMgr mPopupTipMgr;
    private readonly MarqueeMgr mMarqueeTipMgr;
    private readonly TipMgr mFixedTipMgr;
    /// <summary>
    /// Built on the first ShowWndHelpTips call and kept; later calls only set it again.
    /// </summary>
    GameObject helpBox; 
    /// <summary>
    /// Window to close when the recharge box is confirmed; each ShowGoldNotEnough call overwrites
    /// it.
    /// </summary>
    private WindowID mWID;

    public CommonTip()
    {
        mPopupTipMgr = new TipMgr(TipType.PopTip);
        mMarqueeTipMgr = new MarqueeMgr();
        mFixedTipMgr = new TipMgr(TipType.FixedTip);
    }

    /// <summary>
    /// FixedTip暂时没有入口，后续不一定会使用
    /// 建议倾斜/弹出框使用ShowTip 其他的使用ShowTipById
    /// </summary>
    /// <param name="content"></param>
    /// <param name="type"></param>
    /// <param name="showTime"></param>
    public void ShowTip(string content, TipType type = TipType.PopTip,float showTime = 1.5f)
    {
        switch (type)
        {
            case TipType.Marquee:
                MarqueeUnit m = new MarqueeUnit { Content = content, IsFieldNotice = false, JumpSceneId = 0 };
                mMarqueeTipMgr.ShowMarquee(m);
                break;
            case TipType.PopTip:
                mPopupTipMgr.StartShowTip(content, showTime);
                break;
            case TipType.FixedTip:
                mFixedTipMgr.StartShowTip(content, showTime);
                break;
        }
    }

    /// <summary>
    /// 辅助功能展现跑马灯内容
    /// 注：由于界面层中大量弹跑马灯使用的都是配表数据 因此需要使用策划给出的ID弹出
    /// 辅助功能持有者写的内容涉及到竞技场/联盟/世界地图相关内容 动态且交互性极强
    /// 鉴于此 新写的功能接口应给予监听者弹出跑马灯的权限 保证功能模块之间的解耦
    /// 调用该接口之前需确保该用户已经打开了跑马灯开关
    /// </summary>
    /// <param name="content"></param>
    /// <param name="isFieldNotice"></param>
    /// <param name="jumpSceneId"></param>
    public void ShowMarqueeTip(string content, bool isFieldNotice = false, int jumpSceneId = 0, float showTime = 1.5f)
    {
        // Unlike ShowTip's marquee path, these units can carry a field-notice flag and a scene
        // jump id.
        MarqueeUnit m = new MarqueeUnit { Content = content, IsFieldNotice = isFieldNotice, JumpSceneId = jumpSceneId };
        mMarqueeTipMgr.ShowMarquee(m);
    }


    /// <summary>
    /// 读取提示表的信息弹出不同类型的提示 默认弹出方案 实现者可以根据实际需求更改提示的样式
    /// 根据提示表里的配置选择性将"{0}"替换成InitArg数组里的参数 
    /// 当且仅当提示配表中含有"{0}"时发挥作用 
    /// </summary>
    /// <param name="id"></param>
    /// <param name="args">实现者可通过json表达式作为参数传入字符串内容 提高制作效率</param>
    public void ShowTipsById(int id, params object[] args)
    {
        if (DicDataManager.GetInstance().dic_Information.ContainsKey(id))
        {
            Information infoData = DicDataManager.GetInstance().dic_Information[id];
            string temp = infoData.TEXT;
            // Formatting runs only when arguments are given, so without them a table text with
            // placeholders is shown raw. With arguments, string.Format throws FormatException on
            // unmatched braces or too few arguments.
            if (args.Length > 0)
            {
                temp = string.Format(temp, args);
            }

            temp = Util.SetTextColor(temp, infoData.COLOR);
            // The table's TYPE value is cast straight to TipType, so it must match one of that
            // enum's handled values to show.
            ShowTip(temp, (TipType)infoData.TYPE, 1.5f);
        }
        else
        {
            ShowTip("没有这个ID的提示配表：" + id, TipType.PopTip, 1.5f);

        }
    }

    /// <summary>
    /// Uses the same lookup and formatting as ShowTipsById but returns the coloured string. A
    /// missing id returns a fixed message instead.
    /// </summary>
    public string GetTipsStringById(int id, params object[] args)
    {
        if (DicDataManager.GetInstance().dic_Information.ContainsKey(id))
        {
            Information infoData = DicDataManager.GetInstance().dic_Information[id];
            string temp = infoData.TEXT;
            if (args.Length > 0)
            {
                temp = string.Format(temp, args);
            }

            temp = Util.SetTextColor(temp, infoData.COLOR);
            return temp;
        }
        return "没有这个ID的提示配表";
    }

    /// <summary>
    /// 弹出帮助窗口
    /// </summary>
    /// <param name="id"></param>
    public void ShowWndHelpTips(WindowID id)
    {
        if (helpBox==null)
        {
            helpBox  = ResourceManager.GetInstance().LoadAsset("assetbundle/ui/HelpPanel", "HelpPanel");
            // The loaded prefab is replaced in helpBox by its instance, which is parented under
            // the tip root at the local origin with unit scale.
            helpBox = UnityEngine.Object.Instantiate(helpBox) as GameObject;
            helpBox.transform.SetParent(UIManager.Instance.TipRoot.transform);
            helpBox.transform.localPosition = new Vector3(0, 0, 0);
            helpBox.transform.localScale = new Vector3(1, 1, 1);
        }
        helpBox.GetComponent<HelpBox>().SetHelpText(id);
    }
    public void TipsForGoldNotEnough()
    {
        ShowTipsById(30);

    }
    public void TipsForDiamondNotEnough()
    {
        ShowTipsById(31);
    }

    public void TipsForTaleNotEnough()
    {
        ShowTipsById(40);
    }
    public void TipsForArenaPointNotEnough()
    {
        ShowTipsById(36);

    }

    public void TipsForCampContribNotEnough()
    {
        ShowTipsById(10100);
    }
    public void TipsForItemNotEnough()
    {
        ShowTipsById(33);
    }
    public void TipsForCreateGuildItemNotEnought()
    {
        ShowTipsById(546);
    }

    public void VipLevelNotEnough()
    {
        ShowTipsById(846);
    }

    public void LevelNotEnough()
    {
        ShowTipsById(95);
    }

    public void FbNotOpen()
    {
        ShowTipsById(1681);
    }

    public void ClearTips()
    {
        mPopupTipMgr.ClearTips();
    }
    public void ClearFixedTips()
    {
        mFixedTipMgr.ClearTips();
    }

    public void ClearMarquee()
    {
        mMarqueeTipMgr.DestroyMarquee();
    }

    public void FightTip(uint value)
    {
        string tipPanel = "FightTip";
        GameObject tip = ResourceManager.GetInstance().LoadAsset("assetbundle/ui/" + tipPanel, tipPanel);
        // Returns quietly when the prefab fails to load; every other call adds a new instance
        // under the tip root.
        if (null == tip)
        {
            return;
        }
        tip = UnityEngine.Object.Instantiate(tip) as GameObject;
        tip.transform.SetParent(UIManager.Instance.TipRoot.transform);
        tip.transform.localPosition = new Vector3(0, -142, 0);
        tip.transform.localScale = Vector3.one;
        FightTip fightTip = tip.GetComponent<FightTip>();
        fightTip.Init(value);
    }

    public void ShowCoinNotEnough()
    {
        ShowTip("金钱不足");
    }

    public void ShowSoulNotEnough()
    {
        ShowTip("魂不足");
    }

    public void ShowStrategyNotEnough()
    {
        ShowTip("策略不足");
    }

    public void ShowFight(int bfight, int cfight)
    {
        // Example: 1000 before and 1200 after shows tip 111 with a green +200. An after value of
        // 900 shows a red -100, and equal values show nothing.
        int dif = cfight - bfight;
        if (dif > 0)
        {
            ShowTipsById(111, Util.SetTextColor("+" + dif, Quality.Quality_Green));
        }
        else if (dif < 0)
        {
            ShowTipsById(111, Util.SetTextColor("" + dif, Quality.Quality_Red));
        }
    }

    /// <summary>
    /// 钻石不足确认窗口
    /// </summary>
    /// <param name="id"></param>
    public void ShowGoldNotEnough(WindowID id)
    {
        mWID = id;
        UIManager.Instance.ShowMessageBox("钻石不足\n是否充值", MessageBoxType.Cancle_OK, GoldNotEnoughMsgBoxCallBack);
    }

    private void GoldNotEnoughMsgBoxCallBack(MessageBoxEvent evt)
    {
        // OK closes the remembered window before opening recharge; Cancel does nothing.
        if (evt == MessageBoxEvent.OK)
        {
            UIManager.Instance.CloseWindow(mWID);
            UIManager.Instance.ShowWindow(WindowID.RechargeUI);
        }
        else if (evt == MessageBoxEvent.Cancle)
        {
        }
    }
}
