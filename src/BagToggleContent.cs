using UnityEngine;

/// <summary>
/// Bag filter sent by a BagToggleUI with WindowMsgID.ChangeBagTag.
/// </summary>
public struct BagToggleContent
{
    public ItemType ty;
    public PackageType pg;
}
