using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Queue of one kind of tip (the prefab named after the TipType, e.g. "PopTip"). Texts are shown
/// one after another under the tip root: each tip gets its show time as the interval before the
/// next one starts, and is destroyed when it reports its end.
/// </summary>
public class TipMgr
{
    private readonly string mTipName;
    private readonly Queue<KeyValuePair<string, float>> mTips = new Queue<KeyValuePair<string, float>>();
    private readonly List<GameObject> mShowTips = new List<GameObject>();
    private bool mShowing;

    public TipMgr(TipType type)
    {
        mTipName = type.ToString();
    }

    public void StartShowTip(string content, float showTime)
    {
        mTips.Enqueue(new KeyValuePair<string, float>(content, showTime));
        if (!mShowing)
        {
            ShowNextTip();
        }
    }

    private void ShowNextTip()
    {
        if (mTips.Count == 0)
        {
            mShowing = false;
            return;
        }
        mShowing = true;
        KeyValuePair<string, float> tip = mTips.Dequeue();
        GameObject go = Object.Instantiate(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/" + mTipName, mTipName)) as GameObject;
        go.transform.SetParent(UIManager.Instance.TipRoot.transform);
        mShowTips.Add(go);
        TipBase tipBase = go.GetComponent<TipBase>();
        tipBase.OnInit(ShowNextTip, tip.Value);
        tipBase.ShowTip(tip.Key, OnTipOver, tip.Value);
    }

    private void OnTipOver(GameObject go)
    {
        mShowTips.Remove(go);
        Object.Destroy(go);
    }

    public void ClearTips()
    {
        mTips.Clear();
        foreach (GameObject go in mShowTips)
        {
            Object.Destroy(go);
        }
        mShowTips.Clear();
        mShowing = false;
    }
}
