/*
 * Holds the player's current map location and birth location as state, county, level and tile
 * position. Only SetBorn and SavePlayerMap write them to the saved game; the other setters change
 * memory only. Location ids used elsewhere pack these as state*100 + county*10 + level, and
 * SetMap(int) unpacks them.
 */
using garravex;
using SimpleFramework;
/// <summary>
/// 
/// <para>功能 ：	用于保存玩家的地图数据</para>
/// </summary>
public class PlayerMapMgr : ISingleton<PlayerMapMgr> {
    //当前在地图的位置
	public int MapState = 1;
	public int MapCounty = 1;
	public int MapLevel = 3;
	/// <summary>
	/// -1 marks a position that has not been set.
	/// </summary>
	public int PostionX = -1;
	public int PostionY = -1;

    //玩家出生在地图的位置
	public int BornX = -1;
	/// <summary>
	/// IsHaveBorn treats the birth point as set only when both coordinates are 0 or more.
	/// </summary>
	public int BornY = -1;
	public int BornState = 1;
	public int BornCounty = 1;
	public int BornLevel = 3;

	public void SetPlayerMapData(PlayerMapMgr data)
	{
        // Replaces the shared instance field with the loaded object, so later reads of that field
        // see the loaded values instead of this object's.
        ISingleton<PlayerMapMgr>.instance = data;
	}

	public void SetMap(int state, int county, int level)
	{
		MapState = state;
		MapCounty = county;
		MapLevel = level;
	}

	public void SetMap(int Fuben)
	{
		// Example: 1232 gives state 12, county 3 and level 2. County and level must each be a
		// single digit for this to round-trip.
		MapState = Fuben / 100;
		MapCounty = (Fuben % 100) / 10;
		MapLevel = (Fuben % 100) % 10;
	}

	public void SetBacktoChengChi()
	{
		// Copies the birth point into the current location in memory only; nothing is saved here.
		MapState = BornState;
		MapCounty = BornCounty;
		MapLevel = BornLevel;
        PostionX = BornX;
        PostionY = BornY;
        Util.LogYang("born "+BornState+"  "+BornCounty+"  "+BornLevel);
	}

	public void SetState(int state)
	{
		MapState = state;
	}

	public void SetCounty(int county)
	{
		MapCounty = county;
		
		// Wraps across state boundaries with four counties per state: 5 moves to county 1 of the
		// next state, and 0 moves to county 4 of the previous one. A larger overshoot still lands
		// on county 1 or 4 and moves only one state.
		if (MapCounty > 4)
		{
			MapState += 1;
			MapCounty = 1;
		}
		else if (MapCounty < 1)
		{
			MapState -= 1;
			MapCounty = 4;
		}
	}

	public void SetLevel(int level)
	{
		MapLevel = level;
	}

	public void SetPostion(int x, int y)
	{
		PostionX = x;
		PostionY = y;
	}

	public void SetBorn(int state, int county, int level, int x, int y)
	{
		BornX = x;
		BornY = y;
		BornState = state;
		BornCounty = county;
        BornLevel = level;
        Util.LogYang("born " + BornState + "  " + BornCounty + "  " + BornLevel);
        // Saves the object held in the shared instance field.
        ISingleton<GameDataConfig>.Instance().WritePlayerMapData(ISingleton<PlayerMapMgr>.instance);
		
	}

	public void SavePlayerMap(int state, int county, int level, int x, int y)
	{
		MapState = state;
		MapCounty = county;
		MapLevel = level;
		PostionX = x;
		PostionY = y;
		ISingleton<GameDataConfig>.Instance().WritePlayerMapData(ISingleton<PlayerMapMgr>.instance);
	}

	public bool IsHaveBorn()
	{	
		if (BornX > -1 && BornY > -1)
		{	
			return true;
		}
		return false;
	}
}
