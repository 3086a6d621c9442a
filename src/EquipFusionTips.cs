/*
 * Fills the smelting tips label with a fixed explanatory text whenever SetData is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipFusionTips : MonoBehaviour
{
    public Text FusionQuality;

    public void SetData(garravex.Factory smithy)
    {
        FusionQuality.text = "熔炼能把一件装备熔化成对应品质的5个铁锭";
    }
}
