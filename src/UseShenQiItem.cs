/*
 * Records a ShenQi ID and when it was last used.
 */
using UnityEngine;
using System;

public class UseShenQiItem {


    public uint ShenQiId;
    public DateTime LastUseShenQiTime;

}
