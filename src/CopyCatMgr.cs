/*
 * Persistent state for the challenge mode: one CopyCatData per variant, the list of unlocked
 * entries and the time of the last daily reset. Every setter that changes state writes the whole
 * singleton through GameDataConfig. GetBarDataByType creates a variant's record on first access,
 * with a freshly built opponent pool. The pool filters enemies by rarity and by the player's
 * current map band.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Per-variant record: the opponent pool, the last free-use stamp, the pool refresh stamp and the
/// attempts used today. The times are in seconds from TimeSynchMgr.
/// </summary>
public class CopyCatData
{
	public BarType type = BarType.Coin;
	public List<uint> list = new List<uint>();
	public int lastUpdateTime;
	public int LastPoolUpdateTime;
	public int times;
}
public class CopyCatMgr : ISingleton<CopyCatMgr>
{
	public List<CopyCatData> BarList = new List<CopyCatData>();
	public List<int> UnlockCopyCatList = new List<int>();
	public int LastResetTimes;

	/// <summary>
	/// Replaces the singleton instance itself, for example with loaded data. Later calls to
	/// Instance() then act on the object passed in.
	/// </summary>
	public void SetCopyCatData(CopyCatMgr data)
	{
		ISingleton<CopyCatMgr>.instance = data;
	}

	public void SaveCopyCatDate()
	{
		ISingleton<GameDataConfig>.Instance().WriteCopyCatData(ISingleton<CopyCatMgr>.instance);
	}

	public void UnLockCopyCat(int id)
	{
		if (!UnlockCopyCatList.Contains(id))
		{
			UnlockCopyCatList.Add(id);
		}
	}

	public int GetUnLockCount()
	{
		return UnlockCopyCatList.Count;
	}

	public void SetTimes(BarType type)
	{
		CopyCatData barDataByType = GetBarDataByType(type);
		barDataByType.times++;
		SaveCopyCatDate();
	}

	/// <summary>
	/// Clears the count without saving. SetLastResetTimes saves once after clearing both variants.
	/// </summary>
	public void RetSetTimes(BarType type)
	{
		CopyCatData barDataByType = GetBarDataByType(type);
		barDataByType.times = 0;
	}

	public int GetTims(BarType type)
	{
		return GetBarDataByType(type).times;
	}

	/// <summary>
	/// Never returns null: an unknown variant gets a new record with a generated pool, which is
	/// added to BarList. Its LastPoolUpdateTime stays unset, unlike after SetList.
	/// </summary>
	public CopyCatData GetBarDataByType(BarType type)
	{
		foreach (CopyCatData bar in BarList)
		{
			if (type == bar.type)
			{
				return bar;
			}
		}
		CopyCatData copyCatData = new CopyCatData();
		copyCatData.type = type;
		copyCatData.list = GetBarList(type);
		BarList.Add(copyCatData);
		return copyCatData;
	}

	public void SetLastUpdate(BarType type)
	{
		CopyCatData barDataByType = GetBarDataByType(type);
		barDataByType.lastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();
		SaveCopyCatDate();
	}

	public int GetLastUpdate(BarType type)
	{
		CopyCatData barDataByType = GetBarDataByType(type);
		return barDataByType.lastUpdateTime;
	}

	/// <summary>
	/// The attempt is free once at least the variant's cooldown (43200 or 86400 seconds) has passed
	/// since lastUpdateTime.
	/// </summary>
	public bool IsFree(BarType type)
	{
		int num = 0;
		if (type == BarType.Coin)
		{
			num = 43200;
		}
		else
		{
			num = 86400;
		}
		CopyCatData barDataByType = GetBarDataByType(type);
		if (TimeSynchMgr.GetInstance().GetCurSecond() - barDataByType.lastUpdateTime >= num)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Stamps the reset time, then zeroes the used attempts for both variants and saves once.
	/// </summary>
	public void SetLastResetTimes()
	{
		LastResetTimes = TimeSynchMgr.GetInstance().GetCurSecond();
		RetSetTimes(BarType.Coin);
		RetSetTimes(BarType.Gold);
		SaveCopyCatDate();
	}

	public int GetLastResetTimes()
	{
		return LastResetTimes;
	}

	public void SetPoolLastUpdate(BarType type)
	{
		CopyCatData barDataByType = GetBarDataByType(type);
		barDataByType.LastPoolUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();
		SaveCopyCatDate();
	}

	public int GetPoolLastUpdate(BarType type)
	{
		CopyCatData barDataByType = GetBarDataByType(type);
		return barDataByType.LastPoolUpdateTime;
	}

	/// <summary>
	/// Rebuilds the pool, stamps its refresh time and saves.
	/// </summary>
	public void SetList(BarType type)
	{
		CopyCatData barDataByType = GetBarDataByType(type);
		barDataByType.list = GetBarList(type);
		barDataByType.LastPoolUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();
		SaveCopyCatDate();
	}

	/// <summary>
	/// The index is drawn from 0–9, which matches the 10 entries requested when the pool is built.
	/// </summary>
	public uint RandomEnemy(BarType type)
	{
		return GetList(type)[Random.Range(0, 10)];
	}

	public List<uint> GetList(BarType type)
	{
		CopyCatData barDataByType = GetBarDataByType(type);
		if (barDataByType.list.Count == 0)
		{
			SetList(type);
		}
		return barDataByType.list;
	}

	private List<uint> GetBarList(BarType type)
	{
		List<uint> list = new List<uint>();
		List<uint> items = null;
		int num = 0;
		// The coin variant draws enemies of rarity 5; every other variant draws rarity 6.
		num = ((type != BarType.Coin) ? 6 : 5);
		// The map band is MapState / 20 + 1, so MapState 45 gives band 3. Enemies of Type 3 are
		// excluded.
		int num2 = ISingleton<PlayerMapMgr>.Instance().MapState / 20 + 1;
		Dictionary<uint, garravex.Enemy> dic_Enemy = DicDataManager.GetInstance().dic_Enemy;
		foreach (KeyValuePair<uint, garravex.Enemy> item in dic_Enemy)
		{
			if (item.Value.Type != 3 && item.Value.Rare == num && item.Value.MapType == num2)
			{
				list.Add(item.Key);
			}
		}
		// Asks Util.RandomDiffList for 10 entries from the matching enemy IDs.
		items = Util.RandomDiffList(list, 10, true);
		return items;
	}
}
