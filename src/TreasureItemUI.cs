/*
 * Cell for one treasure shop item: SetData keeps the item and loads its icon by equipment type.
 * Turning the toggle on shows the highlight and sends the whole TreasureItem to the treasure shop
 * window; turning it off only hides the highlight.
 */
using UnityEngine;
using UnityEngine.UI;

using garravex;

public class TreasureItemUI : MonoBehaviour 
{
    public Image Hight;
    public Image Icon;

    TreasureItem mItem;

    public void SetData(TreasureItem item)
    {
        mItem = item;
        Icon.sprite = ResourceManager.LoadSprite(DicDataManager.GetInstance().dic_InPreciousShop[item.eType].Icon);
    }
    public void SetDefaultValue()
    {
        Icon.gameObject.SetActive(false);
    }
    public void OnValueChanged()
    {
        if (GetComponent<Toggle>().isOn)
        {
            Hight.gameObject.SetActive(true);
            UIManager.Instance.SendMsg(WindowID.TreasureShopUI, WindowMsgID.ChageBagItemToggle, mItem);
        }
        else
        {
            Hight.gameObject.SetActive(false);
        }
    }
}
