/*
 * The ten-draw button that goes with the single draw, using dic_Bar key 2 for Coin and 4
 * otherwise, with no free draws or cooldown. Payment uses a held item, deducts Coin at once, or
 * deducts Gold through a callback. BarTenCostCallBack then gets a ten-item list from BarMgr, shows
 * it, and refreshes BarUI if that window is on screen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BarTenItemUI : MonoBehaviour
{
    private BarType mType = BarType.Coin;

    public ShowMoneyUI TenMoneyUI;
    public GameObject ItemIcon;
    public Image ButtonImage;
    public Text Dec;

    private garravex.Bar mBar;
    int price;
    int mNum;

    public void SetData(BarType type, int num)
    {
        mType = type;
        mNum = num;
        if (type == BarType.Coin)
        {
            mBar = DicDataManager.GetInstance().dic_Bar[2];
            ButtonImage.sprite = ResourceManager.LoadSprite("button_101");
            Dec.text = LanguageMgr.Instance.GetText("Bar_must_get_item", "黄金池");
            SetShowMoney(num);
        }
        else
        {
            mBar = DicDataManager.GetInstance().dic_Bar[4];
            ButtonImage.sprite = ResourceManager.LoadSprite("button_105");
            Dec.text = LanguageMgr.Instance.GetText("Bar_must_get_item", "钻石池");
            SetShowMoney(num);
        }
    }

    //显示价格
    private void SetShowMoney(int num)
    {
        // The price is the second field of mBar.Price split on AppConst.GameFenHao, and int.Parse
        // throws if that field is not numeric.
        price = int.Parse(mBar.Price.Split(AppConst.GameFenHao)[1]);
        if (num > 0)
        {
            TenMoneyUI.gameObject.SetActive(false);
            ItemIcon.SetActive(true);
        }
        else
        {
            TenMoneyUI.gameObject.SetActive(true);
            ItemIcon.SetActive(false);
            TenMoneyUI.SetData(ShowType.Middle, price, (MoneyType)mType);
        }
    }

    public void OnClickLotteryButton()
    {
        Util.LogYang("抽十次");
        if (mNum > 0)
        {
            ISingleton<ItemDataMgr>.Instance().UseItem(mBar.ItemPrice, 1);
        }
        else
        {
            if (mType == BarType.Coin)
            {
                if (ISingleton<GameDataMgr>.Instance().Coin >= price)
                {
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
                    // For Gold the draw runs only inside the deduction callback, and the return
                    // below stops it from running a second time.
                    ISingleton<GameDataMgr>.Instance().AddMoneyByType((MoneyType)mType, -price, BarTenCostCallBack);
                }
                else
                {
                    ISingleton<CommonTip>.Instance().ShowGoldNotEnough(WindowID.BarUI);
                }
                return;
            }
        }

        BarTenCostCallBack();
    }

    private void BarTenCostCallBack()
    {
        // isten is true, so the tenth item is bar.Reward on the first ten-draw and a pool hero
        // after that; free and must keep their false defaults.
        lotteryList = ISingleton<BarMgr>.Instance().GetLotteryList(mType, true, mBar);
        TipsManager.GetInstance().LoadGetItemTips(lotteryList);
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.BarUI)
        {
            UIManager.Instance.SendMsg(WindowID.BarUI, WindowMsgID.BarLotteryCallBack, 0);
        }
    }

    List<DropItem> lotteryList;
}
