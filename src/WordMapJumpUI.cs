/*
 * Window for a gate that moves the player to another map at the cost of items. InitUIData reads
 * the gate entry for the current location id, parses its item cost and shows held against needed.
 * OnJumpToMap spends the items, rewrites PlayerMapMgr from the gate's Jump id and tells the main
 * city to enter the new map.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class WordMapJumpUI : UIWndBase {

	public Text Title;
	public Text Dec1;
	public Text Dec2;
	public Text ItemName;
	public Text ItemNum;

	private uint fuben;
	private MapJump jumpData;
	private int haveNum;
	private uint useItemId;
	private int useItemNum;
	private string haveNumStr = string.Empty;
	
	public override void InitUIData()
	{	
		base.InitUIData();
		fuben = Util.GetNewIdByStateCountyLevel();
		jumpData = DicDataManager.GetInstance().dic_MapJump[fuben];
		Title.text = jumpData.Name;
        Dec1.text = jumpData.Dia;
		// NeedItem holds the item id and then the count, separated by AppConst.GameFenHao; only
		// the first two fields are read.
		string[] str = jumpData.NeedItem.Split(AppConst.GameFenHao);
		useItemId = uint.Parse(str[0]);
		useItemNum = int.Parse(str[1]);
		// The colored count is joined into the format string before string.Format fills {0} and
		// {1}.
		Dec2.text= string.Format("进入{0}需要消耗 " + Util.SetTextColor(useItemNum.ToString(), Quality.Quality_Green) + " 个{1}", Title.text, DicDataManager.GetInstance().dic_Item[useItemId].Name);

		ItemName.text = DicDataManager.GetInstance().dic_Item[useItemId].Name + "数量";
		haveNum = ISingleton<ItemDataMgr>.Instance().GetItemNumByType(useItemId);
		haveNumStr = haveNum.ToString();
		// The held count is green whenever it is above 0, even if it is below the needed count.
		if (haveNum > 0)
		{
			haveNumStr = Util.SetTextColor(haveNumStr, Quality.Quality_Green);
		}
		else
		{
			haveNumStr = Util.SetTextColor(haveNumStr, Quality.Quality_Red);
		}
		ItemNum.text = haveNumStr + "/" + useItemNum;
	}

	public override void OnMsg(WindowMsgID msgId, object param)
	{
		base.OnMsg(msgId, param);
	}

	public void OnJumpToMap()
	{
		// Reads the live item count instead of the haveNum stored when the window opened.
		if (ISingleton<ItemDataMgr>.Instance().GetItemNumByType(useItemId) >= useItemNum)
		{
			ISingleton<ItemDataMgr>.Instance().UseItem(useItemId, useItemNum);
			// The window closes before the map changes and before the enter message is sent.
			UIManager.Instance.CloseWindow(WindowID.WordMapJump);
			ISingleton<PlayerMapMgr>.Instance().SetMap((int)jumpData.Jump);
			UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.EnterOtherMap, MapBulidType.ShiGuangZhiMen);
		}
		else
		{
			//道具不足
            ISingleton<CommonTip>.Instance().ShowTip("道具不足", TipType.PopTip, 1.5f);
		}
	}

	/// <summary>
	/// Picks a gate name by state tier: above 60, above 40, above 20, or else the first tier. For
	/// example, 4512 gives state 45 and the second-highest tier.
	/// </summary>
	private string GetTitleName()
	{
		string name = string.Empty;
		uint type = fuben / 100;
		if (type > 60)
		{
			name = "太虚之门";
		}
		else if (type > 40)
		{
			name = "天界之门";
		}
		else if (type > 20)
		{
			name = "地狱之门";
		}
		else
		{
			name = "人间之门";
		}

		return name;
	}

}
