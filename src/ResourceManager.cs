/*
 * Loads the game's assets. The prefabs listed by Util.GetResourceLoadAssets (the loading window,
 * the message box, tips...) ship inside the application and come from Resources, so they work
 * before the first-run unzip. Everything else comes from the asset folders unzipped under
 * Util.DataPath: a path "assetbundle/<folder>/<asset>" names the file <asset> in the folder
 * Util.DataPath + "assetbundle/<folder>" (folder names in lower case, as the zips unpack them).
 */
using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

public class ResourceManager
{
    private static ResourceManager Instance;

    public static ResourceManager GetInstance()
    {
        if (Instance == null)
        {
            Instance = new ResourceManager();
        }
        return Instance;
    }

    /// <summary>
    /// Returns the prefab, or a clone of it in the scene when instantiate is set; null when the
    /// asset is missing.
    /// </summary>
    public GameObject LoadAsset(string bundlePath, string assetName, bool instantiate = false)
    {
        GameObject go = Load<GameObject>(bundlePath, assetName);
        if (go != null && instantiate)
        {
            go = Object.Instantiate(go);
        }
        return go;
    }

    public GameObject LoadEffect(string path, string name, bool instantiate)
    {
        return LoadAsset(path, name, instantiate);
    }

    public TextAsset LoadText(string path, string name)
    {
        return Load<TextAsset>(path, name);
    }

    /// <summary>
    /// path is the clip's path inside the sound folder, as the Sound table's effectPath gives it.
    /// </summary>
    public AudioClip LoadAudioClip(string path)
    {
        return Load<AudioClip>("assetbundle/sound/" + path, Path.GetFileName(path));
    }

    /// <summary>
    /// A sprite packed in an atlas (DicDataManager's atlas map) comes from that atlas's folder
    /// under assetbundle/atlas, any other sprite from assetbundle/sprite.
    /// </summary>
    public static Sprite LoadSprite(string name)
    {
        string atlas = DicDataManager.GetInstance().GetAtlasName(name);
        string folder = string.IsNullOrEmpty(atlas) ? "assetbundle/sprite/" : "assetbundle/atlas/" + atlas + "/";
        return GetInstance().Load<Sprite>(folder + name, name);
    }

    private T Load<T>(string path, string name) where T : Object
    {
        if (Array.IndexOf(Util.GetResourceLoadAssets(), name.ToLower()) >= 0)
        {
            return Resources.Load<T>(name);
        }
        AssetBundle bundle = AssetBundle.LoadFromFile(Util.DataPath + Path.GetDirectoryName(path).ToLower());
        return bundle == null ? null : bundle.LoadAsset<T>(name);
    }
}
