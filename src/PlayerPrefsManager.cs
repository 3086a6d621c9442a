using UnityEngine;

/// <summary>
/// Game-wide PlayerPrefs: values keyed by the names of the enum_PlayerPrefs keys, and the reset of
/// every saved preference when a new build replaces the cached resources.
/// </summary>
public static class PlayerPrefsManager
{
    public static void ClearAllPrefs()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    public static void SetIntValue(enum_Int_PlayerPrefs key, int value)
    {
        PlayerPrefs.SetInt(key.ToString(), value);
        PlayerPrefs.Save();
    }
}
