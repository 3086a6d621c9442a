using UnityEngine;

/// <summary>
/// How ItemPriceUI shows a price.
/// </summary>
public enum PriceShowType
{
    SellType = 0,   //sale price, or "cannot sell"
}
