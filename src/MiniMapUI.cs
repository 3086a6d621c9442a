/*
 * Fills the mini map panel for the player's current location and opens the world map when clicked.
 * SetMiniMapData takes a place name and coordinates from the map list, then picks one layout by
 * the kind of the current MapLevel. Open field, two town kinds, two dungeon kinds and the tower
 * each show their own counters and background, and any other kind hides the panel. The counters
 * come from FuBenMgr data for the id built from the player's state, county and level. GetTanSuoDu
 * reads that same id.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class MiniMapUI : MonoBehaviour {

	public Image  BgImage;
	public Text   State;
	public Text   County;
	public Text   Level;
	public Text   LevelName;
    public Text   Text1;
    public Text   Text2;
	public Text   Text3;
	public Text   Text4;
	public Text   Text5;
	public Text   Text6;

	private MapListUI mMapListUI;
    /// <summary>
    /// Current location id, set in SetMiniMapData and read by GetTanSuoDu.
    /// </summary>
    private uint fuben;

	public void SetMiniMapData(MapListUI mapui)
	{
		// Plain assignment rather than +=, so calling this again leaves a single handler.
		UIEventListener.Get (gameObject).onClick = OnShowWordMap;
        gameObject.SetActive(true);
        // Entry 0 of the map list is the fallback name source. The entry at the player's current
        // position is preferred when it names a place.
        uint fubenState = mapui.GetMapID(0);
        uint fubenId = mapui.GetMapID(mapui.GetCurPos());
		fuben = Util.GetNewIdByStateCountyLevel ();

        Map mapdata = null;
        // The position entry's name is used only when its id is non-zero and its type is 1 or 2;
        // otherwise the name comes from entry 0.
        if (fubenId > 0)
        {
            mapdata = DicDataManager.GetInstance().dic_Explain[fubenId];
            if (mapdata.Type == 1 || mapdata.Type == 2)
            {
                Text1.text = mapdata.Name;
            }
            else
            {
                mapdata = DicDataManager.GetInstance().dic_Explain[fubenState];
                Text1.text = mapdata.Name;
            }
        }
        else
        {
            mapdata = DicDataManager.GetInstance().dic_Explain[fubenState];
            Text1.text = mapdata.Name;
        }
     
		Text2.text = "X" + mapui.player_y + " Y" + mapui.player_x;

        // Called before the GetFuBenDataByID(fuben) reads below.
        ISingleton<FuBenMgr>.Instance().AddFuBen (fuben);

		// The tests run in this order and only the first match sets the layout.
		if (Util.IsMainLevel(ISingleton<PlayerMapMgr>.Instance().MapLevel)) {
			State.text = DicDataManager.GetInstance().dic_ZhouID[ISingleton<PlayerMapMgr>.Instance().MapState].Name;
			State.gameObject.SetActive(true);
			County.text = Util.GetMapNameByID(fuben);
			County.gameObject.SetActive(true);
			Level.gameObject.SetActive(false);
			
			Text3.text = "探索度";
			// Percentage from GetTanSuoDu, always between 0 and 100.
			Text4.text = GetTanSuoDu() + "%";
			Text3.gameObject.SetActive(true);
			Text4.gameObject.SetActive(true);
			Text5.text = "野外Boss";
			// Shows remaining over total; for example, if the field boss total were 3 and one was
			// killed, the text reads 2/3.
			Text6.text = (AppConst.FeildBoss - ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).KillFeildBoss) + "/" + AppConst.FeildBoss;
			bool isShowFeildBossText = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).IsShowFeildBoss;
			// The field boss label and count appear only when the location's data sets
			// IsShowFeildBoss.
			Text5.gameObject.SetActive(isShowFeildBossText);
			Text6.gameObject.SetActive(isShowFeildBossText);

			BgImage.sprite = ResourceManager.LoadSprite("button_xiaoditu");
		}
		else if (Util.IsChengChi(ISingleton<PlayerMapMgr>.Instance().MapLevel))
		{
			State.gameObject.SetActive(false);
			County.gameObject.SetActive(false);
			Level.gameObject.SetActive(true);
			// Town layouts show only the building name and hide every counter.
			LevelName.text = Util.GetMapNameByID(Util.GetCurFubenID(MapBulidType.ChengChi));

			Text3.gameObject.SetActive(false);
			Text4.gameObject.SetActive(false);
			Text5.gameObject.SetActive(false);
			Text6.gameObject.SetActive(false);

			BgImage.sprite = ResourceManager.LoadSprite("button_xiaoditu");
		}
		else if (Util.IsCunZhunag(ISingleton<PlayerMapMgr>.Instance().MapLevel))
		{	
			State.gameObject.SetActive(false);
			County.gameObject.SetActive(false);
			Level.gameObject.SetActive(true);
			LevelName.text = Util.GetMapNameByID(Util.GetCurFubenID(MapBulidType.CunZhuang));

			Text3.gameObject.SetActive(false);
			Text4.gameObject.SetActive(false);
			Text5.gameObject.SetActive(false);
			Text6.gameObject.SetActive(false);

			BgImage.sprite = ResourceManager.LoadSprite("button_xiaoditu");
		}
		else if (Util.IsDongXue(ISingleton<PlayerMapMgr>.Instance().MapLevel))
		{
			State.gameObject.SetActive(false);
			County.gameObject.SetActive(false);
			Level.gameObject.SetActive(true);
			LevelName.text = Util.GetMapNameByID(Util.GetCurFubenID(MapBulidType.DongXue));

			Text3.text = "宝箱";
			// Remaining boxes, shown as the total minus the boxes taken.
			Text4.text = (AppConst.FubenBox - ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).GetBoxNum) + "/" + AppConst.FubenBox;
			Text3.gameObject.SetActive(true);
			Text4.gameObject.SetActive(true);
			Text5.text = "Boss";
			// Remaining bosses, shown as the total minus the common bosses killed.
			Text6.text = (AppConst.FubenBoss - ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).KillCommonBoss) + "/" + AppConst.FubenBoss;;
			Text5.gameObject.SetActive(true);
			Text6.gameObject.SetActive(true);

			BgImage.sprite = ResourceManager.LoadSprite("button_xiaoditu2");
		}
		else if (Util.IsBaoLei(ISingleton<PlayerMapMgr>.Instance().MapLevel))
		{
			State.gameObject.SetActive(false);
			County.gameObject.SetActive(false);
			Level.gameObject.SetActive(true);
			LevelName.text = Util.GetMapNameByID(Util.GetCurFubenID(MapBulidType.BaoLei));

			Text3.text = "宝箱";
			Text4.text = (AppConst.FubenBox - ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).GetBoxNum) + "/" + AppConst.FubenBox;
			Text3.gameObject.SetActive(true);
			Text4.gameObject.SetActive(true);
			Text5.text = "Boss";
			Text6.text = (AppConst.FubenBoss - ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).KillCommonBoss) + "/" + AppConst.FubenBoss;;
			Text5.gameObject.SetActive(true);
			Text6.gameObject.SetActive(true);

			BgImage.sprite = ResourceManager.LoadSprite("button_xiaoditu3");
		}
		else if (Util.IsWuJinZhiTa(ISingleton<PlayerMapMgr>.Instance().MapLevel))
		{
			State.gameObject.SetActive(false);
			County.gameObject.SetActive(false);
			Level.gameObject.SetActive(true);
			LevelName.text = Util.GetMapNameByID(Util.GetCurFubenID(MapBulidType.YingXiongTa));
			Text3.text = "当前层数";
			// The tower shows only its current floor.
			Text4.text = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).Floor + "层";
			Text3.gameObject.SetActive(true);
			Text4.gameObject.SetActive(true);
			Text5.gameObject.SetActive(false);
			Text6.gameObject.SetActive(false);

			BgImage.sprite = ResourceManager.LoadSprite("button_xiaoditu4");
		}
        else
        {
            // Unknown location kinds hide the whole panel, even though the name and coordinates
            // were already written.
            gameObject.SetActive(false);
        }
	}

	/// <summary>
	/// Exploration percent: 25 for an unlocked location, plus 5 for each box taken and each common
	/// boss killed, capped at 100. Example: unlocked with 4 boxes and 3 bosses gives 25 + 35 = 60;
	/// with 20 boxes it stops at 100.
	/// </summary>
	private int GetTanSuoDu()
	{
		int tansuodu = 0;
		if (ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).IsUnLock)
		{
			tansuodu += 25;
		}

		int box = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).GetBoxNum;
		int boss = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).KillCommonBoss;
		tansuodu += (box + boss) * 5;
		if (tansuodu > 100)
		{
			tansuodu = 100;
		}

		return tansuodu;
	}

	 
	public void OnShowWordMap(GameObject obj)
	{
		UIManager.Instance.ShowWindow(WindowID.WordMapUI, true);
	}
}
