using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Marquee band under the tip root (prefab "Marquee" with a Text). Texts queue up and scroll one
/// after another from the right edge of the band out past its left edge at a steady speed; the
/// band is destroyed when the queue is empty.
/// </summary>
public class MarqueeMgr
{
    /// <summary>
    /// Scroll speed in UI units per second.
    /// </summary>
    private const float Speed = 100f;

    private readonly Queue<MarqueeUnit> mUnits = new Queue<MarqueeUnit>();
    private GameObject mMarquee;
    private Text mText;

    public void ShowMarquee(MarqueeUnit unit)
    {
        mUnits.Enqueue(unit);
        if (mMarquee == null)
        {
            mMarquee = Object.Instantiate(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/Marquee", "Marquee")) as GameObject;
            mMarquee.transform.SetParent(UIManager.Instance.TipRoot.transform);
            mMarquee.transform.localScale = Vector3.one;
            mText = mMarquee.GetComponentInChildren<Text>();
            ShowNextMarquee();
        }
    }

    private void ShowNextMarquee()
    {
        if (mUnits.Count == 0)
        {
            DestroyMarquee();
            return;
        }
        MarqueeUnit unit = mUnits.Dequeue();
        mText.text = unit.Content;
        // Both ends lie half a text width beyond the band's edges, so the text comes in and goes
        // out whole; the text is centred on its position.
        float half = (mMarquee.GetComponent<RectTransform>().sizeDelta.x + mText.fontSize * Util.CalculateStringLength(unit.Content)) / 2f;
        mText.transform.localPosition = new Vector3(half, mText.transform.localPosition.y, 0f);
        mText.transform.DOLocalMoveX(-half, 2f * half / Speed).SetEase(Ease.Linear).OnComplete(ShowNextMarquee);
    }

    public void DestroyMarquee()
    {
        mUnits.Clear();
        if (mMarquee != null)
        {
            mText.transform.DOKill();
            Object.Destroy(mMarquee);
            mMarquee = null;
        }
    }
}
