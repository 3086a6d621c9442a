/*
 * Drives the main city window: on start it fills the feature icon buttons from the UI table, shows
 * diamond, soul and coin totals, and attaches ActivityOnLineCheck. Most window messages that reach
 * OnMsg are forwarded to the MapListUI, which owns the map view, while a few toggle single icon
 * buttons or refresh the currency display. Show and DisShow run the base window logic first and
 * then pass the same call on to the map list, so both are shown or hidden together.
 */
using UnityEngine;
using System.Collections.Generic;
using garravex;
using UnityEngine.UI;

//主城界面
public class MainCityUI : UIWndBase
{
    /// <summary>
    /// 主城功能 图标
    /// </summary>
    public MainUIBtn[] IconBtnList;
    /// <summary>
    /// 地图列表
    /// </summary>
    public MapListUI ListUI;
    /// <summary>
    /// 货币显示
    /// </summary>
    public ShowMoneyUI MoneyUI;
    /// <summary>
    /// 钻石
    /// </summary>
    public Text Gold;
    /// <summary>
    /// 灵魂
    /// </summary>
    public Text Soul;

    void Start()
    {
        this.transform.FindChild("Bg").gameObject.SetActive(false);
        //执行safeclient sdk 验证
        NtUniSdk.SdkU3d.SdkCheckOrder();

        // Icons and money texts are filled once here; later money changes arrive through the
        // UpdateMainCityMoney message.
        InitMaincityIcon();

        ISingleton<IllstratedDataMgr>.Instance().SetJiBanData();
        Util.TryAddComponent<ActivityOnLineCheck>(gameObject);

    }

    /// <summary>
    /// 初始主城功能图标按钮
    /// </summary>
    private void InitMaincityIcon()
    {
        // Each row flagged with NeedShowInMainCityUI == 1 activates the button in slot
        // IconPosOrder. IconPosOrder must be a valid index into IconBtnList, and if two flagged
        // rows share a slot, the row enumerated last sets it. Slots that no row claims keep the
        // state they have in the scene.
        Dictionary<int, garravex.UIManager> uiDic = DicDataManager.GetInstance().dic_UIManager;
        foreach (KeyValuePair<int, garravex.UIManager> kv in uiDic)
        {
            if (kv.Value.NeedShowInMainCityUI == 1)
            {
                IconBtnList[kv.Value.IconPosOrder].InitData(kv.Value);
            }
        }

        //如果教学关闭 关闭主城竞技场按钮
        if (GameDataMgr.Instance().IsCloseGuid)
        {
            // Key 132 must exist in dic_UIManager, or this indexer throws KeyNotFoundException.
            // The CloseGuid message uses the same key, so both paths act on one button.
            garravex.UIManager manager = DicDataManager.GetInstance().dic_UIManager[132];
            IconBtnList[manager.IconPosOrder].gameObject.SetActive(false);
        }

        //资源显示
        Gold.text = GameDataMgr.Instance().GetMoneyByType(MoneyType.MoneyType_Diamond).ToString();
        // These lines do the same three refreshes as the UpdateMainCityMoney case in OnMsg, so
        // keep the two alike.
        Soul.text = GameDataMgr.Instance().GetMoneyByType(MoneyType.MoneyType_Soul).ToString();
        MoneyUI.SetData(ShowType.Right,
            GameDataMgr.Instance().GetMoneyByType(MoneyType.MoneyType_Coin), MoneyType.MoneyType_Coin);
    }

    public override void InitUIData()
    {
        base.InitUIData();
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public override void DisShow()
    {
        base.DisShow();
        ListUI.DisShow();
    }

    /// <summary>
    /// 开启界面
    /// </summary>
    public override void Show()
    {
        base.Show();
        ListUI.Show();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        // Every param cast below must match the type the sender boxed, or the cast throws
        // InvalidCastException.
        switch (msgId)
        {
            case WindowMsgID.BattleSuccess:
                ListUI.BattleSuccess();
                break;
             case WindowMsgID.BattleFail:
                ListUI.BattleFail();
                break;
            case WindowMsgID.UseSelectMap:
                ListUI.UseSelectAction();
                break;
            case WindowMsgID.UseMoveNoTriggerEnemy:
                ListUI.NoTriggerEnemy((int)param);
                break;
            case WindowMsgID.UseBackToChengChi:
                ListUI.BackToChengChi();
                break;
            case WindowMsgID.SetPlayerBorn:
                ListUI.SetBorn();
                break;
            case WindowMsgID.UpdateFeildEnemy:
                ListUI.UpdateFeildEnemy();
                break;
            case WindowMsgID.DeleteNpc:
                ListUI.DeleteNpc();
                break;
            case WindowMsgID.EnterOtherMap:
                // The value is unboxed as int and then converted, so the sender must box a plain
                // int; a boxed MapBulidType would fail the unbox.
                ListUI.EnterOtherMap((MapBulidType)(int)param);
                break;
            case WindowMsgID.CloseGuid:
                //控制竞技场按钮 开关
                garravex.UIManager manager = DicDataManager.GetInstance().dic_UIManager[132];
                // param must be a boxed bool: true shows the button and false hides it.
                IconBtnList[manager.IconPosOrder].gameObject.SetActive((bool)param);
                break;

                //接任务刷新事件
            case WindowMsgID.GetTaskSetMap:
                ListUI.GetTaskSetMap((uint)param);
                break;
                //更新主城金币钻石灵魂数据
            case WindowMsgID.UpdateMainCityMoney:
                Gold.text = GameDataMgr.Instance().GetMoneyByType(MoneyType.MoneyType_Diamond).ToString();
                Soul.text = GameDataMgr.Instance().GetMoneyByType(MoneyType.MoneyType_Soul).ToString();
                MoneyUI.SetData(ShowType.Right,
                    GameDataMgr.Instance().GetMoneyByType(MoneyType.MoneyType_Coin), MoneyType.MoneyType_Coin);
                break;
                //显示VIP礼包
            case WindowMsgID.ShowVip:
                garravex.UIManager ui = DicDataManager.GetInstance().dic_UIManager[163];
                // This window only ever turns this button on; key 163 must exist in the table.
                IconBtnList[ui.IconPosOrder].gameObject.SetActive(true);
                break;

                //引导移动
            case WindowMsgID.YinDaoMoveU:
                // Move returns an enumerator, so it has to run through StartCoroutine. Each
                // message maps to the opposite MapMove value: U to down, D to up, L to right, R to
                // left.
                StartCoroutine(ListUI.Move(MapMove.down));
                break;
            case WindowMsgID.YinDaoMoveD:
                StartCoroutine(ListUI.Move(MapMove.up));
                break;
            case WindowMsgID.YinDaoMoveL:
                StartCoroutine(ListUI.Move(MapMove.right));
                break;
            case WindowMsgID.YinDaoMoveR:
                StartCoroutine(ListUI.Move(MapMove.left));
                break;
            case WindowMsgID.YinDaoSearch:
                // This is handled the same way as UseSelectMap and the search button.
                ListUI.UseSelectAction();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 启动PVP测试用
    /// </summary>
    public void OnClickStartBattle()
    {
        // Opens OfficialUI with the same ShowWindow call that the icon buttons use.
        UIManager.Instance.ShowWindow(WindowID.OfficialUI, true);
    }

    /// <summary>
    /// 搜索敌人
    /// </summary>
    public void OnClickSearchCallBack()
    {
        ListUI.UseSelectAction();
    }
}
