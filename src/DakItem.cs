/*
 * One travel button in the area-travel window. SetData picks one of three states from the id: 0
 * hides the panel, 1 shows a locked state with the button disabled, and any larger id shows that
 * area's name and its coin fee. The click pays the fee, asks DakMgr for the neighbouring unlocked
 * entry, moves the player to its map and notifies the main city window.
 */
using UnityEngine;
using UnityEngine.UI;

public class DakItem : MonoBehaviour
{
	public Text Name;
	public Text State;
	public ShowMoneyUI ShowMoney;
	public Button GoButton;
	public GameObject DakPanel;
	public GameObject DakDec;
	private garravex.Dak mDak;
	private bool isNext;
	private uint fubenID;
	private int mPrice;
	private uint mapid;

	public void SetData(uint id, bool next)
	{
		isNext = next;
		fubenID = Util.GetNewIdByStateCountyLevel();
		// 0 and 1 are the values DakMgr.GetNextDak and GetLastDak return when there is no
		// neighbour or it is not unlocked.
		if (id == 0)
		{
			DakPanel.SetActive(false);
			DakDec.SetActive(true);
			return;
		}
		DakPanel.SetActive(true);
		DakDec.SetActive(false);
		// Only this branch sets mDak and enables the button. OnClickGoButton relies on mDak being
		// set.
		if (id > 1)
		{
			mDak = DicDataManager.GetInstance().dic_Dak[id];
			Name.text = mDak.Name;
			Name.gameObject.SetActive(true);
			Name.text = Util.SetTextColor(Name.text, Quality.Quality_Green);
			State.gameObject.SetActive(false);
			mPrice = mDak.Use;
			ShowMoney.gameObject.SetActive(true);
			ShowMoney.SetData(ShowType.Middle, mPrice, MoneyType.MoneyType_Coin);
			GoButton.interactable = true;
		}
		else
		{
			Name.gameObject.SetActive(false);
			State.gameObject.SetActive(true);
			ShowMoney.gameObject.SetActive(false);
			GoButton.interactable = false;
		}
	}

	public void OnClickGoButton()
	{
		// The check reads mDak.Use and the charge uses mPrice; both were set from the same record.
		if (ISingleton<GameDataMgr>.Instance().Coin >= mDak.Use)
		{
			ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Coin, -mPrice, null, false);
			UIManager.Instance.CloseWindow(WindowID.DakUI);
			// The destination is recomputed from fubenID at click time rather than taken from the
			// id shown. isNext selects the next entry or the previous one.
			if (isNext)
			{
				mapid = DicDataManager.GetInstance().dic_Dak[ISingleton<DakMgr>.Instance().GetNextDak(fubenID)].InMap;
			}
			else
			{
				mapid = DicDataManager.GetInstance().dic_Dak[ISingleton<DakMgr>.Instance().GetLastDak(fubenID)].InMap;
			}
			ISingleton<PlayerMapMgr>.Instance().SetMap((int)mapid);
			UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.EnterOtherMap, MapBulidType.DakWndBulid);
		}
		else
		{
			ISingleton<CommonTip>.Instance().ShowCoinNotEnough();
		}
	}
}
