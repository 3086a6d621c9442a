/*
 * Holds the UI parts of one member row in a bond entry.
 */
using UnityEngine;

public class JiBanArmyItem : MonoBehaviour {

    public UnityEngine.UI.Text ArmyName;
    public ItemUI Item;
    public UnityEngine.UI.Text TargetLevel;
    public UnityEngine.UI.Text TargetQuality;

}
