using UnityEngine;

/// <summary>
/// Frame counter of the GameManager object: fps is the frame rate over the last half second of
/// unscaled time.
/// </summary>
public class FPS : MonoBehaviour
{
    private const float UpdateInterval = 0.5f;

    public float fps;

    private float mTime;
    private int mFrames;

    void Update()
    {
        mTime += Time.unscaledDeltaTime;
        mFrames++;
        if (mTime >= UpdateInterval)
        {
            fps = mFrames / mTime;
            mTime = 0f;
            mFrames = 0;
        }
    }
}
