/*
 * Sell dialog for one owned item. ShowSelfItemData resets the count to 1 and sets MaxNum to the
 * stack size. Each step button moves num by 1 or 10, clamps it to 1..MaxNum, then redraws the
 * count and a coin total of num × SalePrice. Confirming removes the item if it is equipment, or
 * uses num of ItemID otherwise, then credits the coins, closes the dialog and asks an open bag
 * window to refresh.
 */
using UnityEngine;
using garravex;
using UnityEngine.UI;
public class ItemSellTips : ItemTipsBase
{
    public ShowMoneyUI TotalPrice;
    public Text SellNum;
    private int MaxNum;
    /// <summary>
    /// Current sell count; each button handler clamps it before it is displayed.
    /// </summary>
    int num = 1;
    public override void ShowSelfItemData()
    {
        num = 1;
        // Reads itemInfo, so this dialog must be opened through ShowItemTips(ItemInfo) rather than
        // from a base id.
        MaxNum = itemInfo.num;
        SellNum.text = num.ToString();
        TotalPrice.SetData(ShowType.Left, num * (int)ItemData.SalePrice, MoneyType.MoneyType_Coin);
    }

    public void OnClickAOneButton()
    {
        num++;
        if (num > MaxNum)
        {
            num = MaxNum;
        }
        SellNum.text = num.ToString();
        TotalPrice.SetData(ShowType.Left, num * (int)ItemData.SalePrice, MoneyType.MoneyType_Coin);
    }

    public void OnClickATenButton()
    {
        // Example: with MaxNum 25 and num 20, adding 10 gives 30, which is clamped to 25, so the
        // total becomes 25 × SalePrice.
        num += 10;
        if (num > MaxNum)
        {
            num = MaxNum;
        }
        SellNum.text = num.ToString();
        TotalPrice.SetData(ShowType.Left, num * (int)ItemData.SalePrice, MoneyType.MoneyType_Coin);
    }

    public void OnClickROneButton()
    {
        num--;
        if (num < 1)
        {
            num = 1;
        }
        SellNum.text = num.ToString();
        TotalPrice.SetData(ShowType.Left, num * (int)ItemData.SalePrice, MoneyType.MoneyType_Coin);
    }

    public void OnClickRTenButton()
    {
        num -= 10;
        if (num < 1)
        {
            num = 1;
        }
        SellNum.text = num.ToString();
        TotalPrice.SetData(ShowType.Left, num * (int)ItemData.SalePrice, MoneyType.MoneyType_Coin);
    }

    public void OnClickClearButton()
    {
        num = 1;
        SellNum.text = num.ToString();
        TotalPrice.SetData(ShowType.Left, num * (int)ItemData.SalePrice, MoneyType.MoneyType_Coin);
    }

    public void OnClickToatlButton()
    {
        num = MaxNum;
        SellNum.text = num.ToString();
        TotalPrice.SetData(ShowType.Left, num * (int)ItemData.SalePrice, MoneyType.MoneyType_Coin);
    }

    public void OnCancleButton()
    {
        gameObject.SetActive(false);
        Destroy(gameObject);
    }

    public void OnSureSellButton()
    {
        Debug.LogError("点击卖出");
        // Equipment is removed as a whole instance; other types are used up by base id and count.
        if ((ItemType)itemInfo.GetType() == ItemType.Equip)
        {
            ISingleton<ItemDataMgr>.Instance().RemoveItem(itemInfo);
        }
        else
        {
            ISingleton<ItemDataMgr>.Instance().UseItem(ItemID, num);
        }
        // The coins credited are the same num × SalePrice total shown in TotalPrice.
        ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Coin, ((int)ItemData.SalePrice * num));
        // Unity defers Destroy to the end of the frame, so itemInfo is still readable for the bag
        // message below.
        OnCancleButton();
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.BagUI)
            UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.UpdateItemUI, itemInfo);

        
    }

    /// <summary>
    /// Left empty so the inherited background click does not close the dialog; it closes only
    /// through the cancel, close or confirm buttons.
    /// </summary>
    public override void CloseItemTips()
    {
    }

    public void OnClickCloseButton()
    {
        gameObject.SetActive(false);
        Destroy(gameObject);
    }
}
