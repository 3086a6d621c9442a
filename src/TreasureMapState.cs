using UnityEngine;

public enum TreasureMapState
{
    /// <summary>
    /// 未开启
    /// </summary>
    NotStart = 0,

    /// <summary>
    /// 探索中
    /// </summary>
    Exploring = 1,

    /// <summary>
    /// 探索成功
    /// </summary>
    ExploreSuccess = 2,

    /// <summary>
    /// 探索失败
    /// </summary>
    ExploreFailure = 3,

    /// <summary>
    /// 无效状态
    /// </summary>
    Invalid = 4, 
}
