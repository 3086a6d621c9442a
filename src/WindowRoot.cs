/*
 * Base of a window manager. The object it sits on is the root of its UI: a canvas kept across
 * scene loads, with one layer object under it for each group of views the manager puts there.
 */
using UnityEngine;

public class WindowRoot : MonoBehaviour
{
    protected virtual void Awake()
    {
        DontDestroyOnLoad(gameObject);
        gameObject.AddComponent<Canvas>();
    }

    /// <summary>
    /// Adds an empty layer under the root; a layer added later lies on top of the earlier ones.
    /// </summary>
    protected GameObject AddLayer(string layerName)
    {
        GameObject layer = new GameObject(layerName);
        layer.transform.SetParent(transform, false);
        return layer;
    }
}
