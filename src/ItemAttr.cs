/*
 * Pairs an attribute id with its integer value, as held in an equipment item's attribute list.
 */
using UnityEngine;

public class ItemAttr {
	public uint id;
	public int attrValue;
}
