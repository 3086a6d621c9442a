/*
 * Fills one shop slot. Ids missing from dic_Item reset the slot to defaults. Other ids show the
 * item, its toggle state and the MallNum count from dic_RandomItem, which must also hold the id.
 */
using garravex;
using UnityEngine;
using UnityEngine.UI;

public class MarketListUI : ShopListUI
{
    private ShopItem MItem;

    public override void SetItem(ItemUI item, SellItem info, bool flag)
    {
        if (!DicDataManager.GetInstance().dic_Item.ContainsKey(info.id))
        {
            if (item != null)
            {
                item.SetDefaultValue();
                item.name = "item";
            }
        }
        else
        {
            if (item != null)
            {
                MItem = (ShopItem)item;
                MItem.SetData(info.id);
                MItem.name = info.id.ToString();
                // Clearing the toggle first means a true flag always switches it on, so its
                // listeners fire.
                MItem.GetComponent<Toggle>().isOn = false;
                MItem.GetComponent<Toggle>().isOn = flag;
                MItem.SetCount(DicDataManager.GetInstance().dic_RandomItem[info.id].MallNum, 1);
            }
        }
    }
}
