/*
 * Preloads a fixed set of main windows while the loading window shows progress. A lazily created
 * singleton starts a coroutine that opens one window per frame, sends the shared progress data
 * after each one, then reports that loading has finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PreloadManager:MonoBehaviour{

    public bool preloadloading=true;
    /// <summary>
    /// Left unchanged during loading, so IsPreloadUI still answers correctly afterwards.
    /// </summary>
    List<WindowID> preloaduiList;
    List<WindowID> uiList;
    public  PreloadManager() {
        preloaduiList = new List<WindowID> {
            WindowID.MainCityUI,//mainCity
            WindowID.ArmyUI,//组队
            WindowID.IllustratedUI,//图鉴
            WindowID.BattleUI,//战斗
        };
    }

    private static PreloadManager instance = null;
    /// <summary>
    /// The first call creates a named GameObject that carries this component, and later calls
    /// return that same instance.
    /// </summary>
    public static PreloadManager Instance() {

        if (instance == null) {
            GameObject obj = new GameObject();
            instance = obj.AddComponent<PreloadManager>();
            instance.gameObject.name = "PreloadManager";
        }
        return instance;
    }

    void Start() {
        //将这个管理类物体设为场景切换后不销毁
        DontDestroyOnLoad(this.gameObject);
    }

    public void PreLoadUIResources() {
        // Works on a copy because the coroutine removes entries as it goes.
        uiList = new List<WindowID>();
        foreach (var item in preloaduiList) {
            uiList.Add(item);
        }
        StartCoroutine(YieldLoadUI());
    }

    public bool IsPreloadUI(WindowID windowid) {
        return preloaduiList.Contains(windowid);
    }

    private IEnumerator YieldLoadUI() {
        AssetCheckData data = new AssetCheckData();
        data.msg = "正在拼命加载中...";
        data.value = 0;
        UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.ShowLoadingTips,data);
        while (uiList.Count > 0) {
            // Takes windows from the end, so BattleUI opens first and MainCityUI last.
            int lastIndex = uiList.Count - 1;
            WindowID windowId = uiList[lastIndex];
            //必须得用RealShow，否者又会传到这里一直死循环了
            UIManager.Instance.RealShow(windowId, false);
            uiList.RemoveAt(lastIndex);
            // Each window adds 0.2, so four windows reach 0.8 and the final step below brings the
            // value to 1.0.
            data.value += 0.2f;
            Debug.LogError("data  " + data.value);
            UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.ShowLoadingTips,data);
            // Waiting one frame between windows spreads out the loading and lets the loading
            // window redraw.
            yield return new WaitForEndOfFrame();
        }
        data.value += 0.2f;
        Debug.LogError("提前加载ui资源结束。"+data.value);
        UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.ShowLoadingTips,data);
        yield return new WaitForEndOfFrame();

        UIManager.Instance.SendMsg(WindowID.AssetCheckUI, WindowMsgID.LoadFinish, data);
    }

   

    
}
