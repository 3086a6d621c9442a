/*
 * Shows an item's sale price for a count, split into three parts displayed by the first three
 * Moneylist entries laid out left to right. In SellType mode an unsellable item shows the NoSell
 * text instead, while the other mode always shows the price.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;
public class ItemPriceUI : MonoBehaviour {
    public PriceSize[] Moneylist;
    public GameObject CanSellPanel;
	public Text NoSell;
    public void SetPriceData(Item item,int num = 1,PriceShowType show = PriceShowType.SellType)
    {
        if (show == PriceShowType.SellType)
        {
            CanSellPanel.SetActive(item.CanSale);
            NoSell.gameObject.SetActive(!item.CanSale);
            if (item.CanSale)
            {
                ShowPrice(item.SalePrice * (uint)num);
            }
		}
		else
		{
			CanSellPanel.SetActive(true);
			NoSell.gameObject.SetActive(false);
            ShowPrice(item.SalePrice * (uint)num);
		}
    }
    void ShowPrice(uint price)
    {
        // Splits by 10000 and by 100, e.g. 123456 gives 12, 34 and 56, and an entry whose part is
        // 0 is hidden.
        uint jin = price / 10000;
        uint yin = (price -  jin * 10000) / 100;
        uint tong = (price - jin * 10000) % 100;
        uint[] list = new uint[3] { jin,yin,tong};
        for (int i = 0; i < list.Length; i++)
        {
            Moneylist[i].gameObject.SetActive(list[i] != 0);
            Moneylist[i].SetData(i, list[i]);
            if(i == 0)
            {
                Moneylist[i].transform.localPosition = Vector3.zero;
            }
            else
            {
                // Each entry is placed after the previous one's size, even when that previous
                // entry is hidden.
                Moneylist[i].transform.localPosition = Moneylist[i - 1].transform.localPosition + new Vector3(Moneylist[i - 1].GetSize(), 0, 0);
            }
        }
    }
}
