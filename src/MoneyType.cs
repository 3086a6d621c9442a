using UnityEngine;

/// <summary>
/// Currency: Item.SubType of the money items (Item.Type 0), and the BarType of the pool paid with it.
/// </summary>
public enum MoneyType
{
    MoneyType_Coin = 0,     //金钱
    MoneyType_Diamond = 1,  //钻石, economy key 1 on the server
    MoneyType_Soul = 2,     //魂
}
