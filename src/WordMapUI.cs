/*
 * World map window. It picks a realm tab from the player's state, lays out that realm's state
 * buttons, marks the player's state and opens a state map on request. Realm tabs and state buttons
 * reach it through the ChangeMapTag and ShowStateMap messages.
 */
using UnityEngine;
using UnityEngine.UI;

public class WordMapUI : UIWndBase
{
	public WordItem[] ItemList;
	public StateMapUI StateMap;
	public Transform Tips;
	public WordMapTag[] TagList;
	public Image MapBg;
	
	private uint ShowTagIndex;
	
	public override void InitUIData() 
	{
		base.InitUIData();
		ShowTag();
		ShowWordUI();
	}
	
	public override void OnMsg(WindowMsgID msgId, object param)
	{
		base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.ShowStateMap)
        {
			OnShowStateMap((uint)param);
        }
        else if (msgId == WindowMsgID.ChangeMapTag)
        {
			ShowTagIndex = (uint)param;
			ShowWordUI();
        }
	}
	
	public void ShowTag()
	{	
		int state = ISingleton<PlayerMapMgr>.Instance().MapState;
		// Each realm spans 20 state ids; for example, state 25 selects tab 1.
		ShowTagIndex = (uint)state / 20;
		for (uint i = 0; i < TagList.Length; i++)
		{
			TagList[i].InitTag(i, i == ShowTagIndex);
		}
	}
	
	public void ShowWordUI()
	{
		int num = 0;
		int state = ISingleton<PlayerMapMgr>.Instance().MapState;
		// Realm 0 has 13 states and every other realm has 3.
		if (ShowTagIndex == 0)
		{
			num = 13;
		}
		else
		{
			num = 3;
		}
		
		for (uint i = 0; i < ItemList.Length; i++)
		{
			if (i < num)
			{
				ItemList[i].gameObject.SetActive(true);
                // Button i gets state tag*20 + i + 1; for example, tag 1 fills states 21 to 23.
                ItemList[i].SetData(ShowTagIndex * 20 + i + 1);
			}
			else
			{
				ItemList[i].gameObject.SetActive(false);	
			}
		}
		// Any open state map closes whenever the realm is redrawn.
		StateMap.gameObject.SetActive(false);
		
		// The marker sits 58 units above the player's state button. state % 20 - 1 indexes
		// ItemList even when another realm is shown.
		float posX = ItemList[state % 20 - 1].transform.localPosition.x;
		float posY = ItemList[state % 20 - 1].transform.localPosition.y + 58;
		Tips.localPosition = new Vector3(posX, posY, 0);
		// The marker is visible only when the player's realm is the one shown.
		Tips.gameObject.SetActive(state / 20 == ShowTagIndex);
		MapBg.sprite = ResourceManager.LoadSprite("shijieditu" + (ShowTagIndex + 1));
	}
	
	public void OnShowStateMap(uint state)
	{
		StateMap.gameObject.SetActive(true);
		StateMap.ShowStateMapUI(state);
	}
}
