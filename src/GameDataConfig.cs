/*
 * Saves and loads each game subsystem's state as JSON text, one file per subsystem under
 * Application.persistentDataPath plus one file per map name. Each Read method appends
 * CheckIsLogin's suffix to its path, calls ReadData and deserializes with LitJson's JsonMapper;
 * each Write method serializes with JsonMapper.ToJson and hands the text to WriteData. ReadData
 * passes file bytes through Util.GetCrypto before UTF-8 decoding, and WriteData passes UTF-8 bytes
 * through Util.SetCrypto, so those two calls must stay paired. A missing, empty or non-JSON file
 * sends ReadData to CreateFile, which writes a default and returns it, so any read can create or
 * overwrite a file.
 */
using System;
using System.Text;
using System.IO;
using LitJson;
using UnityEngine;
/// <summary>
///  数据文件管理类
/// </summary>
public class GameDataConfig : ISingleton<GameDataConfig>
{
    /// <summary>
    /// Each path property holds a full base file path set once in the constructor. Callers never
    /// use it bare: they append CheckIsLogin(), so the file on disk is the base path plus that
    /// suffix. For example, ".../Player.tower" becomes ".../Player.tower_Y".
    /// </summary>
    private string PlayerPath { get; set; }
    private string ArmyPath { get; set; }
    private string BagDataPath { get; set; }
    private string IllustratedPath { get; set; }
    /// <summary>
    /// PlayerMap is a file path like the others even though its name lacks the Path ending. It
    /// backs ReadPlayerMapData and WritePlayerMapData and is matched in CreateFile before the
    /// "Map_" substring check.
    /// </summary>
    private string PlayerMap { get; set; }
    private string MapPath { get; set; }
    private string JunXianPath { get; set; }
    private string BarracksPath { get; set; }
    /// <summary>
    /// StategyPath keeps that spelling here, in its file name and in its method names, while the
    /// data type it stores is StrategyMgr.
    /// </summary>
    private string StategyPath { get; set; }
    private string FuBenPath { get; set; }
    private string KillEnemyPath { get; set; }
    private string TreasureShopPath { get; set; }
    private string DakPath { get; set; }
    private string TrainPath { get; set; }
    private string MinesPath { get; set; }
    private string ExchangePath { get; set; }
    private string BarPath { get; set; }
    private string MallPath { get; set; }
    private string RechargePath { get; set; }
    private string TaskPath { get; set; }
    private string AchevementPath { get; set; }
    private string ActivityPath { get; set; }
    private string CopyCatPath { get; set; }
    private string JunJiChuPath { get; set; }
    private string TreasureMapPath { get; set; }

    /// <summary>
    /// These four follow the same pattern as the paths above: a base name ending in ".tower" that
    /// gets the login suffix appended on every use.
    /// </summary>
    private string ExpeditionPath { get; set; }
    private string PropShopPath { get; set; }
    private string RefiningDemonPath { get; set; }
    private string ArchivePath { get; set; }

    public GameDataConfig()
    {
        // All paths hang off Application.persistentDataPath, Unity's per-user writable folder, and
        // are fixed for the lifetime of this object because nothing reassigns them.
        PlayerPath = Application.persistentDataPath + "/Player.tower";
        ArmyPath = Application.persistentDataPath + "/Army.tower";
        BagDataPath = Application.persistentDataPath + "/Bag.tower";
        IllustratedPath = Application.persistentDataPath + "/Illustrated.tower";
        PlayerMap = Application.persistentDataPath + "/PlayerMap.tower";
        // MapPath has no extension because ReadMapData and WriteMapData append "_", the file name
        // and ".tower" themselves. With file "3" the final name is ".../Map_3.tower_Y".
        MapPath = Application.persistentDataPath + "/Map";
        JunXianPath = Application.persistentDataPath + "/JunXian.tower";
        BarracksPath = Application.persistentDataPath + "/Barracks.tower";
        StategyPath = Application.persistentDataPath + "/Stategy.tower";
        // Several file names repeat the word Path, for example FuBenPath.tower. Changing any of
        // these strings points reads at a new file, and that file would be filled with defaults on
        // the next read, because ReadData creates missing files.
        FuBenPath = Application.persistentDataPath + "/FuBenPath.tower";
        KillEnemyPath = Application.persistentDataPath + "/KillEnemy.tower";
        TreasureShopPath = Application.persistentDataPath + "/TreasureShopPath.tower";
        DakPath = Application.persistentDataPath + "/DakPath.tower";
        TrainPath = Application.persistentDataPath + "/TrainPath.tower";
        MinesPath = Application.persistentDataPath + "/MinesPath.tower";
        ExchangePath = Application.persistentDataPath + "/ExchangePath.tower";
        BarPath = Application.persistentDataPath + "/BarPath.tower";
        MallPath = Application.persistentDataPath + "/MallPath.tower";
        RechargePath = Application.persistentDataPath + "/RechargePath.tower";
        TaskPath = Application.persistentDataPath + "/TaskPath.tower";
        AchevementPath = Application.persistentDataPath + "/AchevementPath.tower";
        ActivityPath = Application.persistentDataPath + "/ActivityPath.tower";
        CopyCatPath = Application.persistentDataPath + "/CopyCatPath.tower";
        JunJiChuPath = Application.persistentDataPath + "/JunJiChuPath.tower";
        TreasureMapPath = Application.persistentDataPath + "/TreasureMapPath.tower";
        ExpeditionPath = Application.persistentDataPath + "/ExpeditionPath.tower";
        PropShopPath = Application.persistentDataPath + "/PropShopPath.tower";
        RefiningDemonPath = Application.persistentDataPath + "/RefiningDemonPath.tower";
        ArchivePath = Application.persistentDataPath + "/ArchivePath.tower";

        // Logs the base player path without the login suffix, so the file actually used is this
        // path plus "_Y".
        Debug.Log("Path == " + PlayerPath);
    }

    /// <summary>
    /// 清空数据
    /// </summary>
    public void ClearData()
    {
        // Only the player file is deleted; every other subsystem file stays on disk. The next
        // player read then finds no file, and CreateFile writes the current GameDataMgr instance
        // back.
        FileInfo t = new FileInfo(PlayerPath + CheckIsLogin());
        if (t.Exists)
        {
            t.Delete();
        }
    }

    /// <summary>
    /// 预留
    /// </summary>
    /// <returns></returns>
    public string CheckIsLogin()
    {
        // Every path in this class ends with this returned string. Changing it would switch all
        // reads and writes to a separate set of files at once.
        return "_Y";
    }

    /// <summary>
    /// 读取角色数据
    /// </summary>
    /// <returns></returns>
    public GameDataMgr ReadPlayerData()
    {
        // If the file is missing, or its decoded text is empty or not JSON, ReadData writes and
        // returns the serialized GameDataMgr instance. That means this line always receives text
        // produced either from disk or from that instance.
        string content = ReadData(PlayerPath + CheckIsLogin());
        return JsonMapper.ToObject<GameDataMgr>(content);
    }

    /// <summary>
    /// 返回玩家数据json
    /// </summary>
    /// <returns></returns>
    public string GetPlayerJson()
    {
        // Returns the decoded text instead of an object. It shares ReadData's fallback, so calling
        // it can also create or rewrite the player file.
        return ReadData(PlayerPath + CheckIsLogin());
    }

    /// <summary>
    /// 设置玩家数据json
    /// </summary>
    /// <param name="json"></param>
    public void SetPlayerJson(string json)
    {
        // Writes the string as given, with no JSON check. If the text is not JSON, the next
        // ReadData of this path discards it and regenerates defaults.
        WriteData(PlayerPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 写入角色数据
    /// </summary>
    /// <param name="data"></param>
    public void WritePlayerData(GameDataMgr data)
    {
        // WriteData opens the file with FileMode.Create, so the whole previous file is replaced by
        // this serialization and nothing is merged.
        string json = JsonMapper.ToJson(data);
        WriteData(PlayerPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取佣兵数据
    /// </summary>
    /// <returns></returns>
    public ArmyDataMgr ReadArmyData()
    {
        // Same read path as the player data. When the Army file is missing or unreadable,
        // CreateFile fills it from ArmyDataMgr.Instance().
        string content = ReadData(ArmyPath + CheckIsLogin());
        return JsonMapper.ToObject<ArmyDataMgr>(content);
    }

    /// <summary>
    /// 写入佣兵数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteArmyData(ArmyDataMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(ArmyPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取背包数据
    /// </summary>
    /// <returns></returns>
    public ItemDataMgr ReadBagData()
    {
        // The bag file deserializes into ItemDataMgr. Its CreateFile default comes from
        // ISingleton<ItemDataMgr>.Instance().
        string content = ReadData(BagDataPath + CheckIsLogin());
        return JsonMapper.ToObject<ItemDataMgr>(content);
    }

    /// <summary>
    /// 返回背包数据json
    /// </summary>
    /// <returns></returns>
    public string GetBagJson()
    {
        // Raw-text companion to ReadBagData. It uses the same path and the same default-file
        // behaviour.
        return ReadData(BagDataPath + CheckIsLogin());
    }

    /// <summary>
    /// 设置背包数据json
    /// </summary>
    /// <returns></returns>
    public void SetBagJson(string json)
    {
        // Like SetPlayerJson, stores the text unchecked; text that fails the JSON check is
        // replaced with defaults on the next read.
        WriteData(BagDataPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 写入背包数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteBagData(ItemDataMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(BagDataPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取图鉴数据
    /// </summary>
    /// <returns></returns>
    public IllstratedDataMgr ReadIllustratedData()
    {
        // The Illustrated file deserializes into IllstratedDataMgr, with the type name used as
        // declared.
        string content = ReadData(IllustratedPath + CheckIsLogin());
        return JsonMapper.ToObject<IllstratedDataMgr>(content);
    }

    /// <summary>
    /// 写入图鉴数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteIllustratedData(IllstratedDataMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(IllustratedPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取玩家地图数据
    /// </summary>
    /// <returns></returns>
    public PlayerMapMgr ReadPlayerMapData()
    {
        // Uses the single PlayerMap file, which is separate from the per-name map files handled by
        // ReadMapData.
        string content = ReadData(PlayerMap + CheckIsLogin());
        return JsonMapper.ToObject<PlayerMapMgr>(content);
    }

    /// <summary>
    /// 读取地图数据
    /// </summary>
    /// <returns></returns>
    public MapDataMgr ReadMapData(string file)
    {
        // The file name is built from the caller's argument: file "2" gives MapPath + "_2.tower",
        // then the suffix, ".../Map_2.tower_Y". Each distinct argument has its own file.
        string path = MapPath + "_" + file + ".tower";
        // When this map file is missing, CreateFile matches it through the "Map_" substring. Every
        // map name then gets the same MapDataMgr instance's content as its default.
        string content = ReadData(path + CheckIsLogin());
        return JsonMapper.ToObject<MapDataMgr>(content);
    }

    /// <summary>
    /// 写入玩家地图数据
    /// </summary>
    /// <param name="data"></param>
    public void WritePlayerMapData(PlayerMapMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(PlayerMap + CheckIsLogin(), json);
    }

    /// <summary>
    /// 写入地图数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteMapData(MapDataMgr data, string file)
    {
        // Builds the name exactly as ReadMapData does. If the two ever differ, a written map lands
        // in a file that reads never open.
        string path = MapPath + "_" + file + ".tower";
        string json = JsonMapper.ToJson(data);
        WriteData(path + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取军衔数据
    /// </summary>
    /// <returns></returns>
    public JunXianMgr ReadJunXianData()
    {
        // The JunXian file pairs with JunXianMgr here, in WriteJunXianData and in CreateFile's
        // default.
        string content = ReadData(JunXianPath + CheckIsLogin());
        return JsonMapper.ToObject<JunXianMgr>(content);
    }

    /// <summary>
    /// 写入军衔数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteJunXianData(JunXianMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(JunXianPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取兵营数据
    /// </summary>
    /// <returns></returns>
    public BarracksMgr ReadBarracksData()
    {
        // The barracks file is read into BarracksMgr; its default comes from that manager's
        // singleton instance.
        string content = ReadData(BarracksPath + CheckIsLogin());
        return JsonMapper.ToObject<BarracksMgr>(content);
    }

    /// <summary>
    /// 写入兵营数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteBarracksData(BarracksMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(BarracksPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取策略数据
    /// </summary>
    /// <returns></returns>
    public StrategyMgr ReadStategyData()
    {
        // Reads Stategy.tower_Y into StrategyMgr; a missing file is defaulted from
        // ISingleton<StrategyMgr>.Instance().
        string content = ReadData(StategyPath + CheckIsLogin());
        return JsonMapper.ToObject<StrategyMgr>(content);
    }

    /// <summary>
    /// 写入策略数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteStategyData(StrategyMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(StategyPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取副本数据
    /// </summary>
    /// <returns></returns>
    public FuBenMgr ReadFuBenData()
    {
        // The FuBen file name on disk is FuBenPath.tower_Y, as set in the constructor.
        string content = ReadData(FuBenPath + CheckIsLogin());
        return JsonMapper.ToObject<FuBenMgr>(content);
    }

    /// <summary>
    /// 写入副本数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteFuBenData(FuBenMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(FuBenPath + CheckIsLogin(), json);
    }


    /// <summary>
    /// 读取副本杀怪数据
    /// </summary>
    /// <returns></returns>
    public EnemyDataMgr ReadKillEnemyData()
    {
        // The KillEnemy file maps to EnemyDataMgr, both in this read and in CreateFile's default.
        string content = ReadData(KillEnemyPath + CheckIsLogin());
        return JsonMapper.ToObject<EnemyDataMgr>(content);
    }

    /// <summary>
    /// 写入副本杀怪数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteKillEnemyData(EnemyDataMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(KillEnemyPath + CheckIsLogin(), json);
    }


    /// <summary>
    /// 读取宝物商店数据
    /// </summary>
    /// <returns></returns>
    public TreasureShopMgr ReadTreasureShopData()
    {
        // The treasure shop file follows the same read, decode and fallback route as every other
        // subsystem file.
        string content = ReadData(TreasureShopPath + CheckIsLogin());
        return JsonMapper.ToObject<TreasureShopMgr>(content);
    }

    /// <summary>
    /// 写入宝物商店数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteTreasureShopData(TreasureShopMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(TreasureShopPath + CheckIsLogin(), json);
    }

    /// <summary> 
    /// 读取打野数据
    /// </summary>
    /// <returns></returns>
    public DakMgr ReadDakData()
    {
        // The Dak file deserializes into DakMgr; its default is ISingleton<DakMgr>.Instance().
        string content = ReadData(DakPath + CheckIsLogin());
        return JsonMapper.ToObject<DakMgr>(content);
    }

    /// <summary>
    /// 写入打野数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteDakData(DakMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(DakPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取副本练兵所数据
    /// </summary>
    /// <returns></returns>
    public TrainMgr ReadTrainData()
    {
        // The Train file deserializes into TrainMgr; a non-JSON file is overwritten with that
        // manager's default.
        string content = ReadData(TrainPath + CheckIsLogin());
        return JsonMapper.ToObject<TrainMgr>(content);
    }

    /// <summary>
    /// 写入副本练兵所数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteTrainData(TrainMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(TrainPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取副本矿场数据
    /// </summary>
    /// <returns></returns>
    public MinesMgr ReadMinesData()
    {
        // The Mines file deserializes into MinesMgr through the shared ReadData fallback.
        string content = ReadData(MinesPath + CheckIsLogin());
        return JsonMapper.ToObject<MinesMgr>(content);
    }

    /// <summary>
    /// 写入副本矿场数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteMinesData(MinesMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(MinesPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取兑换数据
    /// </summary>
    /// <returns></returns>
    public ExchangeMgr ReadExchangeData()
    {
        // The Exchange file deserializes into ExchangeMgr; read and write use the same suffixed
        // path.
        string content = ReadData(ExchangePath + CheckIsLogin());
        return JsonMapper.ToObject<ExchangeMgr>(content);
    }

    /// <summary>
    /// 写入兑换数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteExchangeData(ExchangeMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(ExchangePath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取酒馆数据
    /// </summary>
    /// <returns></returns>
    public BarMgr ReadBarData()
    {
        // The Bar file deserializes into BarMgr.
        string content = ReadData(BarPath + CheckIsLogin());
        return JsonMapper.ToObject<BarMgr>(content);
    }

    /// <summary>
    /// 写入酒馆数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteBarData(BarMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(BarPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取商城数据
    /// </summary>
    /// <returns></returns>
    public MallMgr ReadMallData()
    {
        // The Mall file deserializes into MallMgr.
        string content = ReadData(MallPath + CheckIsLogin());
        return JsonMapper.ToObject<MallMgr>(content);
    }

    /// <summary>
    /// 写入商城数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteMallData(MallMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(MallPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取充值数据
    /// </summary>
    /// <returns></returns>
    public RechargeMgr ReadRechargeData()
    {
        // The Recharge file deserializes into RechargeMgr.
        string content = ReadData(RechargePath + CheckIsLogin());
        return JsonMapper.ToObject<RechargeMgr>(content);
    }

    /// <summary>
    /// 写入充值数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteRechargeData(RechargeMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(RechargePath + CheckIsLogin(), json);
    }


    /// <summary>
    /// 读取任务数据
    /// </summary>
    /// <returns></returns>
    public TaskMgr ReadTaskData()
    {
        // The Task file deserializes into TaskMgr.
        string content = ReadData(TaskPath + CheckIsLogin());
        return JsonMapper.ToObject<TaskMgr>(content);
    }

    /// <summary>
    /// 写入任务数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteTaskData(TaskMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(TaskPath + CheckIsLogin(), json);
    }


    /// <summary>
    /// 读取成就数据
    /// </summary>
    /// <returns></returns>
    public AchievementMgr ReadAchievementData()
    {
        // AchevementPath keeps that spelling, so the file on disk is AchevementPath.tower_Y while
        // the type is AchievementMgr.
        string content = ReadData(AchevementPath + CheckIsLogin());
        return JsonMapper.ToObject<AchievementMgr>(content);
    }

    /// <summary>
    /// 写入成就数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteAchievementData(AchievementMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(AchevementPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取活动数据
    /// </summary>
    /// <returns></returns>
    public ActivityMgr ReadActivityData()
    {
        string content = ReadData(ActivityPath + CheckIsLogin());
        return JsonMapper.ToObject<ActivityMgr>(content);
    }

    /// <summary>
    /// 返回活动数据json
    /// </summary>
    /// <returns></returns>
    public string GetActivityJson()
    {
        // Raw-text read of the activity file, sharing ReadActivityData's path and fallback.
        return ReadData(ActivityPath + CheckIsLogin());
    }

    /// <summary>
    /// 设置活动数据json
    /// </summary>
    /// <param name="json"></param>
    public void SetActivityJson(string json)
    {
        // Stores activity text unchecked; text that fails the JSON check is replaced with the
        // ActivityMgr default on the next read.
        WriteData(ActivityPath + CheckIsLogin(), json);
    }


    /// <summary>
    /// 写入活动数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteActivityData(ActivityMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(ActivityPath + CheckIsLogin(), json);
    }


    /// <summary>
    /// 读取复制者数据
    /// </summary>
    /// <returns></returns>
    public CopyCatMgr ReadCopyCatData()
    {
        // The CopyCat file deserializes into CopyCatMgr.
        string content = ReadData(CopyCatPath + CheckIsLogin());
        return JsonMapper.ToObject<CopyCatMgr>(content);
    }

    /// <summary>
    /// 写入复制者数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteCopyCatData(CopyCatMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(CopyCatPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取军机处数据
    /// </summary>
    /// <returns></returns>
    public JunJiChuMgr ReadJunJiChuData()
    {
        // The JunJiChu file deserializes into JunJiChuMgr.
        string content = ReadData(JunJiChuPath + CheckIsLogin());
        return JsonMapper.ToObject<JunJiChuMgr>(content);
    }

    /// <summary>
    /// 写入军机处数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteJunJiChuData(JunJiChuMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(JunJiChuPath + CheckIsLogin(), json);
    }
    #region 炼魔台
    /// <summary>
    /// 读取炼魔台数据
    /// </summary>
    /// <returns></returns>
    public RefiningDemonMgr ReadRefiningDemonData()
    {
        // The RefiningDemon file deserializes into RefiningDemonMgr; CreateFile supplies its
        // default from that manager's instance.
        string content = ReadData(RefiningDemonPath + CheckIsLogin());
        return JsonMapper.ToObject<RefiningDemonMgr>(content);
    }
    /// <summary>
    /// 写入炼魔台
    /// </summary>
    /// <param name="data"></param>
    public void WriteRefiningDemonData(RefiningDemonMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(RefiningDemonPath + CheckIsLogin(), json);
    }
    #endregion

    #region 道具商店
    /// <summary>
    /// 读取道具数据
    /// </summary>
    /// <returns></returns>
    public PropShopMgr ReadPropShopItemData()
    {
        // The PropShop file deserializes into PropShopMgr.
        string content = ReadData(PropShopPath + CheckIsLogin());
        return JsonMapper.ToObject<PropShopMgr>(content);
    }
    /// <summary>
    /// 写入道具数据
    /// </summary>
    /// <param name="data"></param>
    public void WritePropShopItemData(PropShopMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(PropShopPath + CheckIsLogin(), json);
    }
    #endregion

    /// <summary>
    /// 读取藏宝图数据
    /// </summary>
    /// <returns></returns>
    public TreasureMapMgr ReadTreasureMapData()
    {
        // The TreasureMap file name contains "MapPath" but not "Map_", so CreateFile matches it by
        // exact path rather than by the per-map substring.
        string content = ReadData(TreasureMapPath + CheckIsLogin());
        return JsonMapper.ToObject<TreasureMapMgr>(content);
    }

    /// <summary>
    /// 写入藏宝图数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteTreasureMapData(TreasureMapMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(TreasureMapPath + CheckIsLogin(), json);
    }


    /// <summary>
    /// 读取护送副本
    /// </summary>
    /// <returns></returns>
    public ExpeditionMgr ReadExpeditionData()
    {
        // The Expedition file deserializes into ExpeditionMgr.
        string content = ReadData(ExpeditionPath + CheckIsLogin());
        return JsonMapper.ToObject<ExpeditionMgr>(content);
    }

    /// <summary>
    /// 写入护送副本
    /// </summary>
    /// <param name="data"></param>
    public void WriteExpeditionData(ExpeditionMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(ExpeditionPath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 读取图鉴数据
    /// </summary>
    /// <returns></returns>
    public ArchiveMgr ReadArchiveData()
    {
        // Reads ArchivePath into ArchiveMgr. This is a different file from IllustratedPath, and
        // each keeps its own type.
        string content = ReadData(ArchivePath + CheckIsLogin());
        return JsonMapper.ToObject<ArchiveMgr>(content);
    }

    /// <summary>
    /// 写入图鉴数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteArchiveData(ArchiveMgr data)
    {
        string json = JsonMapper.ToJson(data);
        WriteData(ArchivePath + CheckIsLogin(), json);
    }

    /// <summary>
    /// 删除文件
    /// </summary>
    /// <param name="path"></param>
    private void DeleteFile(string path)
    {
        // The Exists check makes this a no-op when there is no file at the path.
        FileInfo t = new FileInfo(path);
        if (t.Exists)
        {
            t.Delete();
        }
    }

    private bool IsFileExist(string path)
    {
        // Returns false for a path with no file, including a path that names a directory.
        FileInfo t = new FileInfo(path);
        if (!t.Exists)
        {
            return false;
        }
        return true;
    }

    public bool isPlayerFileExist()
    {
        // Checks the suffixed player file, the same name every player read and write uses, so this
        // reports whether player data has been saved before.
        return IsFileExist(PlayerPath + CheckIsLogin());
    }

    /// <summary>
    /// 读取数据文件
    /// </summary>
    /// <param name="path"></param>
    private string ReadData(string path)
    {
        // A missing file goes straight to CreateFile without opening anything, so the caller still
        // receives JSON text.
        FileInfo t = new FileInfo(path);
        if (!t.Exists)
        {
            return CreateFile(path);
        }
        byte[] temp;
        using (FileStream fs1 = new FileStream(path, FileMode.Open, FileAccess.Read))
        {
            // The buffer is sized to the whole file length and filled with a single Read call
            // starting at offset zero.
            temp = new byte[fs1.Length];
            fs1.Read(temp, 0, temp.Length);
            fs1.Close();
        }
        //解密
        temp = Util.GetCrypto(temp);
        // Bytes are decoded as UTF-8 only after Util.GetCrypto. This mirrors WriteData, which
        // encodes to UTF-8 and then calls Util.SetCrypto.
        string Json = Encoding.UTF8.GetString(temp);
        // An empty string and text that JsonSplit.IsJson rejects are both sent to CreateFile. The
        // file is then overwritten with defaults and its previous content is gone.
        if (Json != string.Empty && JsonSplit.IsJson(Json))
        {
            return Json;
        }
        else
        {
            return CreateFile(path);
        }
    }

    private string CreateFile(string path)
    {
        // Picks which manager to serialize by comparing the full suffixed path with each known
        // base path plus the suffix; the first match wins. The chosen JSON is written to disk and
        // also returned, so ReadData's caller can deserialize it at once.
        if (path.Equals(PlayerPath + CheckIsLogin()))
        {
            // The default is the serialized current singleton instance, not a new object. Whatever
            // state that instance holds at this moment becomes the file content.
            string json = JsonMapper.ToJson(ISingleton<GameDataMgr>.Instance());
            WriteData(PlayerPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(ArmyPath + CheckIsLogin()))
        {
            // This branch calls ArmyDataMgr.Instance() directly, while the other branches go
            // through ISingleton<T>.Instance().
            string json = JsonMapper.ToJson(ArmyDataMgr.Instance());
            WriteData(ArmyPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(BagDataPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<ItemDataMgr>.Instance());
            WriteData(BagDataPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(IllustratedPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<IllstratedDataMgr>.Instance());
            WriteData(IllustratedPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(PlayerMap + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<PlayerMapMgr>.Instance());
            WriteData(PlayerMap + CheckIsLogin(), json);
            return json;
        }
        // Per-map files get names built at call time, so they are matched by the "Map_" substring
        // instead of by equality. The default is then written back to exactly the path that was
        // requested.
        if (path.Contains("Map_"))
        {
            string json = JsonMapper.ToJson(ISingleton<MapDataMgr>.Instance());
            WriteData(path, json);
            return json;
        }
        if (path.Equals(JunXianPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<JunXianMgr>.Instance());
            WriteData(JunXianPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(BarracksPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<BarracksMgr>.Instance());
            WriteData(BarracksPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(StategyPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<StrategyMgr>.Instance());
            WriteData(StategyPath + CheckIsLogin(), json);
            return json;
        }

        if (path.Equals(FuBenPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<FuBenMgr>.Instance());
            WriteData(FuBenPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(KillEnemyPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<EnemyDataMgr>.Instance());
            WriteData(KillEnemyPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(TreasureShopPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<TreasureShopMgr>.Instance());
            WriteData(TreasureShopPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(DakPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<DakMgr>.Instance());
            WriteData(DakPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(TrainPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<TrainMgr>.Instance());
            WriteData(TrainPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(MinesPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<MinesMgr>.Instance());
            WriteData(MinesPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(ExchangePath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<ExchangeMgr>.Instance());
            WriteData(ExchangePath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(BarPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<BarMgr>.Instance());
            WriteData(BarPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(MallPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<MallMgr>.Instance());
            WriteData(MallPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(RechargePath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<RechargeMgr>.Instance());
            WriteData(RechargePath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(TaskPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<TaskMgr>.Instance());
            WriteData(TaskPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(AchevementPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<AchievementMgr>.Instance());
            WriteData(AchevementPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(ActivityPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<ActivityMgr>.Instance());
            WriteData(ActivityPath + CheckIsLogin(), json);
            return json;
        }

        if (path.Equals(CopyCatPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<CopyCatMgr>.Instance());
            WriteData(CopyCatPath + CheckIsLogin(), json);
            return json;
        }

        if (path.Equals(JunJiChuPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<JunJiChuMgr>.Instance());
            WriteData(JunJiChuPath + CheckIsLogin(), json);
            return json;
        }

        if (path.Equals(TreasureMapPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<TreasureMapMgr>.Instance());
            WriteData(TreasureMapPath + CheckIsLogin(), json);
            return json;
        }

        if (path.Equals(ExpeditionPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<ExpeditionMgr>.Instance());
            WriteData(ExpeditionPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(PropShopPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<PropShopMgr>.Instance());
            WriteData(PropShopPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(RefiningDemonPath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<RefiningDemonMgr>.Instance());
            WriteData(RefiningDemonPath + CheckIsLogin(), json);
            return json;
        }
        if (path.Equals(ArchivePath + CheckIsLogin()))
        {
            string json = JsonMapper.ToJson(ISingleton<ArchiveMgr>.Instance());
            WriteData(ArchivePath + CheckIsLogin(), json);
            return json;
        }


        {
            string json = JsonMapper.ToJson(ISingleton<GameDataMgr>.Instance());
            WriteData(PlayerPath + CheckIsLogin(), json);
            return json;
        }
    }

    /// <summary>
    /// 写入数据文件
    /// </summary>
    /// <param name="path"></param>
    /// <param name="Data"></param>
    private void WriteData(string path, string Data)
    {
        // FileMode.Create truncates an existing file or creates a new one, so each write replaces
        // the entire content. The containing folder must already exist.
        using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite))
        {
            // Text is encoded as UTF-8 and then passed through Util.SetCrypto, whose output is
            // what lands on disk; ReadData undoes these steps in reverse order.
            byte[] Context = Encoding.UTF8.GetBytes(Data);
            //加密
            Context = Util.SetCrypto(Context);
            fs.Write(Context, 0, Context.Length);
            fs.Close();
        }
    }

    /// <summary>
    /// 内存对象（模式对象）转换为Json字符串
    /// </summary>
    /// <param name="data">内存对象（模式对象）</param>
    /// <returns></returns>
    private string DataToJson(GameDataMgr data)
    {
        // Serializes a GameDataMgr the same way WritePlayerData does, without touching any file.
        string Json = JsonMapper.ToJson(data);
        return Json;
    }

    /// <summary>
    /// Json字符串转换为内存对象（模式对象）
    /// </summary>
    /// <param name="json">Json</param>
    /// <returns>内存对象（模式对象）</returns>
    private GameDataMgr JsonToData(string json)
    {
        // Deserializes directly, with no ReadData fallback, so text that is not JSON goes straight
        // to JsonMapper.
        GameDataMgr GData = JsonMapper.ToObject<GameDataMgr>(json);
        return GData;
    }
}
