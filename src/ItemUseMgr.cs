/*
 * Singleton that maps each lock-box cost id to the random items that box can drop, with their
 * counts. Instance() creates it on the first call and builds the table once from dic_RandomItem;
 * GetBoxList then only reads it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemUseMgr
{
    private static ItemUseMgr instance;

    /// <summary>
    /// Keys are 2201 to 2205, one per LockBox column of the random-item table.
    /// </summary>
    private Dictionary<uint, List<DropItem>> UseBoxList = new Dictionary<uint, List<DropItem>>();

    public static ItemUseMgr Instance()
    {
        if (instance == null)
        {
            instance = new ItemUseMgr();
            instance.InitBoxList();
        }
        return instance;
    }

    private void InitBoxList()
    {
        Dictionary<uint, garravex.RandomItem> randomDatalist = DicDataManager.GetInstance().dic_RandomItem;
        List<DropItem> lock1 = new List<DropItem>();
        List<DropItem> lock2 = new List<DropItem>();
        List<DropItem> lock3 = new List<DropItem>();
        List<DropItem> lock4 = new List<DropItem>();
        List<DropItem> lock5 = new List<DropItem>();

        // Each row joins every box whose column is above 0, with num set to that column; for
        // example, LockBox1 = 3 and LockBox3 = 0 put the row in box 2201 with num 3 but not in box
        // 2203.
        foreach (var tmp in randomDatalist)
        {
            if (tmp.Value.LockBox1 > 0)
            {
                DropItem item = new DropItem();
                item.id = tmp.Key;
                item.num = tmp.Value.LockBox1;
                lock1.Add(item);
            }
            if (tmp.Value.LockBox2 > 0)
            {
                DropItem item = new DropItem();
                item.id = tmp.Key;
                item.num = tmp.Value.LockBox2;
                lock2.Add(item);
            }
            if (tmp.Value.LockBox3 > 0)
            {
                DropItem item = new DropItem();
                item.id = tmp.Key;
                item.num = tmp.Value.LockBox3;
                lock3.Add(item);
            }
            if (tmp.Value.LockBox4 > 0)
            {
                DropItem item = new DropItem();
                item.id = tmp.Key;
                item.num = tmp.Value.LockBox4;
                lock4.Add(item);
            }
            if (tmp.Value.LockBox5 > 0)
            {
                DropItem item = new DropItem();
                item.id = tmp.Key;
                item.num = tmp.Value.LockBox5;
                lock5.Add(item);
            }
        }
        // Keys 2201 to 2205 pair in order with columns LockBox1 to LockBox5.
        UseBoxList.Add(2201, lock1);
        UseBoxList.Add(2202, lock2);
        UseBoxList.Add(2203, lock3);
        UseBoxList.Add(2204, lock4);
        UseBoxList.Add(2205, lock5);
    }

    public List<DropItem> GetBoxList(uint cost)
    {
        // The dictionary indexer throws KeyNotFoundException for any cost outside the five keys.
        return UseBoxList[cost];
    }
}
