/*
 * Bundles a host item and its spirit item with the two tip panels that show them, plus a flag for
 * whether the button may be used.
 */
using UnityEngine;
using UnityEngine.UI;

public class HostAndSpirit
{
    public bool CanUseBtn = true;
    public ItemInfo HostInfo;
    public ItemInfo SpiritInfo;
    public SetGuardianSpiritTip SetGuardianSpiritTip;
    public ItemRoleDevTips ItemRoleTips;
} 
