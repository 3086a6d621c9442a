// Stand-in for the Unity player (the host): it does Unity's part and no more. It creates what the
// boot scene holds (the GameManager object with its inspector fields from the settings), runs frames
// at Application.targetFrameRate and takes the commands a player's touches would be:
//   click <object path>         a tap on the object (Button, Toggle, pointer handlers)
//   press <object path> <x> <y> a press held for one frame at that screen position
//   type <object path> <text>   text typed into an InputField
//   screen                      the active objects with their texts (the stand-in for rendering)
//   quit
// Settings: a file of key=value lines (default game.settings in the working folder, or the first
// argument), each overridable by an environment variable of the same name in capitals.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    static readonly Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    static string Setting(string key, string fallback)
    {
        string env = Environment.GetEnvironmentVariable(key.ToUpperInvariant().Replace('.', '_'));
        if (!string.IsNullOrEmpty(env)) return env;
        return settings.TryGetValue(key, out string v) ? v : fallback;
    }

    static int Main(string[] args)
    {
        string file = args.Length > 0 ? args[0] : "game.settings";
        if (File.Exists(file))
            foreach (string line in File.ReadAllLines(file))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && !line.TrimStart().StartsWith("#")) settings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        string root = Path.GetFullPath(Path.GetDirectoryName(Path.GetFullPath(file)));
        string run = Path.GetFullPath(Path.Combine(root, Setting("run_path", "run")));
        Directory.CreateDirectory(run);
        Engine.DataPath = Path.GetFullPath(Path.Combine(root, Setting("data_path", "Assets")));
        Engine.PersistentDataPath = Path.GetFullPath(Path.Combine(run, Setting("persistent_path", "persistent")));
        Engine.Platform = Enum.Parse<RuntimePlatform>(Setting("platform", "WindowsPlayer"));
        Environment.SetEnvironmentVariable("GAME_SERVER_HOST", Setting("server_host", "127.0.0.1"));
        Directory.SetCurrentDirectory(run);

        LoadBootScene();

        ConcurrentQueue<string> commands = new ConcurrentQueue<string>();
        bool inputClosed = false;
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Enqueue(line);
            inputClosed = true;
        }) { IsBackground = true }.Start();

        Stopwatch clock = Stopwatch.StartNew();
        double next = 0;
        while (!Application.quitRequested)
        {
            while (commands.TryDequeue(out string cmd))
                if (!Execute(cmd.Trim())) return 0;
            if (inputClosed && commands.IsEmpty) return 0;
            Engine.Frame();
            // Unity treats a targetFrameRate of -1 as the platform default, but here any value
            // below 1 is raised to 1, which paces frames one second apart.
            next += 1000.0 / Math.Max(1, Application.targetFrameRate);
            int wait = (int)(next - clock.Elapsed.TotalMilliseconds);
            if (wait > 0) Thread.Sleep(wait);
        }
        return 0;
    }

    // The boot scene: one object carrying GameManager, its inspector fields set before Awake.
    static void LoadBootScene()
    {
        Type type = AppDomain.CurrentDomain.GetAssemblies().Concat(new[] { Assembly.Load("Assembly-CSharp") })
            .Select(a => a.GetType("GameManager")).FirstOrDefault(t => t != null);
        if (type == null) { Console.WriteLine("host: GameManager is not in the build yet; running empty frames"); return; }
        GameObject go = new GameObject("GameManager");
        go.SetActive(false);
        Component gm = go.AddComponent(type);
        foreach (var kv in settings.Concat(Environment.GetEnvironmentVariables().Cast<System.Collections.DictionaryEntry>()
                     .Select(e => new KeyValuePair<string, string>((string)e.Key, (string)e.Value))))
        {
            if (!kv.Key.StartsWith("GameManager.", StringComparison.OrdinalIgnoreCase)) continue;
            // Unlike inspector fields in a scene, only fields that Enum.Parse or
            // Convert.ChangeType can build from text can be set, so object references cannot. The
            // name after the 12-character "GameManager." prefix is matched ignoring case.
            FieldInfo f = type.GetField(kv.Key.Substring(12), BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            if (f == null) { Console.WriteLine("host: GameManager has no field " + kv.Key); continue; }
            string value = Setting(kv.Key, kv.Value);
            f.SetValue(gm, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, value) : Convert.ChangeType(value, f.FieldType));
        }
        go.SetActive(true);
    }

    static GameObject FindPath(string path)
    {
        string[] parts = path.Split('/');
        foreach (GameObject r in Engine.SceneRoots)
        {
            if (r.name != parts[0]) continue;
            Transform t = parts.Length == 1 ? r.transform : r.transform.Find(string.Join("/", parts.Skip(1)));
            if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
        }
        return null;
    }

    static bool Execute(string line)
    {
        if (line.Length == 0) return true;
        string[] w = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        GameObject go = w.Length > 1 ? FindPath(w[1]) : null;
        switch (w[0])
        {
            case "quit":
                return false;
            case "screen":
                foreach (GameObject r in Engine.SceneRoots) Print(r.transform, r.name);
                Console.WriteLine("-- end of screen");
                break;
            case "click" when go != null:
                EventSystem.Click(go);
                break;
            case "press" when go != null && w.Length > 2:
                string[] xy = w[2].Split(' ');
                EventSystem.Press(go, new Vector2(float.Parse(xy[0]), float.Parse(xy[1])));
                break;
            case "type" when go != null && go.GetComponent<InputField>() != null:
                InputField input = go.GetComponent<InputField>();
                input.text = w.Length > 2 ? w[2] : "";
                // The text lands in one step and onEndEdit is invoked directly, not keystroke by
                // keystroke as a player would type it.
                input.onEndEdit.Invoke(input.text);
                break;
            case "click":
            case "press":
            case "type":
                Console.WriteLine("host: no active object " + (w.Length > 1 ? w[1] : "") + (w[0] == "type" ? " with an InputField" : ""));
                break;
            default:
                Console.WriteLine("host: commands are click <path>, press <path> <x> <y>, type <path> <text>, screen, quit");
                break;
        }
        return true;
    }

    static void Print(Transform t, string path)
    {
        // This listing replaces rendering: an inactive object hides its whole subtree, and objects
        // named with a leading "[", such as the "[DOTween]" updater, are left out along with their
        // children.
        if (!t.gameObject.activeSelf || t.name.StartsWith("[")) return;
        StringBuilder sb = new StringBuilder();
        foreach (Component c in t.GetComponents<Component>())
        {
            switch (c)
            {
                case Text x when x.text.Length > 0: sb.Append(" \"" + x.text.Replace("\n", "\\n") + "\""); break;
                case InputField x: sb.Append(" [Input \"" + x.text + "\"]"); break;
                case Toggle x: sb.Append(" [Toggle " + (x.isOn ? "on" : "off") + "]"); break;
                case Button x: sb.Append(x.interactable ? " [Button]" : " [Button disabled]"); break;
                case Slider x: sb.Append(" [Slider " + x.value.ToString("0.##") + "]"); break;
                case Image x when x.type == Image.Type.Filled: sb.Append(" [Fill " + x.fillAmount.ToString("0.##") + "]"); break;
                case IPointerClickHandler _: sb.Append(" [Tap]"); break;
            }
        }
        if (sb.Length > 0) Console.WriteLine(path + sb);
        foreach (Transform child in t) Print(child, path + "/" + child.name);
    }
}
