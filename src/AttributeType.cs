using UnityEngine;

/// <summary>
/// Attribute ID (2101 统帅, 2102 武力, 2103 智力, 2104 敏捷).
/// </summary>
public enum AttributeType
{
    Att_JunShi = 2103,  //军师: the strategist's 智力
}
