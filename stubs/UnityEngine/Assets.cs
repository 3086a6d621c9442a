// Stand-in for the Unity engine's assets: Resources (Assets/Resources), AssetBundle (a bundle is a
// folder of files), TextAsset, blank art placeholders (Sprite, Texture2D, Font, Material, AudioClip),
// WWW over file:// and http://, and prefabs read from a plain description (see Prefab.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; } = new byte[0];
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
    }
    /// <summary>Art is a blank placeholder that keeps only its name.</summary>
    public class Texture : Object { public virtual int width { get { return 1; } } public virtual int height { get { return 1; } } }
    /// <summary>A texture the game draws into (the map's fog) keeps its pixels.</summary>
    public class Texture2D : Texture
    {
        readonly int w, h;
        readonly Color[] pixels;
        public Texture2D(int width, int height) { w = width; h = height; pixels = new Color[width * height]; }
        public override int width { get { return w; } }
        public override int height { get { return h; } }
        /// <summary>
        /// Coordinates outside the texture are always clamped to the nearest edge pixel here, while
        /// Unity clamps or repeats them according to the texture's wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, h - 1) * w + Mathf.Clamp(x, 0, w - 1)]; }
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = color; }
        /// <summary>
        /// Does nothing here; in Unity, Apply uploads changed pixels to the GPU. Here SetPixel
        /// already writes into the same array that GetPixel reads.
        /// </summary>
        public void Apply() { }
    }
    /// <summary>
    /// Each call returns a new blank 1x1 texture, not the sprite's own texture as in Unity.
    /// </summary>
    public class Sprite : Object { public Texture2D texture { get { return new Texture2D(1, 1); } } }
    public class Font : Object { }
    public class Material : Object
    {
        readonly System.Collections.Generic.Dictionary<string, Texture> textures = new System.Collections.Generic.Dictionary<string, Texture>();
        public void SetTexture(string name, Texture value) { textures[name] = value; }
    }
    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }
    /// <summary>
    /// Every clip reports a length of one second and is always loaded, unlike Unity, where these
    /// values come from the audio data.
    /// </summary>
    public class AudioClip : Object { public float length { get { return 1f; } } public AudioDataLoadState loadState { get { return AudioDataLoadState.Loaded; } } }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            return AssetFiles.Load(Path.Combine(Application.dataPath, "Resources"), path, type);
        }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public class AssetBundle : Object
    {
        string folder;
        public static AssetBundle LoadFromFile(string path)
        {
            if (!Directory.Exists(path)) return null;
            return new AssetBundle { folder = path, name = Path.GetFileName(path) };
        }
        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name, Type type) { return AssetFiles.Load(folder, name, type); }
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    static class AssetFiles
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] art = { ".png", ".jpg", ".tga", ".psd", ".mp3", ".ogg", ".wav", ".ttf", ".mat" };

        static string Find(string folder, string path)
        {
            string dir = Path.Combine(folder, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            string file = Path.GetFileName(path);
            foreach (string f in Directory.GetFiles(dir))
            {
                string n = Path.GetFileName(f);
                if (string.Equals(n, file, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(Path.GetFileNameWithoutExtension(f), file, StringComparison.OrdinalIgnoreCase))
                    return f;
            }
            return null;
        }

        internal static Object Load(string folder, string path, Type type)
        {
            string name = Path.GetFileNameWithoutExtension(path);
            // Art types always get a blank placeholder, even when no file exists, whereas Unity
            // returns null for a missing asset.
            if (typeof(Sprite).IsAssignableFrom(type)) return new Sprite { name = name };
            if (typeof(Texture).IsAssignableFrom(type)) return new Texture2D(1, 1) { name = name };
            if (typeof(AudioClip).IsAssignableFrom(type)) return new AudioClip { name = name };
            if (typeof(Font).IsAssignableFrom(type)) return new Font { name = name };
            if (typeof(Material).IsAssignableFrom(type)) return new Material { name = name };
            string file = Find(folder, path);
            if (file == null) return null;
            string ext = Path.GetExtension(file).ToLowerInvariant();
            Object asset;
            if (!loaded.TryGetValue(file, out asset) || asset.destroyed)
            {
                if (ext == ".prefab") asset = Prefab.Build(file);
                else if (art.Contains(ext)) asset = new Sprite { name = name };
                else asset = new TextAsset { name = name, bytes = File.ReadAllBytes(file) };
                loaded[file] = asset;
            }
            if (type == typeof(Object) || type.IsInstanceOfType(asset)) return asset;
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return null;
        }
    }

    /// <summary>A download over file:// or http:// (localhost), finished on a worker thread.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task task;
        byte[] data;
        public string url { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return task.IsCompleted; } }
        /// <summary>
        /// Reports only 0 or 1, unlike Unity's WWW, which reports fractional progress during a
        /// download.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public byte[] bytes { get { return data ?? new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public override bool keepWaiting { get { return !isDone; } }

        public WWW(string url)
        {
            this.url = url;
            task = Task.Run(async () =>
            {
                try
                {
                    if (url.StartsWith("http://") || url.StartsWith("https://"))
                    {
                        HttpResponseMessage rsp = await http.GetAsync(url);
                        if (!rsp.IsSuccessStatusCode) { error = (int)rsp.StatusCode + " " + rsp.ReasonPhrase; return; }
                        data = await rsp.Content.ReadAsByteArrayAsync();
                    }
                    else
                    {
                        string path = url.StartsWith("file://") ? url.Substring(7) : url;
                        data = File.ReadAllBytes(path);
                    }
                }
                catch (Exception e) { error = e.Message; }
            });
        }
        public void Dispose() { }
    }
}
