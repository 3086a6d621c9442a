/*
 * Reads typed values from DicDataManager's global variables table by key, returning a default
 * instead of throwing.
 */
using UnityEngine;

/// <summary>
/// 从配置表中获取各种数据
/// </summary>
public class GlobalValueMgr
{
    public  static int GetIntValue(string key)
    {
        // A missing table or key yields 0, 0f or string.Empty, so callers cannot tell an absent
        // key from a stored zero or empty value.
        if (DicDataManager.GetInstance().m_GlobalVariables != null)
        {
            if (DicDataManager.GetInstance().m_GlobalVariables.ContainsKey(key))
            {
                return DicDataManager.GetInstance().m_GlobalVariables[key].VariableInt;
            }
        }
        return 0;
    }

    public static float GetFloatValue(string key)
    {
        if (DicDataManager.GetInstance().m_GlobalVariables != null)
        {
            if (DicDataManager.GetInstance().m_GlobalVariables.ContainsKey(key))
            {
                return DicDataManager.GetInstance().m_GlobalVariables[key].VariableFloat;
            }
        }
        return 0;
    }

    public static string GetStringValue(string key)
    {
        if (DicDataManager.GetInstance().m_GlobalVariables != null)
        {
            if (DicDataManager.GetInstance().m_GlobalVariables.ContainsKey(key))
            {
                return DicDataManager.GetInstance().m_GlobalVariables[key].VariableString;
            }
        }
        return string.Empty;
    }
}
