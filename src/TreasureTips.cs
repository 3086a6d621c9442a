/*
 * Details and purchase panel for one treasure item. SetData shows its name, icon and coin price
 * and enables the buy button only when the coin balance covers the price. Buying grants one
 * equipment item rolled from the shop's odds string and deducts the price. When the treasure shop
 * is the current window, it also tells that window to remove the bought slot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using garravex;

public class TreasureTips : MonoBehaviour 
{
    public Text Name;
    public Image Icon;
    public GameObject BuyPanel;
    public ShowMoneyUI ShowMoney;
    public Button BuyButton;

    TreasureItem mItem;

    public void SetData(TreasureItem item)
    {
        mItem = item;

        InPreciousShop iData = DicDataManager.GetInstance().dic_InPreciousShop[item.eType];

        Icon.sprite = ResourceManager.LoadSprite(iData.Icon);
        Name.text = iData.Name;
        ShowBuyPanel(ShowType.Right, item.price,MoneyType.MoneyType_Coin);
        ShowButton();
    }
    void ShowBuyPanel(ShowType type, int num,MoneyType mType)
    {
        if (BuyPanel != null)
        {
            BuyPanel.gameObject.SetActive(true);
            ShowMoney.SetData(type, num, mType);
        }
    }
    public void OnClickBuyButton()
    {
        Util.LogBrarano("直接购买");
        GetTresureItem();
        ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Coin, -mItem.price);

        if(UIManager.Instance.CurShowWnd.wndID ==  WindowID.TreasureShopUI)
        UIManager.Instance.SendMsg(WindowID.TreasureShopUI, WindowMsgID.BuyItemCallBack, mItem.id);
    }

    void ShowButton()
    {
        int data = ISingleton<GameDataMgr>.Instance().GetMoneyByType(MoneyType.MoneyType_Coin);
        BuyButton.interactable = data >= mItem.price;
    }
    void GetTresureItem()//购买得到物品
    {
        string disStr = DicDataManager.GetInstance().dic_PreciousShop[mItem.shopID].Gailv;
        int temp = Util.GetRandomValue(disStr);
        // The rolled value and the item's equipment type together select the granted equipment.
        ISingleton<ItemDataMgr>.Instance().GMGetItem(Util.GetEquipID(4, (uint)temp, mItem.eType), 1);
    }
}
