using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Debug switches of a test build, read from Debug.cfgs in the persistent data folder: one
/// "name=1" (on) or "name=0" (off) line per ClientDebugType. A missing file is created with every
/// switch off so a tester can turn them on; a switch not in the file is off.
/// </summary>
public static class ClientDebug
{
    private static readonly Dictionary<ClientDebugType, bool> mDebugCfgs = new Dictionary<ClientDebugType, bool>();

    public static void BuildDebugCfgsByGameScene()
    {
        string path = Path.Combine(Application.persistentDataPath, "Debug.cfgs");
        mDebugCfgs.Clear();
        if (!File.Exists(path))
        {
            List<string> lines = new List<string>();
            foreach (string name in Enum.GetNames(typeof(ClientDebugType)))
            {
                lines.Add(name + "=0");
            }
            File.WriteAllLines(path, lines);
            return;
        }
        foreach (string line in File.ReadAllLines(path))
        {
            string[] kv = line.Split('=');
            ClientDebugType type;
            if (kv.Length == 2 && Enum.TryParse(kv[0].Trim(), out type))
            {
                mDebugCfgs[type] = kv[1].Trim() == "1";
            }
        }
    }

    public static bool GetDebugCfg(ClientDebugType type)
    {
        bool on;
        return mDebugCfgs.TryGetValue(type, out on) && on;
    }
}
