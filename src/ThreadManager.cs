using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using UnityEngine;

/// <summary>
/// Runs queued ThreadEvents one after another on a worker thread and hands each result back as
/// NotiData on the main thread, in Update. "UpdateDownload" (evParams url, file) downloads url
/// over HTTP to file; Assembly-CSharp.dll goes to file + "_bak", as the running DLL cannot be
/// replaced, and OverWriteDLL moves it over later. A failing download is retried every second
/// with bNetError set, which the NetErrorUI watcher reports; once it sets bNetBreak the download
/// is dropped.
/// </summary>
public class ThreadManager : MonoBehaviour
{
    private static ThreadManager instance;
    private static readonly HttpClient client = new HttpClient();

    /// <summary>
    /// Speed of the running download, e.g. "512.0KB/s"; empty until a download starts.
    /// </summary>
    public List<string> downloadSpeed = new List<string>();
    public bool bNetError;
    public bool bNetBreak;

    private readonly Queue<KeyValuePair<ThreadEvent, Action<NotiData>>> mEvents = new Queue<KeyValuePair<ThreadEvent, Action<NotiData>>>();
    private readonly Queue<KeyValuePair<NotiData, Action<NotiData>>> mNotis = new Queue<KeyValuePair<NotiData, Action<NotiData>>>();
    private readonly List<string> mBakFiles = new List<string>();
    private bool mRunning;
    private volatile string mSpeed;

    public static ThreadManager GetInstance()
    {
        if (instance == null)
        {
            instance = Util.AddManager<ThreadManager>();
        }
        return instance;
    }

    public void AddEvent(ThreadEvent ev, Action<NotiData> func)
    {
        Util.TryAddComponent<NetErrorUI>(gameObject);
        bNetBreak = false;
        lock (mEvents)
        {
            mEvents.Enqueue(new KeyValuePair<ThreadEvent, Action<NotiData>>(ev, func));
            if (!mRunning)
            {
                mRunning = true;
                Thread thread = new Thread(OnUpdate);
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }

    void Update()
    {
        if (mSpeed != null)
        {
            if (downloadSpeed.Count == 0)
            {
                downloadSpeed.Add(mSpeed);
            }
            else
            {
                downloadSpeed[0] = mSpeed;
            }
        }
        while (true)
        {
            KeyValuePair<NotiData, Action<NotiData>> noti;
            lock (mNotis)
            {
                if (mNotis.Count == 0)
                {
                    return;
                }
                noti = mNotis.Dequeue();
            }
            if (noti.Value != null)
            {
                noti.Value(noti.Key);
            }
        }
    }

    /// <summary>
    /// Worker thread: runs the queued events until the queue is empty.
    /// </summary>
    void OnUpdate()
    {
        while (true)
        {
            KeyValuePair<ThreadEvent, Action<NotiData>> ev;
            lock (mEvents)
            {
                if (mEvents.Count == 0)
                {
                    mRunning = false;
                    return;
                }
                ev = mEvents.Dequeue();
            }
            switch (ev.Key.Key)
            {
                case "UpdateDownload":
                    OnDownloadFile(ev.Key.evParams, ev.Value);
                    break;
            }
        }
    }

    void OnDownloadFile(List<object> evParams, Action<NotiData> func)
    {
        string url = evParams[0].ToString();
        string file = evParams[1].ToString();
        if (file.Contains("Assembly-CSharp.dll"))
        {
            file += "_bak";
        }
        while (!bNetBreak)
        {
            try
            {
                Download(url, file);
            }
            catch (Exception e)
            {
                Debug.LogError("download " + url + " failed: " + e.Message);
                bNetError = true;
                Thread.Sleep(1000);
                continue;
            }
            bNetError = false;
            if (file.EndsWith("_bak"))
            {
                lock (mBakFiles)
                {
                    mBakFiles.Add(file);
                }
            }
            lock (mNotis)
            {
                mNotis.Enqueue(new KeyValuePair<NotiData, Action<NotiData>>(new NotiData("UpdateDownload", file), func));
            }
            return;
        }
        bNetError = false;
    }

    void Download(string url, string file)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        using (HttpResponseMessage response = client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead).Result)
        {
            response.EnsureSuccessStatusCode();
            using (Stream input = response.Content.ReadAsStreamAsync().Result)
            using (FileStream output = File.Create(file))
            {
                byte[] buffer = new byte[8192];
                long bytes = 0;
                DateTime start = DateTime.Now;
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    bytes += read;
                    double seconds = (DateTime.Now - start).TotalSeconds;
                    if (seconds > 0)
                    {
                        mSpeed = (bytes / 1024d / seconds).ToString("0.0") + "KB/s";
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves each downloaded "_bak" DLL over the DLL it replaces once no download is left. False
    /// while downloads run or a DLL is still in use, so the caller asks again next frame.
    /// </summary>
    public bool OverWriteDLL()
    {
        lock (mEvents)
        {
            if (mRunning)
            {
                return false;
            }
        }
        lock (mBakFiles)
        {
            while (mBakFiles.Count > 0)
            {
                string bak = mBakFiles[0];
                try
                {
                    File.Copy(bak, bak.Substring(0, bak.Length - "_bak".Length), true);
                    File.Delete(bak);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    Debug.LogError("OverWriteDLL " + bak + ": " + e.Message);
                    return false;
                }
                mBakFiles.RemoveAt(0);
            }
        }
        return true;
    }
}
