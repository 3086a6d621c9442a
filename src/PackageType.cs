using UnityEngine;
namespace DataDefine;

/// <summary>
/// Where an item is kept (ItemInfo.package_type, saved with the bag).
/// </summary>
public enum PackageType
{
    PackageType_Common = 0,         //空闲, in the bag
    PackageType_Equip = 1,          //军队, package_pos = troop, part
    PackageType_HouQin = 2,         //后勤, package_pos = building, slot
    PackageType_Role = 3,           //a spirit on a hero
    PackageType_RefineYaoPot = 4,   //炼妖壶

    PackageType_Bag = PackageType_Common,
}
