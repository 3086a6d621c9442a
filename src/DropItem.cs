using UnityEngine;

/// <summary>
/// An item ID and a count, as dropped, drawn or rewarded.
/// </summary>
public class DropItem
{
    public uint id;
    public int num;
}
