/*
 * Shows a list of mine type ids as MinesItem rows. Rows are cloned into ItemPanel only when the
 * pool is too small; they are never destroyed, and extra rows are hidden. A new list replaces the
 * old one through SetListData.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogisticsListUI : MonoBehaviour {

    [HideInInspector]
    public List<uint> BagItemList;

    public GameObject Itemobj;

    public GameObject ItemPanel;

    [HideInInspector]
    protected List<MinesItem> BagItemPool = new List<MinesItem>();

    private void OnDestroy()
    {
        if (BagItemList != null)
        {
            BagItemList.Clear();
        }
        BagItemPool.Clear();
    }

    public void SetListData(List<uint> list)
    {
        BagItemList = list;
        UpdateItemGridList();
    }

    private void UpdateItemGridList()
    { 
        // With 5 ids and 3 pooled rows, 2 clones are added. With 2 ids and 3 pooled rows the count
        // is negative, nothing is cloned and the third row is hidden below.
        int count = BagItemList.Count - BagItemPool.Count;
        if (count>0)
        {
            for (int i = 0; i < count; i++)
            {
              
                GameObject go_temp = Util.AddCloneToTarget(Itemobj, ItemPanel);
                MinesItem mines = go_temp.GetComponent<MinesItem>();
                BagItemPool.Add(mines);
            }
        }
        for (int i = 0; i < BagItemPool.Count; i++)
        {
            if (i<BagItemList.Count)
            {
                BagItemPool[i].gameObject.SetActive(true);
                // The uint overload of MinesItem.SetData looks up the mine by type and shows
                // totals.
                BagItemPool[i].SetData(BagItemList[i]);
            }
            else
            {
                BagItemPool[i].gameObject.SetActive(false);
            }
        }
    }



}
