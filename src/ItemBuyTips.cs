/*
 * Purchase dialog for a shop item. SetSellItem stores the listing and quantity cap, and the step,
 * reset and max buttons adjust the quantity. Each change redraws the count and the total price.
 * Confirming closes the dialog and checks the balance in that currency. It then deducts the cost,
 * and CostGoldCallBack grants the items and notifies whichever shop window is showing.
 */
using UnityEngine;
using garravex;
using UnityEngine.UI;

public class ItemBuyTips : ItemTipsBase {

    public ShowMoneyUI TotalPrice;
    public UnityEngine.UI.Text BuyNum;
    int MaxNum = 0;
    public GameObject BuyPanel;
    public GameObject InputPanel;
    SellItem bItem;
    int num = 1;
    public Button BuyButton;
    public override void ShowSelfItemData() {
        MaxNum = 100;
    }

    //上架的道具
    public void SetSellItem(SellItem item,bool show = true, int maxNum = 100) {
        bItem = item;
        // A nonzero cap starts the quantity at the listing's own num; a cap of 0 starts it at 0.
        num = maxNum != 0 ? item.num : maxNum;
        MaxNum = maxNum;
        ShowButton();

        // Item type 4 always hides the buy panel and moves the input panel to x 40.
        if (ItemData.Type == 4) {
            show = false;
        }

        BuyPanel.SetActive(show);
        if (!show) {
            InputPanel.transform.localPosition = new Vector3(40, InputPanel.transform.localPosition.y, 0);
        }
    }

    public void OnClickAOneButton() {
        num += 1;
        if (num > MaxNum) {
            num = MaxNum;
        }
        ShowButton();
    }

    public void OnClickATenButton() {
        num += 10;
        if (num > MaxNum) {
            num = MaxNum;
        }
        ShowButton();
    }

    public void OnClickROneButton() {
        num -= 1;
        if (num < 1) {
            // Stepping below 1 lands on 1, or on 0 when the cap is 0.
            num = MaxNum > 0 ? 1 : 0;
        }
        ShowButton();
    }

    public void OnClickRTenButton() {
        num -= 10;
        // This always lands on 1, even with a cap of 0.
        if (num < 1) {
            num = 1;
        }
        ShowButton();
    }

    public void OnClickClearButton() {
        num = 1;
        ShowButton();
    }

    public void OnClickToatlButton() {
        num = MaxNum;
        ShowButton();
    }

    void ShowButton() {
        BuyNum.text = num.ToString();
        // The total is quantity times unit price: 3 at 50 gives 150.
        TotalPrice.SetData(ShowType.Left, num * bItem.price, bItem.type);
        if (bItem.type == MoneyType.MoneyType_Diamond) {
            // Diamond totals move right 10 units per extra digit. 150 has three digits, so x =
            // -35.4 + 20 = -15.4.
            TotalPrice.transform.localPosition = new Vector3(-35.4f + 10 * ((num * bItem.price).ToString().Length - 1), TotalPrice.transform.localPosition.y, 0f);
        }
    }

    public void OnCancleButton() {
        gameObject.SetActive(false);
        Destroy(gameObject);
    }
    //买
    public void OnSureBuyButton() {
        // Destroy is deferred to the end of the frame, so the rest of this method still runs after
        // the dialog closes.
        OnCancleButton();
        int curMoney = ISingleton<GameDataMgr>.Instance().GetMoneyByType(bItem.type);
        // Diamond spending hands CostGoldCallBack to AddMoneyByType to run. Other currencies
        // deduct and grant immediately.
        if (curMoney >= num * bItem.price) {
            if (bItem.type == MoneyType.MoneyType_Diamond) {
                ISingleton<GameDataMgr>.Instance().AddMoneyByType(bItem.type, -num * bItem.price, CostGoldCallBack);

            } else {
                ISingleton<GameDataMgr>.Instance().AddMoneyByType(bItem.type, -num * bItem.price);
                CostGoldCallBack();
            }
        } else {
            if (bItem.type == MoneyType.MoneyType_Diamond) {
                ISingleton<CommonTip>.Instance().ShowGoldNotEnough(UIManager.Instance.CurShowWnd.wndID);
            } else {
                ISingleton<CommonTip>.Instance().ShowCoinNotEnough();
            }            
        }
    }
    void CostGoldCallBack() {
        // A quantity of 0 grants nothing and shows the daily purchase limit tip instead.
        if (num > 0) {
            ISingleton<ItemDataMgr>.Instance().GMGetItem(ItemID, num, true);
            if (UIManager.Instance.CurShowWnd.wndID == WindowID.PropShopUI) {
                UIManager.Instance.SendMsg(WindowID.PropShopUI, WindowMsgID.BuyItemCallBack, ItemID);
                // Only the prop shop also records the bought count on its listing.
                ISingleton<PropShopMgr>.Instance().SetSellItemData(ItemID, num);
            } else if (UIManager.Instance.CurShowWnd.wndID == WindowID.MallUI) {
                UIManager.Instance.SendMsg(WindowID.MallUI, WindowMsgID.BuyItemCallBack, ItemID);
            } else if (UIManager.Instance.CurShowWnd.wndID == WindowID.MallMarketUI) {
                UIManager.Instance.SendMsg(WindowID.MallMarketUI, WindowMsgID.BuyItemCallBack, ItemID);
            }
        }else {
            ISingleton<CommonTip>.Instance().ShowTip("每日购买数量已达上限",TipType.PopTip, 1.5f);
        }
        
    }

    public override void CloseItemTips() {
        
    }

    public void OnClickCloseButton() {
        gameObject.SetActive(false);
        Destroy(gameObject);
    }

}
