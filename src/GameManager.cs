/*
 * Gets game resources onto the device before client data loads. After the SDK reports init,
 * OnInitSDKCallBack can check platform.txt for a forced reinstall. Init then either copies and
 * unzips packaged content into Util.DataPath (OnExtractResource, UnZip) or goes straight to
 * OnUpdateResource. That coroutine compares a stored version number with version_code.txt, fetches
 * files_diff.txt, and downloads changed files one at a time through ThreadManager, polling
 * downloadFiles until each one completes. Both paths end in OnResourceInited, which either waits
 * for a DLL overwrite and then prompts, or starts LoadClientData, with fields such as webVersion,
 * local_diff_files, UpdateInfo_ and bRestartApp carrying state between the steps.
 */
using System.IO;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

public class GameManager : MonoBehaviour
{
    public enum EN_FTP_FOLDER_NAME
    {
        Sgxml = 0,

        内网 = 1,
    }

    public EN_FTP_FOLDER_NAME CurFtpFolderName;
    /// <summary>
    /// Singleton reference assigned in Awake; other code reaches this component through it, so only
    /// one GameManager is expected to exist.
    /// </summary>
    public static GameManager Instance;
    public bool bFps = false;//[Debug]switch
    public bool bVersion = false;//[Debug]switch
    /// <summary>
    /// Besides the inspector, CheckNeedStrongUpdate clears this when platform.txt has no entry for
    /// code 0, which makes OnUpdateResource skip the version check entirely.
    /// </summary>
    public bool bUpdate; //[Debug]switch
    /// <summary>
    /// Set from UpdateInfo.bRestart in OnUpdateResource and read in OnResourceInited, which clears
    /// it and routes to OverWreiteDLL instead of LoadClientData.
    /// </summary>
    private bool bRestartApp = false;

    public InitialConfig mInitialConfig;

    VersionParse versionParse;
    private string filesTime;
    private string newApplicationUrl;

    //#版本号必须和 构建出来的应用版本相对应，分平台
    //#格式 编号 | url地址
    //#强制更新需要下载资源

    [HideInInspector]
    public FPS FPSCounter;
    [HideInInspector]
    public bool bResourceInited = false;


    //检查更新需要用到的值
    string[] local_diff_files;
    /// <summary>
    /// Kept as a field because SaveDiffFiles stores it as the local version only after every
    /// download has finished, so an interrupted update is redone on the next launch.
    /// </summary>
    int webVersion = 0;
    /// <summary>
    /// UpdateInfo_ and CheckData_ hold the pending update for OnSureUpdateClick, whose message-box
    /// callback receives only the button event.
    /// </summary>
    UpdateInfo UpdateInfo_;
    AssetCheckData CheckData_;
    bool preloadDataFinish = false;

    /// <summary>
    /// Names the download thread reports as finished, added by OnThreadCompleted and polled by
    /// IsDownOK.
    /// </summary>
    List<string> downloadFiles = new List<string>();

	//Editor模式下 也进行解压测试
	public bool bExtractRes_Test = true;

    #region Unity function
    private void Awake()
    {
        Instance = this;
        bResourceInited = false;
        ClientDebug.BuildDebugCfgsByGameScene();//测试服创建Debug.cfgs

        Debug.Log(Util.DataPath);
        FPSCounter = gameObject.AddComponent<FPS>();

        if (bVersion)
        {
            Util.TryAddComponent<VersionParse>(gameObject);
        }
    }

    void Start()
    {
        bRestartApp = false;

        // Keeps this object, and the coroutines running on it, alive across scene loads.
        DontDestroyOnLoad(gameObject);
        Screen.sleepTimeout = -1; // SleepTimeout.NeverSleep

		Application.targetFrameRate = 30;
        NtUniSdk.SdkU3d.SdkInit(); // its answer, OnInitSDKCallBack, checks for a forced update and then runs Init
    }
    #endregion

    #region 资源初始化


    /// <summary>
    /// 资源初始化
    /// </summary>
    public void Init()
    {
        // Shows the asset-check window first, since both branches below report their progress to
        // it through SendMsg.
        UIManager.Instance.ShowWindow(WindowID.AssetCheckUI, false);
        if (CheckNeedExtractResource())  //1.检测是否需要释放,如果是第一次进入游戏需要释放压缩包
        {
            StartCoroutine(OnExtractResource());  // 启动释放协成
        }
        else
        {
            StartUpdateResources(); // 2.比较资源文件
        }
    }


    // 检测是否需要强更
    public bool CheckNeedStrongUpdate(string filesText)
    {
        // Entries are separated by ';' and fields by '|', and only an entry whose numeric code
        // equals this value counts. For "2|a;0|b" the first entry is skipped, and the second sets
        // newApplicationUrl to "b", shows the prompt and returns true. "0" alone returns false
        // without touching bUpdate. When no entry matches, including empty text whose single entry
        // fails to parse, bUpdate is cleared so no hot update runs.
        int curPlatformCode = 0;

        string[] infos = filesText.Split(';');
        if (infos != null && infos.Length > 0)
        {
            for (int i = 0; i < infos.Length; i++)
            {
                string[] ss = infos[i].Split('|');
                int platformCode;
                if (int.TryParse(ss[0], out platformCode) && platformCode == curPlatformCode)
                {
                    if (ss.Length >= 2)
                    {
                        newApplicationUrl = ss[1];
                        UIManager.Instance.ShowMessageBox("亲，游戏新版本已上线，需要重新下载游戏哦！", MessageBoxType.Cancle_OK, OnSureStrongUpdateClick);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            bUpdate = false;
            return false;
        }
        return false;
    }
    void OnSureStrongUpdateClick(MessageBoxEvent evt)
    {
        if (evt == MessageBoxEvent.Ok)
        {
            // Both buttons end the app; OK first clears stored preferences and opens the new
            // package URL.
            PlayerPrefsManager.ClearAllPrefs();
            Application.OpenURL(newApplicationUrl);
            Application.Quit();
        }
        else
        {
            Application.Quit();
        }
    }


    private void StartUpdateResources()
    {
        StartCoroutine(OnUpdateResource());
    }

    public void CheckStrongUpdateAgain()
    {
        // Restarts the whole check coroutine; Invoke calls this after a failed platform.txt
        // download, so the request repeats every 0.5 s until it succeeds.
        StartCoroutine(OnInitSDKCallBack());
    }

    //SDK登录回调，code 0 为登录成功
    public void OnSdkLoginFinish(string result)
    {
        // The result is JSON, and only a "code" of 0 notifies the asset-check window.
        if ((int)LitJson.JsonMapper.ToObject(result)["code"] == 0)
        {
            UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.LoginSuccess, null);
        }
    }


    public IEnumerator OnInitSDKCallBack()
    {

        Debug.LogError("sdk 初始化成功 判断是否更新---");
        if (bUpdate) // 如果开启更新，就检测是否强更
        {
            bool needStrongUpdate = false;
            string platformList = Util.GetWebURL() + "platform.txt" + RandomWebEnd();
            WWW www = new WWW(platformList);
            yield return www;

            if (www.error != null)
            {
                Debug.LogError("down platform.txt error:" + www.error);
                needStrongUpdate = false;
                Invoke("CheckStrongUpdateAgain", 0.5f);
                yield break;
            }

            string filesText = www.text;

            Debug.LogError("platform.txt:" + filesText);

            needStrongUpdate = CheckNeedStrongUpdate(filesText);

            // When a forced update is needed, Init is not called and the flow stops at the message
            // box, whose buttons both quit.
            if (!needStrongUpdate)
            {
                Init();
            }
        }
        else
        {
            Init();
        }
    }

    /// <summary>
    /// 是否需要第一次解压
    /// </summary>
    private bool CheckNeedExtractResource()
    {
       

        Debug.Log(Util.DataPath); //Data目录
        //并且检测是否需要清楚本地缓存
        if (AppConst.bulid > Util.GetResVer()) //当前版本大于临时文件缓存的文件
        {
            PlayerPrefsManager.ClearAllPrefs();   
            Util.SetResVer(AppConst.bulid);
            return true;
        }


        // Zero means UnZip never reached Util.FinshExtractRes, so an extraction that was
        // interrupted earlier is repeated.
        if (Util.HasFinishExtractRes() == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    ///释放资源到读写文件 files.txt记录第一次释放那些文件资源
    ///
    /// 初始化完成后再逐帧解压zip包中的excel文件
    /// </summary>
    IEnumerator OnExtractResource()
    {
        // Copies files.txt, then each file it lists, from the packaged content path into DataPath,
        // then runs UnZip and finally hands over to StartUpdateResources.
        string dataPath = Util.DataPath;  //数据目录 Application.persistentDataPath + "/" +Util.GameAppName()+ "/";
        string resPath = Util.AppContentPath(); //游戏包资源目录  

        if (!Directory.Exists(dataPath))
        {
            Directory.CreateDirectory(dataPath);
        }

        // 1.释放files.txt配置文件
        string infile = resPath + "files.txt";
        string outfile = dataPath + "files.txt";

        if (File.Exists(outfile))
        {
            File.Delete(outfile);
        }

        AssetCheckData data = new AssetCheckData();

        data.msg = "比较资源中";
        data.value = 0f;
        Util.LogMust("正在解包文件:>" + infile);
        UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.ShowLoadingTips, data);

        Util.Log(infile);
        Util.Log(outfile);
        // On Android the packaged content sits inside the APK, so it is read through WWW rather
        // than File.Copy.
        if (Application.platform == RuntimePlatform.Android)
        {

            WWW www = new WWW(infile);
            yield return www;
            if (www.isDone)
            {
                File.WriteAllBytes(outfile, www.bytes);
            }
            yield return 0;
        }
        else
        {
            File.Copy(infile, outfile, true);
        }

        yield return new WaitForEndOfFrame();

        // 2. 将zip外面的文件减压缩出去，比如HotUpdateRes目录下 的Lua,GameScene ... 这些文件内部使用

        string[] files = File.ReadAllLines(outfile);
        // A files.txt line may hold several '|'-separated fields; only the first, a relative path,
        // is used for both source and destination.
        string[] unmovefiles = GetUnzipFile(files);
        int idx = 0;
        foreach (var file in unmovefiles)
        {
            string[] fs = file.Split('|');
            infile = resPath + fs[0];
            outfile = dataPath + fs[0];

            data.msg = "拷贝文件, 不耗流量" + idx.ToString() + "/" + unmovefiles.Length.ToString();
            idx++;
            // The fraction counts files before this one: with 4 files the bar shows 0, 0.25, 0.5
            // and 0.75, and 1 is set after the loop.
            data.value = (float)(idx - 1) / (float)(unmovefiles.Length);
            Util.LogMust("正在拷贝文件:>" + data.value + " ,  " + infile);
            UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.ShowLoadingTips, data);

            string dir = Path.GetDirectoryName(outfile);
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);

            if (Application.platform == RuntimePlatform.Android)
            {

                WWW www = new WWW(infile);
                yield return www;

                if (www.isDone)
                {
                    File.WriteAllBytes(outfile, www.bytes);

                    // Only this Android branch records the copied entry in PlayerPrefs, storing
                    // the whole line including its '|' fields; the desktop branch below records
                    // nothing.
                    RecordZippedFile(file);
                }
                yield return 0;
            }
            else
            {
                if (File.Exists(outfile))
                {
                    File.Delete(outfile);
                }
                File.Copy(infile, outfile, true);
            }
            // Yielding each time lets the progress window redraw between copies.
            yield return new WaitForEndOfFrame();
        }
        Util.LogMust("拷贝完成!!!");

        data.value = 1f;
        data.msg = "拷贝完成 开始解压";
        UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.ShowLoadingTips, data);

        yield return new WaitForSeconds(0.1f);
        UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.ShowLoadingTips, data);

        // 3.解压资源目录下的每个文件夹 (目录，zip压缩包同名) 到Data目录
        yield return StartCoroutine(UnZip());

        data.value = 0f;
        data.msg = "版本检测, 请耐心等待..";
        Util.LogMust("解压完成!!!");
        UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.ShowLoadingTips, data);
        StartUpdateResources();
    }


    /// <summary>
    ///解压assetbundle下的每个zip压缩包到data目录下
    /// 
    /// </summary>
    IEnumerator UnZip()
    {
        //  对比资源文件
        AssetCheckData data = new AssetCheckData();

        // Each folder from Util.ZipFolders maps to a zip named after its last path segment: for
        // "assetbundle/ui", DataPath + "data_ui.zip" is extracted into DataPath + "assetbundle/ui"
        // and then deleted.
        data.msg = "解压文件中";
        data.value = 0f;
        string bundlePath = Util.DataPath + "assetbundle"; 
        if (!Directory.Exists(bundlePath))
        {
            Directory.CreateDirectory(bundlePath);
        }
        string[] zipFolder = Util.ZipFolders(); //遍历assetbundle目录下 子目录的所有zip类型文件
        string[] unZipFolder = GetUnzipFile(zipFolder);
        int tempIndex = 0;
        foreach (string path in unZipFolder)
        {
            string zipPath = Util.DataPath + path; //assetbundle文件下的压缩文件
            if (!Directory.Exists(zipPath))
            {
                Directory.CreateDirectory(zipPath);
            }

            tempIndex++;
            data.value = (float)(tempIndex - 1) / unZipFolder.Length;
            data.msg = "解压文件中 " + (tempIndex - 1) + "/" + unZipFolder.Length;
            UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.ShowLoadingTips, data);

            string[] zipName = zipPath.Split('/');
            string zipLocal = Util.DataPath + "data_" + zipName[zipName.Length - 1] + ".zip";
            Util.LogMust("正在解压文件 = " + zipLocal);
            ZipHelper.UnZipFolder(zipLocal, zipPath);
            if (File.Exists(zipLocal))
            {
                File.Delete(zipLocal);
            }
            // Recording the folder lets GetUnzipFile skip it on a later run when bExtractRes_Test
            // is false.
            RecordZippedFile(path);
            yield return new WaitForSeconds(0.2f);
        }
        // Marks extraction done so CheckNeedExtractResource stops returning true; this is reached
        // only after every folder has been unzipped.
        Util.FinshExtractRes();
        yield return 0;
    }
    void RecordZippedFile(string fileName)
    {
        PlayerPrefs.SetString(fileName, fileName);
    }
    /// <summary>
    /// Drops entries whose PlayerPrefs value equals the entry itself, meaning those passed earlier
    /// to RecordZippedFile, and returns the rest in their original order.
    /// </summary>
    string[] GetUnzipFile(string[] folders)
    {
        if (bExtractRes_Test)
        {
            return folders;
        }

        List<string> outFileNameList = new List<string>();
        for (int i = 0; i < folders.Length; ++i)
        {
            string fileName = PlayerPrefs.GetString(folders[i]);
            if (fileName != folders[i])
            {
                outFileNameList.Add(folders[i]);
            }
        }
        string[] outFileNameArray = outFileNameList.ToArray();
        outFileNameList.Clear();
        return outFileNameArray;
    }
    #endregion

    #region 资源对比

    /// <summary>
    /// 检查版本, 进行资源更新
    /// </summary>
    IEnumerator OnUpdateResource()
    {
        // With updates off, the resources already on disk are used as they are and only the
        // loading tip is shown.
        AssetCheckData data;
        if (!bUpdate)
        {
            data = new AssetCheckData();

            data.msg = "加载资源中...";
            data.value = 0f;

            UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.ShowLoadingTips, data);
            OnResourceInited();
            yield break;
        }

        // url version_code.txt 比较version，
        // 判断 目录是否存在
        // 比较md5
        // 下载目录文件


        string dataPath = Util.DataPath; //Data目录

        int localVersion = Util.GetPlayerPrefsInt("version_code");
        Util.LogMust("local version :" + localVersion);

        webVersion = localVersion;  //和本地一致否则比较资源
        string versionUrl = Util.GetWebURL() + "version_code.txt" + RandomWebEnd();
       
        WWW www_version = new WWW(versionUrl);
        yield return www_version;

        if (www_version.error != null)
        {
            // Only the failure tip is shown and the flow stops here; nothing in this class resumes
            // it.
            OnUpdateFailed(string.Empty);

            yield break;
        }
        // TryParse sets webVersion to 0 when the text is not a number, so a garbled reply with a
        // nonzero local version still goes on to the diff check.
        int.TryParse(www_version.text, out webVersion);
        Util.LogMust("localVersion：" + localVersion + ",webVersion:" + webVersion);
        if (localVersion == webVersion)  // 如果版本一致就不更新
        {
            OnResourceInited();
            yield break;
        }

        //  对比资源文件
        data = new AssetCheckData();

        string url = Util.GetWebURL();
        string listUrl = url + "files_diff.txt" + RandomWebEnd();
        Debug.LogWarning("LoadUpdate---->>>" + listUrl);
        WWW www = new WWW(listUrl);
        yield return www;
        if (www.error != null)
        {
            OnUpdateFailed(string.Empty);
            yield break;
        }
        if (!Directory.Exists(dataPath))
        {
            Directory.CreateDirectory(dataPath);
        }
        LoadDiffFiles();

        string web_diff_file = www.text;

        // GetUpdateInfo compares the server list with the previous local one. The server list then
        // replaces it in memory and reaches disk only through SaveDiffFiles after the downloads.
        UpdateInfo info = Util.GetUpdateInfo(web_diff_file, local_diff_files);
        local_diff_files = web_diff_file.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        bRestartApp = info.bRestart;
        // With nothing to download, SaveDiffFiles is not reached, so version_code keeps its old
        // value and this whole check repeats on the next launch.
        if (info.totalSize > 0)
        {
            UpdateInfo_ = info;
            CheckData_ = data;

            // Converts bytes to MiB: 3145728 bytes shows as 3.0.
            float size = info.totalSize / 1048576.0f;
            if (CheckNeedShowConfirmBox(info))
            {
                UIManager.Instance.ShowMessageBox(LanguageMgr.Instance.GetText("UPDATE_TEXT", size.ToString("0.0")), MessageBoxType.Cancle_OK, OnSureUpdateClick);
            }
            else
            {
                OnSureUpdateClick(MessageBoxEvent.Ok);
            }


        }
        else
        {
            OnResourceInited();
        }
    }


    /// <summary>
    /// Returns true at the first entry whose URL lacks "/data/", so an update made only of such
    /// paths downloads without asking; a null info or dict returns false.
    /// </summary>
    public bool CheckNeedShowConfirmBox(UpdateInfo info)
    {
        if (info != null && info.dict != null)
        {
            foreach (var pair in info.dict)
            {
                if(pair.Value.Contains("/data/"))
                {
                    continue;
                }
                return true;
            }
        }
        return false;
    }

    void LoadDiffFiles()
    {
        string diffPath = Util.DataPath + "files_diff.txt";
        if (File.Exists(diffPath))
        {
            local_diff_files = File.ReadAllLines(diffPath);
        }
    }

    /// <summary>
    /// Writes the new diff list only if it has lines, but always stores webVersion as the local
    /// version_code.
    /// </summary>
    void SaveDiffFiles()
    {
        if (local_diff_files != null && local_diff_files.Length > 0)
        {
            string diffPath = Util.DataPath + "files_diff.txt";
            File.WriteAllLines(diffPath, local_diff_files);
        }
        Util.SetPlayerPrefsInt("version_code", webVersion);
    }
    /// <summary>
    /// Appends "?v=" plus the current time to the second (yyyyMMddHHmmss), so each request URL
    /// differs and an HTTP cache keyed on the URL does not return an older copy.
    /// </summary>
    string RandomWebEnd()
    {
       
        return "?v=" + System.DateTime.Now.ToString("yyyyMMddHHmmss");
    }

    void OnSureUpdateClick(MessageBoxEvent evt)
    {
        if (evt == MessageBoxEvent.Ok)
            StartCoroutine(GoToUpdateResource(UpdateInfo_, CheckData_));
        else
            Application.Quit();
    }
    /// <summary>
    /// 开始更新资源
    /// </summary>
    public IEnumerator GoToUpdateResource(UpdateInfo info, AssetCheckData data)
    {
        // Sizes under 0.1 MiB are shown as 0.1, so the tip never reads 0.0M.
        float size = (info.totalSize / 1048576.0f);
        if (size < 0.1)
        {
            size = 0.1f;
        }
        data.msg = "更新大小:" + size.ToString("0.0") + "M";
        int downLoadIdx = 0;
        foreach (var pair in info.dict)
        {
            downLoadIdx++;
            // As in the copy loop, the fraction counts finished files, so the last of n files
            // starts at (n-1)/n.
            data.value = (float)(downLoadIdx-1) / info.dict.Count;
            data.msg = "更新文件:" + downLoadIdx + "/" + info.dict.Count + ";总大小：" + size.ToString("0.0") + "M";
            UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.ShowLoadingTips, data);
            // Downloads run one at a time: the loop yields each frame until the thread reports
            // this key, then starts the next.
            BeginDownload(pair.Value, pair.Key);
            while (!IsDownOK(pair.Key))
            {
                yield return new WaitForEndOfFrame();
            }
        }
        yield return new WaitForEndOfFrame();
        // Saving after the loop is what commits the new version; any earlier exit leaves the old
        // version_code in place.
        SaveDiffFiles();
        data.msg = "更新完成, 准备进入游戏";
        data.value = 0f;
        Util.LogMust("更新完成!!");
        UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.ShowLoadingTips, data);
        OnResourceInited();
    }
    /// <summary>
    ///更新失败不可继续玩游戏，弹提示
    /// </summary>
    /// <param name="file"></param>
    private void OnUpdateFailed(string file)
    {
        Util.LogMust("更新失败!>" + file);
        AssetCheckData data = new AssetCheckData();

        data.msg = "更新失败, 请检测网络, 或者重试";
        data.value = 0f;

        UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.ShowLoadingTips, data);
    }

    bool IsDownOK(string file)
    {
        // For Assembly-CSharp.dll the key looked up carries a "_bak" suffix, so that file counts
        // as done only when the thread reports the suffixed name.
        if (file.Contains("Assembly-CSharp.dll"))
        {
            file += "_bak";
        }
        return downloadFiles.Contains(file);
    }
    #region down load thread
    public void BeginDownload(string url, string file)
    {
        object[] param = new object[] { url, file };
        ThreadEvent eve = new ThreadEvent();
        eve.Key = "UpdateDownload";
        eve.evParams.AddRange(param);
        // ThreadManager runs an "UpdateDownload" event with url and file, and reports back through
        // OnThreadCompleted.
        ThreadManager.GetInstance().AddEvent(eve, OnThreadCompleted);
    }

    void OnThreadCompleted(NotiData data)
    {
        switch (data.evName)
        {
            case "UpdateExtract":
                break;
            case "UpdateDownload":
                // The string form of the event parameter is what IsDownOK later matches against.
                downloadFiles.Add(data.evParam.ToString());
                break;
        }
    }
    #endregion

    #endregion

    #region 资源初始化完成
    /// <summary>
    /// Shared end point of the no-update, extraction and finished-update paths; RestartApplication
    /// also calls it.
    /// </summary>
    public void OnResourceInited()
    {
        bResourceInited = true;
        if (GetComponent<NetErrorUI>() != null)// 关闭连接错误提示界面
        {
            Destroy(GetComponent<NetErrorUI>());
        }


        if (!Util.GetString("game_version").Equals(filesTime))
        {
            Util.SetString("game_version", filesTime);
        }

        // A pending DLL replacement takes precedence over loading client data.
        if (bRestartApp)
        {
            bRestartApp = false;
            StartCoroutine(OverWreiteDLL());
        }
        else
        {
            preloadDataFinish = false;
            StartCoroutine(LoadClientData());
        }
    }

    IEnumerator OverWreiteDLL()
    {
        // Polls each frame until ThreadManager reports the DLL overwrite as done, then shows the
        // confirmation box.
        while (!ThreadManager.GetInstance().OverWriteDLL())
        {
            yield return new WaitForEndOfFrame();
        }

        UIManager.Instance.ShowMessageBox("更新完成，确定后游戏将自动重新启动，请耐心等待几秒", MessageBoxType.OK, OnReStartAplication);
    }


    private void OnReStartAplication(MessageBoxEvent evt)
    {
        // Only the Other event continues to RestartApplication.
        if (evt == MessageBoxEvent.Other)
        {
            RestartApplication();
        }
    }

    public void RestartApplication()
    {
        Debug.LogError("dll 更新完成, 重启应用程序");

        // bRestartApp was cleared before the overwrite, so this second pass through
        // OnResourceInited goes on to LoadClientData.
        OnResourceInited();
    }

    public void ReSetNewBee()
    {
        PlayerPrefsManager.SetIntValue(enum_Int_PlayerPrefs.int_NewbeePlayer, 0);
    }

    #endregion

    #region Data初始化
    //加载客户端Resources数据
    public IEnumerator LoadClientData()
    {
        // Waits one frame, then for the whole CSV loading coroutine, and only then starts the UI
        // preload.
        yield return new WaitForEndOfFrame();
		yield return 	StartCoroutine(DicDataManager.GetInstance().LoadAllCsvData());
        PreloadManager.Instance().PreLoadUIResources();
    }
    #endregion

    #region 析构相关
    private void OnDestroy()
    {
        Util.Log("~GameManager was destroyed");
    }
    void OnApplicationQuit()
    {
    }

    #endregion
    public void QuitGame()
    {
        Application.Quit();
    }
}
