using UnityEngine;

/// <summary>
/// Tavern pool, cast to the MoneyType it costs.
/// </summary>
public enum BarType
{
    Coin = (int)MoneyType.MoneyType_Coin,
    Gold = (int)MoneyType.MoneyType_Diamond,
}
