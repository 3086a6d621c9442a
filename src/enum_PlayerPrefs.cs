/*
 * Two enums number integer and string preference entries explicitly; account and password entries
 * pair up, for example str_secondAccount 7 with str_secondPassword 8.
 */
using UnityEngine;

public enum enum_Int_PlayerPrefs
{
    int_lastLoginRoleSex = 0,
    int_lastLoginRoleLevel = 1,
    int_lastSelectServerZoneId = 2,
    int_NewbeePlayer = 3,
}

public enum enum_Str_PlayerPrefs
{
    str_lastLoginAccount = 0,
    str_lastLoginPassword = 1,
    str_lastLoginRoleName = 2,

    str_prepareRegAccount = 3,
    str_prepareRegPassword = 4,
    str_prepareLoginAccount = 5,
    str_prepareLoginPassword = 6,

    str_secondAccount = 7,
    str_secondPassword = 8,

    str_thirdAccount = 9,
    str_thirdPassword = 10,
}
