using UnityEngine;


/// <summary>
/// 窗口内部通过此ID进行通信,据体见各WindowUI句柄函数定义
/// </summary>
public enum WindowMsgID
{
    ShowLoadingTips,       //显示加载提示
    UpdateBar = ShowLoadingTips,
    ShowDownLoadSpeed,     //显示下载文件大小及进度

    LoadFinish,

    ShowBattleingArmyInfo,        //展示战斗中的上下阵,当前武将阵容
    DisShowBattleingArmyInfo,     //取消战斗中的上下阵，当前武将阵容显示

    InitNextWaveEnemy,    //初始化下一波怪物
    ChangeBattleActionHp,
    ChangeBagTag,
    ChageBagItemToggle,
    UpdateItemUI,
    IllstatedChangeItemTypeToggle,  //图鉴切换物品分类(字符请参照表 para1)
    IllstatedChangeShowTypeToggle,   //图鉴物品展示方式切换

    ArmyEnterDetail = 12,  //打开阵容下阵武将信息界面
    ArmyShowSelectUI,
    OpenSelectSpiritTypeMsgID = ArmyShowSelectUI,

    ArmyUnEquipCallBack,  //下阵回调

    BattleSuccess,    //胜负通知 

    BattleFail,       //战败消息通知

    StartBattle,    //开始战斗

    ShowSkillName,   //启动背包小地图

    HideSkillName,   //关闭背包小地图

    BreakZhenXing,

    UseSelectMap,    //地图界面选择小地图并使用

    UseBackToChengChi,   //主城界面小地图使用完成，返回城池

    SetPlayerBorn,       //设置玩家出生点

    UseMoveNoTriggerEnemy,  //使用关卡卷轴通知战斗场景关闭所有怪物检测
    
	BarracksArmyReviceHp,   //兵营复活兵所需生命
    OfficiaUseJunXian,      //使用军衔
    UpdateFeildEnemy,       //更新场地太兵器数量

    DeleteNpc,              //删除NPC

    EnterOtherMap,          //进入其它地图

    UpdateMapSkillItem,     //更新物品

    BuyItemCallBack,        //金乌卖方回调

    StartMakeEquip,         //开始装备制作互动
    FinishFusion,           //完成炼化

    EnterMines,             //进入铁矿

    BarLotteryCallBack,     //开始酒馆抽奖

    EnterBarPool,           //打开奖池预览界面

    CopyCatPool,           //兑换口令回调

    CloseGuid,              //关闭引导动画

    EnterThingsUI,          //进入进宝地图界面

    ShowStateMap,           //加载进宝地图

    ChangeMapTag,           //切换当前地图功能
	GiveUpTask,             //放弃任务成功
	
	GetTaskReward,          //领取任务成功
	GetTaskSetMap,          //设置任务进入地图
    UpdateMainCityMoney,    //刷新主城钱数量显示

    /// <summary>
    /// 刷新界面
    /// </summary>
    PaySuccess,              //充值之后的回调

	
	LoginSuccess,
	
	UpdadteAcivityFinish, 	//刷新活动 完成
	
	GetCodeReward,

    ConnectServerSuccess,   //连接成功并登陆成功
    
    RiseStarCallBack,       //升星的回调

    RiseChangeItem,         //升星界面换一换回调

    SetVipSuccess,          //设置VIP成功

    GetTreasureMap,         //获取藏宝图

    ShowGoods,              //使用道具展示物品

    ShowVip,                //打开VIP界面

    GetTreasureInfo,        //打开进宝界面

    UpdateTreasureInfoUI,   //刷新进宝界面

    UpdateTreasureMapUI,    //刷新藏宝图界面

    /// <summary>
    /// 开始使用道具
    /// </summary>
    UsePropShowUI,          //打开使用道具面板

    UsePropUpdateUI,        //刷新神行符数量

    UpdateGetDailyAwardBtn, //更新可领取挂机奖励按钮
    
    UpdateExpeditionUI,     //更新神行兑换信息

    InitTransferUI,         //打开传送令界面

    SplitEquipment,         //分解装备
    SynthesisEquipment,     //合成装备
    PutIntoItem,            //放入物品

    EnterUpDownUI,          //打开上下分享展示界面

    UpdateArchiveUI,        //打开存档界面

    LoginSucess,            //登陆成功

    #region 引导界面消息
    // 引导界面消息
    UpdateYinDaoUI = 1000,

    YinDaoMoveU = 1001,
    YinDaoMoveD = 1002,
    YinDaoMoveL = 1003,
    YinDaoMoveR = 1004,
    YinDaoSearch = 1005,
    YinDaoOpenArmy = 1006,
    YinDaoOpenArmyDetail = 1007,
    YinDaoOpenHeroUI = 1008,
    YinDaoEquipHero = 1009,
    YinDaoOpenWuQiUI = 1010,
    YinDaoEquipWuQi = 1011,
    YinDaoUseSkill = 1012,
    YinDaoRuzhuChengchi =1013,
    #endregion
}
