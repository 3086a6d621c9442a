/*
 * Drives the illustrated catalogue's pages and tabs. IllsratedScollView switches the ScrollRect
 * content between an item panel and a bond panel and feeds the matching looping list, sorting
 * items first. IllsratedShowTypeScroll builds one tab per distinct positive show type of the
 * chosen category, drawing from a pool of clones that only grows. IllsratedPeiFangScroll and
 * IllsratedJiBanScroll both hand each entry to a JiBanItem component.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using garravex;

/// <summary>
/// 图鉴分类翻页 IllsratedScollView
/// </summary>
public class IllsratedScollView : MonoBehaviour {
    public RectTransform JiBanPanel;
    public RectTransform ItemPanel;
    public IllsratedTypeScroll ITypeScroll;
    public IllsratedJiBanScroll IJiBanScroll;
	private List<Item> BagItemList;

    /// <summary>
    /// 初始化物品界面
    /// </summary>
    /// <param name="list"></param>
    public void SetData(List<Item> list, ItemType type)
    {
        JiBanPanel.gameObject.SetActive(false);
        ItemPanel.gameObject.SetActive(true);
        // The ScrollRect moves whichever rect is set as its content, so it is pointed at the panel
        // being shown.
        this.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().content = ItemPanel;
        BagItemList = list;
		// List.Sort reorders in place, so the caller's list ends up sorted as well, and the same
		// instance is returned.
		BagItemList=BagSort(BagItemList);
        ITypeScroll.InitData(BagItemList);
        ITypeScroll.SetData(type);
        ITypeScroll.Refresh();
    }
    public void SetData_JiBan(List<Jiban> list)
    {
        JiBanPanel.gameObject.SetActive(true);
        ItemPanel.gameObject.SetActive(false);
        this.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().content = JiBanPanel;
        IJiBanScroll.InitData(list);
        IJiBanScroll.Refresh();
    }

	//物品排序
	private List<Item> BagSort(List<Item> list)
	{
		list.Sort(delegate(Item list1, Item list2)
			{
				return SortGameItemList(list1, list2);
			});
		return list;
	}
	
	/// <summary>
	/// Higher Quality comes first, and ties go by ascending ID. Example: (Q3, ID 7), (Q5, ID 9) and
	/// (Q3, ID 2) order as Q5 ID 9, Q3 ID 2, Q3 ID 7.
	/// </summary>
	private int SortGameItemList(Item list1, Item list2)
	{
		int sortNum = 0;
		//品质排序优先
		sortNum = list2.Quality.CompareTo(list1.Quality);
		//ID排序其次
		if (sortNum == 0) {
			sortNum = list1.ID.CompareTo(list2.ID);
		}
		return sortNum;
	}
}

public class IllsratedPeiFangScroll : CommonComponent.UILoopScroll
{
    protected override void SetItem(GameObject gobj, object data)
    {
        gobj.GetComponent<JiBanItem>().SetData(data);
    }
}

public class IllsratedJiBanScroll : CommonComponent.UILoopScroll
{
    protected override void SetItem(GameObject gobj, object data)
    {
        gobj.GetComponent<JiBanItem>().SetData(data);
    }
}

public class IllsratedShowTypeScroll : MonoBehaviour
{
    public GameObject Itemobj;
    public GameObject ItemPanel;

    private string bgName;

    private List<uint> itemList = new List<uint>();
    private List<GameObject> itemPool = new List<GameObject>();
    public void SetData(ItemType type)
    {
        itemShowType(type);
        // Only the shortfall is cloned, and surplus pool entries are hidden, not destroyed.
        // Example: 5 show types with 3 pooled clones 2 more. A later call with 2 types shows the
        // first 2 and hides the other 3.
        int count = itemList.Count - itemPool.Count;
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                GameObject go = Util.AddCloneToTarget(Itemobj, ItemPanel);
                itemPool.Add(go);
            }
        }
        for (int i = 0; i < itemPool.Count; i++)
        {
            if (i < itemList.Count)
            {
                itemPool[i].SetActive(true);
                itemPool[i].GetComponent<Image>().sprite = ResourceManager.LoadSprite(bgName);
                itemPool[i].GetComponent<IllustratedShowTypeToggle>().SetData(type, itemList[i]);
            }
            else
            {
                itemPool[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Collects distinct show types in dictionary enumeration order and picks the background sprite
    /// name for the category. For any other type the list stays empty and bgName keeps its previous
    /// value, which starts as null.
    /// </summary>
    private void itemShowType(ItemType type)
    {
        itemList.Clear();
        switch (type)
        {
            case ItemType.Role:
                foreach (KeyValuePair<uint, Hero> kv in DicDataManager.GetInstance().dic_Hero)
                {
                    // A ShowType of 0 is excluded, so it never gets a tab.
                    if (kv.Value.ShowType > 0 && !itemList.Contains(kv.Value.ShowType))
                    {
                        itemList.Add(kv.Value.ShowType);
                    }
                }
                bgName = "button_tujian1";
                break;
            case ItemType.Enemy:
                foreach (KeyValuePair<uint, Enemy> kv in DicDataManager.GetInstance().dic_Enemy)
                {
                    if (kv.Value.ShowType > 0 && !itemList.Contains(kv.Value.ShowType))
                    {
                        itemList.Add(kv.Value.ShowType);
                    }
                }
                bgName = "button_tujian2";
                break;
            case ItemType.Equip:
                foreach (KeyValuePair<uint, Equip> kv in DicDataManager.GetInstance().dic_Equip)
                {
                    if (kv.Value.ShowType > 0 && !itemList.Contains(kv.Value.ShowType))
                    {
                        itemList.Add(kv.Value.ShowType);
                    }
                }
                bgName = "button_tujian3";
                break;
            case ItemType.Formula:
                foreach (KeyValuePair<uint, Lianyaohu> kv in DicDataManager.GetInstance().dic_Lianyaohu)
                {
                    if (kv.Value.ShowType > 0 && !itemList.Contains(kv.Value.ShowType))
                    {
                        itemList.Add(kv.Value.ShowType);
                    }
                }
                bgName = "button_tujian4";
                break;
            case ItemType.JiBan:
                foreach (KeyValuePair<uint, Jiban> kv in DicDataManager.GetInstance().dic_Jiban)
                {
                    if (kv.Value.ShowType > 0 && !itemList.Contains(kv.Value.ShowType))
                    {
                        itemList.Add(kv.Value.ShowType);
                    }
                }
                bgName = "button_tujian5";
                break;
          }
    }
    void OnDestroy()
    {
        // Drops only the references; the cloned objects are not destroyed here.
        itemPool.Clear();
    }
}
