using UnityEngine;

/// <summary>
/// One treasure map the player holds: the table row, when it was picked up (it stays valid for
/// TMap.KeepTime hours), its state, the block of five JunJiChu hero slots its team uses
/// (5 * ArmyIndex ...), and the start and success rate of a running exploration.
/// </summary>
public class TreasureMapData
{
    public garravex.TreasureMap TMap;
    public int StartKeepTime;
    public TreasureMapState TMapState;
    public int ArmyIndex;
    public int StartExploreTime;
    public int SuccessRate;
}
