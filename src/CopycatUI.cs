/*
 * The challenge window. On open it unlocks an entry for the current map state, runs the daily
 * reset when the inherited IsReset says one is due, and then refreshes both panels.
 */
using UnityEngine;

public class CopycatUI : FixedTimeUpdateUI
{
	public CopyCatItemUI BarItemCoin;
	public CopyCatItemUI BarItemGold;

	public override void InitUIData()
	{
		base.InitUIData();
		// Unlocking is keyed by MapState and ignores duplicates, so each new map state reached
		// adds one daily attempt.
		ISingleton<CopyCatMgr>.Instance().UnLockCopyCat(ISingleton<PlayerMapMgr>.Instance().MapState);
		// The reset must happen before FixedUpdateUI so that the panels show the cleared counts.
		if (IsReset(ISingleton<CopyCatMgr>.Instance().GetLastResetTimes()))
		{
			ISingleton<CopyCatMgr>.Instance().SetLastResetTimes();
		}
		FixedUpdateUI();
	}

	public override void OnMsg(WindowMsgID msgId, object param)
	{
		base.OnMsg(msgId, param);
	}

	public override void FixedUpdateUI()
	{
		BarItemCoin.SetData(BarType.Coin);
		BarItemGold.SetData(BarType.Gold);
	}
}
