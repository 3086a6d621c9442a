/*
 * Tracks which travel points the player has unlocked and finds the neighbours of the current one.
 * UnLoakDakList stores keys sorted ascending; AllDakList holds the InMap of every configured
 * point, rebuilt by SetDakData after loading. Lookups turn a map id into a key as id * 1000 + 117
 * and return 0 or 1 when a neighbour is missing. DakItem reads those two values.
 */
using System.Collections.Generic;

public class DakMgr : ISingleton<DakMgr>
{
	/// <summary>
	/// Kept sorted by UnLockDak, which the neighbour searches below depend on.
	/// </summary>
	public List<uint> UnLoakDakList = new List<uint>();
	private List<uint> AllDakList = new List<uint>();

	public void SetDakData(DakMgr data)
	{
		ISingleton<DakMgr>.instance = data;
		LoadAllDak(ISingleton<DakMgr>.instance);
	}

	/// <summary>
	/// Returns the first unlocked key above id, or 1 when there is none.
	/// </summary>
	public uint GetNextUnLockDak(uint id)
	{
		foreach (uint unLoakDak in UnLoakDakList)
		{
			if (unLoakDak > id)
			{
				return unLoakDak;
			}
		}
		return 1u;
	}

	/// <summary>
	/// Walks the sorted list and keeps the last key below id, stopping at the first key that is not
	/// below it. Returns 1 when no key is below.
	/// </summary>
	public uint GetLastUnLockDak(uint id)
	{
		uint result = 1u;
		foreach (uint unLoakDak in UnLoakDakList)
		{
			if (unLoakDak < id)
			{
				result = unLoakDak;
				continue;
			}
			break;
		}
		return result;
	}

	public void SaveDakDate()
	{
		ISingleton<GameDataConfig>.Instance().WriteDakData(ISingleton<DakMgr>.instance);
	}

	public bool IsUnLock(uint id)
	{
		foreach (uint unLoakDak in UnLoakDakList)
		{
			if (unLoakDak == id)
			{
				return true;
			}
		}
		return false;
	}

	private void UnLockDak(uint id)
	{
		if (!IsUnLock(id))
		{
			UnLoakDakList.Add(id);
			UnLoakDakList.Sort();
			SaveDakDate();
		}
	}

	/// <summary>
	/// Works on the instance passed in, so after SetDakData replaces the singleton the new object's
	/// list is filled. The order follows the dictionary's enumeration order.
	/// </summary>
	private void LoadAllDak(DakMgr dak)
	{
		dak.AllDakList.Clear();
		Dictionary<uint, garravex.Dak> dic_Dak = DicDataManager.GetInstance().dic_Dak;
		foreach (KeyValuePair<uint, garravex.Dak> item in dic_Dak)
		{
			dak.AllDakList.Add(item.Value.InMap);
		}
	}

	public void CheckHaveDak(uint id)
	{
		foreach (uint allDak in AllDakList)
		{
			if (allDak == id)
			{
				// Unlocks only when id is some point's InMap. For example, map 3 stores key 3117.
				UnLockDak(id * 1000 + 117);
				return;
			}
		}
	}

	/// <summary>
	/// Returns 0 both for a match at the front and for no match.
	/// </summary>
	private int GetIndexUnlockDak(uint id)
	{
		for (int i = 0; i < UnLoakDakList.Count; i++)
		{
			if (id * 1000 + 117 == UnLoakDakList[i])
			{
				return i;
			}
		}
		return 0;
	}

	private int GetIndexCurDak(uint id)
	{
		for (int i = 0; i < AllDakList.Count; i++)
		{
			if (id == AllDakList[i])
			{
				return i;
			}
		}
		return 0;
	}

	public uint GetLastDak(uint id)
	{
		int indexUnlockDak = GetIndexUnlockDak(id);
		if (indexUnlockDak > 0)
		{
			return UnLoakDakList[indexUnlockDak - 1];
		}
		// The previous neighbour comes from the unlocked list. With keys [1117, 3117, 5117] and id
		// 3 it is 1117. At index 0 the result is 0 when id is the first configured map and 1
		// otherwise.
		if (AllDakList[0] == id)
		{
			return 0u;
		}
		return 1u;
	}

	public uint GetNextDak(uint id)
	{
		int indexUnlockDak = GetIndexUnlockDak(id);
		// With the keys above and id 3 the result is 5117. It is 0 when id is the last configured
		// map, and 1 when the key is the last unlocked one.
		if (GetIndexCurDak(id) == AllDakList.Count - 1)
		{
			return 0u;
		}
		if (indexUnlockDak == UnLoakDakList.Count - 1)
		{
			return 1u;
		}
		return UnLoakDakList[indexUnlockDak + 1];
	}
}
