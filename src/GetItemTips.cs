/*
 * A popup that lists dropped items in a fixed array of slots, and destroys itself when clicked
 * anywhere. For a Type 6 item whose id minus 20000 finds an overlay entry at quality 6, it also
 * shows a tip naming the soul container item the shards became.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetItemTips : MonoBehaviour
{
    public ItemUI[] ItemList;

    public void Start()
    { 
        UIEventListener.Get(gameObject).onClick = OnCloseSelfCallBack;
     }

    public void SetData(List<DropItem> list)
    {
        for (int i = 0; i < ItemList.Length; i++)
        {
            // Slots past the list are hidden; items beyond the slot count are not shown.
            ItemList[i].gameObject.SetActive(i < list.Count);
            if (i < list.Count)
            {
                ItemList[i].SetData(list[i].id);
                ItemList[i].SetCount(list[i].num);
                if (DicDataManager.GetInstance().dic_Item[list[i].id].Type == 6)
                {
                    // Subtracting 20000 reverses the offset that BarMgr adds for shard drops,
                    // giving the hero id to look up.
                    if (ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(list[i].id - 20000) != null)
                    {
                        if (ISingleton<ItemDataMgr>.Instance().
                        GetOverLayItemListByID(list[i].id - 20000).m_qaulity == 6)
                        {
                            var item = DicDataManager.GetInstance().
                                                                 dic_Item[ISingleton<ItemDataMgr>.Instance()
                                                                             .GetSoulContainerId(list[i].id - 20000)];

                            ISingleton<CommonTip>.Instance().ShowTip("获得的碎片已转化为 "
                                                                     + Util.SetTextColor(list[i].num.ToString(), Quality.Quality_Green) 
                                                                     + " 个【" 
                                                                     + Util.SetTextColor(item.Name, (Quality)item.Quality) 
                                                                     + "】");
                        }
                    }
                }
            }
        }
    }

    public void OnCloseSelfCallBack(GameObject obj)
    {
        gameObject.SetActive(false);
        Object.Destroy(this.gameObject);
    }
}
