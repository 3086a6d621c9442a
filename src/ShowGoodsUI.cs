/*
 * A reward preview window that a caller fills by sending a ShowGoods message carrying a
 * ShowGoodsData. OnMsg copies the title, the tip text and the parallel ID and count lists, and
 * sets up the optional claim button. Init then fills the fixed item slots from those lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ShowGoodsData
{
	public string Title;
	public string TipText;
	public UnityAction OnClickEvent;
	public bool CanClick = true;
	public List<string> ThingID = new List<string>();
	public List<string> ThingNum = new List<string>();
}
public class ShowGoodsUI : UIWndBase
{
	private List<string> items;
	public List<string> nums;
	public Text Title;
	public Text TipText;
	public ItemUI[] ItemList;
	public Button GetAwardBtn;

	public override void InitUIData()
	{
		base.InitUIData();
	}

	public override void OnMsg(WindowMsgID msgId, object param)
	{
		base.OnMsg(msgId, param);
		if (msgId != WindowMsgID.ShowGoods)
		{
			return;
		}
		ShowGoodsData showGoodsData = (ShowGoodsData)param;
		items = showGoodsData.ThingID;
		nums = showGoodsData.ThingNum;
		Title.text = showGoodsData.Title;
		TipText.text = showGoodsData.TipText;
		// Listeners are cleared before any new one is added, so a window that is shown again does
		// not stack handlers from earlier messages.
		GetAwardBtn.onClick.RemoveAllListeners();
		if (showGoodsData.OnClickEvent != null)
		{
			GetAwardBtn.gameObject.SetActive(true);
			// CanClick controls both whether the button can be pressed and which sprite it shows.
			// The button is hidden entirely when no click handler is supplied.
			GetAwardBtn.interactable = showGoodsData.CanClick;
			GetAwardBtn.image.sprite = ResourceManager.LoadSprite((showGoodsData.CanClick ? "button_103" : "button_100"));
			GetAwardBtn.onClick.AddListener(showGoodsData.OnClickEvent);
		}
		else
		{
			GetAwardBtn.gameObject.SetActive(false);
		}
		Init();
	}

	private void Init()
	{
		for (int i = 0; i < ItemList.Length; i++)
		{
			// Slots past the number of supplied IDs are hidden, and IDs past ItemList.Length are
			// ignored. With 3 IDs and 5 slots, slots 0–2 show and slots 3–4 hide.
			if (i + 1 > items.Count)
			{
				ItemList[i].gameObject.SetActive(false);
			}
			else
			{
				ItemList[i].gameObject.SetActive(true);
				// Each ID and count string must parse as a number, and ThingNum needs at least as
				// many entries as ThingID, or the parse or index throws.
				ItemList[i].SetData(uint.Parse(items[i]));
				ItemList[i].SetCount(int.Parse(nums[i]), 1);
			}
		}
	}
}
