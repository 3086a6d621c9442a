/*
 * Static helpers for a Unity game client. They cover transform and component setup, logging gated
 * by ClientDebug flags, per-platform resource paths, PlayerPrefs storage, and hot-update diffing
 * against a remote file list, plus lookups that turn table ids and enums into names, colors and
 * stat bonuses. The update path starts in GetUpdateInfo, which filters the remote list through
 * GetRealUpdateInfo and resolves each entry under DataPath or the bundled copy from
 * AppContentPath. It then compares MD5 hashes from md5file and returns the URLs still to fetch.
 * Stat helpers are layered: GetArmyAddBonus sums flat and percentage parts, and
 * GetArmyAllBonusByBaseValue applies the formation percentage from GetInfoByZhenXing on top of
 * that total. Many lookups index DicDataManager dictionaries directly, so the keys must exist or
 * the indexer throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using System.IO;
using garravex;
using System.Reflection;
using FENVILIA.Manager;
using System.Xml.Serialization;
using System.Security.Cryptography;



public class Util
{
    /// <summary>
    /// PlayerPrefs key names; resVer, FinishExtract, Recharge and Cost are read and written
    /// unprefixed by the accessors below, so they are shared by all users on the device, unlike
    /// keys built by GetKey.
    /// </summary>
    public const string gameVer = "game_version";
    public const string resVer = "res_version";
    public const string FinishExtract = "FinishExtract";
    public const string version_code = "version_code";
    public const string Recharge = "recharge";
    public const string Cost = "cost";

    /// <summary>
    /// Starts Unity's unload of assets that nothing references any more; the returned async
    /// operation is not kept, so this call does not wait for the unload to finish.
    /// </summary>
    public static void ClearMemory()
    {
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Locates GameManager in the scene when its static Instance is still null. It then returns the
    /// existing T on that GameObject or adds one, so repeated calls for the same T share a single
    /// component.
    /// </summary>
    public static T AddManager<T>() where T : Component
    {
        if (GameManager.Instance == null)
        {
            GameManager.Instance = UnityEngine.Object.FindObjectOfType<GameManager>();
        }
        T t = GameManager.Instance.gameObject.GetComponent<T>();
        if (t == null)
        {
            t = GameManager.Instance.gameObject.AddComponent<T>();
        }
        return t;
    }

    /// <summary>
    /// Reparents child under target, then resets its local scale, position and rotation so it sits
    /// exactly at the parent's origin. It also copies target's layer onto the whole child subtree
    /// so the same cameras and raycasts see it.
    /// </summary>
    public static void AddChildToTarget(Transform target, Transform child)
    {
        child.SetParent(target);
        child.localScale = Vector3.one;
        child.localPosition = Vector3.zero;
        child.localEulerAngles = Vector3.zero;

        ChangeChildLayer(child, target.gameObject.layer);
    }

    public static GameObject AddCloneToTarget(GameObject template, GameObject parent)
    {
        return AddCloneToTargetWithScale(template,parent, 1f);
    }

    /// <summary>
    /// Instantiates a copy of template under parent at local origin with a uniform scale. The
    /// clone's name gets its sibling index appended, so siblings cloned from one template have
    /// distinct names.
    /// </summary>
    public static GameObject AddCloneToTargetWithScale(GameObject template, GameObject parent, float scale)
    {
        GameObject item = GameObject.Instantiate(template) as GameObject;
        item.transform.SetParent(parent.transform);
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one * scale;
        // After SetParent the clone is the last sibling, so with three existing children and
        // Unity's "(Clone)" suffix a template named "Item" becomes "Item(Clone)3".
        item.name = item.name + item.transform.GetSiblingIndex();

        return item;
    }

    /// <summary>
    /// Resets only the local transform values; unlike AddChildToTarget it neither reparents nor
    /// changes layers.
    /// </summary>
    public static void Reset(GameObject go)
    {
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Same as the other AddChildToTarget overload, except the caller supplies the local scale
    /// instead of Vector3.one.
    /// </summary>
    public static void AddChildToTarget(Transform target, Transform child, Vector3 scale)
    {
        child.SetParent(target);
        child.localScale = scale;
        child.localPosition = Vector3.zero;
        child.localEulerAngles = Vector3.zero;

        ChangeChildLayer(child, target.gameObject.layer);
    }

    /// <summary>
    /// Depth-first walk that sets layer on t and every descendant; each child is also set in the
    /// loop before recursing, which gives the same result as recursion alone.
    /// </summary>
    public static void ChangeChildLayer(Transform t, int layer)
    {
        t.gameObject.layer = layer;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform childT = t.GetChild(i);
            childT.gameObject.layer = layer;
            ChangeChildLayer(childT, layer);
        }
    }

    /// <summary>
    /// Writable cache root for downloaded resources, chosen per platform and always ending in '/'.
    /// GetUpdateInfo prepends it to every remote key and also checks downloads against it.
    /// </summary>
    public static string DataPath
    {
        get
        {
            string tmp = "SSSG".ToLower();
            // iOS is tested before isMobilePlatform because iOS is also mobile; the /data/data
            // branch is therefore reached by other mobile platforms such as Android.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return Application.persistentDataPath + "/" + tmp + "/" + GetPlatformFolder() + "/";
            }
            if (Application.isMobilePlatform)
            {
                return "/data/data/" + Application.bundleIdentifier + "/files/" + tmp + "/" + GetPlatformFolder() + "/";
            }
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                // In the Windows editor the cache is the project's own StreamingAssets platform
                // folder, so editor runs read and write the same files that get bundled.
                return Application.dataPath + "/StreamingAssets/" + GetPlatformFolder() + "/";
            }
            // Any other platform falls back to a fixed folder on drive C built from the lowercased
            // prefix, with no platform subfolder.
            return "c:/" + tmp + "/";
        }
    }

    /// <summary>
    /// Path of the platform-named manifest inside DataPath; Windows names are used for both Windows
    /// targets and as the fallback for unlisted platforms.
    /// </summary>
    public static string ManifestPath
    {
        get
        {
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
            {
                return DataPath + "Windows";
            }
            if (Application.platform == RuntimePlatform.Android)
            {
                return DataPath + "Android";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return DataPath + "IOS";
            }
            return DataPath + "Windows";
        }
    }

    /// <summary>
    /// Same platform-to-name mapping as ManifestPath, but rooted at the read-only bundled content
    /// from AppContentPath instead of the download cache.
    /// </summary>
    public static string ManifestPathFromStreamingPath
    {
        get
        {
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
            {
                return AppContentPath() + "Windows";
            }
            if (Application.platform == RuntimePlatform.Android)
            {
                return AppContentPath() + "Android";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return AppContentPath() + "IOS";
            }
            return AppContentPath() + "Windows";
        }
    }

    /// <summary>
    /// Maps the platform to an AppConst folder prefix; WindowsPlayer and every unlisted platform,
    /// including the editor, get prefix_pc.
    /// </summary>
    public static string GetPlatformFolder()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return AppConst.prefix_android;
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return AppConst.prefix_ios;
        }
        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            return AppConst.prefix_pc;
        }
        return AppConst.prefix_pc;
    }

    /// <summary>
    /// 应用程序外部资源路径存放路径(ios)
    /// </summary>
    public static string AppContentPath()
    {
        // On Android the result is a jar URL into the package's assets, not a file-system path, so
        // it suits URL-based loading rather than File or Directory calls; other platforms return
        // plain paths ending in '/'.
        string path = string.Empty;
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                path = "jar:file://" + Application.dataPath + "!/assets/" + GetPlatformFolder() + "/";
                break;
            case RuntimePlatform.IPhonePlayer:
                path = Application.dataPath + "/Raw/" + GetPlatformFolder() + "/";
                break;
            default:
                path = Application.dataPath + "/StreamingAssets/" + GetPlatformFolder() + "/";
                break;
        }
        return path;
    }


    /// <summary>
    /// Fixed list of asset names returned to callers as a new array on every call.
    /// </summary>
    public static string[] GetResourceLoadAssets()
    {
        return new string[] { "assetcheckui", "loadingui", "reconnectui", "msgbox", "poptip", "marquee","fighttip" };
    }

    /// <summary>
    /// FindChild searches direct children by name and also accepts slash-separated paths; returns
    /// null when go is null, the child is missing, or it has no T.
    /// </summary>
    static public T Get<T>(GameObject go, string subnode) where T : Component
    {
        if (go != null)
        {
            Transform sub = go.transform.FindChild(subnode);
            if (sub != null) return sub.GetComponent<T>();
        }
        return null;
    }

    /// <summary>
    /// Get the specified component from the child GameObject.
    /// </summary>

    static public T Get<T>(Transform go, string subnode) where T : Component
    {
        if (go != null)
        {
            Transform sub = go.FindChild(subnode);
            if (sub != null) return sub.GetComponent<T>();
        }
        return null;
    }

    /// <summary>
    /// Get the specified component from the child GameObject.
    /// </summary>
    static public T Get<T>(Component go, string subnode) where T : Component
    {
        // Unlike the other overloads this one checks nothing, so a null go or missing child throws
        // NullReferenceException.
        return go.transform.FindChild(subnode).GetComponent<T>();
    }

    /// <summary>
    /// Get or add a new component. Actually it's not recommended to use this function.
    /// Get<T>() followed by an AddChild is preferable.
    /// </summary>

    static public T TryAddComponent<T>(GameObject go) where T : Component
    {
        // Returns the existing T when present, otherwise adds one; a null go yields null rather
        // than throwing.
        if (go != null)
        {
            T comp = go.GetComponent<T>();
            if (comp == null) comp = go.AddComponent<T>();
            return comp;
        }

        return null;
    }

    /// <summary>
    /// Removes every existing T before adding a fresh one, so the result always has default field
    /// values. Destroy is deferred to the end of the frame, so the old components are still
    /// returned by GetComponents until then.
    /// </summary>
    static public T Add<T>(GameObject go) where T : Component
    {
        if (go != null)
        {
            T[] comp = go.GetComponents<T>();
            for (int i = 0; i < comp.Length; i++)
            {
                if (comp[i] != null)
                {
                    UnityEngine.Object.Destroy(comp[i]);
                }
            }
            return go.gameObject.AddComponent<T>();
        }

        return null;
    }

    static public T Add<T>(Transform go) where T : Component
    {
        return Add<T>(go.gameObject);
    }


    /// <summary>
    /// Touches only direct children; the default false hides them all, and passing true shows them
    /// instead.
    /// </summary>
    static public void DisableAllChild(GameObject goParent, bool activated = false)
    {
        foreach (Transform trans in goParent.transform)
        {
            trans.gameObject.SetActive(activated);
        }
    }

    /// <summary>
    /// Depth-first, pre-order search that tests each child's name before descending into it, so a
    /// match higher in the tree wins. It returns the first match, never tests trans itself, and
    /// gives null when nothing matches.
    /// </summary>
    static public Transform ChildRecursive(Transform trans, string subnode)
    {
        for (int i = 0; i < trans.childCount; i++)
        {
            Transform transChild = trans.GetChild(i);
            if (transChild.name.Equals(subnode))
            {
                return transChild;
            }
            else
            {
                Transform trans1 = ChildRecursive(transChild, subnode);
                if (trans1 != null)
                {
                    return trans1;
                }
            }
        }
        return null;
    }

    static public GameObject Child(GameObject go, string subnode)
    {
        return Child(go.transform, subnode);
    }

    static public GameObject Child(Transform go, string subnode)
    {
        // Returns the child's GameObject, or null when the name or path matches no child.
        Transform tran = go.FindChild(subnode);
        if (tran == null) return null;
        return tran.gameObject;
    }

    /// <summary>
    /// 找兄弟结点。
    /// </summary>

    static public GameObject Peer(GameObject go, string subnode)
    {
        return Peer(go.transform, subnode);
    }

    /// <summary>
    /// 找兄弟结点。
    /// </summary>
    static public GameObject Peer(Transform go, string subnode)
    {
        // Looks among go's siblings, so it also finds go itself if the name matches; go must have
        // a parent or the call throws NullReferenceException.
        Transform tran = go.parent.FindChild(subnode);
        if (tran == null) return null;
        return tran.gameObject;
    }

    /// <summary>
    /// LogMust and Log both write unconditionally, unlike the LogYang family, which checks
    /// ClientDebug flags first.
    /// </summary>
    public static void LogMust(string str)
    {
        Debug.Log(str);
    }

    public static void Log(string str)
    {
        Debug.Log(str);
    }

    /// <summary>
    /// / 网络消息日志
    /// </summary>
    public static void LogNet(string str)
    {
        // Prefixes network messages so they can be filtered in the console.
        Debug.Log("net log > " + str);
    }

    public static void LogError(string str)
    {
        Debug.LogError(str);
    }

    /// <summary>
    /// / 打印日志 
    /// </summary>
    public static void LogAsvo(string str,int zhongyao = 1)
    {
        Debug.Log(str);
    }

    public static void LogFormat(string format, params object[] args)
    {
        Debug.LogFormat(format, args);
    }

    /// <summary>
    /// Gated by the common debug flag (not the yang flag despite the name); wraps the format in a
    /// red rich-text tag and appends '!' inside the tag.
    /// </summary>
    public static void LogYangFormat(string format, params object[] args)
    {
        if (!ClientDebug.GetDebugCfg(ClientDebugType.common))
        {
            return;
        }
        Debug.LogFormat("<color=red>alder   log  > " + format + "!</color>", args);
    }

    /// <summary>
    /// Gated by the yang debug flag; output is wrapped in a green rich-text tag with '!' appended.
    /// </summary>
    public static void LogYang(string str)
    {
        if (!ClientDebug.GetDebugCfg(ClientDebugType.yang))
        {
            return;
        }
        Debug.Log("<color=green>alder   log  > " + str + "!</color>");
    }

    /// <summary>
    /// Both Brarano helpers forward straight to the Yang versions, so they share the same flags and
    /// formatting.
    /// </summary>
    public static void LogBrarano(string str) => LogYang(str);

    public static void LogBraranoFormat(string format, params object[] args) => LogYangFormat(format, args);

    /// <summary>
    /// Returns false when the common debug flag is off, and also for ping request and response
    /// commands so periodic pings do not flood the message-content log.
    /// </summary>
    public static bool CheckCanLogContent(ProtoCmd.CmdNumber cmdNumber)
    {
        if (!ClientDebug.GetDebugCfg(ClientDebugType.common))
        {
            return false;
        }
        return cmdNumber != ProtoCmd.CmdNumber.RespondPingCmd && cmdNumber != ProtoCmd.CmdNumber.RequestPingCmd;
    }

    /// <summary>
    /// Chooses the color and prefix by direction: yellow for messages sent to the server, red for
    /// received ones.
    /// </summary>
    public static void LogNetContent(string str, bool sendToServer)
    {
        if (sendToServer)
        {
            Debug.Log("<color=yellow>发送网络消息内容-->" + str + "!</color>");
        }
        else
        {
            Debug.Log("<color=red>接收网络消息内容-->" + str + "!</color>");
        }
    }

    /// <summary>
    /// 清除所有子节点。
    /// </summary>
    public static void ClearChild(Transform go)
    {
        // A null transform is ignored.
        if (go == null) return;
        // Iterates from the last child down because DestroyImmediate removes the child at once,
        // which would shift later indices under a forward loop.
        for (int i = go.childCount - 1; i >= 0; --i)
            UnityEngine.Object.DestroyImmediate(go.GetChild(i).gameObject);
    }

    /// <summary>
    /// Sets Unity's global time scale; 0 stops time-scaled updates and 1 restores normal speed.
    /// </summary>
    public static void SetTimeScale(float scale)
    {
        Time.timeScale = scale;
    }

    /// <summary>
    /// Wraps msg in AssetCheckData and sends it as a ShowDownLoadSpeed message to the AssetCheckUI
    /// window through UIManager.
    /// </summary>
    public static void ShowAssetCheckTips(string msg)
    {
        AssetCheckData data = new AssetCheckData();
        data.msg = msg;
        UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.ShowDownLoadSpeed, data);
    }

    /// <summary>
    /// Condition codes 2101 to 2104 reuse the attribute ids from GetAttrNameByID's 21xx group, and
    /// 5 stands alone; any other code returns null, not an empty string.
    /// </summary>
    public static string InitCondition(int cdt)
    {
        string condition = null;
        switch (cdt)
        {
            case 2101:
                condition = "统帅";
                break;
            case 2102:
                condition = "武力";
                break;
            case 2103:
                condition = "智力";
                break;
            case 2104:
                condition = "速度";
                break;
            case 5:
                condition = "等级";
                break;
        }
        return condition;
    }


    /// <summary>
    /// 四舍五入,value表示要攻舍的值，digit表示小数点保留几位有效数字
    /// </summary>
    public static float Round(float value, int digit)
    {
        // Scales by 10^digit, adds 0.5 and floors, which rounds halves upward; for example
        // Round(1.25f, 1) gives 12.5 + 0.5 = 13, floored to 13, divided by 10 = 1.3.
        float f = (float)System.Math.Pow(10, digit);
        float valueout = value * f + 0.5f;
        float result = (float)System.Math.Floor(valueout);
        return result / f;
    }

    /// <summary>
    /// 概率算法
    /// </summary>
    public static bool IsSuccess(int rate)
    {
        // Random.Range with int bounds excludes the maximum, so npi is 1 to 100. A rate of 30
        // succeeds for 30 of the 100 values, any rate of 100 or more always succeeds, and 0 or
        // less never does.
        int npi = UnityEngine.Random.Range(1, 101);
        if (rate >= npi)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 计算字符串长度
    /// </summary>
    public static int CalculateStringLength(string text)
    {
        // Counts visible characters while skipping color tags; for example
        // "<color=#ff0000>ab</color>" gives 2.
        int len = 0;
        int i = 0;
        while (i < text.Length)
        {
            // The length check keeps Substring from running past the end when fewer than 8
            // characters remain.
            if (text[i] == '<' && text.Length - i >= 8)
            {
                if (text.Substring(i, 8) == "<color=#")
                {
                    // Skips 15 characters: the 8 of the prefix, 6 hex digits and the closing '>',
                    // so the tag must use a six-digit color.
                    i += 15;
                    continue;
                }
                if (text.Substring(i, 8) == "</color>")
                {
                    i += 8;
                    continue;
                }
            }
            i++;
            len++;
        }
        return len;
    }

    /// <summary>
    /// 设置文字颜色
    /// </summary>
    public static string SetTextColor(string text, string color)
    {
        // color is a hex string without '#'; the matching closing tag makes the result count
        // correctly in CalculateStringLength.
        return "<color=#" + color + ">" + text + "</color>";
    }
    /// <summary>
    /// 设置文字大小
    /// </summary>
    public static string SetTextSize(string text, string size)
    {
        // Wraps text in a rich-text size tag; size is inserted as given.
        return "<size=" + size + ">" + text + "</size>";
    }
    /// <summary>
    /// 设置文字颜色
    /// </summary>
    public static string SetTextColor(string text, Quality colorType)
    {
        // Red and PowerRed share a color, and unlisted qualities fall back to the white value;
        // GetQualityColor(int) uses the same table.
        string color = "ffffff";
        switch (colorType)
        {
            case Quality.Quality_White:
                color = "ffffff";
                break;
            case Quality.Quality_Green:
                color = "b4ff32";
                break;
            case Quality.Quality_Blue:
                color = "32c8ff";
                break;
            case Quality.Quality_Purple:
                color = "e632ff";
                break;
            case Quality.Quality_Orange:
                color = "ffaf32";
                break;
            case Quality.Quality_Red:
            case Quality.Quality_PowerRed:
                color = "ff0000";
                break;

            default:
                color = "ffffff";
                break;
        }
        return SetTextColor(text, color);
    }
    /// <summary>
    /// 获取
    /// </summary>
    public static string GetQualityName(Quality colorType)
    {
        // Red and PowerRed both map to the same Chinese name, and any unlisted quality gets the
        // white name.
        string color = "fffff";
        switch (colorType)
        {
            case Quality.Quality_White:
                color = "白色";
                break;
            case Quality.Quality_Green:
                color = "绿色";
                break;
            case Quality.Quality_Blue:
                color = "蓝色";
                break;
            case Quality.Quality_Purple:
                color = "紫色";
                break;
            case Quality.Quality_Orange:
                color = "橙色";
                break;
            case Quality.Quality_Red:
                color = "红色";
                break;
            case Quality.Quality_PowerRed:
                color = "红色";
                break;
            default:
                color = "白色";
                break;
        }
        return color;
    }

    /// <summary>
    /// Saves immediately so the value survives a crash; the key is used as given, with no per-user
    /// prefix.
    /// </summary>
    public static void SetPlayerPrefsInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    public static int GetPlayerPrefsInt(string key)
    {
        return PlayerPrefs.GetInt(key, 0);
    }

    /// <summary>
    /// Scopes a key to the current user, so different accounts on one device do not share values;
    /// for example user 42 and key "music" give "SSSG_42_music".
    /// </summary>
    public static string GetKey(string key)
    {
        return "SSSG_" + AppConst.UserId + "_" + key;
    }

    public static int GetInt(string key)
    {
        string keyT = GetKey(key);
        return PlayerPrefs.GetInt(keyT);
    }

    public static bool HasKey(string key)
    {
        string keyT = GetKey(key);
        return PlayerPrefs.HasKey(keyT);
    }

    /// <summary>
    /// The user-scoped setters and getters below all go through GetKey; unlike SetPlayerPrefsInt
    /// they do not call PlayerPrefs.Save, so values are written only when Unity next saves.
    /// </summary>
    public static void SetInt(string key, int value)
    {
        string keyT = GetKey(key);
        // The key is deleted before being set, so a value stored under the same key with another
        // type is replaced.
        PlayerPrefs.DeleteKey(keyT);
        PlayerPrefs.SetInt(keyT, value);
    }

    public static string GetString(string key)
    {
        string keyT = GetKey(key);
        return PlayerPrefs.GetString(keyT);
    }

    public static void SetString(string key, string value)
    {
        string keyT = GetKey(key);
        PlayerPrefs.DeleteKey(keyT);
        PlayerPrefs.SetString(keyT, value);
    }

    public static void RemoveData(string key)
    {
        string keyT = GetKey(key);
        PlayerPrefs.DeleteKey(keyT);
    }

    /// <summary>
    /// Recharge and cost totals are device-wide and default to 0 when never set.
    /// </summary>
    public static int GetRechargeTotal()
    {
        return PlayerPrefs.GetInt(Recharge, 0);
    }

    public static void SetRechargeTotal(int recharge)
    {
        PlayerPrefs.SetInt(Recharge, recharge);
        PlayerPrefs.Save();
    }

    public static int GetCostTotal()
    {
        return PlayerPrefs.GetInt(Cost, 0);
    }

    public static void SetCostTotal(int cost)
    {
        PlayerPrefs.SetInt(Cost, cost);
        PlayerPrefs.Save();
    }

	/// <summary>
	/// / 本地资源版本号
	/// </summary>
    public static int GetResVer()
    {
        // Defaults to 1 when no resource version has been stored yet.
        Debug.Log("当前本地资源版本号：" + PlayerPrefs.GetInt(resVer, 1));
        return PlayerPrefs.GetInt(resVer, 1);
    }

    public static void SetResVer(int ver)
    {
        PlayerPrefs.SetInt(resVer, ver);
        PlayerPrefs.Save();
    }
	/// <summary>
	/// / 本地保存的没有解压数据
	/// </summary>
    public static int HasFinishExtractRes()
    {
        // Returns 0 until FinshExtractRes stores 1, which then persists for every later launch.
        Debug.Log("HasFinishExtractRes= " + PlayerPrefs.GetInt(FinishExtract, 0));
        return PlayerPrefs.GetInt(FinishExtract, 0);
    }

    public static void FinshExtractRes()
    {
        Debug.Log("HasFinishExtractRes=1");
        PlayerPrefs.SetInt(FinishExtract, 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns the remote entries that do not appear verbatim in the local list, so files already
    /// recorded locally are not checked again.
    /// </summary>
    public static string[] GetRealUpdateInfo(string[] webDiff, string[] localDiff)
    {
        // With no local list the remote array is returned unchanged, empty lines included;
        // GetUpdateInfo skips those itself.
        if (localDiff == null || localDiff.Length == 0)
            return webDiff;

        List<string> local = new List<string>();
        List<string> realDiff = new List<string>();

        for (int i = 0; i < localDiff.Length; i++)
        {
            Debug.LogError("GetRealUpdateInfo(): local fi:" + localDiff[i]);
            local.Add(localDiff[i]);
        }

        for (int i = 0; i < webDiff.Length; i++)
        {
            if (string.IsNullOrEmpty(webDiff[i]))
            {
                continue;
            }
            // Comparison is exact string equality on the whole line, so a different hash or size
            // field makes the entry count as new.
            if (!local.Contains(webDiff[i]))
            {
                Debug.LogError("GetRealUpdateInfo(): need update fi:" + webDiff[i]);
                realDiff.Add(webDiff[i]);
            }
        }

        return realDiff.ToArray();
    }

	/// <summary>
	/// / 对比资源获得需要下载的资源key完整路径，和文件大小 bRestart，标志逻辑执行的dll需要重启游戏
	/// </summary>
    public static UpdateInfo GetUpdateInfo(string content, string[] localdiff)
    {
        // Parses the remote list, one entry per '\n' line, into download work. The result maps
        // each local cache path to its download URL, sums the size of the files to fetch, and sets
        // bRestart when the game assembly changed.
        UpdateInfo info = new UpdateInfo();

        string[] diffs = content.Split('\n');
		string server = GetWebURL();
        System.DateTime now = System.DateTime.Now;
        // A per-run timestamp is appended as a query string, so each run requests a URL that
        // earlier caches have not stored.
        string time = now.ToString("yyyyMMddHHmmss");

        string[] udpateInfo = GetRealUpdateInfo(diffs, localdiff);

        for (int i = 0; i < udpateInfo.Length; i++)
        {
			if (string.IsNullOrEmpty (udpateInfo[i])) {
                continue;
            }
			// Each entry has the form key|md5|size; an entry with fewer than three fields throws
			// when item[2] is read.
			string[] item = udpateInfo [i].Split ('|');
			string key = item [0];
            long fileSize = 1000;
            long.TryParse(item[2], out fileSize);

			// Trim removes stray whitespace such as a trailing '\r' from lines split on '\n'
			// alone.
			string localfile = (DataPath+key).Trim();
            // Entries whose key resolves outside DataPath, for example through "..", are logged
            // and skipped, so nothing is written outside the cache root.
            if (!IsInsideFolder(DataPath, localfile))
            {
                Debug.LogError("GetUpdateInfo(): skip invalid key:" + key);
                continue;
            }
            string fileCachePath = localfile;
            string fileCacheDir =System.IO.Path.GetDirectoryName(fileCachePath);
            // When the cache folder is missing but the bundled folder exists, the bundled file is
            // hashed instead, so a file shipped with the app is not downloaded again. Otherwise
            // the cache folder is created, ready for the download.
            if (!Directory.Exists(fileCacheDir))
            {
                string fileExtractPath = (Util.AppContentPath() + key).Trim();
                string extractDir = System.IO.Path.GetDirectoryName(fileExtractPath);
                if (!Directory.Exists(extractDir))
                {
                    Directory.CreateDirectory(fileCacheDir);
                }
                else
                {
                    fileCachePath = fileExtractPath;
                }
            }

			string path = server + key + "?v="+time;
			// A missing file always needs an update; otherwise the hashes decide.
			bool needUpdate = !File.Exists(fileCachePath);

			if (!needUpdate) {
				                
                string remoteMd5 = item[1].Trim();
                string localMd5 = md5file(fileCachePath);
                
				// md5file returns lowercase hex, so the remote hash must also be lowercase or
				// every existing file is treated as changed.
				needUpdate = !remoteMd5.Equals(localMd5);
			}



			if (needUpdate) {
				// A changed game assembly only takes effect after a restart, and bRestart reports
				// that to the caller.
				if(path.Contains("Assembly-CSharp.dll"))
				{
					info.bRestart = true;
				}
				// Manifest files still get downloaded, but their size is left out of the total
				// reported to the player.
				if (!path.Contains("manifest"))
				{
					info.totalSize += fileSize;
				}
				LogMust("需要更新："+path);
				// The key is always the cache path under DataPath, even when the bundled copy was
				// hashed, so downloads land in the cache.
				info.dict [localfile] = path;
			}
        }

        return info;
    }

    /// <summary>
    /// Resolves both paths to absolute form and checks a plain prefix match. A separator is
    /// appended to the root first so that "/a/bc" does not count as inside "/a/b". Any exception
    /// during resolution yields false.
    /// </summary>
    private static bool IsInsideFolder(string folder, string path)
    {
        try
        {
            string root = Path.GetFullPath(folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }
		
	/// <summary>
	/// / 运营商  和  选择manifest cdn 资源
	/// </summary>
	public static string GetWebURL() {
        // Base URL for resource downloads, built from GameManager's CurFtpFolderName and the
        // platform folder; it ends in '/', so GetUpdateInfo appends keys directly.
        string serverResUrl = "http://localhost:8080/" + GameManager.Instance.CurFtpFolderName.ToString() + "/" + GetPlatformFolder() + "/";
        Debug.Log("当前WebURL地址[外网] = " + serverResUrl);
        return serverResUrl;
	}
	    
	/// <summary>
	/// / 账户服务器地址
	/// </summary>
	public static string GetServerListURL() {
        // Server-list URL under the same CurFtpFolderName folder as GetWebURL, so
        // GameManager.Instance must already be set.
        string url = "http://localhost:8080/" + GameManager.Instance.CurFtpFolderName.ToString() + "/ServerList_UAT.xml";

        Debug.Log("当前ServerList地址[外网] = " + url);

        return url;
    }
    /// <summary>
    /// 内网账户业务服务器地址
    /// </summary>
    public static string GetInteralServerListURL()
    {
        // A fixed URL that, unlike the other two, does not depend on GameManager.
        string url = "http://203.0.113.10/platform/test/ServerList_wd.xml";
        Debug.Log("当前ServerList地址[内网] = " + url);
        return url;
    }

    /// <summary>
    /// Hashes the whole file and returns 32 lowercase hex characters; the stream is opened with
    /// FileMode.Open, so a missing file throws.
    /// </summary>
    public static string md5file(string file)
    {
        try
        {
            FileStream fs = new FileStream(file, System.IO.FileMode.Open);
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(fs);
            fs.Close();

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("x2"));
            }
            return sb.ToString();
        }
        catch (Exception ex)
        {
            // Any failure is rethrown as a plain Exception carrying only the original message.
            throw new Exception("md5file() fail, error:" + ex.Message);
        }
    }

    /// <summary>
    /// Seven fixed bundle folders, relative and without a leading slash; a new array is returned on
    /// each call.
    /// </summary>
    public static string[] ZipFolders()
    {
        string[] ss = new string[7];
        ss[0] = "assetbundle/atlas";
        ss[1] = "assetbundle/data";
        ss[2] = "assetbundle/effect";
        ss[3] = "assetbundle/shader";
        ss[4] = "assetbundle/sprite";
        ss[5] = "assetbundle/ui";
        ss[6] = "assetbundle/sound";
        return ss;
    }

	/// <summary>
	/// / 是否网络正常
	/// </summary>
    public static bool IsNetwork() {
        // Unity's reachability reflects only the kind of network connection available, so true
        // here does not mean a server can be reached.
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
            return true;
        } else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
            return true;
        } else if (Application.internetReachability == NetworkReachability.NotReachable) {
            return false;
        } else {
            return false;
        }
    }
	/// <summary>
	/// / 网络正常，并接入web服务器
	/// </summary>
	public static bool IsLoginServerSuccess() {
		// Requires both a local network connection and a completed login reported by
		// NetworkManager.
		if (IsNetwork () && NetworkManager.Instance.IsLoginSuccess()) {
			return true;
		}
		return false;
	}
	
    /// <summary>
    /// Recursively sums the sizes of all files under dirPath, subfolders included; a missing folder
    /// counts as 0.
    /// </summary>
    public static long GetDirectoryLength(string dirPath)
    {
        if (!Directory.Exists(dirPath))
            return 0;

        long len = 0;

        DirectoryInfo di = new DirectoryInfo(dirPath);

        foreach (FileInfo fi in di.GetFiles())
        {
            len += fi.Length;
        }
        DirectoryInfo[] dis = di.GetDirectories();
        if (dis.Length > 0)
        {
            for (int i = 0; i < dis.Length; i++)
            {
                len += GetDirectoryLength(dis[i].FullName);
            }
        }
        return len;
    }

    /// <summary>
    /// Returns 0 for a missing file instead of throwing.
    /// </summary>
    public static long GetFileLength(string filePath)
    {
        if (!File.Exists(filePath))
            return 0;

        long len = 0;

        FileInfo fi = new FileInfo(filePath);
        len = fi.Length;

        return len;
    }

    /// <summary>
    /// Rewrites each byte in place by mixing it with the array length through shifts and masks,
    /// then returns the same array. The caller's buffer is therefore modified, and the length is
    /// part of the transform.
    /// </summary>
    public static byte[] SetCrypto(byte[] source)
    {
        int count = source.Length;
        for (int i = 0; i < source.Length; i++)
        {
            byte bit1 = (byte)(((source[i] ^ count) >> 3) & 0x1f);
            byte bit2 = (byte)(((source[i] << 12) ^ count) >> 7 & 0xe0);
            source[i] = (byte)(bit1 | bit2);
        }
        return source;
    }

    /// <summary>
    /// Also works in place and also mixes in the array length, so the buffer length must be the
    /// same as it was when the bytes were written.
    /// </summary>
    public static byte[] GetCrypto(byte[] source)
    {
        int count = source.Length;
        for (int i = 0; i < source.Length; i++)
        {
            byte bit1 = (byte)((((source[i] & 0x1f) << 3) ^ count) & 0xf8);
            byte bit2 = (byte)(((source[i] & 0xe0) << 7 ^ count) >> 12 & 0x07);
            source[i] = (byte)(bit1 | bit2);
        }
        return source;
    }

    /// <summary>
    /// 自动查找列表里面最近位置的action 负数优先原则
    /// </summary>
    public static BaseAction AutoFindActionByPotion(List<BaseAction> list, int pos)
    {
        // Picks the action whose Postion is nearest pos, preferring the lower one on a tie. For
        // example, with pos 5 and positions 3, 7 and 6, the offsets -2, 2 and 1 sort to 1, -2, 2,
        // so the action at 6 is chosen; with only 3 and 7, -2 beats 2 and 3 wins.
        List<int> postionList = new List<int>();

        foreach (BaseAction item in list)
        {
            postionList.Add(item.Postion - pos);
        }
        // A single offset needs no sorting, and an empty list returns null before postionList[0]
        // is read.
        if (postionList.Count > 1)
        {
            postionList.Sort((int m, int n) =>
            {

                return OnCompara(m, n);
            });
        }
        else if (postionList.Count == 0)
        {
            return null;
        }
        Util.LogYang("postionlist[0]  " + postionList[0] + "\npos  " + pos + "\nlist的长度  " + list.Count);
        Util.LogYang("list的长度  " + list.Count);
        // Converts the best offset back to an absolute position, then maps it to an index; with
        // duplicate positions the first matching action is returned.
        return list[GetIndexByPos(list,postionList[0] + pos)];
    }

    /// <summary>
    /// 通过包围盒的位置查找列表的index
    /// </summary>
    public static int GetIndexByPos(List<BaseAction> list, int pos)
    {
        // Linear scan for the first action at pos; when none matches it returns 0, not -1, so the
        // caller gets the first action.
        for(int i = 0;i<list.Count;i++)
        {
            if(pos == list[i].Postion)
            {
                return i;
            }
        }
        return 0;
    }
    /// <summary>
    /// 负数优先
    /// </summary>
    private static int OnCompara(int a, int b)
    {
        // Orders by distance from zero and, on equal distance, puts the negative value first; for
        // example 1, -2 and 2 sort as 1, -2, 2.
        int score = 0;

        /*绝对值小的靠前？*/
        score = Math.Abs(a).CompareTo(Math.Abs(b));

        /*负数优先？*/
        if (score == 0)
        {
            score = a.CompareTo(b);
        }
        return score;
    }

    /// <summary>
    /// 判断游戏是否结束
    /// </summary>
    /// <returns>列表为空时返回TRUE</returns>
    public static bool GameOver(List<BaseAction> list)
    {
        // True only for an empty list.
        if (list.Count != 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 阵型消失条件 4v2v0
    /// </summary>
    public static bool ZhenXingFade(List<BaseAction> list)
    {
        // True only when exactly four actions remain; any other count, higher or lower, returns
        // false.
        if (list.Count == 4)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Thin pass-throughs to BattleActionMgr, kept so callers can go through Util.
    /// </summary>
    public static void AddBattleAction(BattleActionMgr list, BaseAction action)
    {

        list.AddBattleAction(action);
    }

    public static void RemoveBattleAction(BattleActionMgr list, BaseAction action)
    {
        list.RemoveBattleAction(action);
    }

	/// <summary>
	/// Stops at the first action whose IsSneerBuff is set; an empty list returns false.
	/// </summary>
	public static bool IsHaveSneerBuff(List<BaseAction> list)
    {
        foreach (BaseAction item in list)
        {
            if (item.IsSneerBuff)
            {
                return true;
            }
        }
        return false;
    }

	/// <summary>
	/// Returns a new list, in original order, of every action with IsSneerBuff set; the input list
	/// is not changed.
	/// </summary>
	public static List<BaseAction> GetSneerList(List<BaseAction> list)
    {
        List<BaseAction> sneerList = new List<BaseAction>();
        foreach (BaseAction item in list)
        {
            if (item.IsSneerBuff)
            {
                sneerList.Add(item);
            }
        }
        return sneerList;
    }
	/// <summary>
	/// / 战斗飘数字
	/// </summary>
	public static void ShowBattleDamageText(int content, Transform ts, Color color, bool crit) {
        // Loads the BattleText prefab from the UI bundle and returns quietly when loading fails.
        // Otherwise it places a new instance under ts, offset 40 units along local x.
        string name = "BattleText";
        GameObject go = ResourceManager.GetInstance().LoadAsset("assetbundle/ui/" + name, name, false);
        if (null == go)
        {
            return;
        }
        // The loaded asset is only a template, so a copy is instantiated for display.
        go = GameObject.Instantiate(go) as GameObject;
        go.transform.SetParent(ts);
        go.transform.localPosition = new Vector3(40, 0, 0);
        go.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// / 资产名
    /// </summary>
    public static string GetMoneyNameByIndex(int index)
    {
        // Indexes 0 to 4 map to currency sprite names, and any other index falls back to the same
        // name as index 2.
        string name = "huobi_tong";
        switch (index)
        {
            case 0:
                name = "huobi_jin";
                break;
            case 1:
                name = "huobi_yin";
                break;
            case 2:
                name = "huobi_tong";
                break;
            case 3:
                name = "huobi_zuan";
                break;
            case 4:
                name = "huobi_hun";
                break;
            default:
                break;
        }
        return name;
    }

    /// <summary>
    /// / 品质颜色
    /// </summary>
    public static string GetQualityColor(int quality)
    {
        // The int is cast to Quality, so values with no enum case get white, the initial value.
        string color = "ffffff";
        switch ((Quality)quality)
        {
            case Quality.Quality_White:
                color = "ffffff";
                break;
            case Quality.Quality_Green:
                color = "b4ff32";
                break;
            case Quality.Quality_Blue:
                color = "32c8ff";
                break;
            case Quality.Quality_Purple:
                color = "e632ff";
                break;
            case Quality.Quality_Orange:
                color = "ffaf32";
                break;
            case Quality.Quality_Red:
                color = "ff0000";
                break;
            case Quality.Quality_PowerRed:
                color = "ff0000";
                break;
            default:
                break;
        }
        return color;
    }

    public static string GetQualityColor(string rare)
    {
        // Rarity strings N to SSSSR map to the same color sequence as qualities White to Red;
        // unknown strings get white.
        string color = "ffffff";
        switch (rare)
        {
            case "N":
                color = "ffffff";
                break;
            case "R":
                color = "b4ff32";
                break;
            case "SR":
                color = "32c8ff";
                break;
            case "SSR":
                color = "e632ff";
                break;
            case "SSSR":
                color = "ffaf32";
                break;
            case "SSSSR":
                color = "ff0000";
                break;
            default:
                break;
        }
        return color;
    }

    public static int GetQualityByStr(string rare)
    {
        // N to SSSSR map to 1 to 6 and any other string to 0; GetStrByQuality is the reverse
        // mapping.
        int color = 0;
        switch (rare)
        {
            case "N":
                color = 1;
                break;
            case "R":
                color = 2;
                break;
            case "SR":
                color = 3;
                break;
            case "SSR":
                color = 4;
                break;
            case "SSSR":
                color = 5;
                break;
            case "SSSSR":
                color = 6;
                break;
            default:
                break;
        }
        return color;
    }

    public static string GetStrByQuality(int rareInt)
    {
        // Numbers outside 1 to 6 return an empty string.
        string rare = string.Empty;
        switch (rareInt)
        {
            case 1:
                rare = "N";
                break;
            case 2:
                rare = "R";
                break;
            case 3:
                rare = "SR";
                break;
            case 4:
                rare = "SSR";
                break;
            case 5:
                rare = "SSSR";
                break;
            case 6:
                rare = "SSSSR";
                break;
            default:
                break;
        }
        return rare;
    }

    /// <summary>
    /// / 品质框
    /// </summary>
    public static string GetQualityFrame(int quality)
    {
        // Qualities White to PowerRed map to icon_quality1 to icon_quality7; unknown values give
        // an empty name.
        string name = string.Empty;
        switch ((Quality)quality)
        {
            case Quality.Quality_White:
                name = "icon_quality1";
                break;
            case Quality.Quality_Green:
                name = "icon_quality2";
                break;
            case Quality.Quality_Blue:
                name = "icon_quality3";
                break;
            case Quality.Quality_Purple:
                name = "icon_quality4";
                break;
            case Quality.Quality_Orange:
                name = "icon_quality5";
                break;
            case Quality.Quality_Red:
                name = "icon_quality6";
                break;
            case Quality.Quality_PowerRed:
                name = "icon_quality7";
                break;
            default:
                break;
        }
        return name;
    }

    /// <summary>
    /// / 矿石图片
    /// </summary>
    public static string GetStoneSpriteName(int quality)
    {
        // PowerRed has no case of its own and gets the initial first-tier name, as do unknown
        // values.
        string name = "icon_aocaoxiao1";
        switch ((Quality)quality)
        {
            case Quality.Quality_White:
                name = "icon_aocaoxiao1";
                break;
            case Quality.Quality_Green:
                name = "icon_aocaoxiao2";
                break;
            case Quality.Quality_Blue:
                name = "icon_aocaoxiao3";
                break;
            case Quality.Quality_Purple:
                name = "icon_aocaoxiao4";
                break;
            case Quality.Quality_Orange:
                name = "icon_aocaoxiao5";
                break;
            case Quality.Quality_Red:
                name = "icon_aocaoxiao6";
                break;
            default:
                break;
        }
        return name;
    }

    /// <summary>
    /// 根据倍数向上取整  sign 必须得int类型
    /// </summary>
    public static int Ceiling(int num, int sign)
    {
        // Rounds num up to the next multiple of sign; for example Ceiling(23, 5) gives quotient 4
        // and remainder 3, so 25, while Ceiling(20, 5) stays 20. A sign of 0 throws
        // DivideByZeroException.
        int result = 0;
        int chu = num / sign;
        int yu = num % sign;
        if (yu == 0)
        {
            result = chu * sign;
        }
        else
        {
            result = (chu + 1) * sign;
        }
        return result;
    }

    public static string GetArmyNameByType(ArmyType type)
    {
        // Each army slot type maps to a Chinese label; unknown types give an empty string.
        string name = string.Empty;
        switch (type)
        {
            case ArmyType.Army_Former:
                name = "前军";
                break;
            case ArmyType.Army_Left:
                name = "左军";
                break;
            case ArmyType.Army_Middle:
                name = "中军";
                break;
            case ArmyType.Army_Right:
                name = "右军";
                break;
            case ArmyType.Army_After:
                name = "后军";
                break;
            case ArmyType.Army_Leader:
                name = "军师";
                break;
            default:
                break;
        }
        return name;
    }

    /// <summary>
    /// 物品 类型
    /// </summary>
    public static string GetTypeNameByType(ItemType type)
    {
        // Unknown item types give an empty string, since the switch has no default.
        string name = string.Empty;
        switch (type)
        {
            case ItemType.Money:
                name = "金钱";
                break;
            case ItemType.Prop:
                name = "道具";
                break;
            case ItemType.Material:
                name = "材料";
                break;
            case ItemType.Equip:
                name = "装备";
                break;
            case ItemType.Role:
                name = "人物";
                break;
            case ItemType.Enemy:
                name = "敌人";
                break;
            case ItemType.Piece:
                name = "碎片";
                break;
        }
        return name;
    }

    public static string GetEuqipTypeNameBySubType(EquipType type)
    {
        // The four equipment subtypes map to labels, and anything else gives an empty string.
        string name = string.Empty;
        switch (type)
        {
            case EquipType.Equip_WuQi:
                name = "武器";
                break;
            case EquipType.Equip_FangJu:
                name = "防具";
                break;
            case EquipType.Equip_FaBao:
                name = "法宝";
                break;
            case EquipType.Equip_ZuoJi:
                name = "坐骑";
                break;

            default:
                break;
        }
        return name;
    }

    public static string GetPackTypeNameByType(PackageType type)
    {
        // The three package types map to labels; other values give an empty string.
        string name = string.Empty;
        switch (type)
        {
            case PackageType.PackageType_Common:
                name = "空闲";
                break;
            case PackageType.PackageType_Equip:
                name = "军队";
                break;
            case PackageType.PackageType_HouQin:
                name = "后勤";
                break;

            default:
                break;
        }
        return name;
    }

    public static string GetAttrNameByID(uint id)
    {
        // The 11xx ids are the base stats summed from inlays in GetInlayValuebyAttrID, and the
        // 21xx ids are the ones scaled by 0.2 in GetAddValuebySynthesisLevel.
        string name = string.Empty;
        switch (id)
        {
            case 1101:
                name = "兵力";
                break;
            case 2101:
                name = "统帅";
                break;
            case 1102:
                name = "攻击";
                break;
            case 2102:
                name = "武力";
                break;
            case 1103:
                name = "法力";
                break;
            case 2103:
                name = "智力";
                break;
            case 1104:
                name = "速度";
                break;
            case 2104:
                name = "敏捷";
                break;
            default:
                break;
        }
        return name;
    }

    public static int GetInlayValuebyAttrID(uint[] stones, uint id)
    {
        // Sums one stat over all inlaid stones. Slot value 0 marks an empty slot and is skipped,
        // and ids outside 1101 to 1104 add nothing.
        int value = 0;
        foreach (uint item in stones)
        {
            if (item == 0)
            {
                continue;
            }
            // The dictionary indexer throws KeyNotFoundException for a stone id missing from the
            // inlay table.
            Inlay stone = DicDataManager.GetInstance().dic_Inaly[item];
            switch (id)
            {
                case 1101:
                    value += stone.Hp;
                    break;
                case 1102:
                    value += stone.Atk;
                    break;
                case 1103:
                    value += stone.Mp;
                    break;
                case 1104:
                    value += stone.Sp;
                    break;
                default:
                    break;
            }
        }
        return value;
    }

    public static int GetAddValuebySynthesisLevel(int attrValue, uint id, int level)
    {
        // 11xx stats grow by the full value per level and 21xx stats by a fifth of it; for example
        // attrValue 7, id 2101 and level 3 give 4.2, which rounds to 4.
        float value = 0;
        switch (id)
        {
            case 1101:
            case 1102:
            case 1103:
            case 1104:
                value = attrValue * level;
                break;
            case 2101:
            case 2102:
            case 2103:
            case 2104:
                value = attrValue * 0.2f * level;
                break;
            default:
                break;
        }

        // Math.Round sends midpoints to the nearest even integer by default, so 2.5 gives 2.
        return (int)Math.Round(value);
    }

    public static int GetInlayValuebyAttrID(uint stone, uint id)
    {
        // Single-stone form of the array overload: 0 means no stone and returns 0, and an unknown
        // stone id throws from the dictionary.
        int value = 0;
        if (stone == 0)
        {
            return value;
        }
        Inlay curStone = DicDataManager.GetInstance().dic_Inaly[stone];
        switch (id)
        {
            case 1101:
                value += curStone.Hp;
                break;
            case 1102:
                value += curStone.Atk;
                break;
            case 1103:
                value += curStone.Mp;
                break;
            case 1104:
                value += curStone.Sp;
                break;
            default:
                break;
        }
        return value;
    }

    public static int GetRiseStarValueByID(uint id)
    {
        int value = 0;

        return value;
    }

    public static string GetProfeIconNameByType(ProfeType type)
    {
        // The four profession types map to icon names zhiye1 to zhiye4; other types give an empty
        // name.
        string name = string.Empty;
        switch (type)
        {
            case ProfeType.Profe_Dun:
                name = "zhiye1";
                break;
            case ProfeType.Profe_Qiang:
                name = "zhiye2";
                break;
            case ProfeType.Profe_Gong:
                name = "zhiye3";
                break;
            case ProfeType.Profe_jian:
                name = "zhiye4";
                break;
            default:
                break;
        }
        return name;
    }

    public static string GetProfeNameByType(ProfeType type)
    {
        // Same four profession types as the icon lookup, mapped to display names.
        string name = string.Empty;
        switch (type)
        {
            case ProfeType.Profe_Dun:
                name = "盾兵";
                break;
            case ProfeType.Profe_Qiang:
                name = "枪兵";
                break;
            case ProfeType.Profe_Gong:
                name = "弓兵";
                break;
            case ProfeType.Profe_jian:
                name = "剑兵";
                break;
            default:
                break;
        }
        return name;
    }

    public static string ShowMoney(int num)
    {
        // From 10000 up, shows whole thousands with integer division, so 12345 becomes "12K";
        // smaller amounts such as 9999 are shown in full.
        if(num>=10000)
        {
            return (num/1000)+"K";
        }
        return num.ToString();
    }

    public static int GetSkillCost(uint sID)
    {
        // A table Cost other than -1 is used directly. Otherwise the cost comes from skill.Value,
        // a list split by AppConst.GameFenHao with one entry per skill level.
        garravex.Skill skill = DicDataManager.GetInstance().GetSkillDataByID(sID);

        if(skill.Cost!=-1)
        {
            return skill.Cost;
        }
        uint id = DicDataManager.GetInstance().GetHeroIDBySkillID(sID);
        uint skillLev = 1;
        ItemInfo hero = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(id);
        var array = skill.Value.Split(new char[] {AppConst.GameFenHao});
        if(hero !=null)
        {
            skillLev = hero.skill_level;
        }
        // Levels are 1-based, so level 2 reads the second entry; when the player does not own the
        // hero, level 1 is used.
        return int.Parse(array[skillLev-1]);
    }

    public static int GetRandomValue(string randomstr)
    {
        // Entries are separated by AppConst.GameJingHao; each holds a key and a weight separated
        // by AppConst.GameFenHao.
        string[] array = randomstr.Split(new char[] { AppConst.GameJingHao });

        List<int> value = new List<int>();
        List<int> key = new List<int>();
        foreach (string temp in array)
        {
            string[] array2 = temp.Split(new char[] { AppConst.GameFenHao });

            key.Add(int.Parse(array2[0]));
            value.Add(int.Parse(array2[1]));
       }

        return RandomDiffProb(key, value);
    }

    public static int GetRandomValue1(string randomstr)
    {
        // Only weights are listed, and each weight's position becomes its key, so the result is an
        // index into the list.
        string[] array = randomstr.Split(new char[] { AppConst.GameFenHao });

        List<int> value = new List<int>();
        List<int> key = new List<int>();
        for (int i = 0; i < array.Length; i++ )
        {
            value.Add(int.Parse(array[i]));

            key.Add(i);
        }

        return RandomDiffProb(key, value);
    }

    /// <summary>
    /// One pool shared by every RandomDiffProb call; it is cleared and refilled each time, so its
    /// contents are valid only during a call.
    /// </summary>
    private static List<int> randomPool = new List<int>();
    /// <summary>
    /// 根据概率表生成随机数
    /// </summary>
    /// <param name="keys">数据类型key</param>
    /// <param name="values">概率表</param>
    /// <returns>返回一个keys内的数</returns>
    public static int RandomDiffProb(List<int> keys, List<int> values)
    {
        // 计算总权重  
        int totalValue = 0;

        // 清除先前的池  
        randomPool.Clear();

        // 创建新的随机池  
        for (int i = 0; i < values.Count; i++)
        {
            // Each key is added as many times as its weight, so memory grows with the total
            // weight, and a zero or negative weight adds no copies of its key.
            totalValue += values[i];
            for (int j = 0; j < values[i]; j++)
            {
                randomPool.Add(keys[i]);
            }
        }
        // Picks a uniform slot from 0 to totalValue - 1; for keys 7 and 9 with weights 1 and 3 the
        // pool is 7, 9, 9, 9, so 9 comes back three times in four. The weights must sum to more
        // than zero, or indexing the empty pool throws.
        int randNum = UnityEngine.Random.Range(0, totalValue);
        return randomPool[randNum];
    }


    /// <summary>
    /// 地图ID
    /// </summary>
    public static uint GetNewIdByStateCountyLevelRoad(uint Road)
    {
        // Joins decimal digits instead of adding: map id 231 and road 5 give 2315.
        return uint.Parse(Util.GetNewIdByStateCountyLevel().ToString() +Road.ToString());
    }

    public static uint GetNewIdByStateCountyLevel()
    {
        int state = ISingleton<PlayerMapMgr>.Instance().MapState;
        int county = ISingleton<PlayerMapMgr>.Instance().MapCounty;
        int level = ISingleton<PlayerMapMgr>.Instance().MapLevel;
        // Packs the current map as state*100 + county*10 + level, for example 2, 3, 1 into 231;
        // the parts stay separate only while county and level are 0 to 9.
        return (uint)(state * 100 + county * 10 + level);
    }

    public static uint GetBornId()
    {
        // Same packing as GetNewIdByStateCountyLevel, but from the player's birth map fields.
        int state = ISingleton<PlayerMapMgr>.Instance().BornState;
        int county = ISingleton<PlayerMapMgr>.Instance().BornCounty;
        int level = ISingleton<PlayerMapMgr>.Instance().BornLevel;
        return (uint)(state * 100 + county * 10 + level); ;
    }

    /// <summary>
    ///  主城 op  成池   村庄 冬学  保全塔 无尽之塔
    /// </summary>
    public static uint GetCurFubenID(MapBulidType type)
    {
        int state = ISingleton<PlayerMapMgr>.Instance().MapState;
        int county = ISingleton<PlayerMapMgr>.Instance().MapCounty;

        // Uses the building type's numeric value in the level digit, so it must be 0 to 9 to stay
        // distinct.
        return (uint)(state * 100 + county * 10 + (int)type);
    }


    /// <summary>
    /// Map level codes checked by these predicates: 1 is the main level (also what IsZhuTu checks),
    /// 2 ChengChi, 3 CunZhunag, 4 DongXue, 5 BaoLei and 6 WuJinZhiTa; PlayMapMusic reads the same
    /// codes.
    /// </summary>
    public static bool IsMainLevel(int level)
    {
        if (level == 1)
        {
            return true;
        }
        return false;
    }

    public static bool IsChengChi(int level)
    {
        if (level == 2)
        {
            return true;
        }
        return false;
    }

    public static bool IsCunZhunag(int level)
    {
        if (level == 3)
        {
            return true;
        }
        return false;
    }

    public static bool IsDongXue(int level)
    {
        if (level == 4)
        {
            return true;
        }
        return false;
    }

    public static bool IsZhuTu(int level)
    {
        if (level == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True only for map state 1, county 1, level 1.
    /// </summary>
    public static bool IsFristZhuTu(int state, int county, int level)
    {
        if (state == 1 && county == 1 && level == 1)
        {
            return true;
        }
        return false;
    }

    public static bool IsBaoLei(int level)
    {
        if (level == 5)
        {
            return true;
        }
        return false;
    }

    public static bool IsWuJinZhiTa(int level)
    {
        if (level == 6)
        {
            return true;
        }
        return false;
    }

    public static bool IsCanResetFuBen(int level)
    {
        // Only levels 5 and 6 can be reset.
        if (IsBaoLei(level) || IsWuJinZhiTa(level))
        {
            return true;
        }
        return false;
    }

    public static string GetDec(int index)
    {
        // 1 to 9 map to Chinese numerals, and anything else, including 0 and 10, gives an empty
        // string.
        string str = string.Empty;
        switch (index)
        {
            case 1:
                str = "一";
                break;
            case 2:
                str = "二";
                break;
            case 3:
                str = "三";
                break;
            case 4:
                str = "四";
                break;
            case 5:
                str = "五";
                break;
            case 6:
                str = "六";
                break;
            case 7:
                str = "七";
                break;
            case 8:
                str = "八";
                break;
            case 9:
                str = "九";
                break;
            default:
                break;
        }
        return str;
    }

    public static uint GetSkillExpByIDlevel(uint Id, uint skilllevel)
    {
        // Looks up the hero's skill id, then reads that skill's mastery list.
        Hero hero = DicDataManager.GetInstance().dic_Hero[Id];
        return GetSkillExpBySkill(hero.Skill, skilllevel);
    }

    public static uint GetSkillExpBySkill(uint Id, uint level)
    {
        // mastery is a list separated by AppConst.GameFenHao and indexed by a 1-based level, so
        // level 0 underflows the unsigned index and level beyond the list throws.
        string[] masters=DicDataManager.GetInstance().dic_Skill[Id].mastery.Split(new char[] { AppConst.GameFenHao });
        return uint.Parse(masters[level-1]);
    }

    public static string GetMapNameByID(uint id)
    {
        // The map id must exist in the table or the indexer throws.
        return DicDataManager.GetInstance().dic_MapID[id].Name;
    }

    public static int GetMapBodyByID(uint id)
    {
        // Reads the Body field of the city enemy entry; an id missing from the table throws.
        CityEnemy enemy = DicDataManager.GetInstance().dic_CityEnemy[id];
        return enemy.Body;
    }

    public static AttrInfo GetInfoByZhenXing(uint id, int pos, int qua)
    {
        // Builds the formation bonuses for one slot. An id of 0 returns an empty AttrInfo, so
        // GetAttrValueByID on it is expected to give no bonus.
        AttrInfo info = new AttrInfo();
        // Quality is turned into a 0-based index and clamped so that quality 0 or 1 both read the
        // first entry of formation.Value.
        qua -= 1;

        if (qua < 0)
        {
            qua = 0;
        }
        if (id > 0)
        {
            garravex.Formation formation = DicDataManager.GetInstance().dic_Formation[id];

            string[] hpInfo = formation.Hp.Split(new char[] { AppConst.GameFenHao });
            string[] atkInfo = formation.Atk.Split(new char[] { AppConst.GameFenHao });
            string[] mpInfo = formation.Mp.Split(new char[] { AppConst.GameFenHao });
            string[] spInfo = formation.Sp.Split(new char[] { AppConst.GameFenHao });
            string[] mianInfo = formation.Mianshang.Split(new char[] { AppConst.GameFenHao });
            string[] critInfo = formation.Crit.Split(new char[] { AppConst.GameFenHao });

            // A column with a single entry means the formation does not grant this stat; otherwise
            // the entry at pos is the percentage for that slot.
            if (hpInfo.Length > 1)
            {
                ItemAttr attr = new ItemAttr();
                attr.id = 1101;
                attr.attrValue = int.Parse(hpInfo[pos]);
                // -1 in a slot means the value depends on quality: it is read from formation.Value
                // at the quality index. For example Hp "0, -1, 5", pos 1 and quality 3 read the
                // third Value entry.
                if (attr.attrValue == -1)
                {
                    attr.attrValue = int.Parse(formation.Value.Split(new char[] { AppConst.GameFenHao })[qua]);
                }
                info.AddAtrr(attr);
            }

            if (atkInfo.Length > 1)
            {
                ItemAttr attr = new ItemAttr();
                attr.id = 1102;
                attr.attrValue = int.Parse(atkInfo[pos]);
                if (attr.attrValue == -1)
                {
                    attr.attrValue = int.Parse(formation.Value.Split(new char[] { AppConst.GameFenHao })[qua]);
                }
                info.AddAtrr(attr);
            }

            if (mpInfo.Length > 1)
            {
                ItemAttr attr = new ItemAttr();
                attr.id = 1103;
                attr.attrValue = int.Parse(mpInfo[pos]);

                if (attr.attrValue == -1)
                {
                    attr.attrValue = int.Parse(formation.Value.Split(new char[] { AppConst.GameFenHao })[qua]);
                }
                info.AddAtrr(attr);
            }

            if (spInfo.Length > 1)
            {
                ItemAttr attr = new ItemAttr();
                attr.id = 1104;
                attr.attrValue = int.Parse(spInfo[pos]);
                if(attr.attrValue == -1)
                {
                    attr.attrValue = int.Parse(formation.Value.Split(new char[] { AppConst.GameFenHao })[qua]);
                }
                info.AddAtrr(attr);
            }

            if (mianInfo.Length > 1)
            {
                ItemAttr attr = new ItemAttr();
                // 3101 and 3102 hold the Mianshang and Crit columns, beside the four base stats
                // 1101 to 1104.
                attr.id = 3101;
                attr.attrValue = int.Parse(mianInfo[pos]);

                if (attr.attrValue == -1)
                {
                    attr.attrValue = int.Parse(formation.Value.Split(new char[] { AppConst.GameFenHao })[qua]);
                }

                info.AddAtrr(attr);
            }

            if (critInfo.Length > 1)
            {
                ItemAttr attr = new ItemAttr();
                attr.id = 3102;
                attr.attrValue = int.Parse(critInfo[pos]);
                if (attr.attrValue == -1)
                {
                    attr.attrValue = int.Parse(formation.Value.Split(new char[] { AppConst.GameFenHao })[qua]);
                }
                info.AddAtrr(attr);
            }
        }
 
        return info;
    }

    public static AttrInfo GetInfoByPostion(uint pos)
    {
        AttrInfo info = new AttrInfo();
        // Position table keys start at 1 while pos is 0-based, hence pos + 1.
        garravex.Postion info1 = DicDataManager.GetInstance().dic_Postion[pos + 1];

        ItemAttr attr = new ItemAttr();
        attr.id = info1.AttrID;
        attr.attrValue = info1.AttrDev;

        info.AddAtrr(attr);

        return info;
    }

    public static AttrInfo GetInfoByJunxian(uint junxian)
    {
        AttrInfo info = new AttrInfo();
        // Uses the rank's minimum value AttrMin as its bonus for AttrID.
        garravex.Junxian info1 = DicDataManager.GetInstance().dic_JunXian[junxian];

        ItemAttr attr = new ItemAttr();
        attr.id = info1.AttrID;
        attr.attrValue = info1.AttrMin;

        info.AddAtrr(attr);

        return info;
    }

    public static AttrInfo GetInfoByAchievement(uint ach)
    {
        AttrInfo info = new AttrInfo();
      
        return info;
    }

    /// <summary>
    /// Only attributes 1102 and 1104 get a star bonus; any other attr returns 0.
    /// </summary>
    public static float GetAttrAddByStar(int index, uint attr = 1102)
    {
        float value = 0f;
        if (attr == 1102 || attr == 1104)
        {
            int star = 0;
            List<int> starArry = new List<int>();
            for (int i = 0; i < 4; ++i)
            {
                star = (int)ArmyDataMgr.Instance().GetArmyPosStar(index, i);
                starArry.Add(star);
            }

            // Sorting puts the lowest star of the four slots first, so the weakest slot sets the
            // bonus.
            starArry.Sort();

            Dictionary<uint, RiseStar> dicStrs = DicDataManager.GetInstance().dic_RiseStar;
            foreach (KeyValuePair<uint, RiseStar> item in dicStrs)
            {
                // The lowest star is floored to a multiple of 5 before matching RiseStar keys; for
                // example stars 7, 12, 9 and 15 use key 5, and an AttrValue of 20 there returns
                // 0.2. No matching key returns 0.
                if (((starArry[0] / 5) * 5) == item.Key)
                {
                    return value = item.Value.AttrValue / 100.0f;
                }
            }
        }

        return value;
    }

    public static float GetArmyAllBonus(float addValue, uint pos, uint attr)
    {
        // Adds the formation percentage of addValue; for example a formation value of 10 and
        // addValue 200 give 200 + 20 = 220.
        float zhenXingBns = GetInfoByZhenXing(ArmyDataMgr.Instance().GetZhenXingID(), (int)pos,
            ArmyDataMgr.Instance().GetZhenXingQuality()).GetAttrValueByID(attr) * 0.01f * addValue;

        float result = addValue + zhenXingBns;

        return result;
    }

    public static float GetArmyAllBonusByBaseValue(float baseValue, uint pos, uint attr)
    {
        int juxianBonus = GetInfoByJunxian(ISingleton<JunXianMgr>.Instance().UseJunXian).GetAttrValueByID(attr);
        int achBonus = ISingleton<AchievementMgr>.Instance().GetAchArmyAttrByPos((ArmyType)(int)pos, (uint)attr);
        float armyBonus = GetInfoByPostion(pos).GetAttrValueByID(attr) * 0.01f * baseValue;
        float starBonus = GetAttrAddByStar((int)pos, attr) * baseValue; ;

        // The other bonuses are added first and the formation percentage is applied to that total;
        // for example base 100, add-bonus 30 and formation 10 give 130 + 13 = 143.
        float prevalue = baseValue + GetArmyAddBonus(baseValue, pos, attr);

        float zhenXingBns = GetInfoByZhenXing(ArmyDataMgr.Instance().GetZhenXingID(), (int)pos,
            ArmyDataMgr.Instance().GetZhenXingQuality()).GetAttrValueByID(attr) * 0.01f * prevalue;

        float result = prevalue + zhenXingBns;

        return result;
    }

    public static float GetArmyAddBonus(float baseValue, uint pos, uint attr)
    {
        int juxianBonus = GetInfoByJunxian(ISingleton<JunXianMgr>.Instance().UseJunXian).GetAttrValueByID(attr);
        int achBonus = ISingleton<AchievementMgr>.Instance().GetAchArmyAttrByPos((ArmyType)(int)pos, (uint)attr);
        float armyBonus = GetInfoByPostion(pos).GetAttrValueByID(attr) * 0.01f * baseValue;
        float starBonus = GetAttrAddByStar((int)pos, attr) * baseValue;

        // Rank and achievement bonuses are flat, the position bonus is a percentage of baseValue,
        // and the star bonus is a fraction of it. For example base 100 with 5, 3, 10% and 0.2
        // gives 5 + 3 + 10 + 20 = 38.
        float prevalue = juxianBonus + achBonus + armyBonus + starBonus;

        return prevalue;
    }

    public static float GetEnemyAllBonus(float baseValue, uint pos, uint attr)
    {
        // Enemies get only position and formation bonuses, compounded: base 100 with 10% and 10%
        // gives 110, then 121. The formation comes from EnemyDataMgr, not from the player's army.
        float postionBns = GetInfoByPostion(pos).GetAttrValueByID(attr) * 0.01f * baseValue;

        float sub = baseValue + postionBns;

        float zhenXingBns = GetInfoByZhenXing(ISingleton<EnemyDataMgr>.Instance().GetZhenXingID(), (int)pos,
            ISingleton<EnemyDataMgr>.Instance().GetZhenXingQuality()).GetAttrValueByID(attr) * 0.01f * sub;

        float result = sub + zhenXingBns;

        return result;
    }

    public static List<SellItem> GetCurShopList()
    {
        Dictionary<uint, PropShop> props = DicDataManager.GetInstance().dic_PropShop;

        List<SellItem> items = new List<SellItem>();

        int index = 0;

        foreach (KeyValuePair<uint, PropShop> item in props)
        {
            // The shop key encodes the stage that unlocks the item; for example key 2113 gives
            // stage (2113 - 113) / 1000 = 2.
            uint FuBenId = (item.Key-113)/1000;
            if (ISingleton<FuBenMgr>.Instance().IsUnLockFuBenForShop(FuBenId))
            {
                index++;
                SellItem temp = new SellItem();
                temp.id = (uint)item.Value.Sell;
                temp.type = MoneyType.MoneyType_Coin;
                temp.price = item.Value.Price;
                items.Add(temp);
                // Registering quantities is a side effect of every call, so building the list
                // again registers them again.
                ISingleton<PropShopMgr>.Instance().AddItemNumData(temp.id, item.Key, item.Value.Num);
            }
        }
        return items;
    }

    public static void GetAndShowAward(string[] Items,int Mag = 1)
    {

        List <DropItem> drops = new List<DropItem>();
        for (int i = 0; i < Items.Length; ++i)
        {
            DropItem drop = new DropItem();
            // Each entry holds an item id and a count separated by AppConst.GameFenHao; the count
            // is multiplied by Mag before the item is granted.
            uint num0 = uint.Parse(Items[i].Split(new char[] { AppConst.GameFenHao })[0]);
            int num1 = int.Parse(Items[i].Split(new char[] { AppConst.GameFenHao })[1])* Mag;

            drop.id = num0;
            drop.num = num1;
            drops.Add(drop);

            ISingleton<ItemDataMgr>.Instance().GMGetItem(num0, num1, false);
        }

        // Items are granted inside the loop, and the tips show the whole batch once at the end.
        TipsManager.GetInstance().LoadGetItemTips(drops);
    }

    public static void GetAndShowAward2(string[] Items, string[] Nums, int Mag = 1)
    {

        List<DropItem> drops = new List<DropItem>();
        for (int i = 0; i < Items.Length; ++i)
        {
            DropItem drop = new DropItem();
            uint num0 = uint.Parse(Items[i].Split(new char[] { AppConst.GameFenHao })[0]);
            // Ids and counts come from parallel arrays, so Nums must be at least as long as Items;
            // only the first field of each count entry is read.
            int num1 = int.Parse(Nums[i].Split(new char[] { AppConst.GameFenHao })[0]) * Mag;

            drop.id = num0;
            drop.num = num1;
            drops.Add(drop);

            ISingleton<ItemDataMgr>.Instance().GMGetItem(num0, num1, false);
        }

        TipsManager.GetInstance().LoadGetItemTips(drops);
    }

    public static SellItem GetCurShopItemByID(uint id)
    {
        // Rebuilds the whole shop list, with its registration side effects, on each call; an id
        // that is not found yields a newly constructed SellItem rather than null.
        List<SellItem> items = GetCurShopList();
        foreach (SellItem item in items)
        {
            if (id == item.id)
            {
                return item;
            }
        }

        return new SellItem();
    }

    public static uint GetEquipID(uint type, uint sub, uint eType)
    {
        // Returns the key of the first equipment entry matching all three fields, in dictionary
        // enumeration order; with no match it logs and returns 0.
        Dictionary<uint, garravex.Equip> equips = DicDataManager.GetInstance().dic_Equip;

        foreach (KeyValuePair<uint, garravex.Equip> item in equips)
        {
            
            if (item.Value.Type == type && item.Value.SubType == sub && item.Value.EType == eType)
            {
                return item.Key;
            }
        }

        LogYang("没有找到装备id");
        return 0;
    }

    /// <summary>
    /// Linear membership test that returns true at the first equal value.
    /// </summary>
    public static bool IsHaveSameValue(List<int> list, int value)
    {
        foreach(int num in list)
        {
            if (value == num) return true;
        }
        return false;
    }

    public static List<uint> RandomDiffList(List<uint> list,int num,bool canDo = true)
    {
        List<uint> cur = new List<uint>();
        // Asking for more ids than the list holds logs an error and returns an empty list.
        if(num <= list.Count)
        {
            for(int i = 0;i< num;++i)
            {
                uint id = list[UnityEngine.Random.Range(0, list.Count)];
                cur.Add(id);

                //技能随机  需要去重
                if(canDo)
                {
                    // With canDo set, the chosen id is removed from the caller's list so later
                    // draws cannot repeat it; equal values stored twice can still both be drawn.
                    // With canDo false ids may repeat and the list is left alone.
                    for (int j = 0; j < list.Count; ++j)
                    {
                        if (list[j] == id)
                        {
                            list.Remove(list[j]);
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            Debug.LogError("list 个数过少");
        }


        return cur;
    }

    /// <summary>
    /// 播放地图背景音乐
    /// </summary>
    public static void PlayMapMusic()
    {
        int id = ISingleton<PlayerMapMgr>.Instance().MapLevel;
        // Main-level maps play 210 plus the map state (state 3 gives 213), levels 2 and 3 use
        // fixed tracks, and every other level plays 204.
        uint soundId = 204;
        if (id == 1)
        {
            soundId = (uint)(210 + ISingleton<PlayerMapMgr>.Instance().MapState);
        }
        else if (id == 2)
        {
            soundId = 202;
        }
        else if (id == 3)
        {
            soundId = 203;
        }
        else
        {
            soundId = 204;
        }
        MusicManager.Instance.Play(soundId);
    }

    public static bool IsHaveDialogByNpc(uint id)
    {
        Dictionary<uint, garravex.Npc> npcs = DicDataManager.GetInstance().dic_Npc;
        garravex.Npc curData = null;
        // Returns true whenever the NPC id exists in the NPC table; the entry's contents are not
        // examined.
        if (npcs.TryGetValue(id, out curData))
        {
            return true;
        }
        return false;
    }

    public static string Encode(string message)
    {
        // Base64 of the UTF-8 bytes; Decode is its inverse.
        byte[] bytes = Encoding.GetEncoding("utf-8").GetBytes(message);
        return Convert.ToBase64String(bytes);
    }

    public static string Decode(string message)
    {
        // Input that is not valid Base64 throws FormatException from Convert.
        byte[] bytes = Convert.FromBase64String(message);
        return Encoding.GetEncoding("utf-8").GetString(bytes);
    }

    public static byte[] Utf8StringToBytes(string str)
    {
        return Encoding.UTF8.GetBytes(str);
    }

    public static string Utf8BytesToString(byte[] bts)
    {
        // A null array gives an empty string rather than throwing.
        if (bts == null)
            return string.Empty;
        return Encoding.UTF8.GetString(bts);
    }

    public static DropItem GetDropItem(garravex.Enemy enemy)
    {
        // Converts the enemy's rarity to a quality from 1 to 6, which selects one of the six drop
        // columns.
        int quality = ISingleton<EnemyDataMgr>.Instance().GetEnemyQuality(enemy.Rare);

        return GetItemByQuality(quality,enemy);
    }

    private static DropItem GetItemByQuality(int qua, garravex.Enemy enemy)
    {
        string str = string.Empty;
        switch (qua)
        {
            case 1:
                str = enemy.Drop1;
                break;
            case 2:
                str = enemy.Drop2;
                break;
            case 3:
                str = enemy.Drop3;
                break;
            case 4:
                str = enemy.Drop4;
                break;
            case 5:
                str = enemy.Drop5;
                break;
            case 6:
                str = enemy.Drop6;
                break;
            default:
                break;
        }

        // A drop entry holds item id, count and percent chance, separated by AppConst.GameFenHao;
        // a quality outside 1 to 6 leaves the string empty, and reading strs[2] then throws.
        string[] strs = str.Split(new char[] { AppConst.GameFenHao });

        int gailv = int.Parse(strs[2]);
        
        // Random.Range(0, 100) yields 0 to 99, so a chance of 30 drops 30 times in 100; when the
        // roll fails the method returns null.
        if(UnityEngine.Random.Range(0,100)<gailv)
        {
            DropItem item = new DropItem();
            item.id = uint.Parse(strs[0]);
            item.num = int.Parse(strs[1]);
            return item;
        }

        return null;
    }

    public static ItemInfo GetInfoBySkill(uint skill)
    {
        // Finds the hero that owns the skill, then returns whatever ItemDataMgr reports for that
        // hero id.
        uint heroid = DicDataManager.GetInstance().GetHeroIDBySkillID(skill);

        ItemInfo item= ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(heroid);

        return item;
    }
}
