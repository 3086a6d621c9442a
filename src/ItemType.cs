using UnityEngine;

/// <summary>
/// Item kind: the Type column of the Item table, as ItemInfo.GetType() returns it.
/// The ItemType_ names and Yao/Special/Book are other spellings of the same kinds.
/// </summary>
public enum ItemType
{
    Money = 0,      //金钱, Item.SubType is the MoneyType
    Prop = 1,       //道具
    Material = 2,   //材料, gems are SubType 1
    Equip = 3,      //装备
    Role = 4,       //武将
    Enemy = 5,      //精怪
    Piece = 6,      //武将碎片, ID = hero ID + 20000
    Formula = 7,    //图鉴: 炼妖配方
    JiBan = 8,      //图鉴: 羁绊

    ItemType_Equip = Equip,
    ItemType_Role = Role,
    ItemType_Hero = Role,
    ItemType_Enemy = Enemy,
    ItemType_Spirit = Enemy,
    ItemType_HouQin = Enemy,
    Yao = Enemy,
    ItemType_Piece = Piece,
    ItemType_Fragment = Piece,
    ItemType_Stone = Material,
    Special = Prop,         //炼妖壶: bag items worth Exp.ItemExp
    Book = Material,
}
