/*
 * Plain record of one draw type's state: timestamps, a draw count, the type, a list of ids and a
 * free-draw flag, with no behavior of its own.
 */
using System.Collections.Generic;
using garravex;
using UnityEngine;
using Random = System.Random;

public class BarData
{
    public int lastUpdateTime; // 最后一次抽卡的时间           
    public int LastUpdateTimesTime; // 最后一次更新抽卡次数的rest时间
    public int LastPoolUpdateTime; // 最后一个抽卡池的重置时间

    public int times; // 抽卡次数
    public BarType type = BarType.Coin; // 抽卡的类型
    public List<uint> list = new List<uint>(); //团队中武将列表

    public bool isFirst = true; //是否免费
}
