using UnityEngine;

/// <summary>
/// WindowID only edit it in order to ensure Dependency.
/// </summary>
public enum WindowID
{
    /// <summary>
    /// Invalid.
    /// </summary>
    Invalid = 0, 
                          
    /// <summary>
    /// DataCheckUI.
    /// </summary>
    AssetCheckUI, 

    /// <summary>
    /// Msgbox.
    /// </summary>
    Msgbox,


    //--------------------------------------------------------
    // Noted every Windows ID 100+ below! 
    //--------------------------------------------------------
    /// <summary>
    /// MainCityUI.
    /// 1.主城UI
    /// </summary>
    MainCityUI = 100,

    /// <summary>
    /// MapSkillUI.
    /// 2.地图神行技UI
	/// </summary>
    MapSkillUI,
	
	/// <summary>
    /// TaskBagUI.
    /// 3.任务背包UI
	/// </summary>
    TaskBagUI,
	
	/// <summary>
    /// BagUI.
    /// 4.背包UI
	/// </summary>
    BagUI,
	
	/// <summary>
    /// ArmyUI.
    /// 5.阵容UI
	/// </summary>
    ArmyUI,
	
	/// <summary>
    /// RoleUI.
    /// 6.武将属性培养
	/// </summary>
    RoleUI,
	
	/// <summary>
    /// MallUI.
    /// 7.商城
	/// </summary>
    MallUI,
	
	/// <summary>
    /// BattleUI.
    /// 8.战斗
	/// </summary>
    BattleUI,

	/// <summary>
    /// SettingUI.
    /// 11.游戏设置
	/// </summary>
    SettingUI,
	
	/// <summary>
    /// IllustratedUI.
    /// 12.图鉴
	/// </summary>
    IllustratedUI,
    
	
    //选择页签为关键字, 18.。。21.。。、、、、、29
	
	/// <summary>
    /// SelectRoleUI.
    /// 30.已拥有武将信息
	/// </summary>
    SelectRoleUI = 111,
	
	/// <summary>
    /// SelectEquipUI.
    /// 31.已拥有装备列表
	/// </summary>
    SelectEquipUI,
	
	/// <summary>
    /// OfficialUI.
    /// 32.官阶任职、军机处弹窗 查看军阶界面
	/// </summary>
    OfficialUI,
	
	/// <summary>
    /// BarracksUI.
    /// 33.兵营地图、兵营副本UI(兵种)
	/// </summary>
    BarracksUI,
	
	/// <summary>
    /// StrategyUI.
    /// 34.锦囊地图、锦囊副本（柱子）
	/// </summary>
    StrategyUI,
	
	/// <summary>
    /// FortressUI.
    /// 35.要塞主界面（竞技场）
	/// </summary>
    FortressUI,
	
	/// <summary>
    /// CaveUI.
    /// 36.马场UI、马场副本
	/// </summary>
    CaveUI,
	
	/// <summary>
    /// HeroTowerUI.
    /// 37.英雄殿
	/// </summary>
    HeroTowerUI,
	
	/// <summary>
    /// PropShopUI.
    /// 38.道具商店
	/// </summary>
    PropShopUI,
	
	/// <summary>
    /// TreasureShopUI.
    /// 39.进宝商店
	/// </summary>
    TreasureShopUI,
	
	/// <summary>
    /// DakUI.
    /// 40.烽火台
	/// </summary>
    DakUI,
	
	/// <summary>
    /// TrainUI.
    /// 41.培养面板
	/// </summary>
    TrainUI,
	
	/// <summary>
    /// LogisticsUI.
    /// 42.兵粮处
	/// </summary>
    LogisticsUI,
	
	/// <summary>
    /// MinesUI.
    /// 43.铁矿地图、铁矿副本
	/// </summary>
    MinesUI,
	
	EquipUI = 125,
    EquipMakeUI = 126,	
	
	/// <summary>
    /// ExchangeUI.
    /// 100.神行兑换界面 
	/// </summary>
    ExchangeUI,
	
	/// <summary>
    /// BarUI.
    /// 44.酒馆 抽卡 UI
	/// </summary>
    BarUI,

    /// <summary>
    /// BarPoolUI.
    /// 45.酒馆奖池预览UI
    /// </summary>
    BarPoolUI,
	
	/// <summary>
    /// MallMarketUI.
    /// 46.聚宝楼
	/// </summary>
    MallMarketUI,
	
	/// <summary>
    /// RechargeUI.
    /// 47.钻石商城
	/// </summary>
    RechargeUI,
	
	/// <summary>
    /// GuidanceUI.
    /// 48.指引界面
	/// </summary>
    GuidanceUI = 132,
    
	/// <summary>
    /// ThingsUI.
    /// 49.关卡地图点
	/// </summary>
    ThingsUI,
	
	
	/// <summary>
    /// WordMapUI.
    /// 50.世界地图
	/// </summary>
    WordMapUI = 134,

    /// <summary>
    /// TaskRewardUI.
    /// 51.悬赏任务UI
    /// </summary>
    TaskRewardUI,	

    /// <summary>
    /// TaskCommonUI.
    /// 52.主线任务UI
    /// </summary>
    TaskCommonUI,

    /// <summary>
    /// AchievementUI.
    /// 53.成就UI
    /// </summary>
    AchievementUI,
	
	/// <summary>
	/// ActivityUI.
	/// 54.活动界面
	/// </summary>
	ActivityUI,

    /// <summary>
    /// ActivityQiandao.
    /// 55.活动-签到
    /// </summary>
    ActivityQiandao,

	/// <summary>
    /// ActivityOnLine.
    /// 56.活动-在线连续登录 
    /// </summary>
	ActivityOnLine,

    /// <summary>
    /// ActivityJunXian.
    /// 57.活动-军机处
    /// </summary>
    ActivityJunXian,

    /// <summary>
    /// ActivityLogin.
    /// 58.活动-七日登录
    /// </summary>
    ActivityLogin,

    /// <summary>
    /// ActivityFirstRecharge.
    /// 59.活动-首次充值
    /// </summary>
    ActivityFirstRecharge,

    /// <summary>
    /// ActivityRechargeTotal.
    /// 60.活动-累计充值
    /// </summary>
    ActivityRechargeTotal,

    /// <summary>
    /// ActivityCost.
    /// 61.活动-累计消费
    /// </summary>
    ActivityCost,

    /// <summary>
    /// ActivityCode.
    /// 62.活动-兑换码
    /// </summary>
    ActivityCode,


    /// <summary>
    /// CopycatUI.
    /// 70.分享密码（兑换口令）
    /// </summary>
    CopycatUI = 160,

    /// <summary>
    /// RiseStarUI
    /// 71.升星界面
    /// </summary>
    RiseStarUI = 161,

    /// <summary>
    /// 72.军机处功能界面更新
    /// </summary>
    JunJiChuUI = 162,

    /// <summary>
    /// 73.VIP界面
    /// </summary>
    VipUI = 163,

    /// <summary>
    /// 74.藏宝图界面
    /// </summary>
    TreasureMapUI = 164,

    /// <summary>
    /// 75.物品展示界面
    /// </summary>
    ShowGoodsUI = 165,

    /// <summary>
    /// 76.进宝界面
    /// </summary>
    TreasureInfoUI = 166,

    /// <summary>
    /// 77.使用道具界面
    /// </summary>
    UsePropUI = 167,

    /// <summary>
    /// 78.神行兑换
    /// </summary>
    ExpeditionUI = 168,

    /// <summary>
    /// 81.荣誉界面
    /// </summary>
    HonorUI = 169,

    /// <summary>
    /// 82.传送令
    /// </summary>
    TransferUI = 170,

    /// <summary>
    /// 分解装备界面
    /// </summary>
    ItemEquipSplAndSynUI = 171,

    /// <summary>
    /// 世界地图选择界面
    /// </summary>
    WordMapJump = 172,

    /// <summary>
    /// 虎符选择染色界面
    /// </summary>
    SelectSpiritUI = 173,

    /// <summary>
    /// 铜炉炼妖页面
    /// </summary>
    RefiningDemonCabinUI = 174,

    /// <summary>
    /// 引导页面
    /// </summary>
    YinDaoUI = 175,

    /// <summary>
    /// 存档选择界面
    /// </summary>
    ArchiveUI = 176,
    /// <summary>
    /// 账号管理界面
    /// </summary>
    AccountUI = 177,

    /// <summary>
    /// 水平垂直分享界面
    /// </summary>
    UpDownUI = 178,
}
