/*
 * Keeps kill and event-trigger counters for saving and achievements, and builds the enemy lineup
 * for the next battle from config tables held by DicDataManager. Each SetEnemyListBy method clears
 * EnemyList, gathers enemy IDs from a table row, an entourage string or random picks filtered by
 * map type and rarity, and wraps each ID in an EnemyProp whose position equals its list index. HP,
 * attack, MP and speed are then filled from a quality that rarity and MapState decide, plus an
 * EnemyLevel record. The level usually comes from GetEnemyLevel and the quality from
 * GetEnemyQuality; both read PlayerMapMgr's MapState, and the level also reads MapCounty. Counter
 * changes are written through GameDataConfig and reported to AchievementMgr.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using garravex;

public class EnemyDataMgr : ISingleton<EnemyDataMgr>
{
    //触发事件的次数，主要用于成就统计
    public int TriggerThingsCount = 0;
    //击杀怪物的数据
    public List<KillEnemy> KillEnemyList = new List<KillEnemy>();

    /// <summary>
    /// Builders clear this list and then add entries in slot order, passing the loop index as the
    /// position. A list index therefore equals the slot position, and GetEnemyByPostion relies on
    /// that.
    /// </summary>
    private List<EnemyProp> EnemyList = new List<EnemyProp>();  //敌方阵列

    /// <summary>
    /// Replaces the shared singleton instance with the given object, for example one loaded from
    /// saved data. Later ISingleton&lt;EnemyDataMgr&gt;.instance reads see that object.
    /// </summary>
    public void SetEnemyData(EnemyDataMgr data)
    {
        ISingleton<EnemyDataMgr>.instance = data;
    }

    public void SaveEnemyData()
    {
        // Writes whatever object the singleton currently holds, not necessarily this one. Callers
        // mutate fields before calling it so the saved copy includes the change.
        ISingleton<GameDataConfig>.Instance().WriteKillEnemyData(ISingleton<EnemyDataMgr>.instance);
    }

    /// <summary>
    /// Slot 2 is the center of the lineup. The enemy placed there decides the returned Zhenxing
    /// value, so EnemyList must hold at least three entries.
    /// </summary>
    public uint GetZhenXingID()
    {
        BaseProp bp = GetEnemyByPostion(2);
        uint id = bp.GetID();
        return DicDataManager.GetInstance().dic_Enemy[id].Zhenxing;
    }

    public int GetZhenXingQuality()
    {
        return GetEnemyByPostion(2).GetQuality();
    }

    public int GetTriggerThingsCount()
    {
        return TriggerThingsCount;
    }

    public void AddTriggerThingsCount()
    {
        // The counter is saved before the achievement update, so the persisted count already
        // includes this trigger.
        TriggerThingsCount++;
        SaveEnemyData();
        ISingleton<AchievementMgr>.Instance().UpdateAchievementData(AchievementType.TriggerThings, 1, true);
        
    }

    /// <summary>
    /// Sums num over all records. With records {id 5: 3, id 9: 2}, the result is 5. An empty list
    /// gives 0.
    /// </summary>
    public int GetKillEnemyTotalCount()
    {
        int iDieCount = 0;
        foreach( KillEnemy var in KillEnemyList )
        {
            iDieCount += var.num;
        }
        return iDieCount;
    }

    /// <summary>
    /// Linear search that returns the first record with a matching id, or null. AddKillEnemy
    /// creates at most one record per id, so the first match is the only one.
    /// </summary>
    KillEnemy GetKillEnemy(uint id)
    {
        foreach (var var in KillEnemyList)
        {
            if (var.id == id)
            {
                return var;
            }
        }
        return null;
    }

    /// <summary>
    /// Keeps one record per enemy id. A repeat kill increments num; a new id adds a record starting
    /// at 1. Either way the data is saved and the KillEnemy achievement is advanced by 1.
    /// </summary>
    public void AddKillEnemy(uint id)
    {
        KillEnemy var = null;
        var = GetKillEnemy(id);
        if (var != null)
        {
            var.num++;
        }
        else
        {
            var = new KillEnemy();
            var.id = id;
            var.num = 1;
            KillEnemyList.Add(var);
        }
        SaveEnemyData();
        ISingleton<AchievementMgr>.Instance().UpdateAchievementData(AchievementType.KillEnemy, 1, true);
    }

    /// <summary>
    /// Returns 0 for an id that has never been killed, rather than failing.
    /// </summary>
    public int GetKillNumByID(uint id)
    {
        foreach (var var in KillEnemyList)
        {
            if (var.id == id)
            {
                return var.num;
            }
        }
        return 0;
    }

    /// <summary>
    /// Indexes by list position with no bounds check, so pos must be below the lineup count.
    /// </summary>
    public EnemyProp GetEnemyByPostion(int pos)
    {
        return EnemyList[pos];
    }

    public List<EnemyProp> GetEnemyList()
    {
        return EnemyList;
    }

    public void Clear()
    {
        EnemyList.Clear();
    }

    public void AddEnemy(EnemyProp enemy)
    {
        EnemyList.Add(enemy);
    }

    /// <summary>
    /// Collects enemies that match type and subtype, have Rare equal to rare1 or rare2, and whose
    /// MapType equals MapState / 20 + 1. For example, MapState 45 gives 45 / 20 + 1 = 3. The result
    /// may be empty.
    /// </summary>
    public List<Enemy> GetEnemyListByTypeRare(uint type, uint sub, int rare1, int rare2)
    {
        List<Enemy> listEnemys = new List<Enemy>();

        Dictionary<uint, Enemy> dic_Enemys = DicDataManager.GetInstance().dic_Enemy;

        int iTemp = ISingleton<PlayerMapMgr>.Instance().MapState / 20 + 1;
        foreach (var var in dic_Enemys)
        {
            if (var.Value.Type == type && var.Value.SubType == sub)
            {
                if (var.Value.Rare == rare1 || var.Value.Rare == rare2)
                {
                    if (var.Value.MapType == iTemp)
                    {
                        listEnemys.Add(var.Value);
                    }
                }
            }
        }

        return listEnemys;
    }

    /// <summary>
    /// Same filter as the overload above, but with a single rarity.
    /// </summary>
    public List<Enemy> GetEnemyListByTypeRare(uint type, uint sub, int rare1)
    {
        List<Enemy> listEnemys = new List<Enemy>();

        Dictionary<uint, Enemy> dic_Enemys = DicDataManager.GetInstance().dic_Enemy;

        int iTemp = ISingleton<PlayerMapMgr>.Instance().MapState / 20 + 1;
        foreach (var var in dic_Enemys)
        {
            if (var.Value.Type == type && var.Value.SubType == sub)
            {
                if (var.Value.Rare == rare1 && var.Value.MapType == iTemp)
                {
                    listEnemys.Add(var.Value);
                }
            }
        }

        return listEnemys;
    }

    /// <summary>
    /// Filters only on type and rarity. Subtype and map type are ignored here.
    /// </summary>
    public List<Enemy> GetEnemyListByTypeRare(uint type, int rare1)
    {
        List<Enemy> listEnemys = new List<Enemy>();

        Dictionary<uint, Enemy> dic_Enemys = DicDataManager.GetInstance().dic_Enemy;

        foreach (var var in dic_Enemys)
        {
            if (var.Value.Type == type)
            {
                if (var.Value.Rare == rare1 )
                {
                    listEnemys.Add(var.Value);
                }
            }
        }

        return listEnemys;
    }

    /// <summary>
    /// Keeps every enemy whose MapType matches MapState / 20 + 1, with no type or rarity filter.
    /// SetEnemyListByFieldRole uses it as its random pool.
    /// </summary>
    public List<Enemy> GetEnemyListByTypeRare()
    {
        List<Enemy> listEnemys = new List<Enemy>();

        Dictionary<uint, Enemy> dic_Enemys = DicDataManager.GetInstance().dic_Enemy;

        int iTemp = ISingleton<PlayerMapMgr>.Instance().MapState / 20 + 1;
        foreach (var var in dic_Enemys)
        {
            if (var.Value.MapType == iTemp)
            {
                listEnemys.Add(var.Value);
            }
        }

        return listEnemys;
    }

    /// <summary>
    /// Fills combat stats for every entry already in EnemyList, so it must run after the lineup is
    /// built. Each stat combines the enemy's base value, the level record and the quality record.
    /// For example, BaseValue1 100, Hp factor 2 and E_ATS 150 give 100 * 2 * 150 / 100 = 300.
    /// EnemyProp's setters then apply position bonuses.
    /// </summary>
    private void SetEnemyBaseAttr(uint level)
    {
        Dictionary<uint, Enemy> dic_Enemys = DicDataManager.GetInstance().dic_Enemy;

        EnemyLevel el = DicDataManager.GetInstance().dic_EnemyLevel[level];

        int quality = 0;
        Advanced ad;
        //设置怪物每个属性
        foreach (EnemyProp var in EnemyList)
        {
            // Quality is recomputed from Rare here instead of read back from the prop.
            // GetEnemyQuality depends only on rare and MapState, so it matches the value set
            // during building.
            quality = GetEnemyQuality(dic_Enemys[var.GetID()].Rare);
            ad = DicDataManager.GetInstance().dic_Advanced[(uint)quality];
            var.SetHP(dic_Enemys[var.GetID()].BaseValue1 * el.Hp * ad.E_ATS / 100f);
            var.SetAtk(dic_Enemys[var.GetID()].BaseValue2 * el.Atk * ad.E_AWL / 100f);
            var.SetMp(dic_Enemys[var.GetID()].BaseValue3 * ad.E_AZL / 100 + el.Mp);
            var.SetSp(dic_Enemys[var.GetID()].BaseValue4 * ad.E_ASD / 100 + el.Speep);
        }
    }

    /// <summary>
    /// Random.Range(0, Count) picks an index in [0, Count), so the candidate list must hold at
    /// least one enemy. The level is drawn once and shared by the whole lineup.
    /// </summary>
    public void SetEnemyListByTypeRare(uint type, uint sub, int rare1)
    {        
        //清除怪物战力
        EnemyList.Clear();

        //获取所有怪物集合
        Dictionary<uint, Enemy> dic_Enemys = DicDataManager.GetInstance().dic_Enemy;

        //获取某个类型符合条件的集合
        List<Enemy> listEnemys = GetEnemyListByTypeRare(type, sub, rare1);
        Enemy centerEnemy = listEnemys[UnityEngine.Random.Range(0, listEnemys.Count)];

        uint uiLevelID = GetEnemyLevel(ISingleton<PlayerMapMgr>.Instance().MapState, ISingleton<PlayerMapMgr>.Instance().MapCounty);

        uint enemyID = 0;
        int quality = 0;
        // With an entourage, the lineup is exactly the entourage IDs in order. The center enemy
        // appears only if its own ID is listed there.
        if(centerEnemy.Entourage != string.Empty)
        {
            //获取随从ID
            string[] strIds = centerEnemy.Entourage.Split(AppConst.GameFenHao);
            for (int i = 0; i < strIds.Length; i++)
            {
                enemyID = uint.Parse(strIds[i]);
                // Icons are looked up in dic_Item by the enemy ID, so every enemy ID must also be
                // a key there.
                EnemyProp newProp = new EnemyProp(enemyID, i);
                quality = GetEnemyQuality(dic_Enemys[enemyID].Rare);
                newProp.SetSkill1(dic_Enemys[enemyID].Skill);
                newProp.SetPostion(i);
                newProp.SetLevel(uiLevelID);
                newProp.SetSubType(dic_Enemys[enemyID].profes);
                newProp.SetName(dic_Enemys[enemyID].Name);
                newProp.SetIcon(DicDataManager.GetInstance().dic_Item[enemyID].Icon);
                newProp.SetQuality(quality);
                EnemyList.Add(newProp);
            }
            SetEnemyBaseAttr(uiLevelID);
        }
        else  //没有随从就随机
        {
            // Without an entourage, five slots are filled from rarity 1 or 2 candidates. Slot 2 is
            // then overwritten with the center enemy. A random pick is still drawn for slot 2, so
            // this pool must also be non-empty.
            List<Enemy> listEnemysRand = GetEnemyListByTypeRare(type, sub, 1, 2);

            for (int i = 0; i < 5; i++)
            {
                Enemy randEnemy = listEnemysRand[UnityEngine.Random.Range(0, listEnemysRand.Count)];
                //放到中阵
                if (i == 2)
                {
                    randEnemy = centerEnemy;
                }
                //保存
                quality = GetEnemyQuality(randEnemy.Rare);
                EnemyProp newProp = new EnemyProp(randEnemy.ID, i);
                newProp.SetSkill1(randEnemy.Skill);
                newProp.SetPostion(i);
                newProp.SetLevel(uiLevelID);
                newProp.SetSubType(randEnemy.profes);
                newProp.SetName(randEnemy.Name);
                newProp.SetIcon(DicDataManager.GetInstance().dic_Item[randEnemy.ID].Icon);
                newProp.SetQuality(quality);
                EnemyList.Add(newProp);
            }
            SetEnemyBaseAttr(uiLevelID);
        }
    }

    /// <summary>
    /// Builds the lineup from the given enemy's Entourage string. There is no empty check here, so
    /// that string must list at least one parseable ID.
    /// </summary>
    public void SetEnemyListByThings(uint enemyID)
    {
        //清除怪物战力
        EnemyList.Clear();

        //获取所有怪物集合
        Dictionary<uint, Enemy> dic_Enemys = DicDataManager.GetInstance().dic_Enemy;

        //获取等级ID
        uint uiLevelID = GetEnemyLevel(ISingleton<PlayerMapMgr>.Instance().MapState, ISingleton<PlayerMapMgr>.Instance().MapCounty);

        uint id = enemyID;
        Enemy UsedEnemy = dic_Enemys[id];
        //获取随从ID
        uint oppid = 0;
        int quality = 0;
        //获取随从ID
        string[] strIds = UsedEnemy.Entourage.Split(AppConst.GameFenHao);
        for (int i = 0; i < strIds.Length; i++)
        {
            oppid = uint.Parse(strIds[i]);
            EnemyProp newProp = new EnemyProp(oppid, i);
            quality = GetEnemyQuality(dic_Enemys[oppid].Rare);
            newProp.SetSkill1(dic_Enemys[oppid].Skill);
            newProp.SetPostion(i);
            newProp.SetLevel(uiLevelID);
            newProp.SetSubType(dic_Enemys[oppid].profes);
            newProp.SetName(dic_Enemys[oppid].Name);
            newProp.SetIcon(DicDataManager.GetInstance().dic_Item[oppid].Icon);
            newProp.SetQuality(quality);
            EnemyList.Add(newProp);
        }
        SetEnemyBaseAttr(uiLevelID);
    }

    /// <summary>
    /// The level comes from the caller instead of GetEnemyLevel, so the lineup does not depend on
    /// the map's level table. Each string in Enmeys must parse as an enemy ID.
    /// </summary>
    public void SetEnemyListByExpedition(int enemylevel, string[] Enmeys)
    {
        //清除怪物战力
        EnemyList.Clear();

        //获取所有怪物集合
        Dictionary<uint, Enemy> dic_Enemys = DicDataManager.GetInstance().dic_Enemy;

        uint uiLevelID = (uint)enemylevel;

        //获取随从ID
        uint oppid = 0;
        int quality = 0;
        for (int i = 0; i < Enmeys.Length; i++)
        {
            oppid = uint.Parse(Enmeys[i]);
            EnemyProp newProp = new EnemyProp(oppid, i);
            quality = GetEnemyQuality(dic_Enemys[oppid].Rare);
            newProp.SetSkill1(dic_Enemys[oppid].Skill);
            newProp.SetPostion(i);
            newProp.SetLevel(uiLevelID);
            newProp.SetSubType(dic_Enemys[oppid].profes);
            newProp.SetName(dic_Enemys[oppid].Name);
            newProp.SetIcon(DicDataManager.GetInstance().dic_Item[oppid].Icon);
            newProp.SetQuality(quality);
            EnemyList.Add(newProp);
        }
        SetEnemyBaseAttr(uiLevelID);
    }

    /// <summary>
    /// Only the entourage of the given enemy is placed. The enemy itself appears only if its ID is
    /// in that list.
    /// </summary>
    public void SetEnemyListByTaiShou(uint taiShouId)
    {
        //清除怪物战力
        EnemyList.Clear();

        //获取所有怪物集合 
        Dictionary<uint, Enemy> dic_Enemys = DicDataManager.GetInstance().dic_Enemy;

        string[] strIds = DicDataManager.GetInstance().dic_Enemy[taiShouId].Entourage.Split(AppConst.GameFenHao);

        //获取等级ID
        uint uiLevelID = GetEnemyLevel(ISingleton<PlayerMapMgr>.Instance().MapState, ISingleton<PlayerMapMgr>.Instance().MapCounty);

        //获取随从ID
        uint oppid = 0;
        int quality = 0;
        for (int i = 0; i < strIds.Length; i++)
        {
            oppid = uint.Parse(strIds[i]);
            EnemyProp newProp = new EnemyProp(oppid, i);
            quality = GetEnemyQuality(dic_Enemys[oppid].Rare);
            newProp.SetSkill1(dic_Enemys[oppid].Skill);
            newProp.SetPostion(i);
            newProp.SetLevel(uiLevelID);
            newProp.SetSubType(dic_Enemys[oppid].profes);
            newProp.SetName(dic_Enemys[oppid].Name);
            newProp.SetIcon(DicDataManager.GetInstance().dic_Item[oppid].Icon);
            newProp.SetQuality(quality);
            EnemyList.Add(newProp);
        }
        SetEnemyBaseAttr(uiLevelID);
    }

    /// <summary>
    /// Picks the lineup row by map kind. BaoLei and DongXue maps use GetNewIdByStateCountyLevel() *
    /// 1000 + road; for example, 12 and road 5 give key 12005. Other maps use dic_MapEnemy[road],
    /// except road 182, which uses the current ZhuBen instance ID * 1000 + road in dic_DoorEnemy.
    /// </summary>
    public void SetEnemyListByID( uint road)
    {
        //清除怪物战力
        EnemyList.Clear();

        string[] strIds;
        if(Util.IsBaoLei(ISingleton<PlayerMapMgr>.Instance().MapLevel))
        {
            strIds = DicDataManager.GetInstance().dic_BaoEnemy[Util.GetNewIdByStateCountyLevel() * 1000 + road].Enemy.Split(AppConst.GameFenHao);
        }
        else if (Util.IsDongXue(ISingleton<PlayerMapMgr>.Instance().MapLevel))
        {
            strIds = DicDataManager.GetInstance().dic_DongEnemy[Util.GetNewIdByStateCountyLevel() * 1000 + road].Enemy.Split(AppConst.GameFenHao);
        }
        else
        {
            if (road == 182)//城门的特殊特殊处理
            {
                strIds = DicDataManager.GetInstance().dic_DoorEnemy[(uint)Util.GetCurFubenID(MapBulidType.ZhuBen) * 1000 + road].Enemy.Split(AppConst.GameFenHao);
            }
            else
            {
                strIds = DicDataManager.GetInstance().dic_MapEnemy[road].Enemy.Split(AppConst.GameFenHao);
            }
        }
        //获取等级ID
        uint uiLevelID = GetEnemyLevel(ISingleton<PlayerMapMgr>.Instance().MapState, ISingleton<PlayerMapMgr>.Instance().MapCounty);
        //获取所有怪物集合
        Dictionary<uint, Enemy> dic_Enemys = DicDataManager.GetInstance().dic_Enemy;
        
        uint uiEnemyID = 0;
        int quality = 0;
        for(int i=0; i<strIds.Length; i++)
        {
            uiEnemyID = uint.Parse(strIds[i]);
            EnemyProp newProp = new EnemyProp(uiEnemyID, i);
            quality = GetEnemyQuality(dic_Enemys[uiEnemyID].Rare);
            newProp.SetSkill1(dic_Enemys[uiEnemyID].Skill);
            newProp.SetPostion(i);
            newProp.SetLevel(uiLevelID);
            newProp.SetSubType(dic_Enemys[uiEnemyID].profes);
            newProp.SetName(dic_Enemys[uiEnemyID].Name);
            newProp.SetIcon(DicDataManager.GetInstance().dic_Item[uiEnemyID].Icon);
            newProp.SetQuality(quality);      
            EnemyList.Add(newProp);
        }

        SetEnemyBaseAttr(uiLevelID);
    }

    /// <summary>
    /// The level follows the tower floor instead of the map. It is Floor + 10, capped at 100, and
    /// stays 1 if no FuBenData exists for the current instance. For example, floor 95 gives 105,
    /// which becomes 100.
    /// </summary>
    public void SetEnemyListByHeroTower()
    {
        //清除怪物战力
        EnemyList.Clear();

        uint Fubenid = (uint)Util.GetCurFubenID(MapBulidType.YingXiongTa);
        uint level = 1;
        PagodaEnemy ae = DicDataManager.GetInstance().dic_Pagoda[Fubenid];

        FuBenData fbd = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(Fubenid);
        if(fbd != null)
        {
            level = (uint)fbd.Floor + 10;
        }
        if (level > 100)
        {
            level = 100;
        }
        //获取等级ID
        EnemyLevel el = DicDataManager.GetInstance().dic_EnemyLevel[level];
        //获取所有怪物集合 
        Dictionary<uint, Enemy> dic_Enemys = DicDataManager.GetInstance().dic_Enemy;
        uint EnemyID = 0;
        int quality = 0;
        Advanced ad;
        string[] ids = ae.Enemy.Split(AppConst.GameFenHao);
        for (int i = 0; i < ids.Length; i++)
        {
            EnemyID = uint.Parse(ids[i]);
            EnemyProp newProp = new EnemyProp(EnemyID, i);
            quality = GetEnemyQuality(dic_Enemys[EnemyID].Rare);
            ad = DicDataManager.GetInstance().dic_Advanced[(uint)quality];
            newProp.SetSkill1(dic_Enemys[EnemyID].Skill);
            newProp.SetPostion(i);
            newProp.SetLevel(level);
            newProp.SetSubType(dic_Enemys[EnemyID].profes);
            newProp.SetName(dic_Enemys[EnemyID].Name);
            newProp.SetIcon(DicDataManager.GetInstance().dic_Item[EnemyID].Icon);
            newProp.SetQuality(quality);
            EnemyList.Add(newProp);
        }
        // Stats are applied here with the tower level record rather than through SetEnemyBaseAttr,
        // which would look up its own record by the level passed in. The same base value, quality
        // and level factors are used.
        foreach (EnemyProp var in EnemyList)
        {
            quality = GetEnemyQuality(dic_Enemys[var.GetID()].Rare);
            ad = DicDataManager.GetInstance().dic_Advanced[(uint)quality];
            var.SetHP(dic_Enemys[var.GetID()].BaseValue1 * ad.E_ATS / 100 * el.Hp);
            var.SetAtk(dic_Enemys[var.GetID()].BaseValue2 * ad.E_AWL / 100 * el.Atk);
            var.SetMp(dic_Enemys[var.GetID()].BaseValue3 * ad.E_AZL / 100 + el.Mp);
            var.SetSp(dic_Enemys[var.GetID()].BaseValue4 * ad.E_ASD / 100 + el.Speep);
        }
    }

    /// <summary>
    /// Works like SetEnemyListByTypeRare, but the slot-2 prop also carries a kill type, map ID and
    /// x/y coordinates. Only that slot can be matched back to the field spot. mEtype selects
    /// FileBoss; any other value gives WantedEnemy.
    /// </summary>
    public void SetEnemyListByFieldEnemy(uint type, uint sub, int rare1, int mapid, uint mEtype, int x, int y)
    {

        TaskKillType mTkillType = TaskKillType.WantedEnemy;
        if(mEtype == (uint)TaskKillType.FileBoss)
            mTkillType = TaskKillType.FileBoss;
        //清除怪物战力
        EnemyList.Clear();

        //获取所有怪物集合
        Dictionary<uint, Enemy> dic_Enemys = DicDataManager.GetInstance().dic_Enemy;

        //获取某个类型符合条件的集合
        List<Enemy> listEnemys = GetEnemyListByTypeRare(type, sub, rare1);
        Enemy centerEnemy = listEnemys[UnityEngine.Random.Range(0, listEnemys.Count)];

        uint uiLevelID = GetEnemyLevel(ISingleton<PlayerMapMgr>.Instance().MapState, ISingleton<PlayerMapMgr>.Instance().MapCounty);

        uint enemyID = 0;
        int quality = 0;
        EnemyProp newProp = null;
        if (centerEnemy.Entourage != string.Empty)
        {
            //获取随从ID
            string[] strIds = centerEnemy.Entourage.Split(AppConst.GameFenHao);
            for (int i = 0; i < strIds.Length; i++)
            {
                enemyID = uint.Parse(strIds[i]);
                // In the entourage branch, slot 2 holds the entourage's third ID, which is not
                // necessarily the center enemy that was picked.
                if(i==2)
                {
                      newProp = new EnemyProp(enemyID, i, mTkillType, mapid, x, y);
                }
                else
                {
                    newProp = new EnemyProp(enemyID, i);
                }
                
                quality = GetEnemyQuality(dic_Enemys[enemyID].Rare);
                newProp.SetSkill1(dic_Enemys[enemyID].Skill);
                newProp.SetPostion(i);
                newProp.SetLevel(uiLevelID);
                newProp.SetSubType(dic_Enemys[enemyID].profes);
                newProp.SetName(dic_Enemys[enemyID].Name);
                newProp.SetIcon(DicDataManager.GetInstance().dic_Item[enemyID].Icon);
                newProp.SetQuality(quality);
                EnemyList.Add(newProp);
            }
            SetEnemyBaseAttr(uiLevelID);
        }
        else  //没有随从就随机
        {
            List<Enemy> listEnemysRand = GetEnemyListByTypeRare(type, sub, 1, 2);

            for (int i = 0; i < 5; i++)
            {
                Enemy randEnemy = listEnemysRand[UnityEngine.Random.Range(0, listEnemysRand.Count)];
                //放到中阵
                if (i == 2)
                {
                    randEnemy = centerEnemy;
                    newProp = new EnemyProp(randEnemy.ID,i, mTkillType, mapid, x, y);
                }
                else
                {
                     newProp = new EnemyProp(randEnemy.ID,i);
                }
                //保存
                quality = GetEnemyQuality(randEnemy.Rare);
               
                newProp.SetSkill1(randEnemy.Skill);
                newProp.SetPostion(i);
                newProp.SetLevel(uiLevelID);
                newProp.SetSubType(randEnemy.profes);
                newProp.SetName(randEnemy.Name);
                newProp.SetIcon(DicDataManager.GetInstance().dic_Item[randEnemy.ID].Icon);
                newProp.SetQuality(quality);
                EnemyList.Add(newProp);
            }
            SetEnemyBaseAttr(uiLevelID);
        }
    }
    /// <summary>
    /// The lineup row key concatenates the digits of MapState, MapCounty and "2". For example,
    /// state 3 and county 4 give "342", which becomes 342. The third ID in that row is the center
    /// enemy. Its entourage is used if present; otherwise five random map-type enemies are used
    /// with the center in slot 2. Slot 2 is marked FileBoss in both cases.
    /// </summary>
    public void SetEnemyListByFieldRole()
    {
        //清除怪物战力
        EnemyList.Clear();

        CityEnemy enemymap = DicDataManager.GetInstance().dic_CityEnemy[uint.Parse(ISingleton<PlayerMapMgr>.Instance().MapState.ToString() + ISingleton<PlayerMapMgr>.Instance().MapCounty.ToString() + "2")];
        uint uiLevelID = GetEnemyLevel(ISingleton<PlayerMapMgr>.Instance().MapState, ISingleton<PlayerMapMgr>.Instance().MapCounty);
        //获取所有怪物集合
        Dictionary<uint, Enemy> dic_Enemys = DicDataManager.GetInstance().dic_Enemy;

        uint enemyID = 0;
        int quality = 0;

        EnemyProp newProp = null;
        string[] strIds = enemymap.Enemy.Split(AppConst.GameFenHao);
        Enemy centerEnemy = dic_Enemys[uint.Parse(strIds[2])];
        if (centerEnemy.Entourage != string.Empty)
        {
            //获取随从ID
            string[] uids = centerEnemy.Entourage.Split(AppConst.GameFenHao);
            for (int i = 0; i < uids.Length; i++)
            {
                enemyID = uint.Parse(uids[i]);
                if (i==2)
                {
                 newProp = new EnemyProp(enemyID, i, TaskKillType.FileBoss);
                }
                else
                {
                       newProp = new EnemyProp(enemyID, i);
                }
                
                quality = GetEnemyQuality(dic_Enemys[enemyID].Rare);
                newProp.SetSkill1(dic_Enemys[enemyID].Skill);
                newProp.SetPostion(i);
                newProp.SetLevel(uiLevelID);
                newProp.SetSubType(dic_Enemys[enemyID].profes);
                newProp.SetName(dic_Enemys[enemyID].Name);
                newProp.SetIcon(DicDataManager.GetInstance().dic_Item[enemyID].Icon);
                newProp.SetQuality(quality);
                EnemyList.Add(newProp);
            }

        }
        else  //没有随从就随机
        {
            // Unlike the other random branches, this pool is filtered only by map type, not by
            // type, subtype or rarity.
            List<Enemy> listEnemysRand = GetEnemyListByTypeRare();           
            for (int i = 0; i < 5; i++)
            {
                Enemy randEnemy = listEnemysRand[UnityEngine.Random.Range(0, listEnemysRand.Count)];
                enemyID = randEnemy.ID;

                //放到中阵
                if (i == 2)
                {
                     enemyID = centerEnemy.ID;
                     newProp = new EnemyProp(enemyID, i, TaskKillType.FileBoss);
                }
                else
                {
                     newProp = new EnemyProp(enemyID, i);
                }
                //保存
                quality = GetEnemyQuality(dic_Enemys[enemyID].Rare);

                newProp.SetSkill1(dic_Enemys[enemyID].Skill);
                newProp.SetPostion(i);
                newProp.SetLevel(uiLevelID);
                newProp.SetSubType(dic_Enemys[enemyID].profes);
                newProp.SetName(dic_Enemys[enemyID].Name);
                newProp.SetIcon(DicDataManager.GetInstance().dic_Item[enemyID].Icon);
                newProp.SetQuality(quality);
                EnemyList.Add(newProp);
            }

        }    
        // A single stat pass covers both branches, because neither branch calls SetEnemyBaseAttr
        // itself.
        SetEnemyBaseAttr(uiLevelID);
    }

    /// <summary>
    /// Uses the same concatenated CityEnemy key as SetEnemyListByFieldRole, but places the whole
    /// row as-is. Every prop is flagged as in ChengChi.
    /// </summary>
    public void SetEnemyListByChengChi()
    {
         //清除怪物战力
        EnemyList.Clear();
        //获取等级ID
        CityEnemy enemymap = DicDataManager.GetInstance().dic_CityEnemy[uint.Parse(ISingleton<PlayerMapMgr>.Instance().MapState.ToString()+ISingleton<PlayerMapMgr>.Instance().MapCounty.ToString()+"2")];  //这是配置文件   
        uint uiLevelID = GetEnemyLevel(ISingleton<PlayerMapMgr>.Instance().MapState, ISingleton<PlayerMapMgr>.Instance().MapCounty);
        //获取所有怪物集合
        Dictionary<uint, Enemy> dic_Enemys = DicDataManager.GetInstance().dic_Enemy;
        uint enemyID = 0;
        int quality = 0;
        string[] strIds = enemymap.Enemy.Split(AppConst.GameFenHao);
        for( int i = 0 ; i<strIds.Length ; i++ )
        {
            enemyID = uint.Parse(strIds[i]);
            EnemyProp newProp = new EnemyProp(enemyID, i);
            quality = GetEnemyQuality(dic_Enemys[enemyID].Rare);
            newProp.SetSkill1(dic_Enemys[enemyID].Skill);
            newProp.SetPostion(i);
            newProp.SetLevel(uiLevelID);
            newProp.SetSubType(dic_Enemys[enemyID].profes);
            newProp.SetName(dic_Enemys[enemyID].Name);
            newProp.SetIcon(DicDataManager.GetInstance().dic_Item[enemyID].Icon);
            newProp.SetIsInChengChi(true);           
            
            newProp.SetQuality(quality);
            EnemyList.Add(newProp);
            
        }
        SetEnemyBaseAttr(uiLevelID);

    }

    /// <summary>
    /// 根据地图的状态和县获取怪物的等级
    /// </summary>
    /// <param name="state">状态</param>
    /// <param name="county">县</param>
    /// <returns></returns>
    public uint GetEnemyLevel(int state, int county)
    {
        // The key is state * 10 + county; for example, state 3 and county 4 give 34. The Level
        // field lists candidate level IDs, and one is picked uniformly at random, so repeated
        // calls for one map can return different levels.
        TriggerLevel TLData = DicDataManager.GetInstance().dic_TriggerLevel[(uint)(state * 10 + county)];

        /*
         地图配置里的等级。
         */
        string[] strLvs = TLData.Level.Split(AppConst.GameFenHao);


        return uint.Parse(strLvs[UnityEngine.Random.Range(0, strLvs.Length)]);       
    }

    /// <summary>
    /// 根据遭遇概率计算遭遇的怪物类型，
    /// 遭遇概率保存在地图配置表中。
    /// </summary>
    /// <param name="trigger"></param>
    /// <returns></returns>
    public uint RandomEnemyType(Trigger trigger)
    {
        //根据概率计算怪物类型 参数概率直接获取
        string[] strTypes = trigger.TriggerType.Split(AppConst.GameFenHao);

        //记录概率中的数值
        List<int> listNums = new List<int>();
        // Candidate types are fixed at 1 to 4. The parsed TriggerType numbers are passed in the
        // same order, so the nth number belongs to type n when Util.RandomDiffProb chooses.
        List<int> listTypes = new List<int>();
        listTypes.Add(1);
        listTypes.Add(2);
        listTypes.Add(3);
        listTypes.Add(4);


        foreach(var var in strTypes)
        {
            listNums.Add(int.Parse(var));
        }

        int iType = Util.RandomDiffProb(listTypes, listNums);

        Util.LogBrarano("遇到怪物的类型 " + iType);

        return (uint)iType;
    }
    /// <summary>
    /// OUT：稀有度等级。
    /// </summary>
    /// <param name="type"> 怪物类型 </param>
    /// <param name="rare"> 概率组 </param>
    /// <returns></returns>
    public int RandomEnemyRare(uint type, string rare)
    {
        //怪物类型 1 雇佣 2野怪 3 主角 4 资源


        //概率1#2#3#4
        string[] strTypes = rare.Split( AppConst.GameJingHao );
        // rare is split into groups first, and the group at index type - 1 is used, so type 1
        // reads the first group. Each entry in that group is a TriggerRare key; its Num is passed
        // as the weight and its ID as the candidate result.
        string[] strRare = strTypes[type - 1].Split(AppConst.GameFenHao);
        List<int> listNums = new List<int>();
        List<int> listRares = new List<int>();
        TriggerRare TR = null;
        foreach(var var in strRare)
        {
            TR = DicDataManager.GetInstance().dic_TriggerRare[int.Parse(var)];
            listNums.Add(TR.Num);
            listRares.Add(TR.ID);
        }

        int iRate = Util.RandomDiffProb(listRares, listNums);

        Util.LogBrarano("遇到怪物的稀有度 " + iRate);

        return iRate;

    }

    /// <summary>
    /// Picks one of four quality strings by MapState / 20 (3, 2, 1, else the base Quality). It then
    /// takes the entry at index MapState % 20 - 1. For example, MapState 45 selects Quality3 and
    /// entry 4, while MapState 7 selects Quality and entry 6.
    /// </summary>
    public int GetEnemyQuality(int rare)
    {
        TriggerRare TR = DicDataManager.GetInstance().dic_TriggerRare[rare];
        int TmpMapTypeIndex = ISingleton<PlayerMapMgr>.Instance().MapState / 20;
        string QualityTmpString = string.Empty;
        if (TmpMapTypeIndex == 3)
        {
            QualityTmpString = TR.Quality4;
        }
        else if(TmpMapTypeIndex == 2)
        {
            QualityTmpString = TR.Quality3;
        }
        else if (TmpMapTypeIndex == 1)
        {
            QualityTmpString = TR.Quality2;
        }
        else
        {
            QualityTmpString = TR.Quality;
        }
        string[] strQualitys = QualityTmpString.Split(AppConst.GameFenHao);
        int iQuality = int.Parse(strQualitys[ISingleton<PlayerMapMgr>.Instance().MapState % 20 - 1]);

        Util.LogBrarano("遇到怪物的品质 " + iQuality);

        return iQuality;
    }
}
