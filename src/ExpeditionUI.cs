/*
 * Drives the expedition window: it reads the current level, enemy progress and honor value from
 * ExpeditionMgr, fills five enemy slots and the daily-reward row from config tables, and lets the
 * player claim daily and level rewards. Init builds the whole view and runs from InitUIData and on
 * an UpdateExpeditionUI message. GetDailyAward only restyles the claim button and runs on an
 * UpdateGetDailyAwardBtn message. Claims write to ExpeditionMgr first and then message this
 * window, so the view is rebuilt from the saved state rather than patched locally.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using garravex;
using System;

/// <summary>
/// 远征的界面类
/// </summary>
public class ExpeditionUI : UIWndBase {


    #region 属性list 声明：

    [SerializeField]
    private List<ExpeditionEnemyItem> EnemyList;            //敌人列表
    [SerializeField]
    private Text HonorNum;                                  //声望值
    [SerializeField]
    private Text LevelName;                                 //关卡名字
    [SerializeField]
    private List<ItemUI> DailyAwards;                       //每日奖励的页面
    [SerializeField]
    private Button GetDailyAwardBtn;                        //领取每日奖励按钮

    #endregion

    #region 私有变量声明块
    /// <summary>
    /// Cached copies of ExpeditionMgr values, refreshed by each Init; curLevel also scales every
    /// reward count shown here.
    /// </summary>
    private int curLevel = 0;                          //当前是第几关
    private int curEnemy = 0;                          // 当前进行到第几个敌人
    /// <summary>
    /// Both hold config strings split by AppConst.GameJingHao; each element is split again by
    /// AppConst.GameFenHao into an item ID and a base count.
    /// </summary>
    private string[] dayItems = null;                  //每日奖励物品数组          
    private string[] floorItems = null;                //过关奖励物品数组
    #endregion

    [SerializeField]
    private Image Bg;
    [SerializeField]
    private Image Line;


    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    public void Start()
    {
        Bg.sprite = ResourceManager.LoadSprite("ui_yuanzheng101");
        Line.sprite = ResourceManager.LoadSprite("ui_yuanzheng102");
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch (msgId)
        {
            case WindowMsgID.UpdateGetDailyAwardBtn:
                GetDailyAward();
                break;
            case WindowMsgID.UpdateExpeditionUI:
                Init();
                break;
        }
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    void Init()
    {
        GetDailyAwardBtn.interactable = !ISingleton<ActivityMgr>.Instance().IsChangeTime;
        GetDailyAward();
        curLevel = ISingleton<ExpeditionMgr>.Instance().CurLevel;
        curEnemy = ISingleton<ExpeditionMgr>.Instance().CurEnemy;
        HonorNum.text = ISingleton<ExpeditionMgr>.Instance().HonorValue.ToString();

        // Indexing by curLevel needs a dic_YzEnemy entry for the current level.
        Yuanzheng yuanzheng = DicDataManager.GetInstance().dic_YzEnemy[(uint)curLevel];
        Dictionary<uint, YzDayItem> YzDayItems = DicDataManager.GetInstance().dic_YzDayItem;
        // EnemyList must hold at least five items, since slots 0 to 4 are filled with Enemy1 to
        // Enemy5.
        EnemyList[0].SetData(yuanzheng.Enemy1, 0);
        EnemyList[1].SetData(yuanzheng.Enemy2, 1);
        EnemyList[2].SetData(yuanzheng.Enemy3, 2);
        EnemyList[3].SetData(yuanzheng.Enemy4, 3);
        EnemyList[4].SetData(yuanzheng.Enemy5, 4);
        // At level 3 this shows "3 " followed by MapName and the 部落 suffix.
        LevelName.text = curLevel + " " + yuanzheng.MapName + "部落";

        // Each table entry is split in turn, so both arrays keep the values of the last entry
        // enumerated.
        foreach (var item in YzDayItems)
        {
            dayItems = item.Value.DayItem.Split(new char[] { AppConst.GameJingHao });
            floorItems = item.Value.FloorItem.Split(new char[] { AppConst.GameJingHao });
        }
        ShowDailyAward();
    }


    #region" 每日奖励 "

    //获取每日奖励
    void GetDailyAward()
    {
        // Only calendar dates are compared: a claim at any time earlier today disables the button,
        // and the first check on a new date enables it again unless ActivityMgr reports
        // IsChangeTime.
        DateTime time = TimeSynchMgr.GetInstance().GetCurTime();
        DateTime getAwardTime = ISingleton<ExpeditionMgr>.Instance().LastGetDailyAwardTime;
        Image image = GetDailyAwardBtn.image;
        Text text = GetDailyAwardBtn.transform.GetChild(0).GetComponent<Text>();
        if (getAwardTime.Date != time.Date)
        {
            GetDailyAwardBtn.interactable = !ISingleton<ActivityMgr>.Instance().IsChangeTime;
            image.sprite = ResourceManager.LoadSprite("button_103");
            text.text = "领取";
        }
        else
        {
            GetDailyAwardBtn.interactable = false;
            image.sprite = ResourceManager.LoadSprite("button_100");
            text.text = "已领取";
        }
    }

    //显示每日奖励
    void ShowDailyAward()
    {
        for (int i = 0; i < DailyAwards.Count; i++)
        {
            // Element i supplies the ID for slot i and a base count multiplied by curLevel, so a
            // base count of 10 at level 3 shows 30; dayItems needs at least as many elements as
            // DailyAwards.
            DailyAwards[i].SetData(uint.Parse(dayItems[i].Split(new char[] { AppConst.GameFenHao })[0]));
            DailyAwards[i].SetCount(int.Parse(dayItems[i].Split(new char[] { AppConst.GameFenHao })[1]) * curLevel, 1);
        }
    }

    //单机每日奖励时显示不同的tips界面
    public void ShowLevelAward()
    {
        ShowGoodsData data = new ShowGoodsData();
        data.TipText = "过关成功可领取以下物品";
        data.Title = "关卡奖励";
        // The goods window's claim is enabled only when curEnemy is 5, and GetLevelAward is passed
        // as its handler.
        data.CanClick = curEnemy == 5;
		data.OnClickEvent = GetLevelAward;

		for (int i = 0; i < floorItems.Length; i++)
		{
			data.ThingID.Add(floorItems[i].Split(new char[] { AppConst.GameFenHao })[0]);
            data.ThingNum.Add((int.Parse(floorItems[i].Split(new char[] { AppConst.GameFenHao })[1]) * curLevel).ToString());
        }
        UIManager.Instance.ShowWindow(WindowID.ShowGoodsUI, true);
        UIManager.Instance.SendMsg(WindowID.ShowGoodsUI, WindowMsgID.ShowGoods, data);
    }

    void GetLevelAward()
    {
        Util.GetAndShowAward(floorItems, curLevel);
        // Below level 100 the level advances and enemy progress resets to 0, so 99 becomes 100; at
        // 100 the level stays and enemy progress is set to 6, which keeps CanClick false on later
        // views.
        if (curLevel < 100)
        {
            ISingleton<ExpeditionMgr>.Instance().SetCurLevel(++curLevel);
            ISingleton<ExpeditionMgr>.Instance().SetCurEnemyValue(0);
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowTip("恭喜您远征胜利！", TipType.PopTip, 1.5f);
            ISingleton<ExpeditionMgr>.Instance().SetCurEnemyValue(6);
        }
        UIManager.Instance.CloseWindow(WindowID.ShowGoodsUI);
        // Triggers Init on this window so the new level, enemies and rewards are drawn from the
        // saved state.
        UIManager.Instance.SendMsg(WindowID.ExpeditionUI, WindowMsgID.UpdateExpeditionUI, null);
    }
    #endregion

    //点击打开荣誉界面
    public void OnClickShowHonorUI() {
        UIManager.Instance.ShowWindow(WindowID.HonorUI, true);
    }

    //获取每日奖励
    public void OnClickGetDailyAward()
    {
        // The claim time is saved before the refresh message, so GetDailyAward then sees today's
        // date and shows the claimed state.
        ISingleton<ExpeditionMgr>.Instance().SetGetDailyAwardTime(TimeSynchMgr.GetInstance().GetCurTime());
        Util.GetAndShowAward(dayItems, curLevel);
        UIManager.Instance.SendMsg(WindowID.ExpeditionUI, WindowMsgID.UpdateGetDailyAwardBtn, null);
    }
}
