/*
 * Per-bond state: current level and quality tiers, attribute bonuses, and a full-roster flag.
 */
using UnityEngine;

public class JiBanAdditionData {

    public uint JiBanId;
    public uint CurLevelMulti;
    public int CurQualityMulti;
    public int[] JiBanAddAttrValue = new int[4];
    public bool HadAllArmy;

}
