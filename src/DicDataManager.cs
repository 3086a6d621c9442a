/*
 * Loads every configuration table the game uses into dictionaries held by one shared instance,
 * then passes the player's saved progress to each game manager. LoadAllCsvData is the entry point.
 * It runs PreLoadCsvData for the UI, global-variable and language tables, then one Load method per
 * table, and LoadSaveData last. Each Load method asks ProtoTool for a table by resource name and
 * indexes its rows by a named field into a public dictionary that other code reads directly or
 * through the Get helpers. The skill helpers work as a chain: a buff list reads skill rows, buff
 * rows and hero rows, and asks ItemDataMgr for the owning hero's skill level, so they work only
 * once the Skill, Buff and Hero tables are loaded. Sprite atlas names come from a JSON asset that
 * is read the first time one is requested.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using garravex;
using JsonFx.Json;

/// <summary>
/// Holds one dictionary per table. Each field is null until its Load method has run, so code that
/// reads a table before LoadAllCsvData has run finds null.
/// </summary>
public class DicDataManager
{
    /// <summary>
    /// The shared instance; stays null until the first GetInstance call creates it.
    /// </summary>
    static DicDataManager Instance = null;
    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call, so
    /// all callers share one set of table dictionaries.
    /// </summary>
    public static DicDataManager GetInstance()
    {
        if (Instance == null)
        {
            Instance = new DicDataManager();
        }
        return Instance;
    }

    /// <summary>
    /// Loads the three tables that can be needed before the full load. LoadAllCsvData calls this
    /// again, so if it already ran, each of these three dictionaries is replaced by a fresh one
    /// built from the same resource.
    /// </summary>
    public void PreLoadCsvData()
    {
        LoadUIManagerData();
        LoadGlobalVariables();
        LoadLanguageData();
    }

    /// <summary>
    /// Coroutine that fills every table. All loading runs synchronously before the only yield, so
    /// the first step of the coroutine does all the work and the frame waits until it returns.
    /// LoadSaveData is called last, after every table is filled, and LoadHero runs before it, which
    /// the skill value lookups need.
    /// </summary>
    public IEnumerator LoadAllCsvData()
    {
        // Time.fixedTime is logged here and again after the yield, so the two log lines bracket
        // the whole load.
        Debug.Log("LoadAllCsvData  ---before  " + Time.fixedTime);
        PreLoadCsvData();
        LoadItemData();
        LoadSoundUI();
        LoadSound();
        LoadBuffData();
        LoadSkillData();
        LoadJiBan();
        LoadHeroData();
        LoadItemUse();
        LoadItemSynth();
        LoadItemSplit();
        LoadEquip();
        LoadEquipSynthesis();
        LoadEquipLevel();
        LoadHero();
        LoadInformation();
        LoadInlay();
        LoadAdvanced();
        LoadRiseStar();
        LoadUpgrade();
        LoadHeroLevel();
        LoadItemUseData();
        LoadExplain();
        LoadEnemy();
        LoadEnemyLevel();
        LoadMapTrigger();
        LoadTriggerRare();
        LoadTriggerLevel();
        LoadMapEnemy();
        LoadMapBox();
        LoadCityEnemy();
        LoadFormation();
        LoadMapSkill();
        LoadJunXian();
        LoadBarracks();
        LoadMapID();
        LoadStrategy();
        LoadZhouID();
        LoadXiangKe();
        LoadPostion();
        LoadPagoda();
        LoadPropShop();
        LoadPreciousShop();
        LoadInPreciousShop();
        LoadDak();
        LoadTrain();
        LoadSmithy();
        LoadMakeEquip();
        LoadShenbing();
        LoadRonglian();
        LoadMines();
        LoadRandomItem();
        LoadBar();
        LoadMall();
        LoadRecharge();
        LoadThins();
        LoadDongEnemy();
        LoadBaoEnemy();
        LoadNpc();
        LoadDialog();
        LoadTask();
        LoadAchievement();
        LoadYinJu();
        LoadMapping();
        LoadActivity();
        LoadActivity1();
        LoadActivity2();
        LoadActivity3();
        LoadActivity4();
        LoadActivity5();
        LoadActivity6();
        LoadActivity7();
        LoadActivity8();
        LoadActivityReward();
        LoadUpStar();
        LoadVip();
        LoadDoorEnemy();
        LoadUpdateMap();
        LoadJunJiChu();
        LoadUpdateMap();
        LoadYzEnemy();
        LoadYzDayItem();
        LoadRongyu();
        LoadMapJump();
        LoadYao();
        LoadYaoLevel();
        LoadExp();
        LoadZhuoYao();
        LoadLianyaohu();
        LoadYinDao();
        // Saved progress is applied only after every configuration table above has been loaded.
        LoadSaveData();
        // Ends the coroutine's first step; the closing log line is written at the end of the
        // frame.
        yield return new WaitForEndOfFrame();
        Debug.Log("LoadAllCsvData  ---after" + Time.fixedTime);
    }

    /// <summary>
    /// Reads each saved section from GameDataConfig and hands it straight to the manager that owns
    /// it, one Read/Set pair per manager. Nothing checks what each Read returns before it is passed
    /// on.
    /// </summary>
    void LoadSaveData()
    {
        ISingleton<AchievementMgr>.Instance().SetAchievementData(ISingleton<GameDataConfig>.Instance().ReadAchievementData());
        ISingleton<JunXianMgr>.Instance().SetJunXianData(ISingleton<GameDataConfig>.Instance().ReadJunXianData());
        ArmyDataMgr.Instance().SetArmyData(ISingleton<GameDataConfig>.Instance().ReadArmyData());
        ISingleton<IllstratedDataMgr>.Instance().SetIllstratedData(ISingleton<GameDataConfig>.Instance().ReadIllustratedData());
        ISingleton<ItemDataMgr>.Instance().SetBagItemData(ISingleton<GameDataConfig>.Instance().ReadBagData());
        ISingleton<GameDataMgr>.Instance().SetGameData(ISingleton<GameDataConfig>.Instance().ReadPlayerData());
        ISingleton<PlayerMapMgr>.Instance().SetPlayerMapData(ISingleton<GameDataConfig>.Instance().ReadPlayerMapData());
        ISingleton<BarracksMgr>.Instance().SetBarracksData(ISingleton<GameDataConfig>.Instance().ReadBarracksData());
        ISingleton<StrategyMgr>.Instance().SetStrategyData(ISingleton<GameDataConfig>.Instance().ReadStategyData());
        ISingleton<FuBenMgr>.Instance().SetFuBenData(ISingleton<GameDataConfig>.Instance().ReadFuBenData());
        ISingleton<EnemyDataMgr>.Instance().SetEnemyData(ISingleton<GameDataConfig>.Instance().ReadKillEnemyData());
        ISingleton<TreasureShopMgr>.Instance().SetTreasureShopData(ISingleton<GameDataConfig>.Instance().ReadTreasureShopData());
        ISingleton<DakMgr>.Instance().SetDakData(ISingleton<GameDataConfig>.Instance().ReadDakData());
        ISingleton<TrainMgr>.Instance().SetTrainData(ISingleton<GameDataConfig>.Instance().ReadTrainData());
        ISingleton<MinesMgr>.Instance().SetMinesData(ISingleton<GameDataConfig>.Instance().ReadMinesData());
        ISingleton<ExchangeMgr>.Instance().SetExchangeData(ISingleton<GameDataConfig>.Instance().ReadExchangeData());
        ISingleton<BarMgr>.Instance().SetBarData(ISingleton<GameDataConfig>.Instance().ReadBarData());
        ISingleton<MallMgr>.Instance().SetMallData(ISingleton<GameDataConfig>.Instance().ReadMallData());
        ISingleton<RechargeMgr>.Instance().SetRechargeData(ISingleton<GameDataConfig>.Instance().ReadRechargeData());
        ISingleton<TaskMgr>.Instance().SetTaskData(ISingleton<GameDataConfig>.Instance().ReadTaskData());
        ISingleton<ActivityMgr>.Instance().SetActivityData(ISingleton<GameDataConfig>.Instance().ReadActivityData());
        ISingleton<CopyCatMgr>.Instance().SetCopyCatData(ISingleton<GameDataConfig>.Instance().ReadCopyCatData());
        // Called after SetIllstratedData and SetBagItemData above; moving it earlier changes the
        // state those managers hold when it runs.
        ISingleton<IllstratedDataMgr>.Instance().LoadShowItemData();
        ISingleton<JunJiChuMgr>.Instance().SetJunJiChuData(ISingleton<GameDataConfig>.Instance().ReadJunJiChuData());
        ISingleton<TreasureMapMgr>.Instance().SetTreasureMapData(ISingleton<GameDataConfig>.Instance().ReadTreasureMapData());
        ISingleton<ExpeditionMgr>.Instance().SetExpeditionData(ISingleton<GameDataConfig>.Instance().ReadExpeditionData());
        ISingleton<PropShopMgr>.Instance().SetPropShopItemData(ISingleton<GameDataConfig>.Instance().ReadPropShopItemData());
        ISingleton<RefiningDemonMgr>.Instance().SetRefiningDemonData(ISingleton<GameDataConfig>.Instance().ReadRefiningDemonData());
        ISingleton<ArchiveMgr>.Instance().SetArchiveData(ISingleton<GameDataConfig>.Instance().ReadArchiveData());
        
    }

    /// <summary>
    /// UI definitions keyed by integer ID; filled by PreLoadCsvData.
    /// </summary>
    public Dictionary<int, garravex.UIManager> dic_UIManager;
    void LoadUIManagerData()
    {
        // Every Load method follows this pattern: ProtoTool.Load reads the named table resource,
        // and ProtoTool.BuildMap indexes its tlist rows by the field named in the first argument,
        // here ID.
        UIManagerTable table = ProtoTool.Load<UIManagerTable>("UIManager");
        this.dic_UIManager = ProtoTool.BuildMap<int, garravex.UIManager>("ID", table.tlist);
    }

    /// <summary>
    /// Item rows by uint ID; GetItemDataByID and GetItemByName read from this map.
    /// </summary>
    public Dictionary<uint, Item> dic_Item;
    void LoadItemData()
    {
        ItemTable table = ProtoTool.Load<ItemTable>("Item");
        this.dic_Item = ProtoTool.BuildMap<uint, Item>("ID", table.tlist);
    }

    /// <summary>
    /// Returns the Item row for itemID, or null when the ID is not in the table, so callers must
    /// handle null.
    /// </summary>
    public Item GetItemDataByID(uint itemID)
    { 
        // The ContainsKey guard avoids the KeyNotFoundException that the indexer throws for a
        // missing key.
        if(this.dic_Item.ContainsKey(itemID))
        {
            return this.dic_Item[itemID];
        }
        return null;
    }

    /// <summary>
    /// Item-use rows by ID from the ItemUse resource; LoadItemUse builds dic_itemUse from the same
    /// resource in a separate load.
    /// </summary>
    public Dictionary<uint, ItemUse> dic_ItemUse;
    void LoadItemUseData()
    {
        ItemUseTable table = ProtoTool.Load<ItemUseTable>("ItemUse");
        this.dic_ItemUse = ProtoTool.BuildMap<uint, ItemUse>("ID", table.tlist);
    }

    /// <summary>
    /// Global variable rows keyed by their string UniqueID rather than by a number.
    /// </summary>
    public Dictionary<string, GlobalVariables> m_GlobalVariables;
    void LoadGlobalVariables()
    {
        GlobalVariablesTable table = ProtoTool.Load<GlobalVariablesTable>("GlobalVariables");
        m_GlobalVariables = ProtoTool.BuildMap<string, GlobalVariables>("UniqueID", table.tlist);
    }

    /// <summary>
    /// Buff rows by ID; GetBuffListBySkillID resolves the buff IDs listed in skill rows through
    /// this table.
    /// </summary>
    public Dictionary<uint, Buff> dic_Buff;
    void LoadBuffData()
    {
        BuffTable table = ProtoTool.Load<BuffTable>("Buff");
        this.dic_Buff = ProtoTool.BuildMap<uint, Buff>("ID", table.tlist);
    }
    /// <summary>
    /// Returns the Buff row for id, or null when it is absent.
    /// </summary>
    public Buff GetBuffDataByID(uint id)
    {
        if (this.dic_Buff.ContainsKey(id))
        {
            return this.dic_Buff[id];
        }
        return null;
    }
    /// <summary>
    /// Skill rows by ID; the helpers below parse their Bufflist and Value strings.
    /// </summary>
    public Dictionary<uint, Skill> dic_Skill;
    void LoadSkillData()
    {
        SkillTable table = ProtoTool.Load<SkillTable>("Skill");
        this.dic_Skill = ProtoTool.BuildMap<uint, Skill>("ID", table.tlist);
    }
    /// <summary>
    /// Returns the Skill row for id, or null when it is absent.
    /// </summary>
    public Skill GetSkillDataByID(uint id)
    {
        if (this.dic_Skill.ContainsKey(id))
        {
            return this.dic_Skill[id];
        }
        return null;
    }
    /// <summary>
    /// Builds the buff list for a skill from its Bufflist string. Entries are separated by
    /// AppConst.GameJingHao, and the fields within each entry by AppConst.GameFenHao, in the order
    /// buff ID, value, duration. Every entry therefore needs at least three numeric fields, or
    /// parsing throws. The skill must exist, because its row is used without a null check.
    /// </summary>
    public List<EBuffParam> GetBuffListBySkillID(uint id)
    {
        List<EBuffParam> buffList = new List<EBuffParam>();
        Skill skilldata = GetSkillDataByID(id);
        // Split keeps empty fields, so an empty entry reaches uint.Parse and throws a
        // FormatException.
        string[] bufflist = skilldata.Bufflist.Split(AppConst.GameJingHao);
        for (int i = 0; i < bufflist.Length; i++)
        {
            string[] oneBuff = bufflist[i].Split(AppConst.GameFenHao);
            EBuffParam eBuffParam = new EBuffParam();
            // An unknown buff ID is kept as an entry with a null buff rather than being skipped.
            eBuffParam.buff = GetBuffDataByID(uint.Parse(oneBuff[0]));
            eBuffParam.buffValue = float.Parse(oneBuff[1]);
            // A value of -1 means the value is taken from the skill's Value list at the owning
            // hero's skill level. Example: fields 101, -1, 5, with Value fields 10, 20, 30 and the
            // hero at skill level 2, give buff 101 with value 20 and duration 5.
            if (eBuffParam.buffValue == -1)
            {
                eBuffParam.buffValue = GetBuffValueBySkill(id);
            }
            
            eBuffParam.continueTime = float.Parse(oneBuff[2]);
            // Duration uses the same -1 marker and the same lookup, so an entry with both fields
            // at -1 gets the same number for value and duration.
            if (eBuffParam.continueTime == -1)
            {
                eBuffParam.continueTime = GetBuffValueBySkill(id);
            }
            
            // Entries stay in the order they appear in Bufflist.
            buffList.Add(eBuffParam);
        }
        return buffList;
    }

    /// <summary>
    /// 根据技能ID获取该技能对应的数值
    /// </summary>
    public float GetBuffValueBySkill(uint id)
    {
        // Requires id to be present in dic_Skill and dic_Hero to be loaded; the skill row is used
        // without a null check.
        Skill skilldata = GetSkillDataByID(id);
        // Finds the hero that owns this skill (0 if none) and asks ItemDataMgr for the item under
        // that ID; a null result falls back to the first value.
        ItemInfo herodata = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(GetHeroIDBySkillID(id));

        // Value holds one number per skill level, separated by AppConst.GameFenHao.
        string[] temp = skilldata.Value.Split(AppConst.GameFenHao);
        if (herodata == null)
        {
            return float.Parse(temp[0]);
        }
        else
        {
            // skill_level counts from 1: level 1 reads the first field and level 3 the third. A
            // level above the number of fields puts the index out of range.
            return float.Parse(temp[herodata.skill_level-1]);
        }
    }

    /// <summary>
    /// Scans every hero for the first whose Skill equals id and returns its key, or 0 when no hero
    /// uses the skill. When several heroes share a skill, which one is returned depends on
    /// dictionary enumeration order. Each call is a full scan of the hero table.
    /// </summary>
    public uint GetHeroIDBySkillID(uint id)
    {
        foreach(var v in dic_Hero)
        {
            if(v.Value.Skill==id)
            {
                return v.Key;
            }
        }
        return 0;
    }
    /// <summary>
    /// Linear search for the first item whose Name equals name exactly, using case-sensitive
    /// ordinal string comparison. Returns null when nothing matches; when names repeat, it returns
    /// the first match in enumeration order.
    /// </summary>
    public Item GetItemByName(string name)
    {
        Item item = null;
        foreach (var v in this.dic_Item)
        {
            if (name == v.Value.Name)
            {
                item = v.Value;
                break;
            }
        }

        return item;
    }

    /// <summary>
    /// Rows of the Demo_hero resource by ID, kept apart from dic_Hero.
    /// </summary>
    public Dictionary<uint, Demo_hero> dic_hero_demo;
    void LoadHeroData()
    {
        Demo_heroTable table = ProtoTool.Load<Demo_heroTable>("Demo_hero");
        this.dic_hero_demo = ProtoTool.BuildMap<uint, Demo_hero>("ID", table.tlist);
    }

    /// <summary>
    /// UI sound rows keyed by the UiName string instead of a numeric ID.
    /// </summary>
    public Dictionary<string, SoundUI> dic_SoundUI;
    void LoadSoundUI()
    {
        SoundUITable table = ProtoTool.Load<SoundUITable>("SoundUI");
        this.dic_SoundUI = ProtoTool.BuildMap<string, SoundUI>("UiName", table.tlist);
    }
    /// <summary>
    /// Returns the sound row for a UI name. A missing name logs an error through
    /// PrintErrorWhenKeyNotInTable and returns null rather than throwing. A null uiName makes
    /// TryGetValue throw ArgumentNullException.
    /// </summary>
    public SoundUI GetSoundUi(string uiName)
    {
        SoundUI tempsoundui = null;
        if (!dic_SoundUI.TryGetValue(uiName, out tempsoundui))
        {
            PrintErrorWhenKeyNotInTable("SoundUI", uiName);
        }
        return tempsoundui;
    }
    /// <summary>
    /// Shared error log for lookups of keys absent from a table; it is static, so code without the
    /// instance can call it.
    /// </summary>
    public static void PrintErrorWhenKeyNotInTable(string tableName, string keyStr)
    {
        Debug.LogError(tableName + " 中不存在的key : " + keyStr);
    }

    /// <summary>
    /// Sound rows, keyed on this table's lower-case id field rather than ID.
    /// </summary>
    public Dictionary<uint, Sound> dic_Sound;
    void LoadSound()
    {
        SoundTable table = ProtoTool.Load<SoundTable>("Sound");
        this.dic_Sound = ProtoTool.BuildMap<uint, Sound>("id", table.tlist);
    }

    /// <summary>
    /// The same Hint rows are indexed twice: dic_LanguageText by the string UniqueID and
    /// dic_LanguageID by the integer ID, so a text row can be found either way.
    /// </summary>
    public Dictionary<string, Hint> dic_LanguageText;
    public Dictionary<int, Hint> dic_LanguageID;
    void LoadLanguageData()
    {
        HintTable table = ProtoTool.Load<HintTable>("Hint");
        this.dic_LanguageText = ProtoTool.BuildMap<string, Hint>("UniqueID", table.tlist);
        this.dic_LanguageID = ProtoTool.BuildMap<int, Hint>("ID", table.tlist);
    }

    /// <summary>
    /// Information rows keyed by int ID.
    /// </summary>
    public Dictionary<int, Information> dic_Information;
    void LoadInformation()
    {
        InformationTable table = ProtoTool.Load<InformationTable>("Information");
        this.dic_Information = ProtoTool.BuildMap<int, Information>("ID", table.tlist);
    }

    /// <summary>
    /// Item-use rows filled by LoadItemUse, a separate load of the ItemUse resource from
    /// dic_ItemUse.
    /// </summary>
    public Dictionary<uint, ItemUse> dic_itemUse;
    public void LoadItemUse()
    {
        ItemUseTable table = ProtoTool.Load<ItemUseTable>("ItemUse");
        this.dic_itemUse = ProtoTool.BuildMap<uint, ItemUse>("ID", table.tlist);
    }

    public Dictionary<uint, ItemSynthesis> dic_itemSynth;
    public void LoadItemSynth()
    {
        ItemSynthesisTable table = ProtoTool.Load<ItemSynthesisTable>("ItemSynthesis");
        this.dic_itemSynth = ProtoTool.BuildMap<uint, ItemSynthesis>("ID", table.tlist);
    }

    public Dictionary<uint, ItemSplit> dic_itemSplit;
    public void LoadItemSplit()
    {
        ItemSplitTable table = ProtoTool.Load<ItemSplitTable>("ItemSplit");
        this.dic_itemSplit = ProtoTool.BuildMap<uint, ItemSplit>("ID", table.tlist);
    }

    public Dictionary<uint, Equip> dic_Equip;
    public void LoadEquip()
    {
        EquipTable table = ProtoTool.Load<EquipTable>("Equip");
        this.dic_Equip = ProtoTool.BuildMap<uint, Equip>("ID", table.tlist);
    }

    public Dictionary<uint, EquipLevel> dic_EquipLevel;
    public void LoadEquipLevel()
    {
        EquipLevelTable table = ProtoTool.Load<EquipLevelTable>("EquipLevel");
        this.dic_EquipLevel = ProtoTool.BuildMap<uint, EquipLevel>("ID", table.tlist);
    }

    /// <summary>
    /// Hero rows by ID. GetHeroIDBySkillID scans them, so the skill value lookups need this table
    /// loaded.
    /// </summary>
    public Dictionary<uint, Hero> dic_Hero;
    public void LoadHero()
    {
        HeroTable table = ProtoTool.Load<HeroTable>("Hero");
        this.dic_Hero = ProtoTool.BuildMap<uint, Hero>("ID", table.tlist);
    }

    /// <summary>
    /// Inlay rows; the field name is spelled dic_Inaly.
    /// </summary>
    public Dictionary<uint, Inlay> dic_Inaly;
    public void LoadInlay()
    {
        InlayTable table = ProtoTool.Load<InlayTable>("Inlay");
        this.dic_Inaly = ProtoTool.BuildMap<uint, Inlay>("ID", table.tlist);
    }

    public Dictionary<uint, RiseStar> dic_RiseStar;
    public void LoadRiseStar()
    {
        RiseStarTable table = ProtoTool.Load<RiseStarTable>("RiseStar");
        this.dic_RiseStar = ProtoTool.BuildMap<uint, RiseStar>("ID", table.tlist);
    }

    public Dictionary<uint, Advanced> dic_Advanced;
    public void LoadAdvanced()
    {
        AdvancedTable table = ProtoTool.Load<AdvancedTable>("Advanced");
        this.dic_Advanced = ProtoTool.BuildMap<uint, Advanced>("ID", table.tlist);
    }

    /// <summary>
    /// Rows of the Streng resource, stored under the name dic_Upgrade.
    /// </summary>
    public Dictionary<uint, Streng> dic_Upgrade;
    public void LoadUpgrade()
    {
        StrengTable table = ProtoTool.Load<StrengTable>("Streng");
        this.dic_Upgrade = ProtoTool.BuildMap<uint, Streng>("ID", table.tlist);
    }

    /// <summary>
    /// Rows of the Level resource.
    /// </summary>
    public Dictionary<uint, Level> dic_HeroLevel;
    public void LoadHeroLevel()
    {
        LevelTable table = ProtoTool.Load<LevelTable>("Level");
        this.dic_HeroLevel = ProtoTool.BuildMap<uint, Level>("ID", table.tlist);
    }

    /// <summary>
    /// Rows of the Map resource, stored under the name dic_Explain and filled by LoadExplain.
    /// </summary>
    public Dictionary<uint, Map> dic_Explain;
    public void LoadExplain()
    {
        MapTable table = ProtoTool.Load<MapTable>("Map");
        this.dic_Explain = ProtoTool.BuildMap<uint, Map>("ID", table.tlist);
    }

    public Dictionary<uint, Enemy> dic_Enemy;
    public void LoadEnemy()
    {
        EnemyTable table = ProtoTool.Load<EnemyTable>("Enemy");
        this.dic_Enemy = ProtoTool.BuildMap<uint, Enemy>("ID", table.tlist);
    }

    public Dictionary<uint, EnemyLevel> dic_EnemyLevel;
    public void LoadEnemyLevel()
    {
        EnemyLevelTable table = ProtoTool.Load<EnemyLevelTable>("EnemyLevel");
        this.dic_EnemyLevel = ProtoTool.BuildMap<uint, EnemyLevel>("ID", table.tlist);
    }

    public Dictionary<uint, Trigger> dic_MapTrigger;
    public void LoadMapTrigger()
    {
        TriggerTable table = ProtoTool.Load<TriggerTable>("Trigger");
        this.dic_MapTrigger = ProtoTool.BuildMap<uint, Trigger>("ID", table.tlist);
    }

    /// <summary>
    /// Keyed by int, unlike most tables here, which use uint keys; a lookup must use the matching
    /// key type or it will not compile.
    /// </summary>
    public Dictionary<int, TriggerRare> dic_TriggerRare;
    public void LoadTriggerRare()
    {
        TriggerRareTable table = ProtoTool.Load<TriggerRareTable>("TriggerRare");
        this.dic_TriggerRare = ProtoTool.BuildMap<int, TriggerRare>("ID", table.tlist);
    }

    public Dictionary<uint, TriggerLevel> dic_TriggerLevel;
    public void LoadTriggerLevel()
    {
        TriggerLevelTable table = ProtoTool.Load<TriggerLevelTable>("TriggerLevel");
        this.dic_TriggerLevel = ProtoTool.BuildMap<uint, TriggerLevel>("ID", table.tlist);
    }

    public Dictionary<uint, MapBox> dic_MapBox;
    public void LoadMapBox()
    {
        MapBoxTable table = ProtoTool.Load<MapBoxTable>("MapBox");
        this.dic_MapBox = ProtoTool.BuildMap<uint, MapBox>("ID", table.tlist);
    }

    public Dictionary<uint, MapEnemy> dic_MapEnemy;
    public void LoadMapEnemy()
    {
        MapEnemyTable table = ProtoTool.Load<MapEnemyTable>("MapEnemy");
        this.dic_MapEnemy = ProtoTool.BuildMap<uint, MapEnemy>("ID", table.tlist);
    }
    public Dictionary<uint, CityEnemy> dic_CityEnemy;
    public void LoadCityEnemy()
    {
        CityEnemyTable table = ProtoTool.Load<CityEnemyTable>("CityEnemy");
        this.dic_CityEnemy = ProtoTool.BuildMap<uint, CityEnemy>("ID", table.tlist);
    }

    public Dictionary<uint, Formation> dic_Formation;
    public void LoadFormation()
    {
        FormationTable table = ProtoTool.Load<FormationTable>("Formation");
        this.dic_Formation = ProtoTool.BuildMap<uint, Formation>("ID", table.tlist);
    }
   

    public Dictionary<uint, MapSkill> dic_MapSkill;
    public void LoadMapSkill()
    {
        MapSkillTable table = ProtoTool.Load<MapSkillTable>("MapSkill");
        this.dic_MapSkill = ProtoTool.BuildMap<uint, MapSkill>("ID", table.tlist);
    }

    public Dictionary<uint, Junxian> dic_JunXian;
    public void LoadJunXian()
    {
        JunxianTable table = ProtoTool.Load<JunxianTable>("Junxian");
        this.dic_JunXian = ProtoTool.BuildMap<uint, Junxian>("ID", table.tlist);
    }

    /// <summary>
    /// Another int-keyed table, like TriggerRare, ZhouID, UpStar and YinDao.
    /// </summary>
    public Dictionary<int, Barracks> dic_Barracks;
    public void LoadBarracks()
    {
        BarracksTable table = ProtoTool.Load<BarracksTable>("Barracks");
        this.dic_Barracks = ProtoTool.BuildMap<int, Barracks>("ID", table.tlist);
    }

    public Dictionary<uint, MapID> dic_MapID;
    public void LoadMapID()
    {
        MapIDTable table = ProtoTool.Load<MapIDTable>("MapID");
        this.dic_MapID = ProtoTool.BuildMap<uint, MapID>("ID", table.tlist);
    }

    /// <summary>
    /// Rows of the Celuefu resource.
    /// </summary>
    public Dictionary<uint, Celuefu> dic_Strategy;
    public void LoadStrategy()
    {
        CeluefuTable table = ProtoTool.Load<CeluefuTable>("Celuefu");
        this.dic_Strategy = ProtoTool.BuildMap<uint, Celuefu>("ID", table.tlist);
    }
    public Dictionary<int, ZhouID> dic_ZhouID;
    public void LoadZhouID()
    {
        ZhouIDTable table = ProtoTool.Load<ZhouIDTable>("ZhouID");
        this.dic_ZhouID = ProtoTool.BuildMap<int, ZhouID>("ID", table.tlist);
    }

    public Dictionary<uint, Xiangke> dic_XiangKe;
    public void LoadXiangKe()
    {
        XiangkeTable table = ProtoTool.Load<XiangkeTable>("Xiangke");
        this.dic_XiangKe = ProtoTool.BuildMap<uint, Xiangke>("ID", table.tlist);
    }

    public Dictionary<uint, Postion> dic_Postion;
    public void LoadPostion()
    {
        PostionTable table = ProtoTool.Load<PostionTable>("Postion");
        this.dic_Postion = ProtoTool.BuildMap<uint, Postion>("ID", table.tlist);
    }

    public Dictionary<uint, PagodaEnemy> dic_Pagoda;
    public void LoadPagoda()
    {
        PagodaEnemyTable table = ProtoTool.Load<PagodaEnemyTable>("PagodaEnemy");
        this.dic_Pagoda = ProtoTool.BuildMap<uint, PagodaEnemy>("ID", table.tlist);
    }

    public Dictionary<uint, PropShop> dic_PropShop;
    public void LoadPropShop()
    {
        PropShopTable table = ProtoTool.Load<PropShopTable>("PropShop");
        this.dic_PropShop = ProtoTool.BuildMap<uint, PropShop>("ID", table.tlist);
    }

    /// <summary>
    /// The two shop maps are declared together but loaded apart: LoadPreciousShop fills
    /// dic_PreciousShop and LoadInPreciousShop fills dic_InPreciousShop.
    /// </summary>
    public Dictionary<uint, InPreciousShop> dic_InPreciousShop;
    public Dictionary<uint, PreciousShop> dic_PreciousShop;
    public void LoadPreciousShop()
    {
        PreciousShopTable table = ProtoTool.Load<PreciousShopTable>("PreciousShop");
        this.dic_PreciousShop = ProtoTool.BuildMap<uint, PreciousShop>("ID", table.tlist);
    }
    public void LoadInPreciousShop()
    {
        InPreciousShopTable table = ProtoTool.Load<InPreciousShopTable>("InPreciousShop");
        this.dic_InPreciousShop = ProtoTool.BuildMap<uint, InPreciousShop>("ID", table.tlist);
    }

    public Dictionary<uint, Dak> dic_Dak;
    public void LoadDak()
    {
        DakTable table = ProtoTool.Load<DakTable>("Dak");
        this.dic_Dak = ProtoTool.BuildMap<uint, Dak>("ID", table.tlist);
    }

    public Dictionary<uint, Train> dic_Train;
    public void LoadTrain()
    {
        TrainTable table = ProtoTool.Load<TrainTable>("Train");
        this.dic_Train = ProtoTool.BuildMap<uint, Train>("ID", table.tlist);
    }

    /// <summary>
    /// Rows of the Factory resource.
    /// </summary>
    public Dictionary<uint, Factory> dic_Smithy;
    public void LoadSmithy()
    {
        FactoryTable table = ProtoTool.Load<FactoryTable>("Factory");
        this.dic_Smithy = ProtoTool.BuildMap<uint, Factory>("ID", table.tlist);
    }

    public Dictionary<uint, MakeEquip> dic_MakeEquip;
    public void LoadMakeEquip()
    {
        MakeEquipTable table = ProtoTool.Load<MakeEquipTable>("MakeEquip");
        this.dic_MakeEquip = ProtoTool.BuildMap<uint, MakeEquip>("ID", table.tlist);
    }

    public Dictionary<uint, Shenbing> dic_Shenbing;
    public void LoadShenbing()
    {
        ShenbingTable table = ProtoTool.Load<ShenbingTable>("Shenbing");
        this.dic_Shenbing = ProtoTool.BuildMap<uint, Shenbing>("ID", table.tlist);
    }

    public Dictionary<uint, Ronglian> dic_Ronglian;
    public void LoadRonglian()
    {
        RonglianTable table = ProtoTool.Load<RonglianTable>("Ronglian");
        this.dic_Ronglian = ProtoTool.BuildMap<uint, Ronglian>("ID", table.tlist);
    }

    public Dictionary<uint, Mines> dic_Mines;
    public void LoadMines()
    {
        MinesTable table = ProtoTool.Load<MinesTable>("Mines");
        this.dic_Mines = ProtoTool.BuildMap<uint, Mines>("ID", table.tlist);
    }

    public Dictionary<uint, RandomItem> dic_RandomItem;
    public void LoadRandomItem()
    {
        RandomItemTable table = ProtoTool.Load<RandomItemTable>("RandomItem");
        this.dic_RandomItem = ProtoTool.BuildMap<uint, RandomItem>("ID", table.tlist);
    }

    public Dictionary<uint, Bar> dic_Bar;
    public void LoadBar()
    {
        BarTable table = ProtoTool.Load<BarTable>("Bar");
        this.dic_Bar = ProtoTool.BuildMap<uint, Bar>("ID", table.tlist);
    }

    /// <summary>
    /// Rows of the Shop resource.
    /// </summary>
    public Dictionary<uint, Shop> dic_Mall;
    public void LoadMall()
    {
        ShopTable table = ProtoTool.Load<ShopTable>("Shop");
        this.dic_Mall = ProtoTool.BuildMap<uint, Shop>("ID", table.tlist);
    }

    public Dictionary<uint, Recharge> dic_Recharge;
    public void LoadRecharge()
    {
        RechargeTable table = ProtoTool.Load<RechargeTable>("Recharge");
        this.dic_Recharge = ProtoTool.BuildMap<uint, Recharge>("ID", table.tlist);
    }

    /// <summary>
    /// Rows of the Thing resource, loaded by LoadThins.
    /// </summary>
    public Dictionary<uint, Thing> dic_Things;
    public void LoadThins()
    {
        ThingTable table = ProtoTool.Load<ThingTable>("Thing");
        this.dic_Things = ProtoTool.BuildMap<uint, Thing>("ID", table.tlist);
    }

    public Dictionary<uint, DongEnemy> dic_DongEnemy;
    public void LoadDongEnemy()
    {
        DongEnemyTable table = ProtoTool.Load<DongEnemyTable>("DongEnemy");
        this.dic_DongEnemy = ProtoTool.BuildMap<uint, DongEnemy>("ID", table.tlist);
    }

    public Dictionary<uint, BaoEnemy> dic_BaoEnemy;
    public void LoadBaoEnemy()
    {
        BaoEnemyTable table = ProtoTool.Load<BaoEnemyTable>("BaoEnemy");
        this.dic_BaoEnemy = ProtoTool.BuildMap<uint, BaoEnemy>("ID", table.tlist);
    }

    public Dictionary<uint, Npc> dic_Npc;
    public void LoadNpc()
    {
        NpcTable table = ProtoTool.Load<NpcTable>("Npc");
        this.dic_Npc = ProtoTool.BuildMap<uint, Npc>("ID", table.tlist);
    }

    /// <summary>
    /// Rows of the Say resource.
    /// </summary>
    public Dictionary<uint, Say> dic_Dialog;
    public void LoadDialog()
    {
        SayTable table = ProtoTool.Load<SayTable>("Say");
        this.dic_Dialog = ProtoTool.BuildMap<uint, Say>("ID", table.tlist);
    }

    public Dictionary<uint, Task> dic_Task;
    public void LoadTask()
    {
        TaskTable table = ProtoTool.Load<TaskTable>("Task");
        this.dic_Task = ProtoTool.BuildMap<uint, Task>("ID", table.tlist);
    }

    /// <summary>
    /// Rows of the Chengjiu resource.
    /// </summary>
    public Dictionary<uint, Chengjiu> dic_Achievement;
    public void LoadAchievement()
    {
        ChengjiuTable table = ProtoTool.Load<ChengjiuTable>("Chengjiu");
        this.dic_Achievement = ProtoTool.BuildMap<uint, Chengjiu>("ID", table.tlist);
    }

    public Dictionary<uint, Yinju> dic_Yinju;
    public void LoadYinJu()
    {
        YinjuTable table = ProtoTool.Load<YinjuTable>("Yinju");
        this.dic_Yinju = ProtoTool.BuildMap<uint, Yinju>("ID", table.tlist);
    }

    public Dictionary<uint, Activity> dic_Activity;
    public void LoadActivity()
    {
        ActivityTable table = ProtoTool.Load<ActivityTable>("Activity");
        this.dic_Activity = ProtoTool.BuildMap<uint, Activity>("ID", table.tlist);
    }

    /// <summary>
    /// Activity1 through Activity8 each have their own row type, load method and dictionary.
    /// </summary>
    public Dictionary<uint, Activity1> dic_Activity_Qiandao;
    public void LoadActivity1()
    {
        Activity1Table table = ProtoTool.Load<Activity1Table>("Activity1");
        this.dic_Activity_Qiandao = ProtoTool.BuildMap<uint, Activity1>("ID", table.tlist);
    }

    public Dictionary<uint, Activity2> dic_Activity_Online;
    public void LoadActivity2()
    {
        Activity2Table table = ProtoTool.Load<Activity2Table>("Activity2");
        this.dic_Activity_Online = ProtoTool.BuildMap<uint, Activity2>("ID", table.tlist);
    }

    public Dictionary<uint, Activity3> dic_Activity_JunXian;
    public void LoadActivity3()
    {
        Activity3Table table = ProtoTool.Load<Activity3Table>("Activity3");
        this.dic_Activity_JunXian = ProtoTool.BuildMap<uint, Activity3>("ID", table.tlist);
    }

    public Dictionary<uint, Activity4> dic_Activity_Login;
    public void LoadActivity4()
    {
        Activity4Table table = ProtoTool.Load<Activity4Table>("Activity4");
        this.dic_Activity_Login = ProtoTool.BuildMap<uint, Activity4>("ID", table.tlist);
    }

    public Dictionary<uint, Activity5> dic_Activity_Recharge;
    public void LoadActivity5()
    {
        Activity5Table table = ProtoTool.Load<Activity5Table>("Activity5");
        this.dic_Activity_Recharge = ProtoTool.BuildMap<uint, Activity5>("ID", table.tlist);
    }

    public Dictionary<uint, Activity6> dic_Activity_RechargeTotal;
    public void LoadActivity6()
    {
        Activity6Table table = ProtoTool.Load<Activity6Table>("Activity6");
        this.dic_Activity_RechargeTotal = ProtoTool.BuildMap<uint, Activity6>("ID", table.tlist);
    }

    public Dictionary<uint, Activity7> dic_Activity_CostTotal;
    public void LoadActivity7()
    {
        Activity7Table table = ProtoTool.Load<Activity7Table>("Activity7");
        this.dic_Activity_CostTotal = ProtoTool.BuildMap<uint, Activity7>("ID", table.tlist);
    }

    public Dictionary<uint, Activity8> dic_Activity_Code;
    public void LoadActivity8()
    {
        Activity8Table table = ProtoTool.Load<Activity8Table>("Activity8");
        this.dic_Activity_Code = ProtoTool.BuildMap<uint, Activity8>("ID", table.tlist);
    }

    public Dictionary<uint, ActivityReward> dic_Activity_Reward;
    public void LoadActivityReward()
    {
        ActivityRewardTable table = ProtoTool.Load<ActivityRewardTable>("ActivityReward");
        this.dic_Activity_Reward = ProtoTool.BuildMap<uint, ActivityReward>("ID", table.tlist);
    }
    public Dictionary<int, UpStar> dic_UpStar;
    public void LoadUpStar()
    {
        UpStarTable table = ProtoTool.Load<UpStarTable>("UpStar");
        this.dic_UpStar = ProtoTool.BuildMap<int, UpStar>("ID", table.tlist);
    }
    
    public Dictionary<uint, Vip> dic_Vip;
    public void LoadVip()
    {
        // The resource name here is the lower-case vip, passed through exactly as written.
        VipTable table = ProtoTool.Load<VipTable>("vip");
        this.dic_Vip = ProtoTool.BuildMap<uint, Vip>("ID", table.tlist);
    }

    public Dictionary<uint, DoorEnemy> dic_DoorEnemy;
    public void LoadDoorEnemy()
    {
        DoorEnemyTable table = ProtoTool.Load<DoorEnemyTable>("DoorEnemy");
        this.dic_DoorEnemy = ProtoTool.BuildMap<uint, DoorEnemy>("ID", table.tlist);
    }

    public Dictionary<uint, UpdateMap> dic_UpdateMap;
    public void LoadUpdateMap()
    {
        UpdateMapTable table = ProtoTool.Load<UpdateMapTable>("UpdateMap");
        this.dic_UpdateMap = ProtoTool.BuildMap<uint, UpdateMap>("ID", table.tlist);
    }

    public Dictionary<uint, Mapping> dic_Mapping;
    public void LoadMapping()
    {
        MappingTable table = ProtoTool.Load<MappingTable>("Mapping");
        this.dic_Mapping = ProtoTool.BuildMap<uint, Mapping>("ID", table.tlist);
    }

    /// <summary>
    /// Rows of the TreasureMap resource, filled by LoadJunJiChu.
    /// </summary>
    public Dictionary<uint, TreasureMap> dic_TreasureMap;
    public void LoadJunJiChu()
    {
        TreasureMapTable table = ProtoTool.Load<TreasureMapTable>("TreasureMap");
        this.dic_TreasureMap = ProtoTool.BuildMap<uint, TreasureMap>("ID", table.tlist);
    }

    /// <summary>
    /// Rows of the Yuanzheng resource.
    /// </summary>
    public Dictionary<uint, Yuanzheng> dic_YzEnemy;
    public void LoadYzEnemy()
    {
        YuanzhengTable table = ProtoTool.Load<YuanzhengTable>("Yuanzheng");
        this.dic_YzEnemy = ProtoTool.BuildMap<uint, Yuanzheng>("ID", table.tlist);
    }

    public Dictionary<uint, YzDayItem> dic_YzDayItem;
    public void LoadYzDayItem()
    {
        YzDayItemTable table = ProtoTool.Load<YzDayItemTable>("YzDayItem");
        this.dic_YzDayItem = ProtoTool.BuildMap<uint, YzDayItem>("ID", table.tlist);
    }

    public Dictionary<uint, Rongyu> dic_Rongyu;
    public void LoadRongyu()
    {
        RongyuTable table = ProtoTool.Load<RongyuTable>("Rongyu");
        this.dic_Rongyu = ProtoTool.BuildMap<uint, Rongyu>("ID", table.tlist);
    }
    public Dictionary<uint, Jiban> dic_Jiban;
    public void LoadJiBan()
    {
        JibanTable table = ProtoTool.Load<JibanTable>("Jiban");
        this.dic_Jiban = ProtoTool.BuildMap<uint, Jiban>("ID", table.tlist);
    }

    public Dictionary<uint, EquipSynthesis> dic_EquipSynthesis;
    public void LoadEquipSynthesis()
    {
        EquipSynthesisTable table = ProtoTool.Load<EquipSynthesisTable>("EquipSynthesis");
        this.dic_EquipSynthesis = ProtoTool.BuildMap<uint, EquipSynthesis>("ID", table.tlist);
    }

    public Dictionary<uint, MapJump> dic_MapJump;
    public void LoadMapJump()
    {
        MapJumpTable table = ProtoTool.Load<MapJumpTable>("MapJump");
        this.dic_MapJump = ProtoTool.BuildMap<uint, MapJump>("ID", table.tlist);
    }

    public Dictionary<uint, Yao> dic_Yao;
    public void LoadYao()
    {
        YaoTable table = ProtoTool.Load<YaoTable>("Yao");
        this.dic_Yao = ProtoTool.BuildMap<uint, Yao>("ID", table.tlist);
    }

    public Dictionary<uint, YaoLevel> dic_YaoLevel;
    public void LoadYaoLevel()
    {
        YaoLevelTable table = ProtoTool.Load<YaoLevelTable>("YaoLevel");
        this.dic_YaoLevel = ProtoTool.BuildMap<uint, YaoLevel>("ID", table.tlist);
    }

    public Dictionary<uint, Exp> dic_Exp;
    public void LoadExp()
    {
        ExpTable table = ProtoTool.Load<ExpTable>("Exp");
        this.dic_Exp = ProtoTool.BuildMap<uint, Exp>("ID", table.tlist);
    }

    public Dictionary<uint, Lianyaohu> dic_Lianyaohu;
    public void LoadLianyaohu()
    {
        LianyaohuTable table = ProtoTool.Load<LianyaohuTable>("Lianyaohu");
        this.dic_Lianyaohu = ProtoTool.BuildMap<uint, Lianyaohu>("ID", table.tlist);
    }


    /// <summary>
    /// Capture table keyed by its Hp column instead of an ID, so each row stands for an hp
    /// threshold.
    /// </summary>
    public Dictionary<int, Zhuoyao> dic_zhuoyao;
    public void LoadZhuoYao()
    {
        ZhuoyaoTable table = ProtoTool.Load<ZhuoyaoTable>("Zhuoyao");
        this.dic_zhuoyao = ProtoTool.BuildMap<int, Zhuoyao>("Hp", table.tlist);
    }
    /// <summary>
    /// Returns the CatchSuc of the first row, in dictionary enumeration order, whose Hp key is at
    /// least hp, and 0 when hp is above every key. It picks the nearest threshold only if rows come
    /// out in ascending Hp. Example: keys 30, 60, 100 in that order and hp 45; 45 is above 30 and
    /// not above 60, so row 60's CatchSuc is returned, and hp 120 returns 0.
    /// </summary>
    public int GetZhuoYaoSuccess(float hp)
    {
        foreach(var tuple in this.dic_zhuoyao)
        {
            // The int key is cast to float so a fractional hp compares directly; an hp equal to a
            // key matches that row.
            if(hp<=(float)tuple.Key)
            {
                return tuple.Value.CatchSuc;
            }
        }
        return 0;
    }

    /// <summary>
    /// YinDao rows by int ID.
    /// </summary>
    public Dictionary<int, YinDao> dic_YinDao;
    public void LoadYinDao()
    {
        YinDaoTable table = ProtoTool.Load<YinDaoTable>("YinDao");
        this.dic_YinDao = ProtoTool.BuildMap<int, YinDao>("ID", table.tlist);
    }

    /// <summary>
    /// Path under Application.dataPath, fixed when the instance is created.
    /// </summary>
    public readonly string AtlasSavePath = Application.dataPath + "/Resources/ConfigData/Atlas.txt";
    /// <summary>
    /// Maps a sprite key to its atlas name; starts empty and is filled on the first GetAtlasName
    /// call.
    /// </summary>
    private Dictionary<string, string> atlasDict = new Dictionary<string, string>();
    /// <summary>
    /// Returns the atlas name for a key, or an empty string when the map is unavailable or does not
    /// contain the key.
    /// </summary>
    public string GetAtlasName(string key)
    {
        // The map can be null here only if the deserializer returned null; from then on every call
        // returns empty without trying to load again.
        if (atlasDict == null)
        {
            return string.Empty;
        }

        // An empty map triggers the load, so a failed load, or an asset with no entries, is
        // retried on every call.
        if (atlasDict.Count == 0)
        {
            TextAsset te = ResourceManager.GetInstance().LoadText("assetbundle/data/Atlas", "Atlas");
            // Both reading te.text and parsing sit inside the try, so a missing asset or bad JSON
            // only logs an error and leaves the map as it was.
            try
            {
                JsonReader jr = new JsonReader(te.text);
                atlasDict = jr.Deserialize<Dictionary<string, string>>();
            }
            catch(System.Exception ex)
            {
                Debug.LogError("Load Atals error:"+ex.Message);
            }
        }

        // Checks null again in case Deserialize just returned null.
        if (atlasDict != null && atlasDict.ContainsKey(key))
        {
            return atlasDict[key];
        }

        return string.Empty;
    }

    
}
