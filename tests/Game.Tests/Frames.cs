using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared scene: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Frames
{
    public static string Repo
    {
        get
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Game.sln"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }

    /// <summary>A fresh player in an empty run folder, with the data made from data/, as the host starts it.</summary>
    public static string NewPlayer()
    {
        string run = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(run);
        Directory.SetCurrentDirectory(run);
        Engine.DataPath = Path.Combine(run, "Assets");
        Engine.PersistentDataPath = Path.Combine(run, "persistent");
        CopyDir(Path.Combine(Repo, "Assets", "Resources"), Path.Combine(Engine.DataPath, "Resources"));
        DataGen.Make(Path.Combine(Repo, "data"), Path.Combine(Engine.DataPath, "StreamingAssets"));
        Restart();
        return run;
    }

    /// <summary>A new start of the player in the same folders: a fresh scene and fresh game singletons.</summary>
    public static void Restart()
    {
        Engine.Reset();
        const BindingFlags statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        foreach (Type t in typeof(GameManager).Assembly.GetTypes())
        {
            if (t.ContainsGenericParameters) continue;
            for (Type b = t.BaseType; b != null; b = b.BaseType)
                if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(ISingleton<>))
                    b.GetField("instance", statics).SetValue(null, null);
            foreach (FieldInfo f in t.GetFields(statics))
                if (f.FieldType == t && !f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
        }
    }

    static void CopyDir(string from, string to)
    {
        foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(to, Path.GetRelativePath(from, f));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(f, target);
        }
    }

    /// <summary>The boot scene: the GameManager object, as the host creates it.</summary>
    public static GameManager Boot()
    {
        return new GameObject("GameManager").AddComponent<GameManager>();
    }

    /// <summary>A new player booted to the Start button, then what the server's first ping reply does.</summary>
    public static void MainCity()
    {
        NewPlayer();
        Boot();
        Until(() => GameObject.Find("UIRoot/Top/AssetCheckUI/StarButton") != null);
        UIManager.Instance.CloseWindow(WindowID.AssetCheckUI);
        UIManager.Instance.ShowWindow(WindowID.MainCityUI, false);
        GameStateData.SetGameState(GameState.InGame);
        AppConst.ServerTime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        AppConst.LoginPhoneRuntime = NtUniSdk.SdkU3d.SdkGetPhoneRunTime();
        ActivityMgr.Instance().LoginCheck();
        GameDataMgr.Instance().UpdateStartGameTime();
        Run(2);
    }

    public static void Run(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    /// <summary>Runs frames until the condition holds; fails after the given number of frames.</summary>
    public static void Until(Func<bool> done, int limit = 3000)
    {
        for (int i = 0; i < limit && !done(); i++) Engine.Frame();
        Assert.True(done(), "not reached in " + limit + " frames");
    }
}
