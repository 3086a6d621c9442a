/*
 * Drives the single-draw button for one pool. SetData chooses the dic_Bar entry (key 1 for Coin, 3
 * otherwise), the cooldown and the counter text, and decides whether this draw is free, paid with
 * a held item (num > 0) or paid with money. Update refreshes the countdown every 20th frame while
 * it is shown and switches to free when it reaches zero. A click deducts the cost, or restarts the
 * cooldown when the draw is free. BarOneCostCallBack then draws through BarMgr, shows the items
 * and tells BarUI to refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BarOneItemUI : MonoBehaviour
{
    private BarType mType = BarType.Coin;

    public ShowMoneyUI OneMoneyUI;
    public GameObject ItemIcon;
    public Image ButtonImage;
    public Text DurTime;
    public Text TimesText;

    string time_free = "后免费";

    private int mDurTime;
    private int mTimes;

    private garravex.Bar mBar;

    int price;
    bool isShowTime;
    int mNum;
    /// <summary>
    /// isFree and isMustGet are set in SetData or Update and passed to GetLotteryList when the draw
    /// happens.
    /// </summary>
    bool isFree;
    bool isMustGet;
    int remain;

    public void SetData(BarType type, int num)
    {
        mType = type;
        mNum = num; 
        isFree = false;
        isShowTime = false;
        isMustGet = false;

        if (type == BarType.Coin)
        {
            mBar = DicDataManager.GetInstance().dic_Bar[1];
            ButtonImage.sprite = ResourceManager.LoadSprite("button_101");
            mDurTime = 300;
            // Coin has 5 - times free draws left in the period; for example, times 2 leaves 3. At
            // 0 the countdown and counter are hidden and only the price shows.
            mTimes = 5 - ISingleton<BarMgr>.Instance().GetTimes(type);

            if (mTimes <= 0)
            {
                DurTime.gameObject.SetActive(false);
                TimesText.gameObject.SetActive(false);
                SetShowMoney(num);
                isShowTime = false;
            }
            else
            {
                TimesText.gameObject.SetActive(true);
                TimesText.text = LanguageMgr.Instance.GetText("Bar_day_remain_time", mTimes, 5);

                if (ISingleton<BarMgr>.Instance().IsFree(type))
                {
                    OneMoneyUI.gameObject.SetActive(false);
                    ItemIcon.SetActive(false);
                    DurTime.text = "本次免费";
                    isShowTime = false;
                    isFree = true;
                }
                else
                {
                    SetShowMoney(num);
                    isShowTime = true;
                    isFree = false;
                }
            }
        }
        else
        {
            mBar = DicDataManager.GetInstance().dic_Bar[3];
            ButtonImage.sprite = ResourceManager.LoadSprite("button_105");
            mDurTime = 86400;
            // Gold shows 10 - times draws left before a guaranteed pool hero. When times is 9 this
            // gives 1, so this draw sets isMustGet.
            mTimes = 10 - ISingleton<BarMgr>.Instance().GetTimes(type);

            if (mTimes <= 1)
            {
                TimesText.text = "本次必得钻石池武将";
                isMustGet = true;
            }
            else
            {
                TimesText.text = LanguageMgr.Instance.GetText("Bar_times_Get_item", mTimes, "钻石池");
            }

            if (ISingleton<BarMgr>.Instance().IsFree(type))
            {
                OneMoneyUI.gameObject.SetActive(false);
                ItemIcon.SetActive(false);
                DurTime.text = "本次免费";
                isShowTime = false;
                isFree = true;
            }
            else
            {
                SetShowMoney(num);
                isShowTime = true;
                isFree = false;
            }
        }
    }

    //显示价格
    private void SetShowMoney(int num)
    {
        // The price is the second field of mBar.Price split on AppConst.GameFenHao, and int.Parse
        // throws if that field is not an integer.
        price = int.Parse(mBar.Price.Split(AppConst.GameFenHao)[1]);
        // Holding the draw item shows its icon in place of a price.
        if (num > 0)
        {
            OneMoneyUI.gameObject.SetActive(false);
            ItemIcon.SetActive(true);
        }
        else
        {
            OneMoneyUI.gameObject.SetActive(true);
            ItemIcon.SetActive(false);
            OneMoneyUI.SetData(ShowType.Middle, price, (MoneyType)mType);
        }
    }


    void Update()
    {
        // The check runs only on every 20th frame, so the countdown can lag by up to 19 frames.
        if (Time.frameCount % 20 == 0 && isShowTime)
        {
            // remain is the last free draw plus the cooldown minus now; for example, 1000 + 300 -
            // 1100 leaves 200 seconds. At zero or below, the branch below replaces the text on the
            // same tick.
            remain = ISingleton<BarMgr>.Instance().GetLastUpdate(mType) + mDurTime - TimeSynchMgr.GetInstance().GetCurSecond();
            DurTime.text = CommonMethod.CommonMethod_Time.GetCountTimeForLeftTimeUint((uint)remain, FormatType.hour_min_sec) + time_free;

            if (remain <= 0)
            {
                OneMoneyUI.gameObject.SetActive(false);
                ItemIcon.SetActive(false);
                DurTime.text = "本次免费";
                isShowTime = false;
                isFree = true;
            }
        }
    }

    //抽一次按钮响应函数
    public void OnClickLotteryButton()
    {
        Util.LogYang("抽一次");
        if (!isFree)
        {
            if (mNum > 0)
            {
                // The held item pays for the draw, and execution falls through to
                // BarOneCostCallBack at the end.
                ISingleton<ItemDataMgr>.Instance().UseItem(mBar.ItemPrice, 1);
            }
            else
            {
                if (mType == BarType.Coin)
                {
                    if (ISingleton<GameDataMgr>.Instance().Coin >= price)
                    {
                        // Coin is deducted right away and then falls through to the draw.
                        ISingleton<GameDataMgr>.Instance().AddMoneyByType((MoneyType)mType, -price);
                    }
                    else
                    {
                        ISingleton<CommonTip>.Instance().ShowCoinNotEnough();
                        return;
                    }
                }
                else
                {
                    if (ISingleton<GameDataMgr>.Instance().Gold >= price)
                    {
                        // Gold passes BarOneCostCallBack to the deduction. The return below means
                        // the draw runs only through that callback, and with too little gold only
                        // the tip shows.
                        ISingleton<GameDataMgr>.Instance().AddMoneyByType((MoneyType)mType, -price, BarOneCostCallBack);
                    }
                    else
                    {
                        ISingleton<CommonTip>.Instance().ShowGoldNotEnough(WindowID.BarUI);
                    }
                    return;
                }
            }
        }
        else
        {
            // A free draw restarts the cooldown before drawing.
            ISingleton<BarMgr>.Instance().SetLastUpdate(mType);
        }

        BarOneCostCallBack();
    }

    private void BarOneCostCallBack()
    {
        lotteryList = ISingleton<BarMgr>.Instance().GetLotteryList(mType, false, mBar, isFree, isMustGet);
        TipsManager.GetInstance().LoadGetItemTips(lotteryList);

        // The refresh message is sent only when BarUI is the window currently shown.
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.BarUI)
        {
            UIManager.Instance.SendMsg(WindowID.BarUI, WindowMsgID.BarLotteryCallBack, 0);
        }
    }

    List<DropItem> lotteryList;
}
