/*
 * Base for item tips. ShowItemTips, from either a base id or an owned ItemInfo, stores ItemData
 * and ItemID, and also itemInfo in the instance form. It then fills the shared ItemUI and the
 * colored name, and calls the virtual ShowSelfItemData for subclass content. A click on the panel
 * goes to CloseItemTips, which destroys the panel unless a subclass overrides it.
 */
using UnityEngine;
using garravex;
using UnityEngine.UI;
public class ItemTipsBase : MonoBehaviour
{
    public GameObject ItemUI;
    public Text ItemName;
    [HideInInspector]
    public Item ItemData;
    [HideInInspector]
    public uint ItemID;
    [HideInInspector]
    public ItemInfo itemInfo;
    public void Start()
    {
        UIEventListener.Get(gameObject).onClick = OnCloseSelfCallBack;
    }
    public void OnCloseSelfCallBack(GameObject obj)
    {
        CloseItemTips();
    }

    public void ShowItemTips(uint BaseId)
    {
        // An unknown base id returns early and leaves the tip unfilled.
        if (!DicDataManager.GetInstance().dic_Item.ContainsKey(BaseId))
        {
            return;
        }
        ItemData = DicDataManager.GetInstance().dic_Item[BaseId];
        ItemID = BaseId;
        ItemUI itemUI = Util.TryAddComponent<ItemUI>(ItemUI);
        itemUI.SetData(ItemID);
        // The base-id form colors the name by the table quality; the instance form below uses the
        // instance's own quality.
        ItemName.text = Util.SetTextColor(ItemData.Name, Util.GetQualityColor(ItemData.Quality));
        ShowSelfItemData();
    }

    public void ShowItemTips(ItemInfo info)
    {
        itemInfo = info;
        Item data = DicDataManager.GetInstance().GetItemDataByID(info.Id);
        ItemData = data;
        ItemID = info.Id;

        ItemUI itemUI = Util.TryAddComponent<ItemUI>(ItemUI);
        itemUI.SetData(info);
        itemUI.SetCount(0, 1);
        ItemName.text = Util.SetTextColor(data.Name, Util.GetQualityColor(info.m_qaulity));
        
        ShowSelfItemData();
    }

    public virtual void ShowSelfItemData()
    {
        
    }

    public virtual void CloseItemTips()
    {
        gameObject.SetActive(false);
        Destroy(gameObject);
    }

    public void OnClickSellButton()
    {
        Debug.LogError("点击出售");
        // Passes the held instance to the sell dialog, so this button needs a tip opened from an
        // ItemInfo.
        TipsManager.GetInstance().LoadSellTips(itemInfo);
    }
}
