/*
 * Pooled grid for treasure shop items. SetListData sorts the given list by id in place, keeps it,
 * and matches a pool of cloned TreasureItemUI cells to it: it clones only the shortfall, fills
 * visible cells, hides extra ones and switches the first cell on. Entries with id 0 are shown as
 * empty slots.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using CommonMethod;

using garravex;

public class TreasreListUI : MonoBehaviour 
{

    [HideInInspector]
    public List<TreasureItem> BagItemList; //发送给ItemListUI的道具列表
    private List<TreasureItemUI> BagItemPool = new List<TreasureItemUI>();//显示的游戏道具的列表

    public GameObject Itemobj;
    public GameObject ItemPanel;
    private void OnDestroy()
    {
        BagItemPool.Clear();
    }
    const int sortNum = 20;
    //道具根据id大小排序
    private List<TreasureItem> BagSort(List<TreasureItem> list)
    {
        
        // List.Sort reorders the caller's list itself, so the list held by the shop manager is
        // reordered too; the same reference is returned.
        list.Sort((TreasureItem list1, TreasureItem list2) =>
        {
            return SortGameItemList(list1, list2);

        });
        return list;
    }
    private int SortGameItemList(TreasureItem list1, TreasureItem list2)
    {
        return list1.id.CompareTo(list2.id);
    }

    //设置背包的游戏道具显示列表,公开方法
    public void SetListData(List<TreasureItem> list) //需要显示的列表,默认红色背景图是六排也就是30个格子.
    {
        BagItemList = list;

        BagItemList = BagSort(BagItemList);

        UpdateItemGridList();
    }

    //实例化道具栏中的背景框,实例化一定数量的空道具,跟默认的红色背景图数量对应 没必要,直接红色背景池多一些
    void InstantiateItmeBg(int num)//里面已经填充了空道具
    {//道具默认实例化20个
        int totalNum = sortNum;

        for (int i = 0; i < totalNum - num; i++)
        {
            TreasureItem info = new TreasureItem();
            BagItemList.Add(info);
        }
    }
   
    //开始填充道具信息
    private void UpdateItemGridList()
    {
        //先添加路径里面的道具物体,然后后面你可以算算room数量,实例化新的道具,目前使用的显示方法是根据room进行实例化
        //背景图显示方式是,默认一个,每次下面满了总是会多一排的图,自动进行滑动
        int num = BagItemList.Count - BagItemPool.Count;
        // E.g. a pool of 20 and a list of 19 after a purchase creates no cells, and the loop below
        // hides the last one.
        if (num > 0)
        {
            for (int i = 0; i < num; i++)
            {
                //创建点击回调
                GameObject obj = Util.AddCloneToTarget(Itemobj, ItemPanel);
                TreasureItemUI item = obj.GetComponent<TreasureItemUI>();
                BagItemPool.Add(item);
            }
        }

        for (int i = 0; i < BagItemPool.Count; i++)
        {
            //取得里面的ui组件
            if (i < BagItemList.Count)
            {
                BagItemPool[i].gameObject.SetActive(true);
                SetItem(BagItemPool[i], BagItemList[i],i==0);
            }//前面放上实际的道具物体
            else
            {
                BagItemPool[i].gameObject.SetActive(false);
            }
        }
    }
    private void SetItem(TreasureItemUI item, TreasureItem info,bool flag)
    {
        // Id 0 marks an empty slot.
        if (info.id == 0)
        {
            if (item != null)
            {
                item.SetDefaultValue();
                item.name = "item";
            }
        }
        else if (item != null)
        {
            item.SetData(info);
            item.name = info.id.ToString();
            // Turning the toggle off first makes turning it on a real change, so the first cell's
            // onValueChanged sends its selection even if the toggle was already on.
            item.GetComponent<Toggle>().isOn = false;
            item.GetComponent<Toggle>().isOn = flag;          
        }
    }
}
