/*
 * Shows a grid exploration map and moves the player over it one cell per tap. The map is a flat
 * string array loaded from MapDataMgr for the current state, county and level. Each cell is "id"
 * or "id;flag" at index row * columns + column, and cell 0 supplies the background map id. Loading
 * runs as a staged coroutine that sizes the UI, places the player, spawns pooled item views and
 * saves. Each step goes through IsMove, which reads the target cell's table row and may start a
 * battle, open a window, grant items or switch maps, and the edited array is handed back to
 * MapDataMgr after changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapListUI : MonoBehaviour
{
	/// <summary>
	/// Pool of cloned item views. Inactive entries are free for reuse, so views are hidden rather
	/// than destroyed between map loads.
	/// </summary>
	[HideInInspector]
	private List<GameObject> BagItemPool = new List<GameObject>();

	public AssetCheckMapUI CheckMapUI;

	public GameObject Itemobj;

	public GameObject ItemPanel;

	public MiniMapUI MiniMap;

	public GameObject Mask;

	public UGUISpriteAnimation PlayAnimation;

	public Text NoTriggerStepsNum;

	public Image MapBg;

	[HideInInspector]
	public uint MapBgID;

	public RawImage Fog;

	public Button LastButton;

	public Button NextButton;

	/// <summary>
	/// Pixel size of one cell. UI sizes, item positions, map scrolling and fog rectangles all
	/// multiply by it, so a 30 x 20 map is 1500 x 1000.
	/// </summary>
	private int scale = 50;

	/// <summary>
	/// Player row index. Rows grow downward on screen because item views sit at y = -row * scale.
	/// </summary>
	[HideInInspector]
	public int player_x;

	[HideInInspector]
	public int player_y;

	/// <summary>
	/// Row count from the map data; the column count is derived from it in LoadMapData.
	/// </summary>
	private int mapMaxRow;

	private int mapMaxCol;

	private bool isFog;

	/// <summary>
	/// True while the mask is held. Update turns taps into moves only while it is set.
	/// </summary>
	private bool isStart;

	/// <summary>
	/// Indices of empty cells (id 0, with index 0 excluded) where task targets and field enemies
	/// may be placed.
	/// </summary>
	private List<int> RandomPostionList = new List<int>();

	/// <summary>
	/// Index of the cell whose encounter started the last battle or dialog. 0 means none, which is
	/// why BattleSuccess and DeleteNpc skip it. It is reset at the start of each Move.
	/// </summary>
	private int MovePostion;

	/// <summary>
	/// How the player arrived. None restores the saved position; any other value places the player
	/// from the matching building's cell.
	/// </summary>
	private MapBulidType fromType;

	/// <summary>
	/// Scratch split result shared by ParseMapData and UpdataFog.
	/// </summary>
	private string[] splite_2;

	/// <summary>
	/// Reused list of drops shown after opening a box.
	/// </summary>
	private List<DropItem> list = new List<DropItem>();

	/// <summary>
	/// Set only during UseSelectAction. It makes IsMove act on the player's own cell at once
	/// instead of deferring actions to MoveCallBack.
	/// </summary>
	private bool IsUseSelect;

	private Texture2D texRender;

	/// <summary>
	/// Cell strings. This is the same array object as mMapData.MapArray, so edits here are carried
	/// by the mMapData passed to SaveMapData.
	/// </summary>
	private string[] mapBaseData;

	private MapData mMapData;

	/// <summary>
	/// Moves since the last NoTriggerEnemy call. It is incremented on every Move, whether the step
	/// succeeded or not.
	/// </summary>
	private int moveSteps;

	/// <summary>
	/// Step budget during which hidden encounters cannot trigger. -1 keeps the counter label
	/// hidden.
	/// </summary>
	private int NoTriggerSteps = -1;

	/// <summary>
	/// Action queued by IsMove to run after the step animation delay, such as entering a battle or
	/// another map.
	/// </summary>
	private Action MoveCallBack;

	/// <summary>
	/// Wires the mask's press and release to isStart before the first load.
	/// </summary>
	private void Start()
	{
		fromType = MapBulidType.None;
		UIEventListener.Get(Mask).onDown = OnClickDown;
		UIEventListener.Get(Mask).onUp = OnClickUp;
		Init();
	}

	private void OnClickDown(GameObject obj)
	{
		isStart = true;
		Util.LogBrarano("OnClickDown");
	}

	private void OnClickUp(GameObject obj)
	{
		isStart = false;
		Util.LogBrarano("OnClickUp");
	}

	/// <summary>
	/// Restarts the full load for whichever state, county and level PlayerMapMgr now holds; map
	/// changes and returning to the city come back through here. The step buttons show only in test
	/// mode below level 3, and the back button is hidden on state 1, county 1.
	/// </summary>
	private void Init()
	{
		StartCoroutine(InitAllMapData());
		ISingleton<DakMgr>.Instance().CheckHaveDak(Util.GetNewIdByStateCountyLevel());
		ISingleton<TrainMgr>.Instance().CheckHaveTrain(Util.GetNewIdByStateCountyLevel());
		if (ClientDebug.GetDebugCfg(ClientDebugType.testMode) && ISingleton<PlayerMapMgr>.Instance().MapLevel < 3)
		{
			((Component)LastButton).gameObject.SetActive(ISingleton<PlayerMapMgr>.Instance().MapState != 1 || ISingleton<PlayerMapMgr>.Instance().MapCounty != 1);
			((Component)NextButton).gameObject.SetActive(true);
		}
		else
		{
			((Component)LastButton).gameObject.SetActive(false);
			((Component)NextButton).gameObject.SetActive(false);
		}
		SetPlayAnimation(MapMove.up);
	}

	/// <summary>
	/// Each stage yields to the end of the frame so the progress bar can redraw. The order matters:
	/// LoadMapData sets the dimensions that InitMapUI and the position code read. InitMapData comes
	/// last because it centres and reveals around the position chosen just before.
	/// </summary>
	private IEnumerator InitAllMapData()
	{
		Util.LogBraranoFormat("开始初始化");
		AssetCheckData data = new AssetCheckData();
		data.msg = "加载资源中，请稍后";
		data.value = 0.2f;
		CheckMapUI.UpdateBar(data);
		((Component)CheckMapUI).gameObject.SetActive(true);
		yield return new WaitForEndOfFrame();
		LoadMapData();
		data.value = 0.4f;
		CheckMapUI.UpdateBar(data);
		yield return new WaitForEndOfFrame();
		InitMapUI();
		data.value = 0.6f;
		CheckMapUI.UpdateBar(data);
		yield return new WaitForEndOfFrame();
		if (fromType == MapBulidType.None)
		{
			InitPlayerPostion();
		}
		else
		{
			ChangeMapPlayerPostion();
		}
		data.value = 0.8f;
		CheckMapUI.UpdateBar(data);
		yield return new WaitForEndOfFrame();
		InitMapData();
		data.value = 1f;
		CheckMapUI.UpdateBar(data);
		yield return new WaitForEndOfFrame();
		Util.LogBraranoFormat("初始化完成");
		((Component)CheckMapUI).gameObject.SetActive(false);
		Util.PlayMapMusic();
		ISingleton<YinDaoMgr>.Instance().CheckYinDaoMap();
	}

	/// <summary>
	/// Returns the id part of a cell, so "51;2" gives 51. Index 0 gives the background map id.
	/// </summary>
	public uint GetMapID(int index)
	{
		uint result = uint.Parse(mapBaseData[index].Split(';')[0]);
		return result;
	}

	/// <summary>
	/// Flat index of the player cell. For example, row 3, column 5 on a 30-column map gives 95.
	/// </summary>
	public int GetCurPos()
	{
		return player_x * mapMaxCol + player_y;
	}

	public void DisShow()
	{
	}

	public void Show()
	{
	}

	/// <summary>
	/// Columns are total cells divided by rows, so 600 cells over 20 rows gives 30. Any remainder
	/// is dropped by the integer division.
	/// </summary>
	private void LoadMapData()
	{
		mMapData = ISingleton<MapDataMgr>.Instance().LoadMapData(ISingleton<PlayerMapMgr>.Instance().MapState, ISingleton<PlayerMapMgr>.Instance().MapCounty, ISingleton<PlayerMapMgr>.Instance().MapLevel);
		mapBaseData = mMapData.MapArray;
		mapMaxRow = mMapData.row;
		mapMaxCol = mapBaseData.Length / mapMaxRow;
		GetRandomPostionList();
	}

	/// <summary>
	/// The loop starts at 1 so the background cell 0 is never used as a spawn spot.
	/// </summary>
	private void GetRandomPostionList()
	{
		RandomPostionList.Clear();
		for (int i = 1; i < mapBaseData.Length; i++)
		{
			if (IsCanRandomRoad(uint.Parse(mapBaseData[i].Split(';')[0])))
			{
				RandomPostionList.Add(i);
			}
		}
	}

	private bool IsCanRandomRoad(uint id)
	{
		if (id == 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Places the player from the first cell holding the arrival building's id. When no cell
	/// matches, the search returns 0 and the player starts from row 0, column 0 before any offset.
	/// Because rows grow downward, player_x++ puts the player one cell below the building.
	/// </summary>
	private void ChangeMapPlayerPostion()
	{
		int pos = FindPostionByBulidType(fromType);
		player_x = pos / mapMaxCol;
		player_y = pos % mapMaxCol;
		if (fromType > MapBulidType.MingYuanShiZhao && fromType < MapBulidType.DakWndBulid)
		{
			player_x++;
		}
		else if (fromType == MapBulidType.DakWndBulid)
		{
			player_x++;
		}
		else if (fromType == MapBulidType.ShiGuangZhiMen)
		{
			// This arrival ignores the found cell and uses the map centre.
			player_x = mapMaxRow / 2;
			player_y = mapMaxCol / 2;
		}
		else if (fromType == MapBulidType.ChengChi)
		{
			// City arrivals shift by the id of the matched cell. Ids 47 and 48 move two rows down,
			// 49 and 50 move one row down, and 48 and 50 also move one column left.
			int buildId = int.Parse(mapBaseData[pos].Split(';')[0]);
			if (buildId == 47)
			{
				player_x += 2;
			}
			else if (buildId == 48)
			{
				player_x += 2;
				player_y--;
			}
			else if (buildId == 49)
			{
				player_x++;
			}
			else if (buildId == 50)
			{
				player_x++;
				player_y--;
			}
		}
		Util.LogBrarano("player_x  " + player_x + " \nplayer_y   " + player_y);
	}

	/// <summary>
	/// A stored -1 on either axis means no saved position, so the player starts at the centre, for
	/// example (10, 15) on a 20 x 30 map.
	/// </summary>
	private void InitPlayerPostion()
	{
		player_x = ISingleton<PlayerMapMgr>.Instance().PostionX;
		player_y = ISingleton<PlayerMapMgr>.Instance().PostionY;
		if (player_x == -1 || player_y == -1)
		{
			player_x = mapMaxRow / 2;
			player_y = mapMaxCol / 2;
		}
	}

	/// <summary>
	/// Sizes the fog, background, item panel and this map to columns x rows cells. Fog is turned
	/// off here, so the fog drawing in Draw(int, ...) and UpdataFog does nothing unless isFog is
	/// set again.
	/// </summary>
	private void InitMapUI()
	{
		isFog = false;
		((Graphic)Fog).rectTransform.sizeDelta = new Vector2(mapMaxCol * scale, mapMaxRow * scale);
		((Component)MapBg).GetComponent<RectTransform>().sizeDelta = ((Graphic)Fog).rectTransform.sizeDelta;
		ItemPanel.GetComponent<RectTransform>().sizeDelta = ((Graphic)Fog).rectTransform.sizeDelta;
		GetComponent<RectTransform>().sizeDelta = ((Graphic)Fog).rectTransform.sizeDelta;
		((Component)Fog).gameObject.SetActive(isFog);
	}

	/// <summary>
	/// Hides every pooled view first so views from the previous map are recycled. It then rebuilds
	/// the views, positions the map and saves.
	/// </summary>
	public void InitMapData()
	{
		foreach (GameObject item in BagItemPool)
		{
			item.SetActive(false);
		}
		ParseMapData();
		if (isFog)
		{
			UpdataFog();
		}
		InitMapPostion();
		SaveMapData();
	}

	/// <summary>
	/// Steps to the previous county and arrives by its NextZhuBen building.
	/// </summary>
	public void OnLastMap()
	{
		int mapCounty = ISingleton<PlayerMapMgr>.Instance().MapCounty;
		mapCounty--;
		ISingleton<PlayerMapMgr>.Instance().SetCounty(mapCounty);
		fromType = MapBulidType.NextZhuBen;
		EnterOtherMap();
	}

	/// <summary>
	/// Steps to the next county and arrives by its LastZhuBen building.
	/// </summary>
	public void OnNextMap()
	{
		int mapCounty = ISingleton<PlayerMapMgr>.Instance().MapCounty;
		mapCounty++;
		ISingleton<PlayerMapMgr>.Instance().SetCounty(mapCounty);
		fromType = MapBulidType.LastZhuBen;
		EnterOtherMap();
	}

	/// <summary>
	/// Persists the whole cell array and the player position for the current state, county and
	/// level.
	/// </summary>
	private void SaveMapData()
	{
		ISingleton<MapDataMgr>.Instance().SaveMapData(mMapData, ISingleton<PlayerMapMgr>.Instance().MapState, ISingleton<PlayerMapMgr>.Instance().MapCounty, ISingleton<PlayerMapMgr>.Instance().MapLevel, player_x, player_y);
	}

	/// <summary>
	/// Clears fog inside a pixel rectangle by zeroing alpha, after clamping the rectangle to the
	/// texture. The edited texture is then reapplied to the fog material's _RendTex slot.
	/// </summary>
	private void Draw(Rect rect)
	{
		if (rect.xMin < 0f)
		{
			rect.xMin = 0f;
		}
		if (rect.yMin < 0f)
		{
			rect.yMin = 0f;
		}
		if (rect.xMax > (float)((Texture)texRender).width)
		{
			rect.xMax = ((Texture)texRender).width;
		}
		if (rect.yMax > (float)((Texture)texRender).height)
		{
			rect.yMax = ((Texture)texRender).height;
		}
		for (int i = (int)rect.xMin; i < (int)rect.xMax; i++)
		{
			for (int j = (int)rect.yMin; j < (int)rect.yMax; j++)
			{
				Color pixel = texRender.GetPixel(i, j);
				pixel.a = 0f;
				texRender.SetPixel(i, j, pixel);
			}
		}
		texRender.Apply();
		((Graphic)Fog).material.SetTexture("_RendTex", (Texture)texRender);
	}

	/// <summary>
	/// Refills the whole fog texture with opaque white, covering the map again.
	/// </summary>
	private void Reset()
	{
		for (int i = 0; i < ((Texture)texRender).width; i++)
		{
			for (int j = 0; j < ((Texture)texRender).height; j++)
			{
				Color pixel = texRender.GetPixel(i, j);
				pixel.a = 1f;
				pixel.r = 1f;
				pixel.g = 1f;
				pixel.b = 1f;
				texRender.SetPixel(i, j, pixel);
			}
		}
		texRender.Apply();
		((Graphic)Fog).material.SetTexture("_RendTex", (Texture)texRender);
	}

	/// <summary>
	/// Converts cells to texture pixels with y flipped, since texture rows start at the bottom
	/// while map rows start at the top; row names the lowest row of the block. With 10 rows and
	/// scale 50, Draw(5, 4, 3, 3) makes Rect(200, 200, 150, 150), which clears rows 5 to 3 and
	/// columns 4 to 6.
	/// </summary>
	private void Draw(int row, int col, int num_x = 1, int num_y = 1)
	{
		if (isFog)
		{
			Rect rect = new Rect(col * scale, (mapMaxRow - row - 1) * scale, scale * num_x, scale * num_y);
			Draw(rect);
		}
	}

	/// <summary>
	/// Drops the list references and destroys the runtime fog texture.
	/// </summary>
	private void OnDestroy()
	{
		BagItemPool.Clear();
		RandomPostionList.Clear();
		UnityEngine.Object.Destroy(texRender);
	}

	/// <summary>
	/// Returns the first hidden view, or clones a new one under ItemPanel. Callers activate the
	/// view straight away; otherwise the next call would hand out the same object.
	/// </summary>
	public GameObject GetItemByPool()
	{
		foreach (GameObject item in BagItemPool)
		{
			if (!item.activeSelf)
			{
				return item;
			}
		}
		GameObject gameObject = Util.AddCloneToTarget(Itemobj, ItemPanel);
		BagItemPool.Add(gameObject);
		return gameObject;
	}

	/// <summary>
	/// Hides only the first active view at that cell.
	/// </summary>
	public void HideItemByID(int pos)
	{
		foreach (GameObject item in BagItemPool)
		{
			if (item.activeSelf && item.GetComponent<MapItem>().Postion == pos)
			{
				Util.LogBrarano(" Hideitem");
				item.SetActive(false);
				break;
			}
		}
	}

	/// <summary>
	/// Cell (0, 0) sets the background sprite and MapBgID instead of spawning a view. Id 0 cells
	/// are empty, and ids with no table row are logged and skipped. Views are placed at (column *
	/// scale, -row * scale), so row 2, column 3 sits at (150, -100).
	/// </summary>
	private void ParseMapData()
	{
		for (int i = 0; i < mapMaxRow; i++)
		{
			for (int j = 0; j < mapMaxCol; j++)
			{
				splite_2 = mapBaseData[i * mapMaxCol + j].Split(';');
				if (!(uint.Parse(splite_2[0]) > 0))
				{
					continue;
				}
				DicDataManager.GetInstance().dic_Explain.TryGetValue(uint.Parse(splite_2[0]), out garravex.Map value);
				if (value == null)
				{
					Debug.LogError((object)("找不到配表ID  " + splite_2[0]));
					continue;
				}
				if (i == 0 && j == 0)
				{
					MapBg.sprite = ResourceManager.LoadSprite(value.Icon);
					MapBgID = value.ID;
					continue;
				}
				GameObject itemByPool = GetItemByPool();
				itemByPool.SetActive(true);
				itemByPool.GetComponent<MapItem>().SetData(i * mapMaxCol + j, value.Icon, mapMaxCol, uint.Parse(splite_2[0]));
				itemByPool.transform.localPosition = new Vector3(j * scale, (float)(-i) * (float)scale, 0f);
			}
		}
	}

	/// <summary>
	/// Clears fog over runs of flagged cells row by row, so each run takes one rectangle. For
	/// example, flags at columns 1 to 3 end at column 4 and give Draw(i, 1, 3). A run that reaches
	/// the last column is flushed after the inner loop.
	/// </summary>
	private void UpdataFog()
	{
		bool inRun = false;
		int runLength = 0;
		for (int i = 0; i < mapMaxRow; i++)
		{
			for (int j = 0; j < mapMaxCol; j++)
			{
				splite_2 = mapBaseData[i * mapMaxCol + j].Split(';');
				if (splite_2.Length > 1)
				{
					inRun = true;
					runLength++;
				}
				else if (inRun)
				{
					Draw(i, j - runLength, runLength);
					inRun = false;
					runLength = 0;
				}
			}
			if (inRun)
			{
				Draw(i, mapMaxCol - runLength, runLength);
				inRun = false;
				runLength = 0;
			}
		}
	}

	/// <summary>
	/// Offsets the map so the player cell lands half a cell from the parent origin. At row 4,
	/// column 5 the map goes to (-275, 225), which moves that cell's view from (250, -200) to (-25,
	/// 25). The 3 x 3 block around the player is then revealed and flagged.
	/// </summary>
	private void InitMapPostion()
	{
		base.transform.localPosition = new Vector3(-player_y * scale - scale / 2, player_x * scale + scale / 2);
		Draw(player_x + 1, player_y - 1, 3, 3);
		SetMapData(player_x, player_y);
	}

	/// <summary>
	/// Linear search for the first cell with the building id. It returns 0 when the id is absent.
	/// </summary>
	private int FindPostionByBulidType(MapBulidType type)
	{
		int bulidIDByType = GetBulidIDByType(type);
		for (int i = 0; i < mapBaseData.Length; i++)
		{
			if (int.Parse(mapBaseData[i].Split(';')[0]) == bulidIDByType)
			{
				Util.LogBrarano("找到建筑的位置  " + i);
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// Maps an arrival type to a building id; unlisted types give 0. For CunZhuang the id depends
	/// on Util.IsFristZhuTu for the current map.
	/// </summary>
	private int GetBulidIDByType(MapBulidType type)
	{
		int result = 0;
		switch (type)
		{
		case MapBulidType.ZhuBen:
			result = 46;
			break;
		case MapBulidType.ChengChi:
			result = 49;
			break;
		case MapBulidType.CunZhuang:
			if (Util.IsFristZhuTu(ISingleton<PlayerMapMgr>.Instance().MapState, ISingleton<PlayerMapMgr>.Instance().MapCounty, ISingleton<PlayerMapMgr>.Instance().MapLevel))
			{
				result = 184;
			}
			else
			{
				result = 51;
			}
			break;
		case MapBulidType.DongXue:
			result = 62;
			break;
		case MapBulidType.BaoLei:
			result = 63;
			break;
		case MapBulidType.YingXiongTa:
			result = 64;
			break;
		case MapBulidType.LastZhuBen:
			result = 181;
			break;
		case MapBulidType.NextZhuBen:
			result = 182;
			break;
		case MapBulidType.DakWndBulid:
			result = 117;
			break;
		case MapBulidType.ShiGuangZhiMen:
			result = 198;
			break;
		}
		return result;
	}

	/// <summary>
	/// With a birth point the saved position is used; otherwise the player is placed from the
	/// ZhuBen building.
	/// </summary>
	public void BackToChengChi()
	{
		ISingleton<PlayerMapMgr>.Instance().SetBacktoChengChi();
		if (ISingleton<PlayerMapMgr>.Instance().IsHaveBorn())
		{
			fromType = MapBulidType.None;
		}
		else
		{
			fromType = MapBulidType.ZhuBen;
		}
		Init();
	}

	/// <summary>
	/// Runs the encounter of the player's own cell with forced triggers and immediate actions. The
	/// flag is cleared afterwards so normal steps are unaffected.
	/// </summary>
	public void UseSelectAction()
	{
		IsUseSelect = true;
		IsMove(player_x, player_y);
		IsUseSelect = false;
	}

	/// <summary>
	/// Starts a fresh budget. With step 5, hidden encounters stay off for the next five moves, and
	/// the label counts 5 down to 1 before hiding.
	/// </summary>
	public void NoTriggerEnemy(int step)
	{
		NoTriggerSteps = step;
		moveSteps = 0;
		UpdateNoTriggerSteps();
	}

	/// <summary>
	/// Shows the remaining budget and hides the label once it reaches zero or below.
	/// </summary>
	private void UpdateNoTriggerSteps()
	{
		NoTriggerStepsNum.text = (NoTriggerSteps - moveSteps).ToString();
		((Component)NoTriggerStepsNum).gameObject.SetActive(NoTriggerSteps - moveSteps > 0);
	}

	/// <summary>
	/// After a won battle, updates the cell recorded in MovePostion according to its table type.
	/// </summary>
	public void BattleSuccess()
	{
		if (MovePostion > 0)
		{
			SetMapBuild(MovePostion);
		}
		Util.PlayMapMusic();
	}

	/// <summary>
	/// Only a loss with no army left to fight sends the player back.
	/// </summary>
	public void BattleFail()
	{
		if (ArmyDataMgr.Instance().GetCanBattleArmyNum() == 0)
		{
			BackToChengChi();
		}
		Util.PlayMapMusic();
	}

	public void UpdateFeildEnemy()
	{
		GetRandomPostionList();
		SetMapRandomEnemy();
	}

	/// <summary>
	/// Stores the birth point one row below the player.
	/// </summary>
	public void SetBorn()
	{
		ISingleton<PlayerMapMgr>.Instance().SetBorn(ISingleton<PlayerMapMgr>.Instance().MapState, ISingleton<PlayerMapMgr>.Instance().MapCounty, ISingleton<PlayerMapMgr>.Instance().MapLevel, player_x + 1, player_y);
	}

	/// <summary>
	/// Clears the NPC cell recorded by the last encounter.
	/// </summary>
	public void DeleteNpc()
	{
		if (MovePostion > 0)
		{
			SetMap(MovePostion);
		}
	}

	/// <summary>
	/// Clearing isStart stops taps from moving the map until the mask is pressed again.
	/// </summary>
	private void EnterOtherWnd(WindowID id)
	{
		UIManager.Instance.ShowWindow(id, true);
		isStart = false;
	}

	private void EnterBattleUI()
	{
		ISingleton<BattleManager>.Instance().EnterBattleUI(BattleType.Common);
		isStart = false;
	}

	/// <summary>
	/// A zero type keeps the previous fromType.
	/// </summary>
	public void EnterOtherMap(MapBulidType type)
	{
		if (type != 0)
		{
			fromType = type;
		}
		Init();
	}

	/// <summary>
	/// Places task targets on distinct random empty cells, using the task's MakeCtion id for both
	/// the cell id and the icon. Subtypes 4 and 5 place one target. Subtype 6 places the shortfall,
	/// so 5 required with 2 collected places 3, and other subtypes place none. Only the last placed
	/// cell is reported to TaskMgr, given as column then row.
	/// </summary>
	public void GetTaskSetMap(uint task)
	{
		GetRandomPostionList();
		uint roadId = 0u;
		int count = 0;
		garravex.Task taskData = DicDataManager.GetInstance().dic_Task[task];
		garravex.Map mapData = DicDataManager.GetInstance().dic_Explain[(uint)taskData.MakeCtion];
		roadId = (uint)taskData.MakeCtion;
		if (taskData.SubType == 4)
		{
			count = 1;
		}
		else if (taskData.SubType == 5)
		{
			count = 1;
		}
		else if (taskData.SubType == 6)
		{
			count = taskData.CtionNum - ISingleton<TaskMgr>.Instance().GetCollectRandomNum(taskData.MakeCtion, Util.GetCurFubenID(MapBulidType.ChengChi));
		}
		// usedIndexes keeps the draws unique, so each target lands on a different cell.
		List<int> usedIndexes = new List<int>();
		int index = 0;
		for (int i = 0; i < count; i++)
		{
			do
			{
				index = UnityEngine.Random.Range(0, RandomPostionList.Count);
			}
			while (Util.IsHaveSameValue(usedIndexes, index));
			usedIndexes.Add(index);
			int pos = RandomPostionList[index];
			SetMapEnemy(pos, roadId, mapData.Icon);
			if (i == count - 1)
			{
				ISingleton<TaskMgr>.Instance().SetGetTaskDataTargetPostion(task, Util.GetCurFubenID(MapBulidType.ChengChi), pos % mapMaxCol, pos / mapMaxCol);
			}
		}
		SaveMapData();
	}

	private void EnterOtherMap()
	{
		Init();
	}

	/// <summary>
	/// Adds the explored flag ";1" to unflagged cells in the 3 x 3 block around the player,
	/// skipping cells off the grid; at (0, 0) only four cells qualify. IsMove relies on this to
	/// read a flag from any neighbour.
	/// </summary>
	private void SetMapData(int row, int col)
	{
		row--;
		col--;
		for (int i = row; i < row + 3; i++)
		{
			for (int j = col; j < col + 3; j++)
			{
				if (j > -1 && j < mapMaxCol && i > -1 && i < mapMaxRow && mapBaseData[i * mapMaxCol + j].Split(';').Length == 1)
				{
					mapBaseData[i * mapMaxCol + j] = mapBaseData[i * mapMaxCol + j].Split(';')[0] + ";" + 1;
				}
			}
		}
		MiniMap.SetMiniMapData(this);
		UpdateNoTriggerSteps();
	}

	/// <summary>
	/// Spawns AppConst.FeildBoss enemies on distinct empty cells. The first uses id 900 and the
	/// rest use 159, all with the same icon.
	/// </summary>
	private void SetMapRandomEnemy()
	{
		List<int> usedIndexes = new List<int>();
		int index = 0;
		uint roadId = 159u;
		for (int i = 0; i < AppConst.FeildBoss; i++)
		{
			if (i == 0)
			{
				roadId = 900u;
			}
			else
			{
				roadId = 159u;
			}
			do
			{
				index = UnityEngine.Random.Range(0, RandomPostionList.Count);
			}
			while (Util.IsHaveSameValue(usedIndexes, index));
			usedIndexes.Add(index);
			SetMapEnemy(RandomPostionList[index], roadId, "1402");
		}
		ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(Util.GetNewIdByStateCountyLevel()).ShowFeileBoss(show: true);
		MiniMap.SetMiniMapData(this);
		SaveMapData();
		ISingleton<CommonTip>.Instance().ShowTip("刷新6个野外boss,1个野外首领");
	}

	/// <summary>
	/// Applies a win to the fought cell by table type. Type 6 clears the cell and counts boss
	/// kills. Type 10 marks every cell with ids 47 to 50 as cleared and respawns field enemies.
	/// Types 8 and 4 mark the cell cleared. Each branch saves, with type 10 doing so through
	/// UpdateFeildEnemy.
	/// </summary>
	private void SetMapBuild(int pos)
	{
		uint id = 0u;
		garravex.Map value = null;
		id = uint.Parse(mapBaseData[pos].Split(';')[0]);
		if (DicDataManager.GetInstance().dic_Explain.TryGetValue(id, out value))
		{
			uint newIdByStateCountyLevel = Util.GetNewIdByStateCountyLevel();
			if (value.Type == 6)
			{
				SetMap(pos);
				if (value.SubType == 1 || value.SubType == 2)
				{
					ISingleton<FuBenMgr>.Instance().AddKillFeildBoss(newIdByStateCountyLevel);
				}
				else if (value.SubType == 3)
				{
					// Common boss kills count only for ids 160 to 165 on main levels, and for ids
					// 187 to 192 elsewhere.
					if (Util.IsMainLevel(ISingleton<PlayerMapMgr>.Instance().MapLevel))
					{
						if (id > 159 && id < 166)
						{
							ISingleton<FuBenMgr>.Instance().AddKillCommonBoss(newIdByStateCountyLevel);
						}
					}
					else if (id > 186 && id < 193)
					{
						ISingleton<FuBenMgr>.Instance().AddKillCommonBoss(newIdByStateCountyLevel);
					}
				}
				MiniMap.SetMiniMapData(this);
			}
			else if (value.Type == 10)
			{
				for (int i = 0; i < mapBaseData.Length; i++)
				{
					id = uint.Parse(mapBaseData[i].Split(';')[0]);
					if (id > 46 && id < 51)
					{
						mapBaseData[i] = SetMapString(mapBaseData[i]);
					}
				}
				ISingleton<JunXianMgr>.Instance().UnLockChengChi(Util.GetCurFubenID(MapBulidType.ChengChi));
				UpdateFeildEnemy();
			}
			else if (value.Type == 8)
			{
				mapBaseData[pos] = SetMapString(mapBaseData[pos]);
				SaveMapData();
			}
			else if (value.Type == 4)
			{
				mapBaseData[pos] = SetMapString(mapBaseData[pos]);
				if (value.WndID == 124)
				{
					ISingleton<MinesMgr>.Instance().AddMines(value.ID);
				}
				SaveMapData();
			}
		}
	}

	/// <summary>
	/// Keeps the id and sets flag 2, so "51;1" becomes "51;2". Needfight cells open once they carry
	/// flag 2.
	/// </summary>
	private string SetMapString(string str)
	{
		return str.Split(';')[0] + ";" + 2;
	}

	/// <summary>
	/// Puts a new id on the cell while keeping its flag, so "0;1" with 159 becomes "159;1", then
	/// shows a view for it.
	/// </summary>
	private void SetMapEnemy(int pos, uint road, string icon)
	{
		string[] parts = mapBaseData[pos].Split(';');
		if (parts.Length > 1)
		{
			mapBaseData[pos] = road + ";" + parts[1];
		}
		else
		{
			mapBaseData[pos] = road.ToString();
		}
		GameObject itemByPool = GetItemByPool();
		itemByPool.SetActive(true);
		itemByPool.GetComponent<MapItem>().SetData(pos, icon, mapMaxCol, road);
		itemByPool.transform.localPosition = new Vector3(pos % mapMaxCol * scale, (float)(-(pos / mapMaxCol)) * (float)scale, 0f);
	}

	/// <summary>
	/// Empties the cell but keeps it explored, and hides its view.
	/// </summary>
	private void SetMap(int pos)
	{
		HideItemByID(pos);
		mapBaseData[pos] = "0;1";
		SaveMapData();
	}

	/// <summary>
	/// Flag 3 marks a box as already taken, so opening it again finds nothing.
	/// </summary>
	private void SetReceivedMap(int pos, uint id)
	{
		mapBaseData[pos] = id + ";3";
		SaveMapData();
	}

	/// <summary>
	/// Turns a tap while the mask is held into one step, chosen by the tap's offset from the screen
	/// centre. The larger axis wins, and a tie goes horizontal. Direction names describe the way
	/// the map shifts, so a tap right of centre runs Move(left), which moves the player to the next
	/// column.
	/// </summary>
	private void Update()
	{
		if (Input.touchCount <= 1 && Input.GetMouseButtonDown(0))
		{
			Util.LogBrarano("update  isStart  " + isStart);
			if (isStart)
			{
				Vector3 mousePosition = Input.mousePosition;
				float offsetX = mousePosition.x - (float)(Screen.width / 2);
				float offsetY = mousePosition.y - (float)(Screen.height / 2);
				if (Mathf.Abs(offsetX) >= Mathf.Abs(offsetY))
				{
					if (offsetX >= 0f)
					{
						StartCoroutine(Move(MapMove.left));
					}
					else
					{
						StartCoroutine(Move(MapMove.right));
					}
				}
				else if (offsetY >= 0f)
				{
					StartCoroutine(Move(MapMove.down));
				}
				else
				{
					StartCoroutine(Move(MapMove.up));
				}
			}
		}
	}

	/// <summary>
	/// Loads three frames named 3 * direction + 1 to 3, so a direction with value 2 loads 7, 8 and
	/// 9. The frame list needs at least three slots.
	/// </summary>
	private void SetPlayAnimation(MapMove type)
	{
		List<Sprite> spriteFrames = PlayAnimation.SpriteFrames;
		for (int i = 0; i < 3; i++)
		{
			spriteFrames[i] = ResourceManager.LoadSprite((3 * (int)type + (i + 1)).ToString());
		}
	}

	/// <summary>
	/// Clears the queued callback and the encounter cell, then lets IsMove judge the target. On
	/// success the player index changes and the map shifts one cell the opposite way, so the player
	/// stays in place on screen. After 0.05 s the queued action runs. The step count and reveal run
	/// even when the move is blocked.
	/// </summary>
	public IEnumerator Move(MapMove move)
	{
		MoveCallBack = null;
		MovePostion = 0;
		float delay = 0.05f;
		SetPlayAnimation(move);
		switch (move)
		{
		case MapMove.up:
			if (IsMove(player_x + 1, player_y))
			{
				player_x++;
				base.transform.localPosition = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y + (float)scale);
				yield return new WaitForSeconds(delay);
				if (MoveCallBack != null)
				{
					MoveCallBack();
				}
			}
			break;
		case MapMove.down:
			if (IsMove(player_x - 1, player_y))
			{
				player_x--;
				base.transform.localPosition = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y - (float)scale);
				yield return new WaitForSeconds(delay);
				if (MoveCallBack != null)
				{
					MoveCallBack();
				}
			}
			break;
		case MapMove.left:
			if (IsMove(player_x, player_y + 1))
			{
				player_y++;
				base.transform.localPosition = new Vector3(base.transform.localPosition.x - (float)scale, base.transform.localPosition.y);
				yield return new WaitForSeconds(delay);
				if (MoveCallBack != null)
				{
					MoveCallBack();
				}
			}
			break;
		case MapMove.right:
			if (IsMove(player_x, player_y - 1))
			{
				player_y--;
				base.transform.localPosition = new Vector3(base.transform.localPosition.x + (float)scale, base.transform.localPosition.y);
				yield return new WaitForSeconds(delay);
				if (MoveCallBack != null)
				{
					MoveCallBack();
				}
			}
			break;
		}
		moveSteps++;
		Draw(player_x + 1, player_y - 1, 3, 3);
		SetMapData(player_x, player_y);
	}

	/// <summary>
	/// Returns whether the player may enter the cell, carrying out its encounter as a side effect.
	/// Cells off the grid are refused. An empty cell falls back to the background id from cell 0,
	/// so the background's table row decides.
	/// </summary>
	private bool IsMove(int x, int y)
	{
		bool result = true;
		if (x > mapMaxRow - 1 || x < 0 || y > mapMaxCol - 1 || y < 0)
		{
			return false;
		}
		uint mapId = uint.Parse(mapBaseData[0].Split(';')[0]);
		uint cellId = uint.Parse(mapBaseData[x * mapMaxCol + y].Split(';')[0]);
		if (cellId > 0)
		{
			mapId = cellId;
		}
		garravex.Map value = null;
		value = DicDataManager.GetInstance().dic_Explain[mapId];
		switch ((MapItemType)value.Type)
		{
		case MapItemType.HaveEnemy:
		{
			uint enemySubType = 0u;
			uint enemyType = 0u;
			int rare = 0;
			garravex.Trigger trigger = DicDataManager.GetInstance().dic_MapTrigger[mapId];
			int triggerPer = trigger.TriggerPer;
			if (IsUseSelect)
			{
				triggerPer = 100;
			}
			else if (moveSteps < NoTriggerSteps)
			{
				triggerPer = 0;
			}
			// Range(0, 100) yields 0 to 99, so TriggerPer 30 fires on 30 of the 100 values; 100
			// always fires and 0 never does.
			if (UnityEngine.Random.Range(0, 100) < triggerPer)
			{
				enemyType = ISingleton<EnemyDataMgr>.Instance().RandomEnemyType(trigger);
				// Enemy type 4 opens an event window instead of a fight.
				if (enemyType == 4)
				{
					ISingleton<CommonTip>.Instance().ShowTip("触发事件");
					EnterOtherWnd(WindowID.ThingsUI);
					UIManager.Instance.SendMsg(WindowID.ThingsUI, WindowMsgID.EnterThingsUI, mapId);
				}
				else
				{
					ISingleton<CommonTip>.Instance().ShowTip("遇到暗物");
					enemySubType = trigger.ID;
					if (enemyType == 1)
					{
						enemySubType = 1u;
					}
					else if (enemyType == 3)
					{
						enemySubType = 1u;
					}
					Util.LogBrarano("怪物的小类  " + enemySubType);
					rare = ISingleton<EnemyDataMgr>.Instance().RandomEnemyRare(enemyType, trigger.Rare);
					ISingleton<EnemyDataMgr>.Instance().SetEnemyListByTypeRare(enemyType, enemySubType, rare);
					// Walking defers the battle until after the step animation, while a select
					// starts it at once.
					if (IsUseSelect)
					{
						EnterBattleUI();
					}
					else
					{
						MoveCallBack = EnterBattleUI;
					}
				}
				SaveMapData();
			}
			break;
		}
		case MapItemType.NoEnemy:
			if (IsUseSelect)
			{
				ISingleton<CommonTip>.Instance().ShowTip("呀 ，什么都没发现...");
			}
			break;
		case MapItemType.NoMove:
			result = false;
			break;
		case MapItemType.EnterWnd:
		{
			// The [1] read relies on SetMapData having flagged every neighbour. Only flag 2 lets
			// the player through; any other flag starts the guarding battle and records the cell
			// for BattleSuccess.
			if (value.Needfight)
			{
				if (uint.Parse(mapBaseData[x * mapMaxCol + y].Split(';')[1]) != 2)
				{
					ISingleton<EnemyDataMgr>.Instance().SetEnemyListByID(mapId);
					ISingleton<CommonTip>.Instance().ShowTip("攻打后开放");
					MovePostion = x * mapMaxCol + y;
					result = false;
					EnterBattleUI();
					break;
				}
				if (value.WndID > 1)
				{
					EnterOtherWnd((WindowID)value.WndID);
					if (value.WndID == 126)
					{
						EquipMakeType makeType = default(EquipMakeType);
						makeType.IsFromMap = true;
						makeType.MapID = mapId;
						makeType.ItemID = 0u;
						UIManager.Instance.SendMsg(WindowID.EquipMakeUI, WindowMsgID.StartMakeEquip, makeType);
					}
					else if (value.WndID == 124)
					{
						UIManager.Instance.SendMsg(WindowID.MinesUI, WindowMsgID.EnterMines, mapId);
					}
				}
				else
				{
					ISingleton<CommonTip>.Instance().ShowTip("功能未开放");
				}
			}
			else if (value.WndID > 1)
			{
				EnterOtherWnd((WindowID)value.WndID);
			}
			else
			{
				ISingleton<CommonTip>.Instance().ShowTip("功能未开放");
			}
			break;
		}
		case MapItemType.GetItem:
			// Item 1001 scales with the state, so Num 10 in state 3 gives 30.
			if (value.ItemID == 1001)
			{
				ISingleton<ItemDataMgr>.Instance().GMGetItem(value.ItemID, (int)value.Num * ISingleton<PlayerMapMgr>.Instance().MapState);
			}
			else if (value.ItemID == 1002)
			{
				ISingleton<ItemDataMgr>.Instance().GMGetItem(value.ItemID, (int)value.Num);
			}
			else
			{
				ISingleton<ItemDataMgr>.Instance().GMGetItem(value.ItemID, (int)value.Num);
			}
			SetMap(x * mapMaxCol + y);
			break;
		case MapItemType.TaskItem:
			SetMap(x * mapMaxCol + y);
			ISingleton<TaskMgr>.Instance().BindCollectTaskCheck(TaskCheckType.Collect, (int)Util.GetCurFubenID(MapBulidType.ChengChi), (int)mapId);
			break;
		case MapItemType.Enemy:
		{
			ISingleton<CommonTip>.Instance().ShowTip("遇到明怪");
			// Every visible enemy blocks the step and starts a battle. MovePostion lets
			// BattleSuccess clear the cell after a win.
			if (value.SubType == 1)
			{
				Util.LogBrarano("随机野怪武将  ");
				ISingleton<EnemyDataMgr>.Instance().SetEnemyListByFieldRole();
			}
			else if (value.SubType == 2 || value.SubType == 5)
			{
				Util.LogBrarano("随机野怪首领  ");
				garravex.Trigger bossTrigger = DicDataManager.GetInstance().dic_MapTrigger[999u];
				uint bossType = ISingleton<EnemyDataMgr>.Instance().RandomEnemyType(bossTrigger);
				uint bossSubType = 0u;
				int bossRare = 0;
				if (bossType == 1)
				{
					bossSubType = 1u;
				}
				else if (bossType == 3)
				{
					bossSubType = 1u;
				}
				else
				{
					bossSubType = 1u;
				}
				Util.LogBrarano("怪物的小类  " + bossSubType);
				bossRare = ISingleton<EnemyDataMgr>.Instance().RandomEnemyRare(bossType, bossTrigger.Rare);
				ISingleton<EnemyDataMgr>.Instance().SetEnemyListByFieldEnemy(bossType, bossSubType, bossRare, (int)mapId, value.SubType, y, x);
			}
			else if (value.SubType == 4)
			{
				ISingleton<EnemyDataMgr>.Instance().SetEnemyListByHeroTower();
			}
			else
			{
				Util.LogBrarano("普通明怪  ");
				ISingleton<EnemyDataMgr>.Instance().SetEnemyListByID(mapId);
			}
			result = false;
			MovePostion = x * mapMaxCol + y;
			EnterBattleUI();
			break;
		}
		case MapItemType.NPC:
		{
			MovePostion = x * mapMaxCol + y;
			ISingleton<CommonTip>.Instance().ShowTip("遇到npc");
			result = false;
			// The dialog id combines the map id and the cell id, so 12 and 300 give 12300.
			uint npcId = (uint)(Util.GetNewIdByStateCountyLevel() * 1000 + mapId);
			if (Util.IsHaveDialogByNpc(npcId))
			{
				TipsManager.GetInstance().LoadDialogTips(npcId);
			}
			else
			{
				ISingleton<CommonTip>.Instance().ShowTip("npc没有对话");
			}
			break;
		}
		case MapItemType.TaskNpc:
		{
			MovePostion = x * mapMaxCol + y;
			ISingleton<CommonTip>.Instance().ShowTip("遇到寻人npc");
			result = false;
			if (Util.IsHaveDialogByNpc(mapId))
			{
				TipsManager.GetInstance().LoadDialogTips(mapId);
			}
			else
			{
				ISingleton<CommonTip>.Instance().ShowTip("npc没有对话");
			}
			// Reports the NPC with column before row.
			ISingleton<TaskMgr>.Instance().BindTaskCheck(TaskCheckType.FindNpc, (int)Util.GetCurFubenID(MapBulidType.ChengChi), (int)mapId, y, x);
			break;
		}
		case MapItemType.EnterMap:
			// Flag 2 opens the entrance. Subtypes 7 and 8 step the county back or forward.
			// Otherwise a window opens when WndID is above 1, or the level is set from SubType.
			if (value.Needfight)
			{
				if (uint.Parse(mapBaseData[x * mapMaxCol + y].Split(';')[1]) != 2)
				{
					ISingleton<EnemyDataMgr>.Instance().SetEnemyListByID(mapId);
					ISingleton<CommonTip>.Instance().ShowTip("攻打后开放");
					MovePostion = x * mapMaxCol + y;
					result = false;
					EnterBattleUI();
				}
				else if (value.SubType == 7)
				{
					int mapCounty = ISingleton<PlayerMapMgr>.Instance().MapCounty;
					mapCounty--;
					ISingleton<PlayerMapMgr>.Instance().SetCounty(mapCounty);
					fromType = MapBulidType.NextZhuBen;
					if (IsUseSelect)
					{
						EnterOtherMap();
					}
					else
					{
						MoveCallBack = EnterOtherMap;
					}
				}
				else if (value.SubType == 8)
				{
					int mapCounty2 = ISingleton<PlayerMapMgr>.Instance().MapCounty;
					mapCounty2++;
					ISingleton<PlayerMapMgr>.Instance().SetCounty(mapCounty2);
					fromType = MapBulidType.LastZhuBen;
					if (IsUseSelect)
					{
						EnterOtherMap();
					}
					else
					{
						MoveCallBack = EnterOtherMap;
					}
				}
				else
				{
					fromType = MapBulidType.ZhuBen;
					if (value.WndID > 1)
					{
						EnterOtherWnd((WindowID)value.WndID);
					}
					else
					{
						ISingleton<PlayerMapMgr>.Instance().SetLevel((int)value.SubType);
						if (IsUseSelect)
						{
							EnterOtherMap();
						}
						else
						{
							MoveCallBack = EnterOtherMap;
						}
					}
				}
			}
			else if (value.SubType == 1)
			{
				if (ArmyDataMgr.Instance().GetCanBattleArmyNum() > 0)
				{
					// The current level is stored as the arrival type before switching levels.
					fromType = (MapBulidType)ISingleton<PlayerMapMgr>.Instance().MapLevel;
					ISingleton<PlayerMapMgr>.Instance().SetLevel((int)value.SubType);
					if (IsUseSelect)
					{
						EnterOtherMap();
					}
					else
					{
						MoveCallBack = EnterOtherMap;
					}
				}
				else
				{
					ISingleton<CommonTip>.Instance().ShowTip("军队全部死亡，请到战略使用复活技能");
				}
			}
			else if (value.SubType == 7)
			{
				int mapCounty3 = ISingleton<PlayerMapMgr>.Instance().MapCounty;
				mapCounty3--;
				ISingleton<PlayerMapMgr>.Instance().SetCounty(mapCounty3);
				fromType = MapBulidType.NextZhuBen;
				if (IsUseSelect)
				{
					EnterOtherMap();
				}
				else
				{
					MoveCallBack = EnterOtherMap;
				}
			}
			else if (value.SubType == 8)
			{
				int mapCounty4 = ISingleton<PlayerMapMgr>.Instance().MapCounty;
				mapCounty4++;
				ISingleton<PlayerMapMgr>.Instance().SetCounty(mapCounty4);
				fromType = MapBulidType.LastZhuBen;
				if (IsUseSelect)
				{
					EnterOtherMap();
				}
				else
				{
					MoveCallBack = EnterOtherMap;
				}
			}
			else if (value.SubType == 3)
			{
				fromType = MapBulidType.ZhuBen;
				ISingleton<PlayerMapMgr>.Instance().SetMap(1, 1, 3);
				if (IsUseSelect)
				{
					EnterOtherMap();
				}
				else
				{
					MoveCallBack = EnterOtherMap;
				}
			}
			else if (value.SubType == 9)
			{
				fromType = MapBulidType.ZhuBen;
				ISingleton<FuBenMgr>.Instance().ResetMap(Util.GetCurFubenID(MapBulidType.YingXiongTa), true);
				ISingleton<FuBenMgr>.Instance().AddFloor(Util.GetCurFubenID(MapBulidType.YingXiongTa));
				if (IsUseSelect)
				{
					EnterOtherMap();
				}
				else
				{
					MoveCallBack = EnterOtherMap;
				}
			}
			else if (value.SubType == 10u)
			{
				ISingleton<CommonTip>.Instance().ShowTip("该地图暂未开放");
			}
			break;
		case MapItemType.BaoXiang:
		{
			ISingleton<YinDaoMgr>.Instance().CheckYindao12();
			// Walking onto a box passes over it; only a select opens it.
			if (!IsUseSelect)
			{
				break;
			}
			if (uint.Parse(mapBaseData[x * mapMaxCol + y].Split(';')[1]) != 3)
			{
				uint boxId = Util.GetNewIdByStateCountyLevelRoad(mapId);
				garravex.MapBox boxData = null;
				if (!DicDataManager.GetInstance().dic_MapBox.TryGetValue(boxId, out boxData))
				{
					break;
				}
				// Drops are entries split by AppConst.GameJingHao, each an id and a count split by
				// AppConst.GameFenHao. Items are granted silently and then shown together.
				string[] drops = boxData.Drop.Split(AppConst.GameJingHao);
				list.Clear();
				for (int i = 0; i < drops.Length; i++)
				{
					string[] dropData = drops[i].Split(AppConst.GameFenHao);
					ISingleton<ItemDataMgr>.Instance().GMGetItem(uint.Parse(dropData[0]), int.Parse(dropData[1]), tips: false);
					DropItem dropItem = new DropItem
					{
						id = uint.Parse(dropData[0]),
						num = int.Parse(dropData[1])
					};
					list.Add(dropItem);
				}
				TipsManager.GetInstance().LoadGetItemTips(list);
				// DeleteBox removes the box; otherwise the box stays marked as taken.
				if (boxData.DeleteBox)
				{
					SetMap(x * mapMaxCol + y);
				}
				else
				{
					SetReceivedMap(x * mapMaxCol + y, mapId);
				}
				if (value.SubType == 1)
				{
					ISingleton<FuBenMgr>.Instance().ADDBoxNum(Util.GetNewIdByStateCountyLevel());
				}
				MiniMap.SetMiniMapData(this);
			}
			else
			{
				ISingleton<CommonTip>.Instance().ShowTip("呀 ，什么都没发现...");
			}
			break;
		}
		case MapItemType.ChengChi:
			// A city with flag 2 queues the level change through MoveCallBack, while any other
			// flag starts the city battle and blocks the step. Without Needfight the cell is
			// simply passable.
			if (value.Needfight)
			{
				if (uint.Parse(mapBaseData[x * mapMaxCol + y].Split(';')[1]) == 2)
				{
					ISingleton<PlayerMapMgr>.Instance().SetLevel((int)value.SubType);
					fromType = MapBulidType.ZhuBen;
					MoveCallBack = EnterOtherMap;
				}
				else
				{
					ISingleton<YinDaoMgr>.Instance().CheckCloseYindao31();
					ISingleton<CommonTip>.Instance().ShowTip("攻打后开放");
					ISingleton<EnemyDataMgr>.Instance().SetEnemyListByChengChi();
					MovePostion = x * mapMaxCol + y;
					result = false;
					EnterBattleUI();
				}
			}
			break;
		}
		return result;
	}
}
