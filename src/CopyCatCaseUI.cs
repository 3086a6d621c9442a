/*
 * One entry button for a challenge mode, set up by SetData for either the coin or the gold
 * variant. Each variant has its own price and cooldown: the attempt is free once the cooldown
 * since the last free use has passed, and paid before then. Update counts the cooldown down and
 * switches the button to free when it expires. A click checks the remaining daily attempts and
 * then the free or paid path. BarOneCostCallBack records the attempt, picks a random opponent from
 * the manager's pool and enters battle.
 */
using UnityEngine;
using UnityEngine.UI;

public class CopyCatCaseUI : MonoBehaviour
{
	public ShowMoneyUI OneMoneyUI;
	public Image ButtonImage;
	public Text DurTime;
	public Text TimesText;
	private BarType mType = BarType.Coin;
	private int mDurTime;
	private int mTimes;
	private int TotalTimes;
	private int price;
	private bool isShowTime;
	private bool isFree;
	private int remain;
	private string time_free = "后免费";

	public void SetData(BarType type)
	{
		mType = type;
		isFree = false;
		isShowTime = false;
		// Daily attempts are the number of unlocked entries plus one. For example, with 2 unlocked
		// and 1 used, the text shows 2/3.
		TotalTimes = ISingleton<CopyCatMgr>.Instance().GetUnLockCount() + 1;
		mTimes = TotalTimes - ISingleton<CopyCatMgr>.Instance().GetTims(type);
		TimesText.gameObject.SetActive(true);
		TimesText.text = string.Format("今日剩余挑战次数{0}/{1}", mTimes, TotalTimes);
		// The coin variant costs 5000 coins and has a 43200-second (12-hour) cooldown. The other
		// variant costs 50 and has an 86400-second (24-hour) cooldown. These match the cooldowns
		// used in CopyCatMgr.IsFree.
		if (type == BarType.Coin)
		{
			price = 5000;
			ButtonImage.sprite = ResourceManager.LoadSprite("button_101");
			mDurTime = 43200;
		}
		else
		{
			price = 50;
			ButtonImage.sprite = ResourceManager.LoadSprite("button_105");
			mDurTime = 86400;
		}
		// Exactly one of isFree or isShowTime ends up true. Only the paid state runs the countdown
		// in Update.
		if (ISingleton<CopyCatMgr>.Instance().IsFree(type))
		{
			OneMoneyUI.gameObject.SetActive(false);
			DurTime.text = "本次免费";
			isShowTime = false;
			isFree = true;
		}
		else
		{
			SetShowMoney();
			isShowTime = true;
			isFree = false;
		}
	}

	private void SetShowMoney()
	{
		OneMoneyUI.gameObject.SetActive(true);
		OneMoneyUI.SetData(ShowType.Middle, price, (MoneyType)mType);
	}

	private void Update()
	{
		if (Time.frameCount % 20 == 0 && isShowTime)
		{
			// Recomputed every 20th frame. For example, a last update at 1000, a duration of 43200
			// and a current time of 40000 leave 4200 seconds.
			remain = ISingleton<CopyCatMgr>.Instance().GetLastUpdate(mType) + mDurTime - TimeSynchMgr.GetInstance().GetCurSecond();
			DurTime.text = CommonMethod.CommonMethod_Time.GetCountTimeForLeftTimeUint((uint)remain, FormatType.hour_min_sec) + time_free;
			// When the countdown ends, the UI flips to the free state.
			if (remain <= 0)
			{
				OneMoneyUI.gameObject.SetActive(false);
				DurTime.text = "本次免费";
				isShowTime = false;
				isFree = true;
			}
		}
	}

	public void OnClickLotteryButton()
	{
		Util.LogYang("挑战");
		if (mTimes <= 0)
		{
			ISingleton<CommonTip>.Instance().ShowTip("挑战次数不足", TipType.PopTip, 1.5f);
		}
		else if (!isFree)
		{
			if (mType == BarType.Coin)
			{
				if (ISingleton<GameDataMgr>.Instance().Coin >= price)
				{
					// The coin path pays with no callback and starts the battle directly. The gold
					// path hands BarOneCostCallBack to AddMoneyByType, so entering battle depends
					// on that call invoking it.
					ISingleton<GameDataMgr>.Instance().AddMoneyByType((MoneyType)mType, -price, null, false);
					BarOneCostCallBack();
				}
				else
				{
					ISingleton<CommonTip>.Instance().ShowCoinNotEnough();
				}
			}
			else if (ISingleton<GameDataMgr>.Instance().Gold >= price)
			{
				ISingleton<GameDataMgr>.Instance().AddMoneyByType((MoneyType)mType, -price, BarOneCostCallBack, false);
			}
			else
			{
				ISingleton<CommonTip>.Instance().ShowGoldNotEnough(WindowID.BarUI);
			}
		}
		else
		{
			// Using the free attempt stamps the current time, which restarts the cooldown before
			// the next free use.
			ISingleton<CopyCatMgr>.Instance().SetLastUpdate(mType);
			BarOneCostCallBack();
		}
	}

	private void BarOneCostCallBack()
	{
		Util.LogYang("进入战斗");
		// The used-attempt count is raised before the enemy is chosen and the window is closed.
		// The opponent's type, subtype and rarity then seed the enemy list for a common battle.
		ISingleton<CopyCatMgr>.Instance().SetTimes(mType);
		uint enemyId = ISingleton<CopyCatMgr>.Instance().RandomEnemy(mType);
		garravex.Enemy enemy = DicDataManager.GetInstance().dic_Enemy[enemyId];
		ISingleton<EnemyDataMgr>.Instance().SetEnemyListByTypeRare(enemy.Type, enemy.SubType, enemy.Rare);
		UIManager.Instance.CloseWindow(WindowID.CopycatUI);
		ISingleton<BattleManager>.Instance().EnterBattleUI(BattleType.Common);
	}
}
