using UnityEngine;

/// <summary>
/// [Debug] Logs the versions of this run once at start: the app version, the resource build, the
/// unpacked resource version and the hot-update version code.
/// </summary>
public class VersionParse : MonoBehaviour
{
    void Start()
    {
        Debug.Log("version " + NtUniSdk.SdkU3d.SdkGetVersion() + " build " + AppConst.bulid + " res " + Util.GetResVer() + " code " + Util.GetPlayerPrefsInt(Util.version_code));
    }
}
