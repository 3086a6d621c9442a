/*
 * Cycles the Image through SpriteFrames, one frame every 0.1 seconds, wrapping back to the start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays SpriteFrames one after another on this object's Image, looping.
/// </summary>
[RequireComponent(typeof(Image))]
public class UGUISpriteAnimation : MonoBehaviour
{
    public List<Sprite> SpriteFrames;

    private const float FrameTime = 0.1f;
    private Image mImage;
    private int mIndex = 0;
    private float mTime = 0;

    void Awake()
    {
        mImage = GetComponent<Image>();
    }

    void Update()
    {
        if (SpriteFrames.Count == 0)
        {
            return;
        }
        mTime += Time.deltaTime;
        if (mTime >= FrameTime)
        {
            // Subtracting keeps leftover time: a 0.13 s step leaves 0.03 s toward the next frame.
            mTime -= FrameTime;
            // mIndex starts at 0, so the first frame Update shows is index 1.
            mIndex = (mIndex + 1) % SpriteFrames.Count;
            mImage.sprite = SpriteFrames[mIndex];
        }
    }
}
