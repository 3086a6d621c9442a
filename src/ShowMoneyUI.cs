/*
 * Displays an amount of money as icon-and-number items inside a GridLayoutGroup. It is aligned
 * left, right or centre by setting both the grid's child alignment and the rect's pivot. Coin
 * amounts are split into three denominations across the first three items, while any other money
 * type uses only the item at index 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowMoneyItem : MonoBehaviour
{
    public Image MoneyType;
    public Text MoneyValue;

    public ShowMoneyItem()
    {

    }

    public void SetData(int index, int money)
    {
        MoneyValue.text = money.ToString();
        // The icon is loaded by the name that Util.GetMoneyNameByIndex gives for the index.
        MoneyType.sprite = ResourceManager.LoadSprite(Util.GetMoneyNameByIndex(index));
    }
}

public class ShowMoneyUI : MonoBehaviour
{
    /// <summary>
    /// Coin display needs at least three entries.
    /// </summary>
    public ShowMoneyItem[] Moneylist;

    public ShowMoneyUI()
    {

    }

    public void SetData(ShowType type, int num ,MoneyType mType = MoneyType.MoneyType_Coin)
    {
        var grid = gameObject.GetComponent<GridLayoutGroup>();
        var rect = gameObject.GetComponent<RectTransform>();

        if (type == ShowType.Left)
        {
            grid.childAlignment = TextAnchor.MiddleLeft;
            rect.pivot = new Vector2(0, 0.5f);
        }
        else if(type == ShowType.Right)
        {
            grid.childAlignment = TextAnchor.MiddleRight;
            rect.pivot = new Vector2(1, 0.5f);
        }
        else
        {
            grid.childAlignment = TextAnchor.MiddleCenter;
            rect.pivot = new Vector2(0.5f, 0.5f);
        }

        if (mType == MoneyType.MoneyType_Coin)
        {
            ShowMoney(num);
        }
        else
        {
            for (var i = 0; i < Moneylist.Length; i++)
            {
                // Only the third slot shows for non-coin money, using icon index 3 for diamonds
                // and 4 otherwise.
                if (i != 2)
                {
                    Moneylist[i].gameObject.SetActive(false);
                }
                else
                {
                    Moneylist[i].gameObject.SetActive(true);
                    if (mType == MoneyType.MoneyType_Diamond)
                    {
                        Moneylist[i].SetData(3, num);
                    }
                    else
                    {
                        Moneylist[i].SetData(4, num);
                    }
                }
            }
        }
    }

    private void ShowMoney(int price)
    {
        // The price is split in steps of 100: 12345 gives 1, 23 and 45, and each item is hidden
        // when its part is zero.
        var gold = price / 10000;
        var silver = price % 10000 / 100;
        var copper = price % 10000 % 100;
        var all = new[] { gold, silver, copper };
        for (var i = 0; i < all.Length; i++)
        {
            Moneylist[i].gameObject.SetActive(all[i] > 0);
            Moneylist[i].SetData(i, all[i]);
        }
        // A price of 0 would hide every item, so the third one is shown with 0.
        if (price == 0)
        {
            Moneylist[2].gameObject.SetActive(true);
            Moneylist[2].SetData(2, all[2]);
        }
    }
}
